<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="order_dis.aspx.cs" Inherits="Evnetia.Web.admin.order_dis" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>订单详细</title></head>
<body>
	<h3>订单详细</h3>
	商品名称：<asp:Label ID="goods_name" runat="server" /><br />
	价格：<asp:Label ID="price2" runat="server" /> 数量：<asp:Label ID="buy_num" runat="server" /><br />
	付款方式：<asp:Label ID="pay_type" runat="server" /> 送货方式：<asp:Label ID="send_type" runat="server" /><br />
	总金额：<asp:Label ID="price_total" runat="server" /><br />
	下单时间：<asp:Label ID="order_time" runat="server" /> 状态：<asp:Label ID="flag" runat="server" /><br />
	用户名：<asp:Label ID="user_name" runat="server" /> 真实姓名：<asp:Label ID="true_name" runat="server" /><br />
	地址：<asp:Label ID="province" runat="server" /> <asp:Label ID="city" runat="server" /> <asp:Label ID="address" runat="server" /> 邮编：<asp:Label ID="zip" runat="server" /><br />
	电话：<asp:Label ID="tel" runat="server" /> E-mail：<asp:Label ID="email" runat="server" />
</body>
</html>
