/*
 * Code-behind for an article page that derives from DataBase.ShowPage and adds no load-time logic
 * of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
namespace bratalin.Pages
{
    public class ShowArticle : DataBase.ShowPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
