<%@ Page Language="C#" MasterPageFile="~/quavirexAdmin/admin.Master" AutoEventWireup="true" Inherits="bratalin.quavirexAdmin.ProductDetails" Codebehind="ProductDetails.aspx.cs" %>

<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">

<table width="98%" height="45" border="0" align="center" cellpadding="0" 
        cellspacing="0" class="manageHead">
          <tr>
            <td width="202" ><div class="manageH1">产品展示</div></td>
            <td width="639">  <span class="STYLE1">展示管理&gt;&gt;产品展示</span></td>
            <td width="115">搜索：<asp:TextBox ID="txtsou" runat="server" Height="18px" Width="68px" 
                    BorderWidth="1px" BorderColor="#377D10" CssClass="Eleframe"></asp:TextBox></td>
            <td width="382"><table width="100%" border="0" cellpadding="0" cellspacing="0">
              <tr>
                <td width="40%"><asp:Button ID="Btnsou" runat="server" Text="搜索" 
                        class="Amanagesousubtn" OnClick="Btnsou_Click" /></td>
                <td width="38%">                  <a href="ProductDetailsAdd.aspx" class="Amanagetjbtn">添 加</a>          </td>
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
                                <asp:CheckBox runat="server"  ID="CheckBox1"/>
                            </ItemTemplate>
                            <ItemStyle Width="30px" />
                            <HeaderStyle Width="30px" />
                        </asp:TemplateField>
                        <asp:BoundField DataField="title" HeaderText="标题" >
                            <ItemStyle Width="80px" />
                            <HeaderStyle Width="80px" />
                        </asp:BoundField>
                        <asp:BoundField DataField="type" HeaderText="频道">
                        <ItemStyle Width="50px" />
                            <HeaderStyle Width="50px" />
                        </asp:BoundField>
                        <asp:BoundField DataField="price" HeaderText="参考价格">
                        <ItemStyle Width="40px" />
                            <HeaderStyle Width="40px" />
                        </asp:BoundField>
                        <asp:BoundField DataField="date" HeaderText="发布时间">
                        <ItemStyle Width="100px" />
                            <HeaderStyle Width="100px" />
                        </asp:BoundField>
                        <asp:TemplateField HeaderText="状态">
                            <ItemTemplate>
                             <%#  Tantalic3.utility.TypeConverter.StrToBool(Eval("showk").ToString(), true)?"显示":"隐藏"%>
                            </ItemTemplate>
                            <ItemStyle Width="40px" />
                            <HeaderStyle Width="40px" />
                        </asp:TemplateField>
                        <asp:BoundField DataField="times" HeaderText="点击次数">
                        <ItemStyle Width="40px" />
                            <HeaderStyle Width="40px" />
                        </asp:BoundField>
                        <asp:TemplateField HeaderText="管理">
                            <ItemTemplate>
                                 
                            <asp:LinkButton ID="LinkButton2" CssClass="Amanageeditbtn" runat="server" 
                                    CommandArgument='<%#Eval("id") %>' oncommand="LinkButton2_Command" >首页排行</asp:LinkButton>
                                    <asp:LinkButton ID="LinkButton1" runat="server" 
                                    CommandArgument='<%#Eval("id") %>' CssClass="Amanageeditbtn" 
                                    PostBackUrl='<%#"ProductDetailsEdit.aspx?id="+Eval("id")%>'>修改</asp:LinkButton>
                            </ItemTemplate>
                            <ItemStyle Width="200px" />
                            <HeaderStyle Width="200px" />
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
