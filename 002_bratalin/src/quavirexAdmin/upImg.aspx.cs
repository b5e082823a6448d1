/*
 * Admin page whose only code is a session check on PID; without it, a script sends the top window
 * to login.aspx and the response ends.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DataBase;

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace bratalin.quavirexAdmin
{
    public partial class upImg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null)
            {
                // The relative path resolves against this page's own folder.
                Response.Write("<script>window.open ('login.aspx','_top')</script>");
                Response.End();
            }
        }
    }
}
