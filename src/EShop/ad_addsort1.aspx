<%@ Page language="c#" Codebehind="ad_addsort1.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_addsort1" %>
