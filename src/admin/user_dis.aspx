<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="user_dis.aspx.cs" Inherits="Evnetia.Web.admin.user_dis" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>会员详细</title></head>
<body>
	<h3>会员详细</h3>
	用户名：<asp:Label ID="user_name" runat="server" /> 真实姓名：<asp:Label ID="true_name" runat="server" /> 性别：<asp:Label ID="sex" runat="server" /><br />
	地址：<asp:Label ID="province" runat="server" /> <asp:Label ID="city" runat="server" /> <asp:Label ID="address" runat="server" /> 邮编：<asp:Label ID="zip" runat="server" /><br />
	电话：<asp:Label ID="tel" runat="server" /> E-mail：<asp:Label ID="email" runat="server" /><br />
	注册IP：<asp:Label ID="reg_ip" runat="server" /> 注册时间：<asp:Label ID="reg_time" runat="server" /> 状态：<asp:Label ID="is_lock" runat="server" />
</body>
</html>
