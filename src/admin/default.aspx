<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="default.aspx.cs" Inherits="Evnetia.Web.admin._default" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Frameset//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-frameset.dtd">
<html>
<head><meta charset="utf-8" /><title>后台管理</title></head>
<frameset rows="60,*">
	<frame name="top" src="top.aspx" scrolling="no" />
	<frameset cols="160,*">
		<frame name="left" src="left.aspx" />
		<frame name="main" src="main.aspx" />
	</frameset>
</frameset>
</html>
