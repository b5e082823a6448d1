<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/product.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.AdvertisSettingsAdd" CodeBehind="AdvertisSettingsAdd.aspx.cs" %>
<%@ Register Assembly="DotNetTextBox" Namespace="DotNetTextBox" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>广告位&gt;&gt;添加广告</h3>
    <table>
        <tr><td>标题：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
        <tr><td>淘类：</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
        <tr><td>类型：</td><td><asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="大广告">大广告</asp:ListItem><asp:ListItem Value="小广告">小广告</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>图片地址：</td><td><asp:TextBox ID="txtimg" runat="server" /> <asp:Button ID="Btnselect" runat="server" Text="选择图片" /></td></tr>
        <tr><td>链接：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td></tr>
    </table>
    <p><asp:Button ID="Button1" runat="server" Text="确 认" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返 回" OnClick="Button2_Click" /></p>
</asp:Content>
