<%@ Page Language="C#" MasterPageFile="~/MasterDefault.Master" AutoEventWireup="false" CodeBehind="login.aspx.cs" Inherits="Evnetia.Web.login" Title="会员登录" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
	<h3>会员登录</h3>
	<asp:Label ID="errmsg" runat="server" ForeColor="Red" /><br />
	用户名：<asp:TextBox ID="TextBox1" runat="server" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入用户名" /><br />
	密　码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入密码" /><br />
	<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/login.svg" AlternateText="登录" OnClick="ib1_Click" />
	<a href="reg.aspx">注册新用户</a>
	<%-- where the address names no ReturnUrl, a good login goes on to the member home (Mono's forms login reads ReturnUrl from the form too) --%>
	<input type="hidden" name="ReturnUrl" value="/user/default.aspx" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_program_info" runat="server"><asp:Label ID="Label_time_span" runat="server" /></asp:Content>
