<%@ Page Language="C#" AutoEventWireup="true" Inherits="bratalin.Examples.DatabaseHelperExample" CodeBehind="DatabaseHelperExample.aspx.cs" ResponseEncoding="gb2312" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="gb2312" />
</head>
<body>
    <form id="form1" runat="server">
    <p id="member"><%=Database.GenerateMemberId()%></p>
    <asp:Button ID="Word" runat="server" Text="Word" OnClick="Word_Click" />
    </form>
</body>
</html>
