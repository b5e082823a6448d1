using System;
using System.Web.UI.WebControls;

namespace bratalin.Examples
{
    /// <summary>
    /// Example of SiteListing.ListingPage's render helpers: ?part=news shows the news helpers (with ?id= of an
    /// article and ?type=), any other part the showcase, careers, brands, links, about text and file browser.
    /// </summary>
    public class ListingExample : SiteListing.ListingPage
    {
        protected PlaceHolder News;
        protected PlaceHolder Showcase;

        protected void Page_Load(object sender, EventArgs e)
        {
            News.Visible = Request.QueryString["part"] == "news";
            Showcase.Visible = !News.Visible;
        }
    }
}
