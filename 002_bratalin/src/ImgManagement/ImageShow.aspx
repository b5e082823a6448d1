<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImgManagement.ImageShow" CodeBehind="ImageShow.aspx.cs" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>图片管理</title>
    <style type="text/css">
        .item { float: left; width: 150px; margin: 6px; text-align: center; }
        .item img { width: 140px; height: 100px; }
        #show { position: fixed; left: 0; top: 0; right: 0; bottom: 0; background: rgba(0,0,0,.3); }
        #add { position: fixed; left: 30%; top: 20%; padding: 20px; background: #fff; }
    </style>
    <script type="text/javascript">
        // 选择图片: puts url into the field (named by ?field=) of the page that opened this window
        function PickImage(url) {
            var field = /[?&]field=([^&]*)/.exec(location.search);
            if (!window.opener || !field) return;
            var id = decodeURIComponent(field[1]);
            var inputs = window.opener.document.getElementsByTagName('input');
            for (var i = 0; i < inputs.length; i++) {
                if (inputs[i].id == id || inputs[i].id.slice(-id.length - 1) == '_' + id) {
                    inputs[i].value = url;
                    window.close();
                    return;
                }
            }
        }
        function ShowAdd(display) {
            document.getElementById('show').style.display = display;
            document.getElementById('add').style.display = display;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <p>
        图片名称：<asp:TextBox ID="Textsou" runat="server" />
        <asp:Button ID="Btns" runat="server" Text="搜索" OnClick="Btns_Click" />
        <a href="javascript:ShowAdd('block')">上传图片</a>
        <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click" OnClientClick="return confirm('确定删除选中的图片吗？')">删除选中</asp:LinkButton>
    </p>
    <div>
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate>
                <div class="item">
                    <img src='<%#Eval("imgurl")%>' alt='<%#Eval("alt")%>' /><br />
                    <asp:CheckBox ID="ChB" runat="server" Text='<%#Eval("title")%>' />
                    <asp:LinkButton ID="LkbtD" runat="server" CommandArgument='<%#Eval("id")%>' OnClientClick='<%#"PickImage(\"" + Eval("imgurl") + "\");return false;"%>'>选择</asp:LinkButton>
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </div>
    <div style="clear: both">
        <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="8" OnPageChanged="AspNetPager1_PageChanged" FirstPageText="首页" LastPageText="尾页" />
    </div>
    <div id="show" runat="server" style="display: none"></div>
    <div id="add" runat="server" style="display: none">
        <p>图片名称：<asp:TextBox ID="name" runat="server" /></p>
        <p>图片描述：<asp:TextBox ID="Altt" runat="server" /></p>
        <p><asp:FileUpload ID="FileUpload1" runat="server" /></p>
        <p><asp:Button ID="Button1" runat="server" Text="上 传" OnClick="Button1_Click" /> <a href="javascript:ShowAdd('none')">取消</a></p>
    </div>
    </form>
</body>
</html>
