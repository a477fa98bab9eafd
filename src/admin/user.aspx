<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="user.aspx.cs" Inherits="Evnetia.Web.admin.user" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>会员管理</title></head>
<body>
<form id="form1" runat="server">
	<asp:TextBox ID="keyword" runat="server" />
	<asp:DropDownList ID="keyword_type" runat="server">
		<asp:ListItem Value="user_name">用户名</asp:ListItem>
		<asp:ListItem Value="true_name">真实姓名</asp:ListItem>
		<asp:ListItem Value="tel">电话</asp:ListItem>
		<asp:ListItem Value="email">E-mail</asp:ListItem>
	</asp:DropDownList>
	<asp:Button ID="Button1" runat="server" Text="搜索" OnClick="search" />
	<asp:DataGrid ID="list" runat="server" AutoGenerateColumns="False" AllowSorting="True" AllowPaging="True" PageSize="20" OnSortCommand="SortCommand" OnPageIndexChanged="PageChanged">
		<Columns>
			<asp:TemplateColumn><ItemTemplate><input type="checkbox" name="id" value="<%# Eval("id") %>" /></ItemTemplate></asp:TemplateColumn>
			<asp:BoundColumn DataField="user_name" HeaderText="用户名" SortExpression="user_name" ItemStyle-CssClass="user_name" />
			<asp:BoundColumn DataField="true_name" HeaderText="真实姓名" SortExpression="true_name" />
			<asp:BoundColumn DataField="sex" HeaderText="性别" SortExpression="sex" />
			<asp:BoundColumn DataField="tel" HeaderText="电话" SortExpression="tel" />
			<asp:BoundColumn DataField="email" HeaderText="E-mail" SortExpression="email" />
			<asp:BoundColumn DataField="is_lock" HeaderText="锁定" SortExpression="is_lock" />
			<asp:TemplateColumn><ItemTemplate><a href="user_dis.aspx?id=<%# Eval("id") %>">详细</a></ItemTemplate></asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Button ID="Button2" runat="server" Text="删除" OnClick="del" />
	<asp:Button ID="Button3" runat="server" Text="锁定" OnClick="is_lock" />
	<asp:Button ID="Button4" runat="server" Text="解锁" OnClick="un_lock" />
</form>
</body>
</html>
