<%@ Page Language="C#" AutoEventWireup="true" Inherits="bratalin.Pages.url" CodeBehind="url.aspx.cs" %>
<% Response.Redirect(Urls); %>
