<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/admin.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.BasicSettings" CodeBehind="BasicSettings.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>网站设置</h3>
    <table>
        <tr><td>网站名称：</td><td><asp:TextBox ID="TextBox8" runat="server" /></td></tr>
        <tr><td>页面后缀：</td><td><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem>.html</asp:ListItem><asp:ListItem>.htm</asp:ListItem><asp:ListItem>.aspx</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>邮箱：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
        <tr><td>统计代码：</td><td><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>AppKey：</td><td><asp:TextBox ID="TextBox3" runat="server" /></td></tr>
        <tr><td>AppSecret：</td><td><asp:TextBox ID="TextBox4" runat="server" /></td></tr>
        <tr><td>淘宝账号：</td><td><asp:TextBox ID="TextBox5" runat="server" /></td></tr>
        <tr><td>佣金比例下限：</td><td><asp:TextBox ID="TextBox6" runat="server" /></td></tr>
        <tr><td>价格下限：</td><td><asp:TextBox ID="TextBox7" runat="server" /></td></tr>
        <tr><td>卖家信用下限：</td><td><asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem Value="1heart">一心</asp:ListItem><asp:ListItem Value="1diamond">一钻</asp:ListItem>
            <asp:ListItem Value="1crown">一冠</asp:ListItem><asp:ListItem Value="1goldencrown">一金冠</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>商品排序：</td><td><asp:DropDownList ID="DropDownList2" runat="server">
            <asp:ListItem Value="commissionNum_desc">推广量从高到低</asp:ListItem><asp:ListItem Value="volume_desc">销量从高到低</asp:ListItem>
            <asp:ListItem Value="price_asc">价格从低到高</asp:ListItem><asp:ListItem Value="credit_desc">信用从高到低</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>版本：</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
        <tr><td>版权：</td><td><asp:Literal ID="Literal2" runat="server" /></td></tr>
    </table>
    <p><asp:Button ID="Button1" runat="server" Text="保 存" OnClick="Button1_Click" /></p>
</asp:Content>
