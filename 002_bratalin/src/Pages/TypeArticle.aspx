<%@ Page Language="C#" AutoEventWireup="true" Inherits="bratalin.Pages.TypeArticle" CodeBehind="TypeArticle.aspx.cs" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <%=TypeHead()%>
</head>
<body>
<%=TemplistType()%>
</body>
</html>
