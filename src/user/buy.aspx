<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="buy.aspx.cs" Inherits="Evnetia.Web.user.BuyPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>购买</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
