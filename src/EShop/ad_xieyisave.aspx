<%@ Page language="c#" Codebehind="ad_xieyisave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_xieyisave" %>
