/*
 * Serves friendly addresses in two steps: Application_BeginRequest matches the path against
 * Routes, appends the captured id and page to the query string and keeps the target page in
 * Context.Items, and Application_PostResolveRequestCache later compiles that page and makes it the
 * request's handler.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

namespace bratalin
{
    /// <summary>
    /// 伪静态: the public pages' links (/ArticleShow/12.html, /5/TypeArticle2.html, /AllNew/Default2.html,
    /// /OtherArticle/Default.html, /5/Default.html, /url.aspx) are served by their pages, with the id and page
    /// in the query string; Request.FilePath stays the visible address, from which the paging builds its links.
    /// </summary>
    public class Global : HttpApplication
    {
        /// <summary>
        /// Patterns are anchored, case-insensitive and tried in order, and the first match wins:
        /// /5/TypeArticle2.html gives id=5 and page=2 for TypeArticle.aspx.
        /// </summary>
        static readonly string[,] Routes =
        {
            { @"^/ArticleShow/(?<id>\d+)\.\w+$", "/Pages/ArticleShow.aspx" },
            { @"^/(?<id>\d+)/TypeArticle(?<page>\d*)\.\w+$", "/Pages/TypeArticle.aspx" },
            { @"^/(?<id>\d+)/Default\.\w+$", "/Default.aspx" },
            { @"^/AllNew/Default(?<page>\d*)\.\w+$", "/Pages/ShowArticle.aspx" },
            { @"^/OtherArticle/Default(?<page>\d*)\.\w+$", "/Pages/OtherArticle.aspx" },
            { @"^/url\.aspx$", "/Pages/url.aspx" },
        };

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            string path = Request.FilePath;
            for (int i = 0; i < Routes.GetLength(0); i++)
            {
                Match m = Regex.Match(path, Routes[i, 0], RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    // The visible query is kept and the captured values follow it, so
                    // /ArticleShow/12.html?x=1 ends as x=1&id=12.
                    string query = Request.Url.Query.TrimStart('?');
                    if (m.Groups["id"].Success)
                    {
                        query += (query == "" ? "" : "&") + "id=" + m.Groups["id"].Value;
                    }
                    // For Default.html the page group matches nothing, so no page parameter is
                    // added and the page uses its own default.
                    if (m.Groups["page"].Value != "")
                    {
                        query += (query == "" ? "" : "&") + "page=" + m.Groups["page"].Value;
                    }
                    Context.RewritePath(path, "", query);
                    Context.Items["page"] = Routes[i, 1];
                    return;
                }
            }
        }

        protected void Application_PostResolveRequestCache(object sender, EventArgs e)
        {
            // Null when no route matched, which leaves the usual handler in place.
            string page = (string)Context.Items["page"];
            if (page != null)
            {
                Context.RemapHandler(PageParser.GetCompiledPageInstance(page, Server.MapPath(page), Context));
            }
        }
    }
}
