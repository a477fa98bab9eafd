<%@ Page Language="C#" MasterPageFile="~/user/MasterUser.Master" AutoEventWireup="false" CodeBehind="default.aspx.cs" Inherits="Evnetia.Web.user._default" Title="会员中心" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
	<h3>欢迎您，<span class="member"><%= Server.HtmlEncode(User.Identity.Name) %></span></h3>
	<p>在这里您可以修改个人资料、查看购物车和订单。</p>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_program_info" runat="server"><asp:Label ID="Label_time_span" runat="server" /></asp:Content>
