<%@ Page language="c#" Codebehind="ad_adminsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_adminsave" %>
