/*
 * Public form for submitting an article with a title, a type and editor content. The type list
 * holds the category names with two fixed entries in front. With an id query value, the form is
 * filled from that Share row. Submission needs a title and content, a real type choice, and
 * ShareBool's approval before ShareInsert stores the article.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace bratalin.tougao
{
    public class Default : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected DropDownList DropDownList1;
        protected DotNetTextBox.WebEditor WebEditor1;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Categoriesbind();
                PageBind();
            }
        }

        private void PageBind()
        {
            // Without an id the form stays empty for a new submission. With an id, Rows[0] is
            // read, so the id must match a row.
            if (Request.QueryString["id"] != null)
            {
                DT = TableEdit("Share", Request.QueryString["id"]);
                TextBox1.Text = DT.Rows[0]["title"].ToString();
                WebEditor1.Text = DT.Rows[0]["content"].ToString();
                DropDownList1.SelectedValue = DT.Rows[0]["typ"].ToString();
            }
        }

        protected void Categoriesbind()
        {
            DataTable table = GridData("CategoryProducts");
            DropDownList1.DataSource = table.DefaultView;
            DropDownList1.DataTextField = "name";
            // No value field is set, so each item's value equals its name, which is what the
            // stored typ is matched against in PageBind.
            DropDownList1.DataBind();
            // Index 0 is a prompt, which Button1_Click treats as no choice. Index 1 adds 其他文章
            // ahead of the category names, so it sits at index 1.
            DropDownList1.Items.Insert(0, "选择类型");
            DropDownList1.Items.Insert(1, "其他文章");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (TextBox1.Text.Trim() != "" && WebEditor1.Text != "")
            {
                if (DropDownList1.SelectedIndex == 0)
                {
                    Fun.Alert(Page, "请选择文章类型，谢谢");
                }
                else if (ShareBool(TextBox1.Text, WebEditor1.Text))
                {
                    ShareInsert(TextBox1.Text, DropDownList1.SelectedItem.Text, WebEditor1.Text);
                }
                else
                {
                    Fun.Alert(Page, "该文章已经分享过,你可以分享其他文章！");
                }
            }
            else
            {
                Fun.Alert(Page, "文章内容和标题不能为空，谢谢");
            }
        }
    }
}
