<%@ Page Language="C#" AutoEventWireup="true" Inherits="bratalin.Pages.ShowArticle" CodeBehind="ShowArticle.aspx.cs" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <%=AllArticleHead()%>
</head>
<body>
<%=Templist()%>
</body>
</html>
