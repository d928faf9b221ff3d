#!/bin/bash
# 安装所需的 Debian 软件包，编译全部项目并运行全部测试；任何失败都以非零退出。
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
cd "$ROOT"

if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null \
	|| ! command -v sqlite3 >/dev/null || ! command -v tesseract >/dev/null || ! ls /usr/lib/libgdiplus.so* >/dev/null 2>&1 \
	|| [ ! -f /usr/lib/mono/gac/System.Web.Mvc/3.0.0.0__31bf3856ad364e35/System.Web.Mvc.dll ]; then
	apt-get update -q
	DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-devel mono-fastcgi-server4 nginx-light sqlite3 libsqlite3-0 libgdiplus tesseract-ocr
fi

dotnet build src/EShop/EShop.csproj -nologo
dotnet build tests/EShop.Tests/EShop.Tests.csproj -nologo

NUGET="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"
LOG="$(mktemp)"
set +e
mono "$NUGET/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/EShop.Tests/bin/EShop.Tests.dll -noshadow | tee "$LOG"
RC=${PIPESTATUS[0]}
set -e
LINE="$(grep -E 'Total: [0-9]+' "$LOG" | tail -1)"
rm -f "$LOG"
TOTAL="$(echo "$LINE" | sed -E 's/.*Total: ([0-9]+).*/\1/')"
FAILED="$(echo "$LINE" | sed -E 's/.*Failed: ([0-9]+).*/\1/')"
ERRORS="$(echo "$LINE" | sed -E 's/.*Errors: ([0-9]+).*/\1/')"
SKIPPED="$(echo "$LINE" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')"
if [ -z "$LINE" ]; then
	echo "0 passed, 1 failed"
	exit 1
fi
echo "$((TOTAL - FAILED - SKIPPED)) passed, $((FAILED + ERRORS)) failed"
if [ "$RC" != 0 ] || [ "$FAILED" != 0 ] || [ "$ERRORS" != 0 ] || [ "$TOTAL" = 0 ]; then
	exit 1
fi
