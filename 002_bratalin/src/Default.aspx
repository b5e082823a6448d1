<%@ Page Language="C#" AutoEventWireup="true" Inherits="bratalin._Default" CodeBehind="Default.aspx.cs" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <%=TempHead()%>
</head>
<body>
<%=Templrp()%>
</body>
</html>
