<%@ Page Language="C#" MasterPageFile="~/MasterDefault.Master" AutoEventWireup="false" CodeBehind="ask.aspx.cs" Inherits="Evnetia.Web.ask" Title="留言板" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
	<h3>留言板</h3>
	<asp:DataList ID="list" runat="server">
		<ItemTemplate>
			<div class="ask">
				<b class="ask_user"><%# Eval("user_name") %></b> [<%# Eval("post_time") %>]<br />
				<span class="ask_content"><%# Eval("content") %></span>
				<%# dis_reply(Eval("reply"), Eval("reply_time")) %>
			</div>
		</ItemTemplate>
	</asp:DataList>
	<asp:Label ID="page_list" runat="server" />
	<h4>我要留言</h4>
	<asp:Label ID="msg" runat="server" ForeColor="Red" /><br />
	姓　名：<asp:TextBox ID="TextBox1" runat="server" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入姓名" /><br />
	电　话：<asp:TextBox ID="TextBox2" runat="server" /><br />
	E-mail：<asp:TextBox ID="TextBox3" runat="server" />
	<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox3" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="E-mail格式不对" /><br />
	内　容：<asp:TextBox ID="TextBox4" runat="server" TextMode="MultiLine" Rows="5" Columns="50" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox4" ErrorMessage="请输入留言内容" /><br />
	验证码：<asp:TextBox ID="valid_code" runat="server" Columns="4" /> <img src="checkcode.aspx" alt="验证码" />
	<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="valid_code" ErrorMessage="请输入验证码" /><br />
	<asp:Button ID="Button1" runat="server" Text="提交留言" OnClick="btn1_Click" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_program_info" runat="server"><asp:Label ID="Label_time_span" runat="server" /></asp:Content>
