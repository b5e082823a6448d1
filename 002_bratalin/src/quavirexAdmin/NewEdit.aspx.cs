/*
 * Edits one news article, chosen by the id query value. On first load the category list is bound,
 * then PageBind fills title, publisher, keywords, content, category and type from the stored row.
 * Saving applies the same required-field rules as the add form and passes the edited values with
 * the same id to EditNews.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace bratalin.quavirexAdmin
{
    public class NewEdit : DataBase.PageBase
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

        /// <summary>
        /// Dt is reused: Categoriesbind puts the category table in it, and PageBind then replaces
        /// it with the article row.
        /// </summary>
        private DataTable Dt = new DataTable();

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
                PageBind();
            }
        }

        protected void Categoriesbind()
        {
            Dt = GridData("CategoryProducts");
            DropDownList1.DataSource = Dt.DefaultView;
            DropDownList1.DataTextField = "name";
            DropDownList1.DataValueField = "id";
            DropDownList1.DataBind();
        }

        protected void PageBind()
        {
            Dt = TableEdit("News", Request.QueryString["id"]);
            // Rows[0] is read, so the id must match a row. Both list selections need an item whose
            // value equals the stored c_id and type.
            TextBox1.Text = Dt.Rows[0]["title"].ToString();
            TextBox2.Text = Dt.Rows[0]["Publisher"].ToString();
            TextBox5.Text = Dt.Rows[0]["keyword"].ToString();
            WebEditor1.Text = Dt.Rows[0]["Content"].ToString();
            DropDownList1.SelectedValue = Dt.Rows[0]["c_id"].ToString();
            DropDownList2.SelectedValue = Dt.Rows[0]["type"].ToString();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Blank <P>&nbsp;</P> paragraphs are removed before the emptiness test, so an editor
            // holding only those counts as empty.
            if (TextBox1.Text.Trim() == "" || TextBox5.Text.Trim() == ""
                || WebEditor1.Text.Trim().Replace("<P>&nbsp;</P>", "") == "" || TextBox2.Text.Trim() == "")
            {
                Fun.Alert(Page, "所有选项均为必填项！");
            }
            else
            {
                // The id is read again from the query string, so the same row loaded by PageBind
                // is the one updated.
                EditNews(DropDownList1.SelectedValue, TextBox1.Text, TextBox5.Text, WebEditor1.Text, TextBox2.Text, Request.QueryString["id"], DropDownList2.SelectedItem.Text);
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("News.aspx");
        }
    }
}
