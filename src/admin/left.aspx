<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="Evnetia.Web.admin.left" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>menu</title></head>
<body>
	<a href="goods.aspx" target="main">商品管理</a><br />
	<a href="goods_edit.aspx" target="main">添加商品</a><br />
	<a href="news.aspx" target="main">新闻管理</a><br />
	<a href="news_edit.aspx" target="main">添加新闻</a><br />
	<a href="link.aspx" target="main">链接管理</a><br />
	<a href="link_edit.aspx" target="main">添加链接</a><br />
	<a href="order.aspx" target="main">订单管理</a><br />
	<a href="user.aspx" target="main">会员管理</a><br />
	<a href="logout.aspx" target="_top">退出登录</a>
</body>
</html>
