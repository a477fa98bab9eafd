<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="login.aspx.cs" Inherits="Evnetia.Web.admin.login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员登录</title></head>
<body>
<form id="form1" runat="server">
	<h3>管理员登录</h3>
	<asp:Label ID="msg" runat="server" ForeColor="Red" /><br />
	用户名：<asp:TextBox ID="TextBox1" runat="server" />
	<asp:RequiredFieldValidator ID="rfv1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入用户名" /><br />
	密　码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator ID="rfv2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入密码" /><br />
	验证码：<asp:TextBox ID="TextBox3" runat="server" Columns="4" /> <img src="../checkcode.aspx" alt="验证码" />
	<asp:RequiredFieldValidator ID="rfv3" runat="server" ControlToValidate="TextBox3" ErrorMessage="请输入验证码" /><br />
	<asp:Button ID="Button1" runat="server" Text="登录" OnClick="btn1_Click" />
</form>
</body>
</html>
