<%@ Page language="c#" Codebehind="ad_addsort2.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_addsort2" %>
