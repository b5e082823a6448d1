<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/main_default.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.right" Codebehind="right.aspx.cs" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <style type="text/css">
        #background
        {
            text-align: center;
            width: 99%;
            background-image: url('../images/main.jpg');
            height: 500px;
            background-repeat: no-repeat;
            background-position: center;
            margin-top: -8px;
        }
        #b1
        {
            height: 67px;
            vertical-align: middle;
            text-align: center;
            font-size: 29px;
            font-family: 仿宋, 楷体;
        }
    </style>
    <div id="background">
        <div>
            <p id="b1">
                欢迎来到【轿车汇】后台管理系统</p>
        </div>
    </div>
</asp:Content>
