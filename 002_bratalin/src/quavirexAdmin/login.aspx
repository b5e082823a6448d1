<%@ Page Language="C#" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.login" CodeBehind="login.aspx.cs" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>后台登录</title>
</head>
<body>
    <form id="from1" runat="server">
    <p>用户名：<asp:TextBox ID="textPID" runat="server" /></p>
    <p>密　码：<asp:TextBox ID="txtpwd" runat="server" TextMode="Password" /></p>
    <p>验证码：<asp:TextBox ID="txtyzm" runat="server" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" /></p>
    </form>
</body>
</html>
