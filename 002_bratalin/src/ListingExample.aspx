<%@ Page Language="C#" AutoEventWireup="true" Inherits="bratalin.Examples.ListingExample" CodeBehind="ListingExample.aspx.cs" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>SiteListing.ListingPage</title>
</head>
<body>
    <asp:PlaceHolder ID="News" runat="server">
        <ul id="BuildNewsByType"><%=BuildNewsByType(NewsType, "ListingExample.aspx", 5, 20)%></ul>
        <ul id="shownew"><%=shownew(NewsType, "ListingExample.aspx", 5, 20)%></ul>
        <div id="netpaged"><%=netpaged(2, NewsType, "ListingExample.aspx")%></div>
        <asp:PlaceHolder ID="Article" runat="server">
            <ul id="newpageshow"><%=newpageshow(Request.QueryString["id"], NewsType, 20)%></ul>
            <h1 id="ShowDetails"><%=ShowDetails("title")%></h1>
        </asp:PlaceHolder>
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="Showcase" runat="server">
        <ul id="indexshow"><%=indexshow("ListingExample.aspx", 10)%></ul>
        <ul id="xmune"><%=xmune()%></ul>
        <p id="getID"><%=getID()%></p>
        <div id="jsimg"><%=jsimg("ListingExample.aspx")%></div>
        <ul id="yspshows"><%=yspshows("ListingExample.aspx")%></ul>
        <ul id="yspshow"><%=yspshow("ListingExample.aspx")%></ul>
        <ul id="indexshow2"><%=indexshow("ListingExample.aspx")%></ul>
        <div id="showder"><%=showder(2, "ListingExample.aspx")%></div>
        <table id="jobshow"><%=jobshow("ListingExample.aspx")%></table>
        <div id="pbshow"><%=pbshow(2, "ListingExample.aspx", 10)%></div>
        <ul id="showlink"><%=showlink("合作伙伴")%></ul>
        <div id="aboutshow"><%=aboutshow("公司简介", true, 0)%></div>
        <div id="BuildVoidManagementList"><%=BuildVoidManagementList()%></div>
        <p id="pageshow"><%=pageshow("Careers", "title", Request.QueryString["id"])%></p>
        <p id="GetClientIP"><%=GetClientIP()%></p>
        <div id="BuildFileBrowser"><%=BuildFileBrowser()%></div>
    </asp:PlaceHolder>
</body>
</html>
