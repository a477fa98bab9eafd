<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="link_edit.aspx.cs" Inherits="Evnetia.Web.admin.link_edit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>链接</title></head>
<body>
<form id="form1" runat="server">
	<h3><asp:Literal ID="title2" runat="server" />链接</h3>
	标题：<asp:TextBox ID="link_title" runat="server" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="link_title" ErrorMessage="请输入标题" /><br />
	网址：<asp:TextBox ID="url" runat="server" Text="http://" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="url" ErrorMessage="请输入网址" /><br />
	Logo：<asp:TextBox ID="logo" runat="server" /><br />
	图片链接：<asp:RadioButtonList ID="is_logo" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList><br />
	<asp:Button ID="Button1" runat="server" OnClick="btn1_click" />
</form>
</body>
</html>
