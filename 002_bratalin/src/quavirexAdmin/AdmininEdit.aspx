<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/admin.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.AdmininEdit" Codebehind="AdmininEdit.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
 <table width="98%" height="45" border="0" align="center" cellpadding="0" cellspacing="0" class="manageHead">
          <tr>
            <td width="162" ><div class="manageH1">管理员管理</div></td>
            <td width="213"> <span class="STYLE1">管理员管理&gt;&gt;修改</span></td>            
            <td width="92">            </td>
            <td width="74">            </td>
            <td width="10">&nbsp;</td>
            <td width="202"><table width="100%" border="0" cellpadding="0" cellspacing="0">
              <tr>
                <td width="48%">                  <asp:Button ID="Button1" runat="server" Text="确 认" onclick="Button1_Click" class="managequeren" />&nbsp;                </td>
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
                <td width="30%">&nbsp;</td>
                <td width="8%">&nbsp;</td>
                <td width="46%">&nbsp;</td>
                <td width="1%">&nbsp;</td>
              </tr>
              
              <tr>
                <td align="right">用户类别：</td>
                <td colspan="2"><asp:DropDownList ID="DropDownList1" runat="server" Width="107px" CssClass="activeitem">
                    <asp:ListItem>普通管理员</asp:ListItem>
                    <asp:ListItem>系统管理员</asp:ListItem>
                  </asp:DropDownList></td>                
                <td>&nbsp;</td>
              </tr>
              <tr>
                <td align="right">用户名：</td>
                <td colspan="2"><asp:Label ID="Label1" runat="server"></asp:Label></td>
                <td>&nbsp;</td>
              </tr>
              
              <tr>
                <td align="right">新密码：<strong>*</strong></td>
                <td colspan="2"><asp:TextBox ID="TextBox2" runat="server" CssClass="Eleframe" Width="218px" TextMode="Password"></asp:TextBox></td>
                <td>&nbsp;</td>
              </tr>
              
              <tr>
                <td align="right">确认密码：<strong>*</strong></td>
                <td colspan="2"><asp:TextBox ID="TextBox3" runat="server" CssClass="Eleframe" Width="218px" TextMode="Password"></asp:TextBox></td>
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
