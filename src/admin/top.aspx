<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="top.aspx.cs" Inherits="Evnetia.Web.admin.top" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>top</title></head>
<body>
	<b>后台管理</b>
	本次登录：<asp:Label ID="this_time" runat="server" /> <asp:Label ID="this_ip" runat="server" />
	上次登录：<asp:Label ID="last_time" runat="server" /> <asp:Label ID="last_ip" runat="server" />
</body>
</html>
