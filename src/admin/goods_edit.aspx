<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="goods_edit.aspx.cs" Inherits="Evnetia.Web.admin.goods_edit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商品</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
	<h3><asp:Literal ID="title2" runat="server" />商品</h3>
	分　　类：<asp:DropDownList ID="class_id" runat="server" /><br />
	商品名称：<asp:TextBox ID="goods_name" runat="server" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="goods_name" ErrorMessage="请输入商品名称" /><br />
	简　　介：<asp:TextBox ID="intro" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /><br />
	图　　片：<input type="file" runat="server" id="upload" /> <asp:TextBox ID="PicBox" runat="server" /><br />
	市 场 价：<asp:TextBox ID="price" runat="server" Text="0" /><br />
	商 城 价：<asp:TextBox ID="price2" runat="server" Text="0" /><br />
	可以购买：<asp:RadioButtonList ID="price_go" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList><br />
	显　　示：<asp:RadioButtonList ID="is_show" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList><br />
	促　　销：<asp:RadioButtonList ID="is_cheap" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList><br />
	推　　荐：<asp:RadioButtonList ID="is_commend" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList><br />
	<asp:Button ID="Button1" runat="server" OnClick="btn1_click" />
</form>
</body>
</html>
