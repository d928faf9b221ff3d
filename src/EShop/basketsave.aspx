<%@ Page language="c#" Codebehind="basketsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.basketsave" %>
