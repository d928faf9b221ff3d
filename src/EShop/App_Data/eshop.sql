-- eshop 数据库结构（SQLite）
-- 自增主键写作 INTEGER PRIMARY KEY AUTOINCREMENT（如 SQL Server 的 int IDENTITY，删除的编号不再使用；连接把 INTEGER 映射为 Int32），其余整数列写作 int；
-- 金额为整数；布尔值存 -1/0，以 .ToString()=="True" 读取的列声明为 bit（读出为 Boolean）。

-- 会员（ID 必须是第一列：Users.Check 用 select * 取首列）
CREATE TABLE users (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	username varchar(50),
	userpass varchar(50),
	usermail varchar(100),
	usertel varchar(50),
	user_postcode varchar(20),
	user_adds varchar(200),
	user_namec varchar(50),
	savemoney int default 0,
	user_buymoney int default 0,
	user_type varchar(20),
	landtime varchar(50),
	regtime varchar(50),
	user_lastip varchar(50),
	user_regip varchar(50)
);

-- 管理员（admin_pass 为大写 MD5）
CREATE TABLE admin (
	admin_id INTEGER PRIMARY KEY AUTOINCREMENT,
	admin_name varchar(50),
	admin_pass varchar(50)
);

-- 商品
CREATE TABLE hw (
	hw_id INTEGER PRIMARY KEY AUTOINCREMENT,
	hw_name varchar(200),
	hw_content text,
	hw_content2 text,
	hw_cash int,
	pifa int,
	daili int,
	hw_pic varchar(200),
	chubsh varchar(100),
	zhuang varchar(50),
	yeshu varchar(50),
	isbn int,
	sort_id int,
	Nsort_id int,
	hw_sn varchar(50),
	hw_date varchar(50),
	kaiben varchar(50),
	tuijian bit default 0,
	jia bit default 0,
	hw_buys int default 0
);

-- 大类
CREATE TABLE sort (
	sort_id INTEGER PRIMARY KEY AUTOINCREMENT,
	sort_name varchar(50)
);

-- 小类
CREATE TABLE nsort (
	Nsort_id INTEGER PRIMARY KEY AUTOINCREMENT,
	Nsort_name varchar(50),
	sort_id int
);

-- 购物篮
CREATE TABLE basket (
	basket_id INTEGER PRIMARY KEY AUTOINCREMENT,
	hw_id int,
	user_name varchar(50),
	basket_count int,
	basket_date varchar(50),
	hw_name varchar(200),
	hw_cash int,
	isbn int,
	basket_admincheck int default 0,
	basket_check int default 0,
	sub_number varchar(100)
);

-- 订单
CREATE TABLE sub (
	sub_id INTEGER PRIMARY KEY AUTOINCREMENT,
	user_name varchar(50),
	sub_number varchar(100),
	sub_to varchar(50),
	sub_adds varchar(200),
	sub_post varchar(20),
	sub_tel varchar(50),
	sub_mail varchar(100),
	other text,
	qian varchar(50),
	sub_date varchar(50),
	sub_check int default 0
);

-- 投诉
CREATE TABLE ts (
	ts_id INTEGER PRIMARY KEY AUTOINCREMENT,
	user_name varchar(50),
	sub_number varchar(100),
	ts_date varchar(50)
);

-- 友情链接
CREATE TABLE ad (
	id INTEGER PRIMARY KEY AUTOINCREMENT,
	wordlink varchar(100),
	url varchar(200),
	bs varchar(200)
);

-- 广告（单行）
CREATE TABLE logo (
	sort int,
	nsort int,
	banner varchar(200),
	url varchar(200),
	banner1 varchar(200),
	url1 varchar(200),
	banner2 varchar(200),
	url2 varchar(200)
);

-- 新闻
CREATE TABLE news (
	news_id INTEGER PRIMARY KEY AUTOINCREMENT,
	news_title varchar(200),
	news_content text,
	news_date varchar(50),
	news_pic varchar(200)
);

-- 商品留言（fu 为空表示未回复）
CREATE TABLE comment (
	id INTEGER PRIMARY KEY AUTOINCREMENT,
	DataID int,
	MailX varchar(100),
	CommentX text,
	dateX varchar(50),
	fu text
);

-- 留言本
CREATE TABLE guest (
	guest_id INTEGER PRIMARY KEY AUTOINCREMENT,
	title varchar(200),
	body text,
	name varchar(50),
	email varchar(100),
	submit_date varchar(50)
);

-- 公告
CREATE TABLE pub (
	pub_id INTEGER PRIMARY KEY AUTOINCREMENT,
	title varchar(200),
	msg text,
	date varchar(50)
);

-- 网站设置（单行）
CREATE TABLE system (
	name varchar(100),
	tel varchar(50),
	fax varchar(50),
	mail varchar(100),
	oicq varchar(50),
	sitename varchar(100),
	web varchar(200),
	logo varchar(200),
	ymaddr varchar(200),
	ymname varchar(100),
	code varchar(100),
	reg text
);

-- 信息类别
CREATE TABLE type (
	id INTEGER PRIMARY KEY AUTOINCREMENT,
	typename varchar(50)
);

-- 网站信息
CREATE TABLE book (
	id INTEGER PRIMARY KEY AUTOINCREMENT,
	title varchar(200),
	typeid int,
	key1 varchar(200),
	from1 varchar(100),
	author varchar(50),
	img1 varchar(200),
	img2 varchar(200),
	nr text,
	time1 varchar(50)
);

-- 程序需要找到的行
INSERT INTO admin(admin_name,admin_pass) VALUES('admin','21232F297A57A5A743894A0E4A801FC3');
INSERT INTO system(name,tel,fax,mail,oicq,sitename,web,logo,ymaddr,ymname,code,reg) VALUES('','','','','','','','','','','','');
INSERT INTO logo(sort,nsort,banner,url,banner1,url1,banner2,url2) VALUES(0,0,'','','','','','');
