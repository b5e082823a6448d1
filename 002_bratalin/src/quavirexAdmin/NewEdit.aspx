<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/market.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.NewEdit" CodeBehind="NewEdit.aspx.cs" %>
<%@ Register Assembly="DotNetTextBox" Namespace="DotNetTextBox" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>相关信息&gt;&gt;修改文章</h3>
    <table>
        <tr><td>标题：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
        <tr><td>淘类：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
        <tr><td>类型：</td><td><asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem>分类文章</asp:ListItem><asp:ListItem>其他文章</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>关键字：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td></tr>
        <tr><td>内容：</td><td><cc1:WebEditor ID="WebEditor1" runat="server" Width="700px" Height="236px" /></td></tr>
        <tr><td>来源：</td><td><asp:TextBox ID="TextBox2" runat="server" /></td></tr>
    </table>
    <p><asp:Button ID="Button1" runat="server" Text="确 认" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返 回" OnClick="Button2_Click" /></p>
</asp:Content>
