<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="order.aspx.cs" Inherits="Evnetia.Web.admin.order" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>订单管理</title></head>
<body>
<form id="form1" runat="server">
	<asp:TextBox ID="keyword" runat="server" />
	<asp:DropDownList ID="keyword_type" runat="server">
		<asp:ListItem Value="O.user_name">用户名</asp:ListItem>
		<asp:ListItem Value="G.goods_name">商品名称</asp:ListItem>
		<asp:ListItem Value="V6_user.true_name">真实姓名</asp:ListItem>
	</asp:DropDownList>
	<asp:Button ID="Button1" runat="server" Text="搜索" OnClick="search" />
	<asp:DataGrid ID="list" runat="server" AutoGenerateColumns="False" AllowSorting="True" AllowPaging="True" PageSize="20" OnSortCommand="SortCommand" OnPageIndexChanged="PageChanged">
		<Columns>
			<asp:TemplateColumn><ItemTemplate><input type="checkbox" name="id" value="<%# Eval("id") %>" /></ItemTemplate></asp:TemplateColumn>
			<asp:BoundColumn DataField="id" HeaderText="订单号" SortExpression="id" />
			<asp:BoundColumn DataField="goods_name" HeaderText="商品名称" SortExpression="goods_name" />
			<asp:BoundColumn DataField="user_name" HeaderText="用户名" SortExpression="user_name" ItemStyle-CssClass="user_name" />
			<asp:BoundColumn DataField="true_name" HeaderText="真实姓名" SortExpression="true_name" />
			<asp:BoundColumn DataField="price2" HeaderText="价格" />
			<asp:BoundColumn DataField="buy_num" HeaderText="数量" />
			<asp:BoundColumn DataField="order_time" HeaderText="下单时间" SortExpression="order_time" />
			<asp:TemplateColumn HeaderText="状态" SortExpression="flag"><ItemTemplate><%# flag(Eval("flag")) %></ItemTemplate></asp:TemplateColumn>
			<asp:TemplateColumn><ItemTemplate><a href="order_dis.aspx?id=<%# Eval("id") %>">详细</a></ItemTemplate></asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Button ID="Button2" runat="server" Text="删除" OnClick="del" />
	<asp:Button ID="Button3" runat="server" Text="交易成功" OnClick="flag2" />
	<asp:Button ID="Button4" runat="server" Text="交易失败" OnClick="flag3" />
</form>
</body>
</html>
