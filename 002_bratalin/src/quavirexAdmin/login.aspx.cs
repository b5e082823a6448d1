/*
 * Admin login form. Page_Load clears Session["PID"] on a fresh visit, so the admin pages that
 * check PID send the visitor back here. Button1_Click passes the entered id and password to the
 * base login method once both are non-blank.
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
    public class login : DataBase.PageBase
    {
        protected HtmlForm from1;
        protected TextBox textPID;
        protected TextBox txtpwd;
        protected TextBox txtyzm;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Session["PID"] = null;
            }

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (textPID.Text.Trim() != "" && txtpwd.Text.Trim() != "")
            {
                // Surrounding spaces are ignored only for the blank check; the untrimmed text is
                // what gets passed.
                login(textPID.Text, txtpwd.Text, null);   
            }
            else
            {
                Fun.Alert(this.Page, "用户名和密码不能为空!");
            }        
          
        }
    }
}
