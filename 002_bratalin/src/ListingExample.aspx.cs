using System;
using System.Web.UI.WebControls;

namespace bratalin.Examples
{
    /// <summary>
    /// Example of SiteListing.ListingPage's render helpers, at the site root as the library expects: ?part=news
    /// and the news pager's ?page= show the news helpers for news of type NewsType (with ?id= of such an article,
    /// also its neighbours and title), any other address the showcase, careers, brands, links, about text and
    /// file browser.
    /// </summary>
    public class ListingExample : SiteListing.ListingPage
    {
        protected PlaceHolder News;
        protected PlaceHolder Article;
        protected PlaceHolder Showcase;
        protected const string NewsType = "公司新闻";

        protected void Page_Load(object sender, EventArgs e)
        {
            News.Visible = Request.QueryString["part"] == "news" || Request.QueryString["page"] != null;
            Article.Visible = Request.QueryString["id"] != null;
            Showcase.Visible = !News.Visible;
        }
    }
}
