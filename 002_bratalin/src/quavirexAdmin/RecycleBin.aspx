<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/admin.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.RecycleBin" CodeBehind="RecycleBin.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>回收站</h3>
    <p><asp:LinkButton ID="lbdel" runat="server" OnClick="lbdel_Click" OnClientClick="return confirm('确定彻底删除选中的记录吗？')">删除选中</asp:LinkButton></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15"
        OnPageIndexChanging="GridView1_PageIndexChanging" Width="100%">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="title" HeaderText="标题" />
            <asp:BoundField DataField="type" HeaderText="来自" />
            <asp:BoundField DataField="Removed" HeaderText="删除者" />
            <asp:BoundField DataField="Addtime" HeaderText="删除时间" />
            <asp:TemplateField HeaderText="管理"><ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" CommandArgument='<%#Eval("id") %>' OnCommand="LinkButton1_Command">还原</asp:LinkButton></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
