<%@ Page Language="C#" MasterPageFile="Pagesi.Master" AutoEventWireup="true" Inherits="bratalin._Default"
    CodeBehind="Default.aspx.cs" %>

<%@ Register Assembly="Funtion" Namespace="FrameWork.Common.Control" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="centerleft">
        <div class="centerleft1">
            <div class="centerleftI">
                <a href="Pages/list.aspx?type=11">最新动态</a></div>
        </div>
        <p class="dongtai">
            <a href="Pages/list.aspx?type=99">更多</a></p>
        <cc1:DataList ID="DataList2" runat="server" Width="303px">
            <ItemTemplate>
                <div class="centerleft2">
                    <a class="top" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>" title="<%#Eval("title") %>">
                        <%#Eval("title") %></a>
                    <div style="width: 295px">
                        <a href="Pages/MessageShow.aspx?id=<%#Eval("id") %>">
                            <img src="<%#Eval("imgurl") %>" width="90px" height="60px" /></a>
                        <font><a style='color: #000000' href="Pages/MessageShow.aspx?id=<%#Eval("id") %>">
                            <%#Eval("title")%></a></font>
                    </div>
                </div>
            </ItemTemplate>
        </cc1:DataList>
    </div>
    <div class="centerright">
        <p class="4s02">
            <a href="Pages/list.aspx?type=19">资讯</a></p>
        <p class="4s">
            <a href="Pages/list.aspx?type=19">更多</a></p>
        <cc1:DataList ID="DataList5" runat="server" Width="330px">
            <ItemTemplate>
                <div class="centerright2">
                    <a class="top" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>" title="<%#Eval("title") %>">
                        <%#Eval("title") %></a>
                    <div style="width: 315px;">
                        <a href="Pages/MessageShow.aspx?id=<%#Eval("id") %>">
                            <img src="<%#Eval("imgurl") %>" width="90px" height="60px" /></a>
                        <font><a style="color: #000000" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>">
                            <%#Eval("title") %></a></font></div>
                </div>
            </ItemTemplate>
        </cc1:DataList>
    </div>
    <p>
    </p>
    <div class="contentMm">
        <div class="contentm">
            <div class="centermflx">
                &nbsp;
            </div>
            <div class="centermfly">
                <div class="centerm1">
                    <a href="Pages/list.aspx?type=20">轿车大全</a> | <a href="Pages/list.aspx?type=21">新车资讯</a>
                </div>
                <cc1:DataList ID="DataList11" CssClass="category11" Width="305px" runat="server">
                    <ItemTemplate>
                        <div class="centerm2">
                            <div style="width: 90px">
                                <a href="Pages/NewProducts.aspx?id=<%#Eval("id") %>">
                                    <img src="<%#Eval("imgurl") %>" /></a></div>
                            <div style="width: 190px; height: 30px; line-height: 30px; text-align: left; font-size: 13px;
                                font-weight: bold">
                                <a href="Pages/NewProducts.aspx?id=<%#Eval("id") %>" style="color: Orange" title="<%#Eval("title") %>">
                                    <%#Eval("title") %></a>
                            </div>
                            <p>
                                 <a class="top" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>" title="<%#Eval("title")%>">
                                    <%#Eval("title") %></a>
                            </p>
                            <p>
                                <a class="top" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>" title="<%#Eval("title")%>">
                                    <%#Eval("title")%></a>
                            </p>
                            <p>
                                <a class="top" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>" title="<%#Eval("title") %>">
                                    <%#Eval("title") %></a>
                            </p>
                        </div>
                    </ItemTemplate>
                </cc1:DataList>
            </div>
        </div>
        <div class="contentm">
            <div class="centermfly">
                <div class="centerm11">
                    <a href="Pages/list.aspx?type=22">车型导购</a> | <a href="Pages/list.aspx?type=23">音响</a></div>
                <cc1:DataList ID="DataList13" CssClass="category11" Width="305px" runat="server">
                    <ItemTemplate>
                        <div class="centerm2">
                            <div style="width: 90px">
                                <a href="Pages/NewProducts.aspx?id=<%#Eval("id") %>">
                                    <img src="<%#Eval("imgurl") %>" /></a></div>
                            <div style="width: 190px; height: 30px; line-height: 30px; text-align: left; font-size: 13px;
                                font-weight: bold">
                                <a href="Pages/NewProducts.aspx?id=<%#Eval("id") %>" style="color: Orange" title="<%#Eval("title") %>">
                                    <%#Eval("title") %></a>
                            </div>
                            <p>
                                 <a class="top" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>" title="<%#Eval("title") %>">
                                    <%#Eval("title") %></a>
                            </p>
                            <p>
                                <a class="top" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>" title="<%#Eval("title")%>">
                                    <%#Eval("title") %></a>
                            </p>
                            <p>
                                <a class="top" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>" title="<%#Eval("title") %>">
                                    <%#Eval("title") %></a>
                            </p>
                        </div>
                    </ItemTemplate>
                </cc1:DataList>
            </div>
            <a href="" target="_blank">
                <cc1:DataList ID="DataList12" Width="139px" CssClass="centermfl" runat="server">
                    <ItemTemplate>
                        <div class="contentm1">
                            <a target="_blank" href="<%#Eval("links")%>">
                                <img src="<%#Eval("imgurl") %>" width="139px" height="175" /></a>
                        </div>
                    </ItemTemplate>
                </cc1:DataList>
            </a>
        </div>
        <div class="contentm">
            <div class="centermfly">
                <div class="centerm1">
                    <a href="Pages/list.aspx?type=24">汽车用品</a> | <a href="Pages/list.aspx?type=26">保养</a>
                </div>
                <cc1:DataList ID="DataList14" CssClass="category11" Width="305px" runat="server">
                    <ItemTemplate>
                        <div class="centerm2">
                            <div style="width: 90px">
                                <a href="Pages/NewProducts.aspx?id=<%#Eval("id") %>">
                                    <img src="<%#Eval("imgurl") %>" /></a></div>
                            <div style="width: 190px; height: 30px; line-height: 30px; text-align: left; font-size: 13px;
                                font-weight: bold">
                                <a href="Pages/NewProducts.aspx?id=<%#Eval("id") %>" style="color: Orange" title="<%#Eval("title") %>">
                                    <%#Eval("title") %></a>
                            </div>
                            <p>
                                 <a class="top" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>" title="<%#Eval("title") %>">
                                    <%#Eval("title") %></a>
                            </p>
                            <p>
                                 <a class="top" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>" title="<%#Eval("title") %>">
                                    <%#Eval("title") %></a>
                            </p>
                            <p>
                                 <a class="top" href="Pages/MessageShow.aspx?id=<%#Eval("id") %>" title="<%#Eval("title") %>">
                                    <%#Eval("title") %></a>
                            </p>
                        </div>
                    </ItemTemplate>
                </cc1:DataList>
            </div>
        </div>
    </div>
</asp:Content>
