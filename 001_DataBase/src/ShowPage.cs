/*
 * Builds the HTML of the site's section, list and article pages by filling markers in the
 * templates held by a Templt instance. Each page method clears the shared StrBuidTemp, copies one
 * template into it and replaces markers with fragments from private helpers. Every helper clears
 * and reuses the single Str builder and the Dt table, so each helper's string is taken before the
 * next helper runs. Rows come from the inherited query methods, Cla supplies section values and
 * the link suffix, and the request's id and page values pick the section, article and page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using System.Xml;
namespace DataBase
{
    /// <summary>
    /// The head methods (TempHead, OtherHead, AllArticleHead, TypeHead, ArticleHead) return the
    /// title and meta tags. The body methods (Templrp, ArticleShow, Templist, TemplistType,
    /// TemplistOther) return the page markup.
    /// </summary>
    public class ShowPage:SelctSQL
    {
        protected StringBuilder TempltAppen = new StringBuilder();
        /// <summary>
        /// Holds the rows of the latest query. Each helper overwrites it, so rows are read only
        /// inside the helper that filled it.
        /// </summary>
        private DataTable Dt = new DataTable();
        /// <summary>
        /// Templt reads its template files in its constructor, so each ShowPage instance gets and
        /// keeps its own copy of them.
        /// </summary>
        private Templt Tem = new Templt();
        private StringBuilder StrBuidTemp = new StringBuilder();
        /// <summary>
        /// Scratch builder shared by the private helpers. Each helper empties it first and returns
        /// its text, so nesting one helper inside another's loop would wipe the outer result.
        /// </summary>
        private StringBuilder Str = new StringBuilder();
        protected TaoClas Cla = new TaoClas();

        /// <summary>
        /// 栏目页标题
        /// </summary>
        public String TempHead()
        {
            // Markers such as Head.tilte are plain text, so each Replace swaps every occurrence
            // for the section's value.
            String Str="<title>Head.tilte </title><meta name=\"keywords\" content=\"Head.keywords\" /><meta name=\"Description\" content=\"Head.Description\" />";
            // The section comes from the id query value or, without one, from CateID.
            // Convert.ToInt32 throws a FormatException when that text is not a number.
            Cla.Id = Convert.ToInt32(MenuRequstID());
            Str = Str.Replace("Head.tilte",Cla.Titl);
            Str = Str.Replace("Head.keywords", Cla.KeyWord);
            // Markup is removed and the text cut by Fun.substr at 150. Double quotes are then
            // stripped because the text lands inside a quoted content attribute.
            Str = Str.Replace("Head.Description", Fun.substr(Fun.removerhtml(Cla.Introduction), 150).Replace("\"",""));
            return Str;
        }
        /// <summary>
        /// 分类文章列表标题
        /// </summary>
        /// <returns></returns>
        public String OtherHead()
        {
            String Str = "<title>Head.tilte </title><meta name=\"keywords\" content=\"Head.keywords\" /><meta name=\"Description\" content=\"Head.Description\" />";
            Cla.Id = Convert.ToInt32(MenuRequstID());
            // The title and the description both join the section's Titl and T_Name with a fixed
            // suffix. The keywords stay the section's own.
            Str = Str.Replace("Head.tilte", Cla.Titl + Cla.T_Name + "相关文章列表");
            Str = Str.Replace("Head.keywords", Cla.KeyWord);
            Str = Str.Replace("Head.Description", Cla.Titl + Cla.T_Name + "相关文章列表");
            return Str;
        }
        /// <summary>
        /// 其他文章列表标题
        /// </summary>
        /// <returns></returns>
        public String AllArticleHead()
        {
            String Str = "<title>Head.tilte </title><meta name=\"keywords\" content=\"Head.keywords\" /><meta name=\"Description\" content=\"Head.Description\" />";
            Cla.Id = Convert.ToInt32(MenuRequstID());
            // Same steps as OtherHead; only the suffix appended after Titl and T_Name differs.
            Str = Str.Replace("Head.tilte", Cla.Titl + Cla.T_Name + "所有文章列表");
            Str = Str.Replace("Head.keywords", Cla.KeyWord);
            Str = Str.Replace("Head.Description", Cla.Titl + Cla.T_Name + "所有文章列表");
            return Str;
        }
        /// <summary>
        /// 分类文章列表标题
        /// </summary>
        /// <returns></returns>
        public String TypeHead()
        {
            String Str = "<title>Head.tilte </title><meta name=\"keywords\" content=\"Head.keywords\" /><meta name=\"Description\" content=\"Head.Description\" />";
            Cla.Id = Convert.ToInt32(MenuRequstID());
            // Unlike the other heads, the title starts with the section Name and ends with T_Name
            // after a dash. The description is Cla.Descrip with no trimming.
            Str = Str.Replace("Head.tilte", Cla.Name+ "文章列表-"+Cla.T_Name);
            Str = Str.Replace("Head.keywords", Cla.KeyWord);
            Str = Str.Replace("Head.Description", Cla.Descrip);
            return Str;
        }
        /// <summary>
        /// 栏目页模版
        /// </summary>
        protected String Templrp()
        {
            // StrBuidTemp is a field reused across calls, so it is emptied first. If the check
            // below fails, this emptied builder is what gets returned.
            StrBuidTemp.Remove(0, StrBuidTemp.Length);
            // Rendering only happens when the section template contains {Temp_about} at an index
            // above 0. That marker is replaced last.
            if (Tem.TempItem.IndexOf("{Temp_about}") > 0)
            {
                // Tem.Id keeps the section id for the related-article and advert queries and for
                // the 'more' link of the form /{id}/TypeArticle plus Cla.Suf.
                Tem.Id = MenuRequstID();
                // Each Replace below swaps a marker for a helper's fragment. Marker text such as
                // {Temp_List_ Method} and {Temp_ Intr} must match the template exactly, spaces
                // included, or the marker stays in the output.
                StrBuidTemp.Append(Tem.TempItem);
                //最新文章
                StrBuidTemp.Replace("{Temp_List_New}", Nownew());
                //相关文章
                StrBuidTemp.Replace("{Temp_List_Relat}", RelatNew(Tem.Id));
                //其他文章
                StrBuidTemp.Replace("{Temp_List_ Method}", QtNew());
                //菜单栏
                StrBuidTemp.Replace("{Temp_Menu}", Menu());
                //内容上方广告
                StrBuidTemp.Replace("{Temp_Top_Adv}", Advertis(Tem.Id));
                //栏目简介
                StrBuidTemp.Replace("{Temp_ Intr}", Cla.Introduction);
                //获取商品信息
                StrBuidTemp.Replace("{Temp_Details}", Goods(Cla.Name,8));
                //栏目名称
                StrBuidTemp.Replace("{Temp_type}", Cla.Name);
                //搜索链接
                StrBuidTemp.Replace("Cla.searchlinks", Fun.EncryptDES(Cla.Searchliks, "ssssssss"));
                //更多的链接
                StrBuidTemp.Replace("{Temp_More}","/"+Tem.Id+"/TypeArticle"+Cla.Suf);
                //全部文章链接
                StrBuidTemp.Replace("{AllNewUrl}", "/AllNew/Default"+Cla.Suf);
                //全部分类文章列表
                StrBuidTemp.Replace("{OtherUrl}", "/OtherArticle/Default"+Cla.Suf);
                // Friend links are rendered only when the request carries no id. When an id is
                // present, the marker is replaced with an empty string so it does not appear.
                if (Request.QueryString["id"] == null)
                {
                    //底部链接
                    StrBuidTemp.Replace("{Temp_Links}", Links());
                }
                else
                {
                    //底部链接
                    StrBuidTemp.Replace("{Temp_Links}", "");
                }
                //版权所有
                StrBuidTemp.Replace("{Temp_about}", Tem.BQ+Cla.Statistics);
            }
            return StrBuidTemp.ToString();
        }
        /// <summary>
        /// 文章内容页
        /// </summary>
        /// <returns></returns>
        protected String ArticleShow()
        {
            // N is given the article id from the query string, and its Titl, Publish, AddTime,
            // Content and C_ID feed the markers below. This method never sets Cla.Id, so Goods and
            // the search link use whatever Cla.Id was last set. For them to match the article,
            // ArticleHead, which sets Cla.Id to N.C_ID, must run first on the same instance.
            Ntext N = new Ntext();
            StrBuidTemp.Remove(0, StrBuidTemp.Length);
            // Same guard as Templrp, applied to the article template: without the marker past
            // index 0 the result is an empty string.
            if (Tem.Temp_New_Show.IndexOf("{Temp_about}") > 0)
            {
                N.Id = Request.QueryString["id"];
                StrBuidTemp.Append(Tem.Temp_New_Show);
                //菜单栏
                StrBuidTemp.Replace("{Temp_Menu}", Menu());
                //获取商品信息
                StrBuidTemp.Replace("{Temp_Details}", Goods(Cla.Name,4));
                //内容上方广告
                StrBuidTemp.Replace("{Temp_Top_Adv}", Advertis(N.C_ID.ToString()));
                //绑定文章内容
                StrBuidTemp.Replace("Text.title", N.Titl);
                StrBuidTemp.Replace("Text.Publisher", N.Publish);
                // ToLongDateString formats with the current thread culture, so the date text
                // follows the server's culture settings.
                StrBuidTemp.Replace("Text.Addtime", N.AddTime.ToLongDateString().ToString());
                StrBuidTemp.Replace("Text.Content", N.Content);
                //搜索链接
                StrBuidTemp.Replace("Cla.searchlinks", Fun.EncryptDES(Cla.Searchliks, "ssssssss"));
                //相关文章
                StrBuidTemp.Replace("{Temp_like}", ArticleLike(N.Id,N.C_ID.ToString()));
                //版权所有
                StrBuidTemp.Replace("{Temp_about}", Tem.BQ+Cla.Statistics);
            }
            return StrBuidTemp.ToString();
        }
        /// <summary>
        /// 文章内容页相关文章
        /// </summary>
        private String ArticleLike(String id,String c_id)
        {
            // Each row appends the row template and then replaces its two markers. Earlier rows
            // have no markers left, so Replace on the whole builder only changes the newly added
            // row.
            Str.Remove(0, Str.Length);
            String tem = "<li>· <a href=\"{url}\">{title}</a></li>";
            // Rows come from GetArticleLike, given the current article id and its section id.
            Dt = GetArticleLike(id,c_id);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Str.Append(tem);
                Str.Replace("{title}", Dt.Rows[i]["title"].ToString());
                // Article links take the form /ArticleShow/{id} followed by Cla.Suf. For example,
                // id 42 gives /ArticleShow/42 plus the suffix.
                Str.Replace("{url}", "/ArticleShow/" + Dt.Rows[i]["id"].ToString()+Cla.Suf);
            }
            return Str.ToString();
        }
       
        /// <summary>
        /// 文章内容页标题
        /// </summary>
        protected String ArticleHead()
        {
            Ntext N = new Ntext();
            String Str = "<title>Head.tilte</title><meta name=\"keywords\" content=\"Head.keywords\" /><meta name=\"Description\" content=\"Head.Description\" />";
            N.Id = Request.QueryString["id"];
            // Cla.Id is switched to the article's section, so T_Name here, and the Cla values that
            // ArticleShow reads later, belong to that section.
            Cla.Id = N.C_ID;
            // The keywords come from the article itself. The description is the article content
            // with markup removed and double quotes stripped, then cut to 150 by Fun.substr.
            Str = Str.Replace("Head.tilte", N.Titl + Cla.T_Name);
            //关键字
            Str = Str.Replace("Head.keywords", N.KeyWord);
            //描述
            Str = Str.Replace("Head.Description", Fun.substr(Fun.removerhtml(N.Content).Replace("\"", ""), 150));
            return Str;
        }
        /// <summary>
        /// 文章列表首页
        /// </summary>
        protected String Templist()
        {
            StrBuidTemp.Remove(0, StrBuidTemp.Length);
            // Guard on the list template; without the marker the method returns an empty string.
            if (Tem.Temp_list_page.IndexOf("{Temp_about}") > 0)
            {
                // On this page, Tem.Id is only used for the advert lookup.
                Tem.Id = MenuRequstID();
                // The page number comes from the page query value, and Convert.ToInt32 turns a
                // missing value into 0. The size 20 goes both to the list and to the pager, so the
                // two must stay equal or the page links will not match the rows shown. The pager
                // counts every News row with del=0.
                StrBuidTemp.Append(Tem.Temp_list_page);
                //菜单栏
                StrBuidTemp.Replace("{Temp_Menu}", Menu());
                //主体广告
                StrBuidTemp.Replace("{Temp_Top_Adv}", Advertis(Tem.Id));
                //版权所有
                StrBuidTemp.Replace("{Temp_about}", Tem.BQ + Cla.Statistics);
                //推荐商品
                StrBuidTemp.Replace("{Temp_Details}", Goods(Cla.Name, 4));
                //搜索链接
                StrBuidTemp.Replace("Cla.searchlinks", Fun.EncryptDES(Cla.Searchliks, "ssssssss"));
                //文章列表
                StrBuidTemp.Replace("{Temp_list_all}", Templistall(Convert.ToInt32(Request.QueryString["page"]), 20));
                //分页
                StrBuidTemp.Replace("{Temp_Next_Page}", TempNextPage(20, true, "select COUNT(*) from News where del=0"));
            }
            return StrBuidTemp.ToString();
        }
        /// <summary>
        /// 分类文章列表
        /// </summary>
        /// <returns></returns>
        protected String TemplistType()
        {
            StrBuidTemp.Remove(0, StrBuidTemp.Length);
            if (Tem.Temp_list_page_type.IndexOf("{Temp_about}") > 0)
            {
                // Tem.Id comes from the request, but the list and count queries use Cla.Id, which
                // this method does not set. It holds whatever the last head method set, such as
                // TypeHead from the same request id.
                Tem.Id = MenuRequstID();
                // The count query keeps only rows with del=0, type '分类文章' and c_id equal to
                // Cla.Id, so the pager counts that section's articles alone.
                StrBuidTemp.Append(Tem.Temp_list_page_type);
                //菜单栏
                StrBuidTemp.Replace("{Temp_Menu}", Menu());
                //主体广告
                StrBuidTemp.Replace("{Temp_Top_Adv}", Advertis(Tem.Id));
                //版权所有
                StrBuidTemp.Replace("{Temp_about}", Tem.BQ + Cla.Statistics);
                //推荐商品
                StrBuidTemp.Replace("{Temp_Details}", Goods(Cla.Name, 4));
                //搜索链接
                StrBuidTemp.Replace("Cla.searchlinks", Fun.EncryptDES(Cla.Searchliks, "ssssssss"));
                //栏目名称
                StrBuidTemp.Replace("{Temp_list_type}", Cla.Name);
                //文章列表
                StrBuidTemp.Replace("{Temp_list_all}", TemplistType(Convert.ToInt32(Request.QueryString["page"]), 20, Cla.Id));
                //分页
                StrBuidTemp.Replace("{Temp_Next_Page}", TempNextPage(20, true, "select COUNT(*) from News where del=0 and type='分类文章' and c_id='" + Cla.Id + "'"));
            }
            return StrBuidTemp.ToString();
        }
        //绑定分类文章列表
        private String TemplistType(int Page, int pages,int c_id)
        {
            Str.Remove(0, Str.Length);
            // GetTypelist takes the page size before the page number, the reverse order of this
            // method's parameters.
            Dt = GetTypelist(pages, Page, c_id);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Str.Append(Tem.Temp_list_li);
                Str.Replace("Text.Titel", Dt.Rows[i]["title"].ToString());
                // Addtime is parsed from its string form and shown as yyyy-MM-dd. A value that
                // does not parse throws a FormatException.
                Str.Replace("Text.AddTime", Convert.ToDateTime(Dt.Rows[i]["Addtime"].ToString()).ToString("yyyy-MM-dd"));
                Str.Replace("{Url_Show}", "/ArticleShow/" + Dt.Rows[i]["id"].ToString()+Cla.Suf);
            }
            return Str.ToString();
        }
        /// <summary>
        /// 其他文章列表
        /// </summary>
        protected String TemplistOther()
        {
            StrBuidTemp.Remove(0, StrBuidTemp.Length);
            if (Tem.Temp_list_page_other.IndexOf("{Temp_about}") > 0)
            {
                Tem.Id = MenuRequstID();
                // Lists articles of type '其他文章'. The count query uses the same type filter, so the
                // page count covers only those rows.
                StrBuidTemp.Append(Tem.Temp_list_page_other);
                //菜单栏
                StrBuidTemp.Replace("{Temp_Menu}", Menu());
                //主体广告
                StrBuidTemp.Replace("{Temp_Top_Adv}", Advertis(Tem.Id));
                //版权所有
                StrBuidTemp.Replace("{Temp_about}", Tem.BQ + Cla.Statistics);
                //推荐商品
                StrBuidTemp.Replace("{Temp_Details}", Goods(Cla.Name, 4));
                //搜索链接
                StrBuidTemp.Replace("Cla.searchlinks", Fun.EncryptDES(Cla.Searchliks, "ssssssss"));
                //文章列表
                StrBuidTemp.Replace("{Temp_list_all}", TemplistOther(Convert.ToInt32(Request.QueryString["page"]), 20));
                //分页
                StrBuidTemp.Replace("{Temp_Next_Page}", TempNextPage(20, true, "select COUNT(*) from News where del=0 and type='其他文章'"));
            }
            return StrBuidTemp.ToString();
        }
        //绑定其他栏目
        private String TemplistOther(int Page, int pages)
        {
            Str.Remove(0, Str.Length);
            // The size is passed before the page number, as in the other list helpers.
            Dt = GetOtherlist(pages, Page);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Str.Append(Tem.Temp_list_li);
                Str.Replace("Text.Titel", Dt.Rows[i]["title"].ToString());
                Str.Replace("Text.AddTime", Convert.ToDateTime(Dt.Rows[i]["Addtime"].ToString()).ToString("yyyy-MM-dd"));
                Str.Replace("{Url_Show}", "/ArticleShow/" + Dt.Rows[i]["id"].ToString()+Cla.Suf);
            }
            return Str.ToString();
        }
        //分页模版
        private String TempNextPage(int pagesize, bool wjt, String countsql)
        {
            // Builds the pager into the shared Str in this order: previous-page block, optional
            // ellipsis, up to five numbered links, optional ellipsis, next-page block. With zero
            // or one page, nothing is appended and an empty string is returned.
            Str.Remove(0, Str.Length);
            // A missing or non-positive page value becomes 1. Convert.ToInt32 returns 0 for a
            // missing value and throws a FormatException for non-numeric text.
            int page = Convert.ToInt32(Request.QueryString["page"]);
            if (page < 1)
            {
                page = 1;
            }
            // The count is held as a double so the division keeps its fraction. For example, 45
            // rows at 20 per page gives Math.Ceiling(2.25) = 3 pages.
            double counts = Convert.ToInt32(Fun.ExecuteScalarsql(countsql));
            double pages = Math.Ceiling(counts / pagesize);
            string filepath = Request.FilePath;
            //判断是否需要静态分页
            if (wjt)
            {
                // Static mode rebuilds a base path from the request path. Digits are removed from
                // the last segment and then Cla.Suf is dropped. For example, /AllNew/Default3
                // followed by the suffix becomes /AllNew/Default, to which page numbers and the
                // suffix are added.
                String sp = filepath.Substring(filepath.LastIndexOf("/") + 1);
                String sp0 = filepath.Substring(0, filepath.LastIndexOf("/") + 1);
                sp = System.Text.RegularExpressions.Regex.Replace(sp, "\\d", "");
                filepath = sp0 + sp;
                filepath = filepath.Replace(Cla.Suf, "");
                if (pages > 1)
                {
                    //上一页模板
                    if (page == 1)
                    {
                        // On page 1 the inactive previous-page template is appended with no
                        // replacements.
                        Str.Append(Tem.Temp_page_up1);
                    }
                    else
                    {
                        Str.Append(Tem.Temp_page_up);
                        Str.Replace("{UpPage}", filepath + (page - 1).ToString()+Cla.Suf);
                        // The first page is linked as the base path plus suffix, with no number.
                        Str.Replace("{FristPage}", filepath + Cla.Suf);
                    }
                    // An ellipsis goes before the numbers once the current page is 5 or more.
                    if (page >= 5)
                    {
                        Str.Append("...");
                    }
                    //1,2,3,4,[5],6,7,8,9   
                    //求开始  
                    int start = page;
                    // The window centres on the current page but shifts right near the start and
                    // left near the end. With 10 pages: page 1 gives start 3 and candidates 1 to
                    // 5; page 6 gives 4 to 8; page 10 gives start 8 and candidates 6 to 10.
                    if (page < 3)
                    {
                        start = page + 2;
                    }
                    if (pages - page < 2)
                    {
                        start = page - 2;
                    }
                    for (int i = start - 2; i <= start + 2; i++)
                    {
                        // The first and last pages are never numbered here; they are reached
                        // through the previous and next blocks. So with 10 pages and page 10 the
                        // numbered links are 6 to 9, and with exactly 2 pages there are none.
                        if (i > 1 && i < pages)
                        {
                            if (i == page)
                            {
                                // The current page is marked with class s.
                                Str.Append("<a class=\"s\" href=\"" + filepath + page + Cla.Suf + "\">" + page + "</a>");
                            }
                            else
                            {
                                Str.Append("<a  href=\"" + filepath + i + Cla.Suf + "\">" + i + "</a>");
                            }
                        }
                    }
                    // A trailing ellipsis appears when more than three pages follow the current
                    // one.
                    if (pages - page > 3)
                    {
                        Str.Append("...");
                    }
                    //下一页    
                    if (page == pages)
                    {
                        // On the last page the inactive next template is used, and its {LastPage}
                        // gets the bare page count rather than a link.
                        Str.Append(Tem.Temp_page_Next1);
                        Str.Replace("{LastPage}", pages.ToString());
                    }
                    else
                    {
                        // Only equality selects the inactive template, so this branch also runs
                        // when the requested page is above the page count. {pages} shows the
                        // total, while {LastPage} and {NextPage} become links built from the base
                        // path.
                        Str.Append(Tem.Temp_page_Next);
                        Str.Replace("{pages}", pages.ToString());
                        Str.Replace("{LastPage}", filepath + pages + Cla.Suf);
                        Str.Replace("{NextPage}", filepath + (page + 1) + Cla.Suf);
                    }
                }
            }
            else
            {
                // Query-string mode uses the same layout and window as the static branch, but its
                // links are filepath?page=n and the first page is the plain file path. Templist,
                // TemplistType and TemplistOther all pass true, so they use the static branch.
                if (pages > 1)
                {
                    //上一页模板
                    if (page == 1)
                    {
                        Str.Append(Tem.Temp_page_up1);
                    }
                    else
                    {
                        Str.Append(Tem.Temp_page_up);
                        Str.Replace("{UpPage}", filepath + "?page=" + (page - 1));
                        Str.Replace("{FristPage}", filepath);
                    }
                    if (page >= 5)
                    {
                        Str.Append("...");
                    }
                    //1,2,3,4,[5],6,7,8,9   
                    //求开始  
                    int start = page;
                    if (page < 3)
                    {
                        start = page + 2;
                    }
                    if (pages - page < 2)
                    {
                        start = page - 2;
                    }
                    for (int i = start - 2; i <= start + 2; i++)
                    {
                        if (i > 1 && i < pages)
                        {
                            if (i == page)
                            {
                                Str.Append("<a class=\"s\" href=\"" + filepath + "?page=" + page + "\">" + page + "</a>");
                            }
                            else
                            {
                                Str.Append("<a  href=\"" + filepath + "?page=" + i + "\">" + i + "</a>");
                            }
                        }
                    }
                    if (pages - page > 3)
                    {
                        Str.Append("...");
                    }
                    //下一页    
                    if (page == pages)
                    {
                        Str.Append(Tem.Temp_page_Next1);
                        Str.Replace("{LastPage}", pages.ToString());
                    }
                    else
                    {
                        Str.Append(Tem.Temp_page_Next);
                        Str.Replace("{pages}", pages.ToString());
                        Str.Replace("{LastPage}", filepath + "?page=" + pages);
                        Str.Replace("{NextPage}", filepath + "?page=" + (page + 1));
                    }
                }
            }
            return Str.ToString();
        }
        //绑定全部文章列表
        private String Templistall(int Page, int pages)
        {
            Str.Remove(0, Str.Length);
            // Rows come from GetAllList, called with the size before the page number.
            Dt = GetAllList(pages, Page);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Str.Append(Tem.Temp_list_li);
                Str.Replace("Text.Titel", Dt.Rows[i]["title"].ToString());
                Str.Replace("Text.AddTime", Convert.ToDateTime(Dt.Rows[i]["Addtime"].ToString()).ToString("yyyy-MM-dd"));
                Str.Replace("{Url_Show}", "/ArticleShow/" + Dt.Rows[i]["id"].ToString()+Cla.Suf);
            }
            return Str.ToString();
        }
        //绑定友情连接
        private String Links()
        {
            // Each link row fills Temp_Foot_li. The joined rows then replace {Temp_link} inside
            // the footer template, which is returned even when there are no links.
            String temp=Tem.Temp_Foot;
            Str.Remove(0, Str.Length);
            Dt = GetLinks();
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Str.Append(Tem.Temp_Foot_li);
                Str.Replace("Link.url", Dt.Rows[i]["link"].ToString());
                Str.Replace("Link.Title", Dt.Rows[i]["title"].ToString());
                Str.Replace("Link.Imgurl", Dt.Rows[i]["imgurl"].ToString());
            }
            return temp.Replace("{Temp_link}", Str.ToString());
        }
        //商品获取
        private String Goods(String keywords,Int32 top)
        {
            // Builds the search parameters. Nick, start price, start credit, commission start and
            // sort come from Cla, while the upper bounds are fixed strings. Page 1 with page_size
            // top asks for at most top items.
            Dictionary<string, string> paramIndex = new Dictionary<string, string>();
            Str.Remove(0, Str.Length);
            paramIndex.Add("fields", "num_iid,title,nick,pic_url,price,click_url,volume,seller_credit_score,keyword_click_url,commission_num,shop_click_url");
            paramIndex.Add("nick", Cla.Nick);
            paramIndex.Add("keyword", keywords);
            paramIndex.Add("start_price", Cla.Start_price);
            paramIndex.Add("end_price", "9999");
            paramIndex.Add("start_credit", Cla.Start_credit);
            paramIndex.Add("end_credit", "5goldencrown");
            paramIndex.Add("sort", Cla.Tao_Sort);
            paramIndex.Add("start_commissionRate", Cla.Start_commissionRate);
            paramIndex.Add("end_commissionRate", "9999");
            paramIndex.Add("page_no", "1");
            paramIndex.Add("page_size", top.ToString());

            // Fun.Post sends the method name and parameters with Cla's AppKey and AppSecret. The
            // reply is loaded as XML, so a reply that is not XML makes LoadXml throw.
            String msg = Fun.Post("http://gw.api.taobao.com/router/rest", Cla.AppKey, Cla.AppSecret, "taobao.taobaoke.items.get", "", paramIndex);

            XmlDocument xml = new XmlDocument();
            xml.LoadXml(msg);
            // Each taobaoke_item element yields one Temp_Goods block, and with none the result is
            // an empty string. If an item lacks one of the child elements read below, the indexer
            // returns null and the property access throws.
            XmlNodeList nlist = xml.GetElementsByTagName("taobaoke_item");
            for (int i = 0; i < nlist.Count; i++)
            {
                Str.Append(Tem.Temp_Goods);
                Str.Replace("Gods.Imgurl", nlist[i]["pic_url"].InnerXml);
                // The title has Fun.removespan applied and is cut to 25 by Fun.substr. The seller
                // nick is cut to 6.
                Str.Replace("Gods.Title", Fun.substr(Fun.removespan(nlist[i]["title"].InnerXml), 25));
                // InnerText is used for the two links, so XML entities such as &amp; are decoded
                // before the text goes through Fun.EncryptDES.
                Str.Replace("Gods.Links", Fun.EncryptDES(nlist[i]["click_url"].InnerText, "ssssssss"));
                Str.Replace("Gods.BusNames", Fun.substr(nlist[i]["nick"].InnerXml, 6));
                Str.Replace("Gods.RP", Fun.GetRP(nlist[i]["seller_credit_score"].InnerXml));
                Str.Replace("Gods.Price", nlist[i]["price"].InnerXml);
                Str.Replace("Gods.Sales", nlist[i]["volume"].InnerXml);
                Str.Replace("Gods.BusLink", Fun.EncryptDES(nlist[i]["shop_click_url"].InnerText, "ssssssss"));
            }
            return Str.ToString();
        }
        //绑定广告
        private String Advertis(String id)
        {
            // Adverts for the given section id. Each row becomes a linked image whose target is
            // /url.aspx with the links column passed through Fun.EncryptDES.
            Dt = GetAdvertis(id);
            Str.Remove(0, Str.Length);
            String tem = "<a href=\"{Url}\" target=\"_blank\"><img src=\"{Imgurl}\" alt=\"{Title}\" border=\"0\" /></a>";
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Str.Append(tem);
                Str.Replace("{Url}", "/url.aspx?url="+Fun.EncryptDES(Dt.Rows[i]["links"].ToString(),"ssssssss"));
                Str.Replace("{Imgurl}", Dt.Rows[i]["imgurl"].ToString());
                Str.Replace("{Title}", Dt.Rows[i]["title"].ToString());
            }
            return Str.ToString();
        }
        /// <summary>
        /// 其他文章
        /// </summary>
        private String QtNew()
        {
            // Uses the Temp_li row template: titles cut to 12 by Fun.substr, dates in short date
            // format, and the Temp_NewImg badge for recent articles.
            Dt = GetQtNew();
            Str.Remove(0, Str.Length);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Str.Append(Tem.Temp_li);
                Str.Replace("{Url_Show}", "/ArticleShow/" + Dt.Rows[i]["id"].ToString()+Cla.Suf);
                Str.Replace("Text.Titel", Fun.substr(Dt.Rows[i]["title"].ToString(), 12));
                Str.Replace("Text.AddTime", Convert.ToDateTime(Dt.Rows[i]["Addtime"].ToString()).ToShortDateString().ToString());
                // The badge appears while Addtime plus five days is still in the future. An
                // article added 3 days ago gets it; one added 6 days ago gets an empty string
                // instead.
                if (Convert.ToDateTime(Dt.Rows[i]["Addtime"].ToString()).AddDays(5) > DateTime.Now)
                {
                    Str.Replace("{Temp_NewImg}", Tem.Temp_NewImg);
                }
                else
                {
                    Str.Replace("{Temp_NewImg}", "");
                }
            }
            return Str.ToString();
        }
        /// <summary>
        /// 相关文章
        /// </summary>
        private String RelatNew(String id)
        {
            // Same row layout and five-day badge rule as QtNew, for the section id passed in.
            Dt = GetRelaNow(id);
            Str.Remove(0, Str.Length);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Str.Append(Tem.Temp_li);
                Str.Replace("{Url_Show}", "/ArticleShow/" + Dt.Rows[i]["id"].ToString()+Cla.Suf);
                Str.Replace("Text.Titel", Fun.substr(Dt.Rows[i]["title"].ToString(), 12));
                Str.Replace("Text.AddTime", Convert.ToDateTime(Dt.Rows[i]["Addtime"].ToString()).ToShortDateString().ToString());
                if (Convert.ToDateTime(Dt.Rows[i]["Addtime"].ToString()).AddDays(5) > DateTime.Now)
                {
                    Str.Replace("{Temp_NewImg}", Tem.Temp_NewImg);
                }
                else
                {
                    Str.Replace("{Temp_NewImg}", "");
                }
            }
            return Str.ToString();
        }
        /// <summary>
        /// 最新文章
        /// </summary>
        private String Nownew()
        {
            // Same row layout and five-day badge rule as QtNew, using the rows from GetNowNew.
            Dt = GetNowNew();
            Str.Remove(0, Str.Length);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Str.Append(Tem.Temp_li);
                Str.Replace("{Url_Show}", "/ArticleShow/" + Dt.Rows[i]["id"].ToString()+Cla.Suf);
                Str.Replace("Text.Titel", Fun.substr(Dt.Rows[i]["title"].ToString(), 12));
                Str.Replace("Text.AddTime", Convert.ToDateTime(Dt.Rows[i]["Addtime"].ToString()).ToShortDateString().ToString());
                if (Convert.ToDateTime(Dt.Rows[i]["Addtime"].ToString()).AddDays(5) > DateTime.Now)
                {
                    Str.Replace("{Temp_NewImg}", Tem.Temp_NewImg);
                }
                else
                {
                    Str.Replace("{Temp_NewImg}", "");
                }
            }
            return Str.ToString();
        }
        /// <summary>
        /// 菜单
        /// </summary>
        private String Menu()
        {
            Dt = GetMenu();
            // Menu rows keep their query order. The first row links to the site root, and each
            // later row links to /{id}/Default plus Cla.Suf; for example, id 7 gives /7/Default
            // followed by the suffix.
            String temp="<li><a href=\"/{URL}/Default"+Cla.Suf+"\">{Title}</a></li>";
            Str.Remove(0, Str.Length);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                if (i == 0)
                {
                    Str.Append("<li><a href=\"/\">" + Dt.Rows[i]["name"].ToString() + "</a></li>");
                }
                else
                {
                    Str.Append(temp);
                    Str.Replace("{URL}", Dt.Rows[i]["id"].ToString());
                    Str.Replace("{Title}", Dt.Rows[i]["name"].ToString());
                }
            }
            return Str.ToString();
        }

        /// <summary>
        /// 获取URL请求ID,如果为空则返回首页栏目ID
        /// </summary>
        /// <returns></returns>
        private String MenuRequstID()
        {
            // Falls back to CateID only when the query string has no id at all. An empty id value
            // is returned unchanged.
            String id=Request.QueryString["id"];
            if (id == null)
            {
                return CateID();
            }
            else
            {
                return id;
            }
        }

    }
}
