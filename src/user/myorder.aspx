<%@ Page Language="C#" MasterPageFile="~/user/MasterUser.Master" AutoEventWireup="false" CodeBehind="myorder.aspx.cs" Inherits="Evnetia.Web.user.myorder" Title="我的订单" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
	<h3>我的订单</h3>
	<asp:DataGrid ID="list" runat="server" AutoGenerateColumns="False">
		<Columns>
			<asp:BoundColumn DataField="id" HeaderText="订单号" />
			<asp:BoundColumn DataField="goods_name" HeaderText="商品名称" />
			<asp:BoundColumn DataField="price2" HeaderText="价格" />
			<asp:BoundColumn DataField="buy_num" HeaderText="数量" />
			<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# flag(Eval("flag")) %></ItemTemplate></asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_program_info" runat="server"><asp:Label ID="Label_time_span" runat="server" /></asp:Content>
