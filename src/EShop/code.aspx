<%@ Page language="c#" Codebehind="code.aspx.cs" AutoEventWireup="false" Inherits="eshop.code" %>
