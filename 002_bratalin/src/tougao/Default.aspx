<%@ Page Language="C#" MasterPageFile="lianxi.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs"
    Inherits="bratalin.tougao.Default" %>

<%@ Register Assembly="DotNetTextBox" Namespace="DotNetTextBox" TagPrefix="cc1" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Funtion" Namespace="FrameWork.Common.Control" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <style type="text/css">
        *
        {
            padding: 0px;
            margin: 0px;
        }
        body
        {
            font-family: '宋体';
            font-size: 12px;
        }
        .huanyin
        {
            padding: 10px;
            width: 893px;
            margin: 0 auto;
            background: url(<%=configdr.img_dr %>/zxtggl.jpg) no-repeat;
            height: 327px;
        }
        .contentbox
        {
            float: left;
            width: 800px;
            background: #fff;
            height: 210px;
            font-size: 13px;
            padding: 23px;
        }
        .contentbox p.pp1
        {
            float: left;
            width: 400px;
        }
        .contentbox p.pp2
        {
            float: left;
            width: 400px;
        }
        .box
        {
            width: 874px;
            margin: 0 auto;
        }
        .box p
        {
            display: block;
            line-height: 30px;
            font-size: 13px;
            padding-left: 0px;
            margin-bottom: 15px;
        }
        .box p .input
        {
            width: 300px;
            border: solid 1px #ccc;
            line-height: 22px;
        }
        .box p .input1
        {
        	border: solid 1px #ccc;
            width: 483px;
            height: 33px;
            line-height: 22px;
        }
    </style>
    <div class="huanyin">
        <div class="contentbox">
            <p class="pp1">
                在线投稿将有专人负责审核。如果文章通过严格审核后将上传至本站，我站只接受符合“轿车汇”风格的文章，并且在发表之前无权为客户修改文章，同时我们也不负责此文的任何权责。（<font
                    color="red">“轿车汇”网站对于上传的文章有最终解释权</font>）论坛将会为你的创作提供一个良好的平台。</p>
            <p class="pp2">
                投稿资格:</p>
            <p class="pp2">
                投稿范围:市场动态、产品评测、人物专访、行业评论、市场评论、产品赏析等原创性文章.</p>
            <p class="pp2">
                投稿规则:作者以真实姓名投订，没有网名，文章均为首发，文章原创性，不得是从其他论坛或门户复制的。</p>
            <p class="pp2">
                作者的文章经我站发表后我站拥有其最终解释权。</p>
        </div>
        <div class="box">
            <p>
                文章题目<asp:TextBox ID="TextBox1" runat="server" CssClass="input1"></asp:TextBox></p>
            <p>
                文章类型<asp:DropDownList ID="DropDownList1" runat="server" CssClass="input">
                </asp:DropDownList></p>
            <p>
                文章内容<cc1:WebEditor Width="700px" ToolbarMode="Default" ShowCustomFontList="False"
                    ShowElementContextMenu="False" ShowToolBar="True" ShowMenuTop="True" ShowURLContextMenu="False"
                    ShowStatusBar="False" ID="WebEditor1" runat="server" Height="266px">
                </cc1:WebEditor>
                </p>
            <div style="padding: 10px; text-align: center">
                <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
                <input type="button" value="重置" onclick="javascript:window.location=window.location;" /></div>
            </p>
        </div>
    </div>
</asp:Content>
