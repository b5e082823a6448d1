<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/product.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.AdvertisSettings" CodeBehind="AdvertisSettings.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>广告位 <a href="AdvertisSettingsAdd.aspx">添加广告</a></h3>
    <p><asp:TextBox ID="txtsou" runat="server" /> <asp:Button ID="Btnsou" runat="server" Text="搜索" OnClick="Btnsou_Click" /> <asp:LinkButton ID="lbdel" runat="server" OnClick="lbdel_Click" OnClientClick="return confirm('确定删除选中的记录吗？')">删除选中</asp:LinkButton></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15"
        OnPageIndexChanging="GridView1_PageIndexChanging" Width="100%">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="title" HeaderText="标题" />
            <asp:BoundField DataField="type" HeaderText="类型" />
            <asp:BoundField DataField="links" HeaderText="链接" />
            <asp:HyperLinkField DataNavigateUrlFields="id" DataNavigateUrlFormatString="AdvertisSettingsEdit.aspx?id={0}" Text="修改" HeaderText="管理" />
        </Columns>
    </asp:GridView>
</asp:Content>
