<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/admin.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.Share" CodeBehind="Share.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>在线投稿</h3>
    <p><asp:TextBox ID="txtsou" runat="server" /> <asp:Button ID="Btnsou" runat="server" Text="搜索" OnClick="Btnsou_Click" /> <asp:LinkButton ID="lbdel" runat="server" OnClick="lbdel_Click" OnClientClick="return confirm('确定删除选中的记录吗？')">删除选中</asp:LinkButton></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15"
        OnPageIndexChanging="GridView1_PageIndexChanging" Width="100%">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="title" HeaderText="标题" />
            <asp:BoundField DataField="typ" HeaderText="类型" />
            <asp:BoundField DataField="ShIp" HeaderText="IP" />
            <asp:BoundField DataField="Addtime" HeaderText="时间" />
            <asp:HyperLinkField DataNavigateUrlFields="id" DataNavigateUrlFormatString="/tougao/Default.aspx?id={0}" Text="查看" HeaderText="管理" Target="_blank" />
        </Columns>
    </asp:GridView>
</asp:Content>
