<%@ Page Language="C#" MasterPageFile="~/user/MasterUser.Master" AutoEventWireup="false" CodeBehind="edit_info.aspx.cs" Inherits="Evnetia.Web.user.edit_info" Title="修改资料" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="head" runat="server"><script type="text/javascript" src="/js/area.js"></script></asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
	<h3>修改资料</h3>
	<asp:Label ID="msg" runat="server" ForeColor="Red" /><br />
	真实姓名：<asp:TextBox ID="TextBox4" runat="server" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox4" ErrorMessage="请输入真实姓名" /><br />
	性　　别：<asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
		<asp:ListItem Value="0">男</asp:ListItem>
		<asp:ListItem Value="1">女</asp:ListItem>
	</asp:RadioButtonList><br />
	省　　份：<asp:TextBox ID="province" runat="server" Columns="8" />
	<asp:DropDownList ID="DropDownList1" runat="server">
		<asp:ListItem Value="">请选择省份</asp:ListItem>
		<asp:ListItem>北京</asp:ListItem><asp:ListItem>上海</asp:ListItem><asp:ListItem>广东</asp:ListItem><asp:ListItem>浙江</asp:ListItem><asp:ListItem>江苏</asp:ListItem>
	</asp:DropDownList>
	城市：<asp:TextBox ID="city" runat="server" Columns="8" />
	<asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="">请选择城市</asp:ListItem></asp:DropDownList><br />
	地　　址：<asp:TextBox ID="TextBox5" runat="server" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox5" ErrorMessage="请输入地址" /><br />
	邮　　编：<asp:TextBox ID="TextBox6" runat="server" />
	<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox6" ValidationExpression="\d{6}" ErrorMessage="邮编为6位数字" /><br />
	E-mail：<asp:TextBox ID="TextBox7" runat="server" />
	<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox7" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="E-mail格式不对" /><br />
	<asp:Button ID="Button1" runat="server" Text="修改" OnClick="btn1_click" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_program_info" runat="server"><asp:Label ID="Label_time_span" runat="server" /></asp:Content>
