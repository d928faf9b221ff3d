<%@ Page language="c#" Codebehind="ad_addhwsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_addhwsave" %>
