<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/market.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.NewAdd" Codebehind="NewAdd.aspx.cs" %>
<%@ Register Assembly="DotNetTextBox" Namespace="DotNetTextBox" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table width="98%" height="45" border="0" align="center" cellpadding="0" cellspacing="0" class="manageHead">
          <tr>
            <td width="128" ><div class="manageH1">资讯管理</div></td>
            <td width="271"> <span class="STYLE1">企业新闻&gt;&gt;文章添加</span></td>            
            <td width="382"><table width="100%" border="0" cellpadding="0" cellspacing="0">
              <tr>
                <td width="48%">                  <asp:Button ID="Button1" runat="server" Text="确 认" onclick="Button1_Click" 
                        class="managequeren" />&nbsp;                  &nbsp;                </td>
                <td width="52%">                  <asp:Button ID="Button2" runat="server" Text="返 回" onclick="Button2_Click" 
                        class="managequeren" />          </td>
              </tr>
            </table></td>
          </tr>
        </table>
      <table width="100%" border="0" cellspacing="0" cellpadding="0" >
          <tr>
            <td><table width="100%" border="0" cellspacing="0" cellpadding="0">
              <tr>
                <td width="9%">&nbsp;</td>
                <td width="77%">&nbsp;</td>
                <td width="12%">&nbsp;</td>
                <td width="2%">&nbsp;</td>
              </tr>
             
              <tr>
                <td align="right">栏目分类：</td>
                <td colspan="2"><asp:DropDownList ID="DropDownList1" runat="server" CssClass="activeitem" 
                        Width="107px">
                  </asp:DropDownList></td>
                <td>&nbsp;</td>
              </tr>
              <tr>
                <td align="right">资讯类型：</td>
                <td colspan="2"><asp:DropDownList ID="DropDownList2" runat="server" 
                        CssClass="activeitem" Width="107px">
                    <asp:ListItem>分类文章</asp:ListItem>
                    <asp:ListItem>其他文章</asp:ListItem>
                  </asp:DropDownList></td>
                <td>&nbsp;</td>
              </tr>
              <tr>
                <td align="right">标题：<strong>*</strong></td>
                <td width="77%"><asp:TextBox ID="TextBox1" runat="server" CssClass="Eleframe" 
                        Width="413px"></asp:TextBox></td>
                <td>&nbsp;</td>
                <td>&nbsp;</td>
              </tr>
              <tr>
                <td align="right">关键字：<strong>*</strong></td>
                <td colspan="2"><asp:TextBox ID="TextBox5" runat="server" CssClass="Eleframe" 
                        Width="412px"></asp:TextBox></td>
                <td>&nbsp;</td>
              </tr>
            
            
              <tr>
                <td height="100" align="right">内容：<strong>*</strong></td>
                <td colspan="2"><cc1:WebEditor ID="WebEditor1" Width="700px" Height="236px" 
                        runat="server" ShowCustomFontList="False" ShowElementContextMenu="False" 
                        ShowMenuTop="True" ShowStatusBar="False" ShowToolBar="True" 
                        ShowURLContextMenu="False" ToolbarMode="Default">
                  </cc1:WebEditor></td>
                <td height="29">&nbsp;</td>
              </tr>
              <tr>
                <td align="right">来源：<strong>*</strong></td>
                <td colspan="2"><asp:TextBox ID="TextBox2" runat="server" CssClass="Eleframe" 
                        Width="412px"></asp:TextBox></td>
                <td>&nbsp;</td>
              </tr>
              <tr>
                <td height="23" align="right">&nbsp;</td>
                <td height="23" colspan="2">&nbsp;</td>
                <td height="23">&nbsp;</td>
              </tr>
            </table></td>
          </tr>
        </table>   
</asp:Content>
