<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="logout.aspx.cs" Inherits="Evnetia.Web.admin.logout" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>退出</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
