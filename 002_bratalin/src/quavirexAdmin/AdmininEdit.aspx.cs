/*
 * Lets a system administrator change an admin's password and role, with the account chosen by the
 * id query value. First load shows the stored name and role. Saving needs the new password typed
 * the same in both boxes, then calls EditAdmin with the password, the chosen role text and the id.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace bratalin.quavirexAdmin
{
    public class AdmininEdit : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected Label Label1;
        protected DropDownList DropDownList1;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null || Session["type"] == null)
            {
                Response.Write("<script>window.open ('login.aspx','_top')</script>");
                Response.End();
            }
            if (!IsPostBack)
            {
                if (Session["type"].ToString() != "系统管理员")
                {
                    Fun.AlertAndRedirect(Page, "对不起，你没有该权限!", "Adminin.aspx");
                }
                Pagebind();
            }
        }

        protected void Pagebind()
        {
            DT = TableEdit("adminin", Request.QueryString["id"]);
            Label1.Text = DT.Rows[0]["name"].ToString();
            // Rows[0] is read, so the id must match a row. DropDownList1 needs an item whose value
            // equals the stored typ for the selection to succeed.
            DropDownList1.SelectedValue = DT.Rows[0]["typ"].ToString();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The role is checked again because Page_Load checks it only on first load.
            if (Session["type"].ToString() != "系统管理员")
            {
                Fun.AlertAndRedirect(Page, "对不起，你没有该权限!", "Adminin.aspx");
            }
            else if (TextBox2.Text == "" || TextBox3.Text == "")
            {
                // Both boxes are tested for empty first, so two empty boxes give this message
                // rather than the mismatch one.
                Fun.Alert(Page, "新密码不能为空！");
            }
            else if (TextBox2.Text == TextBox3.Text)
            {
                EditAdmin(TextBox2.Text, DropDownList1.SelectedItem.Text, Request.QueryString["id"]);
            }
            else
            {
                Fun.Alert(Page, "两次密码不一致！");
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Adminin.aspx");
        }
    }
}
