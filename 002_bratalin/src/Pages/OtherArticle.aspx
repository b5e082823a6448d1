<%@ Page Language="C#" MasterPageFile="~/Pagesi.Master" AutoEventWireup="true" Inherits="bratalin.Pages.OtherArticle"
    CodeBehind="OtherArticle.aspx.cs" %>

<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Assembly="Funtion" Namespace="FrameWork.Common.Control" TagPrefix="cc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="contentleft">
        <p class="sharetitle">
            其他</p>
        <cc1:DataList ID="DataList1" runat="server" CssClass="sharelist" Width="160px">
            <ItemTemplate>
                <a href='<%#url("ArticleShow.aspx",Eval("id"))%>'>
                    <%#Substring(Eval("title"), 12)%></a>
            </ItemTemplate>
        </cc1:DataList>
        <webdiyer:AspNetPager runat="server" ID="generalPaging" Wrap="false" ShowPageIndexBox="Never"
            FirstPageText="&lt;&lt; 首页" LastPageText="尾页 &gt;&gt;" CssClass="sharepaging" OnPageChanging="generalPaging_PageChanging"
            NumericButtonCount="5" PageSize="6">
        </webdiyer:AspNetPager>
    </div>
    <div class="contentright">
        <p>
            其他</p>
        <cc1:DataList ID="DataList2" runat="server" CssClass="contentrightlist">
            <ItemTemplate>
                <a style="color: #535353" target="_blank" href='<%#url("ArticleShow.aspx",Eval("id"))%>'>
                    <%#Eval("title")%></a>
            </ItemTemplate>
        </cc1:DataList>
    </div>
</asp:Content>
