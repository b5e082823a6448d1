<%@ Page Language="C#" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.EmailSettings" CodeBehind="EmailSettings.aspx.cs" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>邮件设置</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>邮件设置</h3>
    </form>
</body>
</html>
