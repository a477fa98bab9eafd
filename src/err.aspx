<%@ Page Language="C#" MasterPageFile="~/MasterDefault.Master" Title="出错了" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
	<h3>出错了</h3>
	<ul class="err"><%= Request["msg"] %></ul>
	<a href="javascript:history.back();">返回</a>
</asp:Content>
