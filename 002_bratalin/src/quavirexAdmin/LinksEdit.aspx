<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/market.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.LinksEdit" CodeBehind="LinksEdit.aspx.cs" %>
<%@ Register Assembly="DotNetTextBox" Namespace="DotNetTextBox" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>友情连接设定&gt;&gt;修改链接</h3>
    <table>
        <tr><td>标题：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
        <tr><td>LOGO图片地址：</td><td><asp:TextBox ID="txtimg" runat="server" /> <asp:Button ID="Btnselect" runat="server" Text="选择图片" /></td></tr>
        <tr><td>友情链接：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td></tr>
    </table>
    <p><asp:Button ID="Button1" runat="server" Text="确 认" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返 回" OnClick="Button2_Click" /></p>
</asp:Content>
