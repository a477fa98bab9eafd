<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="news.aspx.cs" Inherits="Evnetia.Web.admin.NewsPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>新闻管理</title></head>
<body>
<form id="form1" runat="server">
	新闻标题：<asp:TextBox ID="keyword" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="search" />
	<a href="news_edit.aspx">添加新闻</a>
	<asp:DataGrid ID="list" runat="server" AutoGenerateColumns="False" AllowSorting="True" AllowPaging="True" PageSize="20" OnSortCommand="SortGrid" OnPageIndexChanged="ChangeGridPage">
		<Columns>
			<asp:TemplateColumn><ItemTemplate><input type="checkbox" name="id" value="<%# Eval("id") %>" /></ItemTemplate></asp:TemplateColumn>
			<asp:BoundColumn DataField="class_name" HeaderText="分类" SortExpression="class_name" />
			<asp:TemplateColumn HeaderText="标题" SortExpression="title"><ItemTemplate><a class="news_title" href="../news_dis.aspx?id=<%# Eval("id") %>" target="_blank"><%# Eval("title") %></a></ItemTemplate></asp:TemplateColumn>
			<asp:BoundColumn DataField="update_time" HeaderText="更新时间" SortExpression="update_time" />
			<asp:BoundColumn DataField="hits" HeaderText="点击" SortExpression="hits" />
			<asp:TemplateColumn><ItemTemplate><a href="news_edit.aspx?id=<%# Eval("id") %>">修改</a></ItemTemplate></asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Button ID="Button2" runat="server" Text="删除" OnClick="DeleteNews" />
</form>
</body>
</html>
