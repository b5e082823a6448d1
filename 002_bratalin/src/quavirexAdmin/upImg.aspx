<%@ Page Language="C#" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.upImg" CodeBehind="upImg.aspx.cs" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>上传图片</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>上传图片</h3>
    </form>
</body>
</html>
