/*
 * Form for adding an admin account, open only to signed-in sessions whose type is the
 * system-administrator role 系统管理员. Visitors without PID or type in the session are sent to
 * login.aspx. The add button checks the role again, requires user name and password, and inserts
 * only when BoolAdmin accepts the name; otherwise it reports the name as taken.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace bratalin.quavirexAdmin
{
    public class AdmininAdd : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected DropDownList DropDownList1;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null || Session["type"] == null)
            {
                // The script opens login.aspx in the top window, so the whole frameset is
                // replaced, and Response.End stops the rest of the page from running.
                Response.Write("<script>window.open ('login.aspx','_top')</script>");
                Response.End();
            }
            if (!IsPostBack)
            {
                try
                {
                    if (Session["type"].ToString() != "系统管理员")
                    {
                        Fun.AlertAndRedirect(Page, "对不起，你没有改权限!", "Adminin.aspx");
                    }
                }
                catch
                {
                    Response.Write("<script>window.open ('login.aspx','_top')</script>");
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The role is checked again here because Page_Load checks it only on first load, not
            // on the postback that raises this click.
            if (Session["type"].ToString() != "系统管理员")
            {
                Fun.AlertAndRedirect(Page, "对不起，你没有改权限!", "Adminin.aspx");
            }
            else if (TextBox2.Text == "" || TextBox3.Text == "")
            {
                Fun.Alert(Page, "用户名和密码不能为空！");
            }
            else if (BoolAdmin(TextBox2.Text))
            {
                InsertAdmin(TextBox2.Text, DropDownList1.SelectedItem.Text, TextBox3.Text);
            }
            else
            {
                Fun.Alert(Page, "用户名已经存在");
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Adminin.aspx");
        }
    }
}
