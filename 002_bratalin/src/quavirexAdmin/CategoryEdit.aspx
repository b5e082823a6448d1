<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/product.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.CategoryEdit" CodeBehind="CategoryEdit.aspx.cs" %>
<%@ Register Assembly="DotNetTextBox" Namespace="DotNetTextBox" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>淘类管理&gt;&gt;修改淘类</h3>
    <table>
        <tr><td>名称：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
        <tr><td>标题：</td><td><asp:TextBox ID="TextBox3" runat="server" /></td></tr>
        <tr><td>介绍：</td><td><cc1:WebEditor ID="WebEditor1" runat="server" Width="600px" Height="200px" /></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="TextBox4" runat="server" /></td></tr>
        <tr><td>关键字：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td></tr>
        <tr><td>描述：</td><td><asp:TextBox ID="TextBox6" runat="server" /></td></tr>
    </table>
    <p><asp:Button ID="Button1" runat="server" Text="确 认" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返 回" OnClick="Button2_Click" /></p>
</asp:Content>
