<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/product.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.AdvertisSettingsEdit" Codebehind="AdvertisSettingsEdit.aspx.cs" %>

<%@ Register Assembly="DotNetTextBox" Namespace="DotNetTextBox" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table width="98%" height="45" border="0" align="center" cellpadding="0" cellspacing="0" class="manageHead">
          <tr>
            <td width="162" ><div class="manageH1"><span class="STYLE1">广告列表</span></div></td>
            <td width="213"> <span class="STYLE1">广告设置&gt;&gt;修改广告</span></td>            
            <td width="74">            </td>
            <td width="10">&nbsp;</td>
            <td width="202"><table width="100%" border="0" cellpadding="0" cellspacing="0">
              <tr>
                <td width="48%">                  <asp:Button ID="Button1" runat="server" Text="确 认" 
                        onclick="Button1_Click" class="managequeren" />                </td>
                <td width="52%">                  <asp:Button ID="Button2" runat="server" Text="返 回" 
                        class="managequeren" onclick="Button2_Click" />          </td>
              </tr>
            </table></td>
          </tr>
        </table>   
        <table width="100%" border="0" cellspacing="0" cellpadding="0" >
          <tr>
            <td><table width="100%" border="0" cellspacing="0" cellpadding="0">
              <tr>
                <td width="26%">&nbsp;</td>
                <td width="12">&nbsp;</td>
                <td width="52%">&nbsp;</td>
                <td width="10%">&nbsp;</td>
              </tr>
              
              <tr>
                <td align="right">选择产品分类：</td>
                <td colspan="2"><asp:DropDownList ID="DropDownList1" runat="server" CssClass="activeitem" Width="107px">
                  </asp:DropDownList></td>
                <td>&nbsp;</td>
              </tr>
              <tr>
                <td align="right">广告标题：</td>
                <td colspan="2"><asp:TextBox ID="TextBox1" runat="server" Width="218px" CssClass="Eleframe"></asp:TextBox></td>
                <td>&nbsp;</td>
              </tr>
              <tr>
                <td align="right">广告类型</td>
                <td colspan="2"><asp:DropDownList ID="DropDownList2" runat="server" CssClass="activeitem" Width="107px">
                  <asp:ListItem Value="大广告">大广告</asp:ListItem>
                    <asp:ListItem  Value="小广告">小广告</asp:ListItem>
                  </asp:DropDownList></td>
                <td>&nbsp;</td>
              </tr>
              
              <tr>
                <td align="right">图片地址：</td>
                <td colspan="2"><asp:TextBox ID="txtimg" runat="server" Width="218px" 
                        CssClass="Eleframe"></asp:TextBox></td>
                <td width="10%"><span class="style1"><asp:Button ID="Btnselect" runat="server" 
                        CssClass="managequeren1" Text="选择图片"  Font-Size="10px"/></span></td>
              </tr>
            
              <tr>
                <td align="right">广告链接：</td>
                <td colspan="2"><asp:TextBox ID="TextBox5" runat="server" CssClass="Eleframe" 
                        Width="218px"></asp:TextBox></td>
                <td>&nbsp;</td>
              </tr>
         
              <tr>
                <td height="23" align="right">&nbsp;</td>
                <td height="23">&nbsp;</td>
                <td height="23" colspan="2">&nbsp;</td>
               
              </tr>
            </table></td>
          </tr>
        </table>
   
</asp:Content>
