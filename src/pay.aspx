<%@ Page Language="C#" MasterPageFile="~/MasterDefault.Master" AutoEventWireup="false" CodeBehind="pay.aspx.cs" Inherits="Evnetia.Web.pay" Title="付款方式" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
	<h3>付款方式</h3>
	<p>订单提交后，请按您选择的付款方式付款：</p>
	<ul>
		<li>银行转账：工商银行、招商银行，转账时请在附言中写明您的用户名。</li>
		<li>邮局汇款：汇款时请在附言中写明您的用户名。</li>
	</ul>
	<p>款项到账后我们会尽快发货，您可以在“我的订单”中查看订单状态。</p>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder_program_info" runat="server"><asp:Label ID="Label_time_span" runat="server" /></asp:Content>
