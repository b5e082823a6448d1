/*
 * Form for adding a news article under a product category. On first load the category list is
 * filled from CategoryProducts. The save button needs at least one category, a title, keywords,
 * publisher and non-blank editor content, then calls InsertNews with the category id, the text
 * fields, the editor HTML and DropDownList2's display text as the type.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace bratalin.quavirexAdmin
{
    public class NewAdd : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList2;
        protected TextBox TextBox5;
        protected DotNetTextBox.WebEditor WebEditor1;
        protected TextBox TextBox2;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null)
            {
                Response.Write("<script>window.open ('login.aspx','_top')</script>");
                Response.End();
            }
            if (!IsPostBack)
            {
                Categoriesbind();
            }
        }

        protected void Categoriesbind()
        {
            // Names are displayed and ids become the values, so SelectedValue later yields the
            // category id.
            DataTable table = GridData("CategoryProducts");
            DropDownList1.DataSource = table.DefaultView;
            DropDownList1.DataTextField = "name";
            DropDownList1.DataValueField = "id";
            DropDownList1.DataBind();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (DropDownList1.Items.Count > 0)
            {
                // Every <P>&nbsp;</P> is removed before the test, so content made only of such
                // blank paragraphs counts as empty.
                if (TextBox1.Text.Trim() == "" || TextBox5.Text.Trim() == ""
                    || WebEditor1.Text.Trim().Replace("<P>&nbsp;</P>", "") == "" || TextBox2.Text.Trim() == "")
                {
                    Fun.Alert(Page, "所有选项均为必填项！");
                }
                else
                {
                    // The category goes in as its id (SelectedValue), while the type goes in as
                    // DropDownList2's display text.
                    InsertNews(DropDownList1.SelectedValue, TextBox1.Text, TextBox5.Text, WebEditor1.Text, TextBox2.Text, DropDownList2.SelectedItem.Text);
                }
            }
            else
            {
                Fun.Alert(Page, "请先添加淘类信息！");
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("News.aspx");
        }
    }
}
