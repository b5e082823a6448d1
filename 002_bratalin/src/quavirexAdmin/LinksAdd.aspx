<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/market.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.LinksAdd" Codebehind="LinksAdd.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table width="98%" height="45" border="0" align="center" cellpadding="0" cellspacing="0" class="manageHead">
          <tr>
            <td width="174" ><div class="manageH1">企业名门推荐和友情链接</div></td>
            <td width="181"> <span class="STYLE1">友情连接设定&gt;&gt;添加链接</span></td>            
            <td width="92">            </td>
            <td width="74">            </td>
            <td width="10">&nbsp;</td>
            <td width="382"><table width="100%" border="0" cellpadding="0" cellspacing="0">
              <tr>
                <td width="48%">                  <asp:Button ID="Button1" runat="server" Text="确 认" class="managequeren" onclick="Button1_Click" /> &nbsp;                          </td>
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
                <td width="30%">&nbsp;</td>
                <td width="23%">&nbsp;</td>
                <td width="46%">&nbsp;</td>
                <td width="1%">&nbsp;</td>
              </tr>
              
              <tr>
                <td align="right">标题：<strong>*</strong></td>
                <td colspan="2"><asp:TextBox ID="TextBox1" runat="server" CssClass="Eleframe" Width="218px"></asp:TextBox></td>
                <td>&nbsp;</td>
              </tr>
              <tr>
                <td align="right">LOGO图片地址：</td>
                <td colspan="2"><asp:TextBox ID="txtimg" runat="server" CssClass="Eleframe" Width="216" ></asp:TextBox></td>
                <td><asp:Button ID="Btnselect" runat="server" CssClass="managequeren1" Text="选择图片" /></td>
              </tr>
              <tr>
                <td align="right">友情链接：<strong>*</strong></td>
                <td colspan="2"><asp:TextBox ID="TextBox5" runat="server" CssClass="Eleframe" Width="218px"></asp:TextBox></td>
                <td>&nbsp;</td>
              </tr>
            
              <tr>
                <td height="23" align="right">&nbsp;</td>
                <td height="23" colspan="2">&nbsp;</td>
                <td height="23">&nbsp;</td>
              </tr>
            </table></td>
          </tr>
        </table></asp:Content>
