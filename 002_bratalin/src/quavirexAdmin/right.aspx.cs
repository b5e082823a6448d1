/*
 * Frame content page that only checks for PID in the session and otherwise sends the top window to
 * login.aspx.
 */
using System;
using System.Web.UI.HtmlControls;

namespace bratalin.quavirexAdmin
{
    public class right : DataBase.PageBase
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null)
            {
                Response.Write("<script>window.open ('login.aspx','_top')</script>");
                Response.End();
            }
        }
    }
}
