<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/market.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.News" CodeBehind="News.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>相关信息 <a href="NewAdd.aspx">添加文章</a></h3>
    <p><asp:TextBox ID="txtsou" runat="server" /> <asp:Button ID="Btnsou" runat="server" Text="搜索" OnClick="Btnsou_Click" /> <asp:LinkButton ID="lbdel" runat="server" OnClick="lbdel_Click" OnClientClick="return confirm('确定删除选中的记录吗？')">删除选中</asp:LinkButton></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15"
        OnPageIndexChanging="GridView1_PageIndexChanging" Width="100%">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="title" HeaderText="标题" />
            <asp:BoundField DataField="type" HeaderText="类型" />
            <asp:BoundField DataField="Publisher" HeaderText="来源" />
            <asp:BoundField DataField="Addtime" HeaderText="时间" />
            <asp:HyperLinkField DataNavigateUrlFields="id" DataNavigateUrlFormatString="NewEdit.aspx?id={0}" Text="修改" HeaderText="管理" />
        </Columns>
    </asp:GridView>
</asp:Content>
