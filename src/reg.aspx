<%@ Page Language="C#" MasterPageFile="~/MasterDefault.Master" AutoEventWireup="false" CodeBehind="reg.aspx.cs" Inherits="Evnetia.Web.reg" Title="注册新用户" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="head" runat="server"><script type="text/javascript" src="/js/area.js"></script></asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
	<h3>注册新用户</h3>
	用 户 名：<asp:TextBox ID="TextBox1" runat="server" />
	<asp:RequiredFieldValidator ID="rfvTB1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入用户名" />
	<asp:Label ID="msg" runat="server" ForeColor="Red" /><br />
	密　　码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入密码" /><br />
	确认密码：<asp:TextBox ID="TextBox3" runat="server" TextMode="Password" />
	<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox3" ControlToCompare="TextBox2" ErrorMessage="两次输入的密码不一致" /><br />
	真实姓名：<asp:TextBox ID="TextBox4" runat="server" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox4" ErrorMessage="请输入真实姓名" /><br />
	性　　别：<asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
		<asp:ListItem Value="0" Selected="True">男</asp:ListItem>
		<asp:ListItem Value="1">女</asp:ListItem>
	</asp:RadioButtonList><br />
	省　　份：<asp:DropDownList ID="DropDownList1" runat="server">
		<asp:ListItem Value="">请选择省份</asp:ListItem>
		<asp:ListItem>北京</asp:ListItem><asp:ListItem>上海</asp:ListItem><asp:ListItem>广东</asp:ListItem><asp:ListItem>浙江</asp:ListItem><asp:ListItem>江苏</asp:ListItem>
	</asp:DropDownList>
	<asp:TextBox ID="TextBox_province" runat="server" Columns="8" />
	城市：<asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="">请选择城市</asp:ListItem></asp:DropDownList>
	<asp:TextBox ID="TextBox_city" runat="server" Columns="8" /><br />
	地　　址：<asp:TextBox ID="TextBox5" runat="server" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox5" ErrorMessage="请输入地址" /><br />
	邮　　编：<asp:TextBox ID="TextBox6" runat="server" />
	<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox6" ValidationExpression="\d{6}" ErrorMessage="邮编为6位数字" /><br />
	电　　话：<asp:TextBox ID="tel" runat="server" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tel" ErrorMessage="请输入电话" /><br />
	E-mail：<asp:TextBox ID="TextBox7" runat="server" />
	<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox7" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="E-mail格式不对" /><br />
	<asp:Button ID="Button1" runat="server" Text="注册" OnClick="btn1_Click" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_program_info" runat="server"><asp:Label ID="Label_time_span" runat="server" /></asp:Content>
