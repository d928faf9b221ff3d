#!/bin/bash
# 启动 EShop：需要时先编译，建立数据库和上传目录，启动 Mono FastCGI 服务器和 nginx，Ctrl-C 停止两者。
# 用法: bash start.sh [port]   （默认 8080）
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
APP="$ROOT/src/EShop"
PORT="${1:-8080}"
FPORT=$((PORT + 1000))
RUN="/tmp/eshop-$PORT"

if [ ! -f "$APP/bin/EShop.dll" ]; then
	dotnet build "$APP/EShop.csproj" -nologo -v q
fi

for sql in "$APP"/App_Data/*.sql; do
	db="${sql%.sql}.db"
	[ -f "$db" ] || sqlite3 "$db" < "$sql"
done
mkdir -p "$APP/pic" "$RUN"

cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
	include /etc/nginx/mime.types;
	access_log off;
	charset utf-8;
	client_max_body_size 10m;
	client_body_temp_path $RUN/client_body;
	fastcgi_temp_path $RUN/fastcgi;
	proxy_temp_path $RUN/proxy;
	uwsgi_temp_path $RUN/uwsgi;
	scgi_temp_path $RUN/scgi;
	server {
		listen 127.0.0.1:$PORT;
		root $APP;
		index index.aspx;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_index index.aspx;
			fastcgi_pass 127.0.0.1:$FPORT;
		}
	}
}
CONF

fastcgi-mono-server4 --applications=/:"$APP" --socket=tcp:127.0.0.1:$FPORT \
	--logfile="$RUN/fastcgi.log" --loglevels=Standard,Error > "$RUN/fastcgi.out" 2>&1 &
FPID=$!
nginx -c "$RUN/nginx.conf" -g "daemon off;" &
NPID=$!
trap 'kill $NPID $FPID 2>/dev/null; wait 2>/dev/null; exit 0' INT TERM EXIT

echo "EShop: http://127.0.0.1:$PORT/index.aspx  (后台: http://127.0.0.1:$PORT/ad_login.aspx)"
wait
