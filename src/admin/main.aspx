<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="Evnetia.Web.admin.main" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>main</title></head>
<body><h3>欢迎使用后台管理系统</h3><p>请从左边的菜单选择要管理的内容。</p></body>
</html>
