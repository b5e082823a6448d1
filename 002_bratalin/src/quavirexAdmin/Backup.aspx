<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/admin.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.Backup" CodeBehind="Backup.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>数据库备份与还原</h3>
    <asp:RadioButtonList ID="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal">
        <asp:ListItem Selected="True">备份数据库</asp:ListItem>
        <asp:ListItem>还原数据库</asp:ListItem>
    </asp:RadioButtonList>
    <p>数据库：<asp:DropDownList ID="dropSqlName" runat="server" /></p>
    <asp:Panel ID="Panel3" runat="server">
        <asp:Button ID="btnBackup" runat="server" Text="备 份" OnClick="btnBackup_Click" />
    </asp:Panel>
    <asp:Panel ID="Panel4" runat="server">
        <asp:Button ID="btnRestore" runat="server" Text="还 原" OnClick="btnRestore_Click" OnClientClick="return confirm('确定用备份还原数据库吗？')" />
    </asp:Panel>
</asp:Content>
