<%@ Page Language="C#" MasterPageFile="~/user/MasterUser.Master" AutoEventWireup="false" CodeBehind="shop_car.aspx.cs" Inherits="Evnetia.Web.user.shop_car" Title="购物车" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
	<h3>购物车</h3>
	<asp:DataGrid ID="list" runat="server" AutoGenerateColumns="False">
		<Columns>
			<asp:BoundColumn DataField="goods_name" HeaderText="商品名称" />
			<asp:BoundColumn DataField="price2" HeaderText="价格" />
			<asp:BoundColumn DataField="buy_num" HeaderText="数量" ItemStyle-CssClass="buy_num" />
		</Columns>
	</asp:DataGrid>
	<asp:Label ID="msg" runat="server" /><br />
	付款方式：<asp:DropDownList ID="pay_type" runat="server" />
	送货方式：<asp:DropDownList ID="send_type" runat="server" />
	<asp:Button ID="Button1" runat="server" Text="结算" OnClick="btn1_Click" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_program_info" runat="server"><asp:Label ID="Label_time_span" runat="server" /></asp:Content>
