<%@ Page Language="C#" MasterPageFile="~/MasterDefault.Master" AutoEventWireup="false" CodeBehind="news_dis.aspx.cs" Inherits="Evnetia.Web.news_dis" Title="新闻" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
	<h3><asp:Label ID="title" runat="server" /></h3>
	<asp:Label ID="update_time_hits" runat="server" />
	<div class="news_content"><asp:Label ID="content" runat="server" /></div>
	<h4>最新新闻</h4>
	<asp:Repeater ID="Repeater_hot" runat="server">
		<ItemTemplate><a href="news_dis.aspx?id=<%# Eval("id") %>"><%# Eval("title") %></a><br /></ItemTemplate>
	</asp:Repeater>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_program_info" runat="server"><asp:Label ID="Label_time_span" runat="server" /></asp:Content>
