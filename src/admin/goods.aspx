<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="goods.aspx.cs" Inherits="Evnetia.Web.admin.goods" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商品管理</title></head>
<body>
<form id="form1" runat="server">
	商品名称：<asp:TextBox ID="keyword" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="search" />
	<a href="goods_edit.aspx">添加商品</a>
	<asp:DataGrid ID="list" runat="server" AutoGenerateColumns="False" AllowSorting="True" AllowPaging="True" PageSize="20" OnSortCommand="SortGrid" OnPageIndexChanged="ChangeGridPage">
		<Columns>
			<asp:TemplateColumn><ItemTemplate><input type="checkbox" name="id" value="<%# Eval("id") %>" /></ItemTemplate></asp:TemplateColumn>
			<asp:BoundColumn DataField="id" HeaderText="ID" SortExpression="id" />
			<asp:BoundColumn DataField="class_name" HeaderText="分类" SortExpression="class_name" />
			<asp:BoundColumn DataField="goods_name" HeaderText="商品名称" SortExpression="goods_name" ItemStyle-CssClass="goods_name" />
			<asp:BoundColumn DataField="price" HeaderText="市场价" SortExpression="price" />
			<asp:BoundColumn DataField="price2" HeaderText="商城价" SortExpression="price2" />
			<asp:BoundColumn DataField="is_show" HeaderText="显示" SortExpression="is_show" />
			<asp:BoundColumn DataField="is_cheap" HeaderText="促销" SortExpression="is_cheap" />
			<asp:BoundColumn DataField="is_commend" HeaderText="推荐" SortExpression="is_commend" />
			<asp:TemplateColumn><ItemTemplate><a href="goods_edit.aspx?id=<%# Eval("id") %>">修改</a></ItemTemplate></asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Button ID="Button2" runat="server" Text="删除" OnClick="DeleteGoods" />
	<asp:Button ID="Button3" runat="server" Text="显示" OnClick="ShowGoods" />
	<asp:Button ID="Button4" runat="server" Text="不显示" OnClick="un_show" />
	<asp:Button ID="Button5" runat="server" Text="促销" OnClick="cheap" />
	<asp:Button ID="Button6" runat="server" Text="取消促销" OnClick="un_cheap" />
	<asp:Button ID="Button7" runat="server" Text="推荐" OnClick="commend" />
	<asp:Button ID="Button8" runat="server" Text="取消推荐" OnClick="un_commend" />
</form>
</body>
</html>
