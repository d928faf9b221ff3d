<%@ Page language="c#" Codebehind="ad_adsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_adsave" %>
