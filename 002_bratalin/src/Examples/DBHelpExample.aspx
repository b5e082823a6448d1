<%@ Page Language="C#" AutoEventWireup="true" Inherits="bratalin.Examples.DBHelpExample" CodeBehind="DBHelpExample.aspx.cs" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>DBHelp</title>
</head>
<body>
    <p id="count"><%=Help.ExecuteScalarsql("select count(*) from News where del=0")%></p>
    <ul id="newest">
    <% foreach (System.Data.DataRow row in Help.Getdatatable("select top 3 id,title from News where del=0 order by id desc").Rows) { %>
        <li><%=row["id"]%> <%=row["title"]%></li>
    <% } %>
    </ul>
    <p id="Table_zd"><%=Help.Table_zd("News", "title", Request.QueryString["id"])%></p>
</body>
</html>
