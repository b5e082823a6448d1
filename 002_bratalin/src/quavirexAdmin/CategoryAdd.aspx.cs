/*
 * Adds a product category from a form. Button1_Click requires five text boxes to be non-blank and
 * passes their values, together with the rich-text editor content, to InsertTableCategory. Button2
 * returns to Category.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;

namespace bratalin.quavirexAdmin
{
    public class CategoryAdd : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected TextBox TextBox4;
        protected TextBox TextBox3;
        protected TextBox TextBox5;
        protected TextBox TextBox6;
        protected DotNetTextBox.WebEditor WebEditor1;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null)
            { Response.Write("<script>window.open ('login.aspx','_top')</script>"); Response.End(); }
            if (!IsPostBack)
            {
        
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // TextBox2 is neither checked nor passed on, and the editor content may be empty.
            if (TextBox1.Text.Trim() != "" && TextBox3.Text.Trim() != "" && TextBox4.Text.Trim() != ""
                && TextBox5.Text.Trim() != "" && TextBox6.Text.Trim() != "")
            {
                // By the field mapping in CategoryEdit, the argument order is title, name,
                // introduction, sort, keyword and description.
                InsertTableCategory(TextBox3.Text, TextBox1.Text,
                    WebEditor1.Text, TextBox4.Text, TextBox5.Text, TextBox6.Text);

            }
            else
            {
                Fun.Alert(this.Page, "所有选项均为必填项！");
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Category.aspx");
        }
    }
}
