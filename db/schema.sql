-- Evnetia shop database (SQL Server T-SQL). Flag columns are int: the pages compare them with "1".
-- Tables that pages read by position keep the column order the code reads.
CREATE TABLE V6_admin (
	id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	admin_name nvarchar(50) NOT NULL,
	admin_pass nvarchar(50) NOT NULL,
	login_num int NOT NULL DEFAULT 0,
	this_login_time datetime NULL,
	last_login_time datetime NULL,
	this_login_ip nvarchar(32) NULL,
	last_login_ip nvarchar(32) NULL
);
CREATE TABLE V6_user (
	id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	user_name nvarchar(50) NOT NULL,
	user_pass nvarchar(50) NOT NULL,
	true_name nvarchar(50) NULL,
	sex int NOT NULL DEFAULT 0,
	province nvarchar(50) NULL,
	city nvarchar(50) NULL,
	address nvarchar(100) NULL,
	zip nvarchar(20) NULL,
	tel nvarchar(50) NULL,
	email nvarchar(100) NULL,
	reg_ip nvarchar(32) NULL,
	reg_time datetime NOT NULL DEFAULT getdate(),
	is_lock int NOT NULL DEFAULT 0
);
CREATE TABLE V6_goods_class (
	id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	class_name nvarchar(50) NOT NULL
);
CREATE TABLE V6_goods (
	id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	class_id int NOT NULL,
	goods_name nvarchar(100) NOT NULL,
	intro ntext NULL,
	pic nvarchar(200) NULL,
	price decimal(18,2) NOT NULL DEFAULT 0,
	price2 decimal(18,2) NOT NULL DEFAULT 0,
	price_go int NOT NULL DEFAULT 0,
	is_show int NOT NULL DEFAULT 1,
	is_cheap int NOT NULL DEFAULT 0,
	is_commend int NOT NULL DEFAULT 0,
	update_time datetime NOT NULL DEFAULT getdate()
);
CREATE TABLE V6_order (
	id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	user_name nvarchar(50) NOT NULL,
	goods_id int NOT NULL,
	buy_num int NOT NULL DEFAULT 1,
	flag int NOT NULL DEFAULT 0,
	pay_type_id int NULL,
	send_type_id int NULL,
	order_time datetime NULL,
	update_time datetime NOT NULL DEFAULT getdate()
);
CREATE TABLE V6_pay_type (
	id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	bank_card_name nvarchar(100) NOT NULL
);
CREATE TABLE V6_send_type (
	id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	send_type nvarchar(50) NOT NULL,
	add_money decimal(18,2) NOT NULL DEFAULT 0
);
CREATE TABLE V6_news_class (
	id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	class_name nvarchar(50) NOT NULL
);
CREATE TABLE V6_news (
	id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	class_id int NOT NULL,
	title nvarchar(200) NOT NULL,
	content ntext NULL,
	update_time datetime NOT NULL DEFAULT getdate(),
	hits int NOT NULL DEFAULT 0
);
CREATE TABLE V6_link (
	id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	title nvarchar(100) NOT NULL,
	url nvarchar(200) NOT NULL,
	logo nvarchar(200) NULL,
	is_logo int NOT NULL DEFAULT 0
);
CREATE TABLE V6_ask (
	id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	user_name nvarchar(50) NOT NULL,
	tel nvarchar(50) NULL,
	email nvarchar(100) NULL,
	content ntext NOT NULL,
	post_ip nvarchar(32) NULL,
	post_time datetime NOT NULL DEFAULT getdate(),
	reply ntext NULL,
	reply_time datetime NULL
);

-- admin / admin888
INSERT INTO V6_admin (admin_name, admin_pass) VALUES (N'admin', N'7FEF6171469E80D32C0559F88B377245');
INSERT INTO V6_goods_class (class_name) VALUES (N'数码产品');
INSERT INTO V6_goods_class (class_name) VALUES (N'家用电器');
INSERT INTO V6_goods_class (class_name) VALUES (N'图书音像');
INSERT INTO V6_news_class (class_name) VALUES (N'商城公告');
INSERT INTO V6_news_class (class_name) VALUES (N'行业新闻');
INSERT INTO V6_pay_type (bank_card_name) VALUES (N'工商银行');
INSERT INTO V6_pay_type (bank_card_name) VALUES (N'招商银行');
INSERT INTO V6_pay_type (bank_card_name) VALUES (N'邮局汇款');
INSERT INTO V6_send_type (send_type, add_money) VALUES (N'平邮', 5);
INSERT INTO V6_send_type (send_type, add_money) VALUES (N'快递', 10);
INSERT INTO V6_send_type (send_type, add_money) VALUES (N'EMS', 20);
