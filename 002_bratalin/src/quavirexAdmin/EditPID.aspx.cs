/*
 * Lets the signed-in admin change their own password. Both boxes must be filled and equal, and
 * EditAdmin then receives the new password and the session's PID.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace bratalin.quavirexAdmin
{
    public class EditPID : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null)
            {
                Response.Write("<script>window.open ('login.aspx','_top')</script>");
                Response.End();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (TextBox2.Text == "" || TextBox3.Text == "")
            {
                Fun.Alert(Page, "新密码不能为空！");
            }
            else if (TextBox2.Text == TextBox3.Text)
            {
                EditAdmin(TextBox2.Text, Session["PID"].ToString());
            }
            else
            {
                Fun.Alert(Page, "两次密码不一致！");
            }
        }
    }
}
