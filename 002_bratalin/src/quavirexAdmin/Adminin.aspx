<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/admin.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.Adminin" CodeBehind="Adminin.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>管理员管理 <a href="AdmininAdd.aspx">添加管理员</a></h3>
    <p><asp:LinkButton ID="lbdel" runat="server" OnClick="lbdel_Click" OnClientClick="return confirm('确定删除选中的记录吗？')">删除选中</asp:LinkButton></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15"
        OnPageIndexChanging="GridView1_PageIndexChanging" Width="100%">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="id" HeaderText="编号" />
            <asp:BoundField DataField="name" HeaderText="用户名" />
            <asp:BoundField DataField="typ" HeaderText="类型" />
            <asp:HyperLinkField DataNavigateUrlFields="id" DataNavigateUrlFormatString="AdmininEdit.aspx?id={0}" Text="修改" HeaderText="管理" />
        </Columns>
    </asp:GridView>
</asp:Content>
