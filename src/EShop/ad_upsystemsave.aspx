<%@ Page language="c#" Codebehind="ad_upsystemsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_upsystemsave" %>
