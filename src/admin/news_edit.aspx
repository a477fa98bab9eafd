<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="news_edit.aspx.cs" Inherits="Evnetia.Web.admin.news_edit" ValidateRequest="false" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>新闻</title></head>
<body>
<form id="form1" runat="server">
	<h3><asp:Literal ID="title2" runat="server" />新闻</h3>
	分类：<asp:DropDownList ID="class_id" runat="server" /><br />
	标题：<asp:TextBox ID="news_title" runat="server" Columns="50" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="news_title" ErrorMessage="请输入标题" /><br />
	内容：<FTB:FreeTextBox ID="str_content" runat="server" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="str_content" ErrorMessage="请输入内容" /><br />
	<asp:Button ID="Button1" runat="server" OnClick="btn1_click" />
</form>
</body>
</html>
