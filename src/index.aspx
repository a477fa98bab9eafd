<%@ Page Language="C#" MasterPageFile="~/MasterDefault.Master" AutoEventWireup="false" CodeBehind="index.aspx.cs" Inherits="Evnetia.Web.goods_list" Title="商品列表" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_nav" runat="server"><asp:Label ID="nav" runat="server" /></asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_goods_class" runat="server">
	商品分类：
	<asp:Repeater ID="Repeater_goods_class" runat="server">
		<ItemTemplate><a href="index.aspx?class_id=<%# Eval("id") %>"><%# Eval("class_name") %></a> </ItemTemplate>
	</asp:Repeater>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
	<div class="search">
		商品名称：<asp:TextBox ID="goods_name" runat="server" />
		价格：<asp:DropDownList ID="price" runat="server">
			<asp:ListItem Value="">不限价格</asp:ListItem>
			<asp:ListItem Value="0 AND 100">100元以下</asp:ListItem>
			<asp:ListItem Value="100 AND 500">100-500元</asp:ListItem>
			<asp:ListItem Value="500 AND 2000">500-2000元</asp:ListItem>
			<asp:ListItem Value="2000 AND 100000">2000元以上</asp:ListItem>
		</asp:DropDownList>
		<asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
	</div>
	<div class="cheap">促销商品：
		<asp:Repeater ID="Repeater_cheap" runat="server">
			<ItemTemplate><a class="cheap_goods" href="user/buy.aspx?id=<%# Eval("id") %>"><%# Eval("goods_name") %></a> ￥<%# Eval("price2") %> </ItemTemplate>
		</asp:Repeater>
	</div>
	<div class="commend">推荐商品：
		<asp:Repeater ID="Repeater_commend" runat="server">
			<ItemTemplate><a class="commend_goods" href="user/buy.aspx?id=<%# Eval("id") %>"><%# Eval("goods_name") %></a> ￥<%# Eval("price2") %> </ItemTemplate>
		</asp:Repeater>
	</div>
	<asp:DataList ID="list" runat="server" RepeatColumns="4" RepeatDirection="Horizontal">
		<ItemTemplate>
			<div class="goods">
				<img src="<%# Eval("pic") %>" alt="<%# Eval("goods_name") %>" width="120" /><br />
				<b class="goods_name"><%# Eval("goods_name") %></b><br />
				市场价：<s><%# Eval("price") %></s> 商城价：<%# Eval("price2") %><br />
				<%# Eval("intro") %><br />
				<a href="user/buy.aspx?id=<%# Eval("id") %>">购买</a>
			</div>
		</ItemTemplate>
	</asp:DataList>
	<asp:Label ID="page_list" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_program_info" runat="server"><asp:Label ID="Label_time_span" runat="server" /></asp:Content>
