<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/admin.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.ProductDetailsEdit" CodeBehind="ProductDetailsEdit.aspx.cs" %>
<%@ Register Assembly="DotNetTextBox" Namespace="DotNetTextBox" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>商品管理&gt;&gt;修改商品</h3>
    <table>
        <tr><td>标题：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
        <tr><td>淘类：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
        <tr><td>图片地址：</td><td><asp:TextBox ID="Imglink" runat="server" /> <asp:Button ID="Button3" runat="server" Text="选择图片" /> <asp:Image ID="Image1" runat="server" Height="60px" /></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td></tr>
        <tr><td>卖家：</td><td><asp:TextBox ID="TextBox4" runat="server" /></td></tr>
        <tr><td>信用：</td><td><asp:TextBox ID="TextBox8" runat="server" /></td></tr>
        <tr><td>价格：</td><td><asp:TextBox ID="TextBox9" runat="server" /></td></tr>
        <tr><td>链接：</td><td><asp:TextBox ID="TextBox10" runat="server" /></td></tr>
        <tr><td>销量：</td><td><asp:TextBox ID="TextBox6" runat="server" /></td></tr>
        <tr><td>介绍：</td><td><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
        <tr><td>发布者：</td><td><asp:TextBox ID="TextBox3" runat="server" /></td></tr>
    </table>
    <p><asp:Button ID="Button1" runat="server" Text="确 认" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返 回" OnClick="Button2_Click" /></p>
</asp:Content>
