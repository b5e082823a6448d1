<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/product.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.Category" Codebehind="Category.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
   <table width="98%" height="45" border="0" align="center" cellpadding="0" 
        cellspacing="0" class="manageHead">
          <tr>
            <td width="146" ><div class="manageH1">淘类管理</div></td>
            <td width="277">  <span class="STYLE1">产品管理&gt;&gt;淘类管理</span></td>
            <td width="115">搜索：<asp:TextBox ID="txtsou" runat="server" Height="18px" Width="68px" 
                    BorderWidth="1px" BorderColor="#377D10" CssClass="Eleframe"></asp:TextBox></td>
            <td width="382"><table width="100%" border="0" cellpadding="0" cellspacing="0">
              <tr>
                <td width="40%"><asp:Button ID="Btnsou" runat="server" Text="搜索" 
                        class="Amanagesousubtn" OnClick="Btnsou_Click" /></td>
                <td width="38%">                  <a href="CategoryAdd.aspx" class="Amanagetjbtn">添 加</a>          </td>
                <td width="22%">                  <asp:LinkButton ID="lbdel" runat="server" 
                        class="Amanagedelbtn" onclick="lbdel_Click">删除</asp:LinkButton></td>
              </tr>
            </table></td>
          </tr>
        </table>
                  <table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" 
        bgcolor="#C0DFC8">
        <tr class="manageTab">
          <td height="35" align="center"><asp:GridView ID="GridView1" Width="100%"  runat="server" AutoGenerateColumns="False"
                    onpageindexchanging="GridView1_PageIndexChanging" CssClass="tablePage" 
                    AllowPaging="True" PageSize="15" BorderWidth="0"  CellPadding="0" GridLines="None">
                    <Columns>
                        <asp:TemplateField HeaderText="选择">
                            <ItemTemplate>
                                <asp:CheckBox runat="server"  ID="CheckBox1" />
                            </ItemTemplate>
                            <ItemStyle Width="30px" />
                            <HeaderStyle Width="30px" />
                        </asp:TemplateField>
                        <asp:BoundField DataField="name" HeaderText="名称" >
                            <ItemStyle Width="200px" />
                            <HeaderStyle Width="200px" />
                        </asp:BoundField>
                        <asp:BoundField DataField="Descrip" HeaderText="描述">
                        <ItemStyle Width="350px" />
                            <HeaderStyle Width="350px" />
                        </asp:BoundField>                   
                        <asp:TemplateField HeaderText="管理">
                            <ItemTemplate>
                                <asp:LinkButton ID="LinkButton1" runat="server" 
                                    CommandArgument='<%#Eval("id") %>' CssClass="Amanageeditbtn" 
                                    PostBackUrl='<%#"CategoryEdit.aspx?id="+Eval("id")%>'>修改</asp:LinkButton>
                            </ItemTemplate>
                            <ItemStyle Width="200px" />
                            <HeaderStyle Width="150px" />
                        </asp:TemplateField>
                    </Columns>
                    <RowStyle CssClass="manageTab1" Height="43px" />
                    <FooterStyle Font-Size="X-Small" />
                    <HeaderStyle HorizontalAlign="Center" ForeColor="Black" CssClass="manageTabHead" />
                    <PagerSettings Mode="NextPreviousFirstLast" FirstPageText="&lt;&lt;首页  " 
                        LastPageText="尾页&gt;&gt;" NextPageText="下一页" PreviousPageText="上一页" />
                    <FooterStyle BackColor="White" ForeColor="#000066" />
                    <PagerStyle HorizontalAlign="Center" CssClass="align_right"  BackColor="White" 
                        ForeColor="#6f6f6f" Font-Underline="False" />
                    <RowStyle  ForeColor="#000066" />
                    <PagerSettings FirstPageText="首页  " LastPageText="尾页" 
                        Mode="NextPreviousFirstLast" NextPageText="下一页" PreviousPageText="上一页" />
                    <SelectedRowStyle BackColor="#669999" Font-Bold="True" ForeColor="White" />
                    <HeaderStyle BackColor="White" Font-Bold="True" ForeColor="#333333" Height="52px"  />
       	</asp:GridView>
                  </td>
        </tr>
      </table>
      <tr> 
  <td height="30" align="center">
      &nbsp;</td>
</tr>
</table>
    
    </asp:Content>
