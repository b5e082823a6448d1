<%@ Page Language="C#" AutoEventWireup="true" Inherits="bratalin.Pages.ArticleShow" CodeBehind="ArticleShow.aspx.cs" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <%=ArticleHead()%>
</head>
<body>
<%=ArticleShow()%>
</body>
</html>
