/*
 * Edits one CategoryProducts row chosen by the id query value. Pagebind fills the form from that
 * row on the first request only, so a save postback keeps the user's edits. Button1_Click checks
 * the same five fields as the add page and sends them, with the id, to EditTableCategory.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
namespace bratalin.quavirexAdmin
{
    public class CategoryEdit : DataBase.PageBase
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
                Pagebind();
            }
        }
        private void Pagebind()
        {
            DataTable dt = new DataTable();
            // If the returned table has no rows, the Rows[0] reads below throw.
            dt = TableEdit("CategoryProducts", Request.QueryString["id"]);
            TextBox1.Text = dt.Rows[0]["name"].ToString();       
            TextBox3.Text = dt.Rows[0]["title"].ToString();
            TextBox4.Text = dt.Rows[0]["sort"].ToString();
            TextBox5.Text = dt.Rows[0]["keyword"].ToString();
            TextBox6.Text = dt.Rows[0]["Descrip"].ToString();
            WebEditor1.Text = dt.Rows[0]["Introduction"].ToString();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (TextBox1.Text.Trim() != "" && TextBox3.Text.Trim() != "" && TextBox4.Text.Trim() != ""
                && TextBox5.Text.Trim() != "" && TextBox6.Text.Trim() != "")
            {
                // The argument order mirrors Pagebind: TextBox3 holds the title and TextBox1 the
                // name. These are followed by Introduction from the editor, then sort, keyword,
                // Descrip and the id from the query string.
                EditTableCategory(TextBox3.Text, TextBox1.Text,
                    WebEditor1.Text, TextBox4.Text, TextBox5.Text, TextBox6.Text, Request.QueryString["id"]);

            }
            else
            {
                Fun.Alert(this.Page, "请认真修改！");
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Category.aspx");
        }
    }
}
