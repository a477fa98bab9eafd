<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="link.aspx.cs" Inherits="Evnetia.Web.admin.link" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>链接管理</title></head>
<body>
<form id="form1" runat="server">
	标题或网址：<asp:TextBox ID="keyword" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="search" />
	<a href="link_edit.aspx">添加链接</a>
	<asp:DataGrid ID="list" runat="server" AutoGenerateColumns="False" AllowSorting="True" AllowPaging="True" PageSize="20" OnSortCommand="SortCommand" OnPageIndexChanged="PageChanged">
		<Columns>
			<asp:TemplateColumn><ItemTemplate><input type="checkbox" name="id" value="<%# Eval("id") %>" /></ItemTemplate></asp:TemplateColumn>
			<asp:BoundColumn DataField="title" HeaderText="标题" SortExpression="title" ItemStyle-CssClass="link_title" />
			<asp:BoundColumn DataField="url" HeaderText="网址" SortExpression="url" />
			<asp:BoundColumn DataField="logo" HeaderText="Logo" />
			<asp:BoundColumn DataField="is_logo" HeaderText="图片链接" SortExpression="is_logo" />
			<asp:TemplateColumn><ItemTemplate><a href="link_edit.aspx?id=<%# Eval("id") %>">修改</a></ItemTemplate></asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Button ID="Button2" runat="server" Text="删除" OnClick="del" />
</form>
</body>
</html>
