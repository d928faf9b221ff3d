<%@ Page language="c#" Codebehind="ad_changehwsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_changehwsave" %>
