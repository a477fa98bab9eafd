<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="checkcode.aspx.cs" Inherits="Evnetia.Web.checkcode" %>
