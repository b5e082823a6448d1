/*
 * Builds HTML fragments for a content site from database tables and returns them as strings or
 * StringBuilders for the calling page to emit. Most builders run one SQL text through DataAccess,
 * loop the returned rows and concatenate markup. Item links take one of two shapes chosen by
 * wjts(): with it on, ".aspx" is stripped from the given url and the id plus ".aspx" appended
 * ("/news.aspx" and 12 give "/news12.aspx"); otherwise "?id=12" is added. The paged builders read
 * "page" from the query string, count rows, fetch one slice with a "top … where id not in (select
 * top skip …)" query, then append navigation. Every query-backed builder overwrites the shared dt
 * field, and several read Request, so they need a live request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.IO;

namespace SiteListing
 {
    /// <summary>
    /// Derives from Page so the builders can read Request, Server and Request.FilePath of the
    /// current request directly.
    /// </summary>
    public class ListingPage : Page
    {
        /// <summary>
        /// One DataAccess per page instance; every query in this class goes through it, as a scalar
        /// string (ExecuteScalarsql) or a DataTable (Getdatatable).
        /// </summary>
        public DataAccess Database = new DataAccess();
        /// <summary>
        /// Scratch table reassigned by each query-backed builder, so its contents only reflect the
        /// most recent call; nothing reads it across calls.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// 查寻文件填s是开启
        /// </summary>
        /// <returns></returns>
        private bool wjts()
        {
            // Reads the scalar text of the wjt table. Only the exact text "0" switches the
            // alternate link shape off; any other returned text turns it on. Each builder that
            // calls this makes one extra query per call.
            string sql = Database.ExecuteScalarsql("select * from wjt");
            if (sql == "0")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">要拼入SQL的值</param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return null;
            }
            // Doubles each single quote so a value can sit between quotes in SQL text: "O'Neil"
            // becomes "O''Neil". Null comes back as null, and C# concatenation turns that into
            // empty text, so a null filter compares against ''.
            return value.Replace("'", "''");
        }
        /// <summary>
        /// 首页大宣传公告
        /// </summary>
        /// <returns></returns>
        public string BuildVoidManagementList()
        {
            string html = "";
            // Every VoidManagement row, newest id first; an empty table returns "".
            string sql = "select * from VoidManagement order by id desc";
            dt = Database.Getdatatable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row becomes one anchor: imgurl is placed in href, title in title, type in
                // rel and contents as the link text.
                html = html + "<a href='" + dt.Rows[i]["imgurl"] + "' title='" + dt.Rows[i]["title"] + "' rel='" + dt.Rows[i]["type"] + "' target='_blank'>" + dt.Rows[i]["contents"] + "</a>";
            }
            return html;
        }
        /// <summary>
        /// 新闻详细页面下一条显示
        /// </summary>
        /// <param name="id">新闻ID</param>
        /// <param name="substring">显示字数</param>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public string newpageshow(string id, string type, int substring)
        {
            string newhtml = "";
            bool wjt = wjts();
            // Path of the current request; the previous/next links point back at this same page
            // with another id.
            string filepath = Request.FilePath;
            string url = "";
            //查询在第几列
            int id2 = 1;
            // The subquery counts news rows of this type whose id is at least the current id,
            // giving the item's 1-based position in descending id order. With ids 5, 8 and 12 of
            // one type, id 8 gets position 2 (8 and 12).
            id2 = Convert.ToInt32(Database.ExecuteScalarsql("select pid=(select COUNT(*) from (select * from news )as t3 where news.id<=t3.id and type='" + EscapeSql(type) + "' ) from news where id='" + EscapeSql(id) + "' and type='" + EscapeSql(type) + "' order by id desc"));
            // id3 keeps the true position because id2 may be clamped below and the branches need
            // to know whether the item is the newest.
            int id3 = id2;
            // A position below 2 is raised to 2 so the skip count (id2 - 2) is never negative.
            if ((id2 - 2) < 0) { id2 = 2; }
            // Skips id2 - 2 rows and takes three, i.e. positions id2-1, id2 and id2+1: the newer
            // neighbour, the current item and the older neighbour. At position 2 it skips 0 and
            // takes positions 1 to 3; at position 1 (clamped to 2) it also skips 0, so row 0 is
            // the current item itself.
            dt = Database.Getdatatable("select  top 3 * from news where id not in(select top " + (id2 - 2) + " id from news where type='" + EscapeSql(type) + "'  order by id desc)and type='" + EscapeSql(type) + "' order by id desc");
            // With one row or none there is no neighbour, and the method returns "".
            if (dt.Rows.Count > 1)
            {
                // The current item is the newest, so after the clamp row 0 is itself and row 1 is
                // the older item, shown only as the next link.
                if (id3 == 1)
                {
                    if (wjt)
                    {
                        // Replace removes every ".aspx" in the path, then the id and ".aspx" are
                        // appended: "/news/show.aspx" with id 42 gives "/news/show42.aspx".
                        url = filepath.Replace(".aspx", "") + dt.Rows[1]["id"] + ".aspx";
                    }
                    else
                    {
                        url = filepath + "?id=" + dt.Rows[1]["id"];

                    }
                    // The title is shortened by Database.substr to the substring length before
                    // being placed as the link text.
                    newhtml = "<li class='next'>下一条：<a href='" + url + "'>" + Database.substr(dt.Rows[1]["title"].ToString(), substring) + "</a></li>";
                }
                else
                {
                    // Not the newest but fewer than three rows means the item is the oldest: row 0
                    // is the newer neighbour and row 1 the current item, so only the previous link
                    // is built.
                    if (dt.Rows.Count < 3)
                    {
                        if (wjt)
                        {
                            url = filepath.Replace(".aspx", "") + dt.Rows[0]["id"] + ".aspx";
                        }
                        else
                        {
                            url = filepath + "?id=" + dt.Rows[0]["id"];
                        }
                        newhtml = "<li class='pre'>上一条：<a href='" + url + "'>" + Database.substr(dt.Rows[0]["title"].ToString(), substring) + "</a></li>";
                    }
                    else
                    {
                        // Full window: row 0 is the previous (newer) item and row 2 the next
                        // (older) one; row 1, the current item, is not linked.
                        if (wjt)
                        {
                            newhtml = "<li class='pre'>上一条：<a href='" + filepath.Replace(".aspx", "") + dt.Rows[0]["id"] + ".aspx" + "'>" + Database.substr(dt.Rows[0]["title"].ToString(), substring) + "</a></li><li class='next'>下一条：<a href='" + filepath.Replace(".aspx", "") + dt.Rows[2]["id"] + ".aspx'>" + Database.substr(dt.Rows[2]["title"].ToString(), substring) + "</a></li>";
                        }
                        else
                        {
                            newhtml = "<li class='pre'>上一条：<a href='" + filepath + "?id=" + dt.Rows[0]["id"] + "'>" + Database.substr(dt.Rows[0]["title"].ToString(), substring) + "</a></li><li class='next'>下一条：<a href='" + filepath + "?id=" + dt.Rows[2]["id"] + "'>" + Database.substr(dt.Rows[2]["title"].ToString(), substring) + "</a></li>";
                        }
                    }
                }
            }
            return newhtml;
        }
        /// <summary>
        /// 首页6张图片展示
        /// </summary>
        /// <param name="url">超链接</param>
        /// <param name="substring">截取字符长度</param>
        /// <returns></returns>
        public string indexshow(string url, int substring)
        {
            string newhtml = "";
            bool wjt = wjts();
            // Takes at most four showitems rows, newest id first, whatever the summary text says.
            string sql = "select top 4 * from showitems order by id desc";
            string newurl = "";
            dt = Database.Getdatatable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (wjt)
                {
                    newurl = url.Replace(".aspx", "") + dt.Rows[i]["id"] + ".aspx";
                }
                else
                {
                    newurl = url + "?id=" + dt.Rows[i]["id"];
                }
                // Only the first row gets the full card: thumbnail, title, tag-stripped contents
                // cut to substring, and a [详细] link, all pointing to the same url. Later rows are
                // bare title links.
                if (i == 0)
                {
                    newhtml = newhtml + "<li class='top'><div class='content'><a class='pic' href='" + newurl + "'><img src=\'" + dt.Rows[i]["imgurl"] + "\' width='88' height='50'  border='0' /></a><a class='title' href='" + newurl + "'>" + dt.Rows[i]["title"] + "</a>" + Database.substr(Database.removerhtml(dt.Rows[i]["contents"].ToString()), substring) + "<a class='more' href='" + newurl + "'>[详细]</a></div></li>";
                }
                else
                {

                    newhtml = newhtml + "<li><a href='" + newurl + "'>" + dt.Rows[i]["title"] + "</a></li>";
                }
            }
            return newhtml;
        }
        /// <summary>
        /// 显示在人才招聘
        /// </summary>
        /// <param name="url">超链接</param>
        /// <returns></returns>
        public string jobshow(string url)
        {
            bool wjt = wjts();
            // CONVERT style 111 renders outtime as yyyy/mm/dd in the extra column outtim, which
            // the row markup prints in brackets.
            string sql = "select *,CONVERT(varchar(20),outtime,111)as outtim from Careers order by id desc";
            string newhtml = "";
            string newurl = "";
            dt = Database.Getdatatable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                if (wjt)
                {
                    newurl = url.Replace(".aspx", "") + dt.Rows[i]["id"] + ".aspx";
                }
                else
                {
                    newurl = url + "?id=" + dt.Rows[i]["id"];
                }
                // One table row per career: title link opening in a new window, then type, coun
                // with 人 appended, gzd and the formatted date.
                newhtml = newhtml + "<tr><td class='job_title'> <a href='" + newurl + "' target='_blank'>" + dt.Rows[i]["title"] + "</a></td><td>" + dt.Rows[i]["type"] + "</td><td>" + dt.Rows[i]["coun"] + "人</td><td>" + dt.Rows[i]["gzd"] + "</td><td>[" + dt.Rows[i]["outtim"] + "]</td></tr>";

            }
            return newhtml;
        }

        /// <summary>
        /// 项目评价导航条
        /// </summary>
        /// <returns></returns>
        public string xmune()
        {

            String html = "";

            // All showitems rows, ids and titles only, newest first.
            String sql = "select id,title from showitems order by id desc";
            dt = Database.Getdatatable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Links always target ../Original/EnterpriseProject.aspx with a query id; this
                // builder never consults wjts.
                html = html + "<li><span class='icon1'>●</span><a href='../Original/EnterpriseProject.aspx?id=" + dt.Rows[i]["id"] + "'>" + dt.Rows[i]["title"] + "</a></li>";
            }

            return html;
        }


        /// <summary>
        /// 影视城衍生品展示
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string yspshows(string url)
        {
            bool wjt = wjts();
            string newurl = "";
            string newhtml = "";
            // The item comes from getID(), so with no id in the query string the newest showitems
            // item is used; at most four of its Derivatives rows are shown.
            string sql = "select top 4 * from Derivatives where itemid='" + EscapeSql(this.getID()) + "' order by id desc";
            dt = Database.Getdatatable(sql);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (wjt)
                {
                    newurl = url.Replace(".aspx", "") + dt.Rows[i]["id"] + ".aspx";
                }
                else
                {
                    newurl = url + "?id=" + dt.Rows[i]["id"];
                }
                // Each derivative becomes a 230×230 image linking to its own page.
                newhtml = newhtml + "<li><a href='" + newurl + "'><img src='" + dt.Rows[i]["imgurl"] + "' width='230' height='230' /></a></li>";
            }
            return newhtml;
        }


        /// <summary>
        /// 获得新闻列表
        /// </summary>
        /// <param name="type">新闻类型</param>
        /// <param name="url">超链接地址路径</param>
        /// <param name="count">显示数量</param>
        /// <param name="substring">显示字数</param>
        /// <returns></returns>
        public string BuildNewsByType(string type, string url, int count, int substring)
        {
            bool wjt = wjts();
            string newhtml = "";
            string newurl = "";
            // count goes straight into "top"; 0 gives no rows and an empty result.
            string sql = "select top " + count + " * from news where type='" + EscapeSql(type) + "' order by id desc";
            dt = Database.Getdatatable(sql);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (wjt)
                {
                    newurl = url.Replace(".aspx", "") + dt.Rows[i]["id"] + ".aspx";
                }
                else
                {
                    newurl = url + "?id=" + dt.Rows[i]["id"];
                }
                // Uses the static DataAccess.substrs for the title rather than the instance
                // substr. outtime is turned into text and parsed back with Convert.ToDateTime, so
                // an empty or NULL outtime throws FormatException; the date is printed with the
                // server culture's long date format.
                newhtml = newhtml + "<li><a href='" + newurl + "'>" + DataAccess.substrs(dt.Rows[i]["title"].ToString(), substring) + "</a><span class='time'>[" + Convert.ToDateTime(dt.Rows[i]["outtime"].ToString()).ToLongDateString() + "]</span></li>";
            }
            return newhtml;
        }
        /// <summary>
        /// 得到简介图片，用于jquery的多层切换
        /// </summary>
        /// <param name="url">图片路径</param>
        /// <returns></returns>
        public string jsimg(string url)
        {
            // ItemList rows belonging to the item from getID(); every matching row is rendered.
            String sql = "select * from ItemList where itemid='" + EscapeSql(this.getID()) + "'";
            dt = Database.Getdatatable(sql);
            string newhtml = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Emits bare img tags in a row for the client-side switcher to cycle through; no
                // links are built.
                newhtml = newhtml + "<img src='" + dt.Rows[i]["imgurl"] + "' border='0'title='" + dt.Rows[i]["title"] + "'/>";

            }
            return newhtml;
        }
        /// <summary>
        /// 获得项目ID
        /// </summary>
        /// <returns></returns>
        public string getID()
        {
            // An id in the query string wins; an empty "?id=" is not null and is returned as "",
            // skipping the fallback.
            string id = Request.QueryString["id"];
            if (id == null)
            {
                // With no id parameter, the newest showitems id stands in, so item-based builders
                // still have something to show.
                string sql = "select top 1 id from showitems order by id desc";
                id = Database.ExecuteScalarsql(sql);
            }

            return id;
        }
        /// <summary>
        /// 显示衍生品
        /// </summary>
        /// <returns></returns>
        public string indexshow(string url)
        {
            // Overload of indexshow used for derivatives: only rows with fshow=1, at most four,
            // newest first.
            string newhtml = "";
            bool wjt = wjts();
            string newurl = "";
            string sql = "select top 4 id,imgurl,detailed from Derivatives where fshow=1 order by id desc ";
            dt = Database.Getdatatable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (wjt)
                {
                    newurl = url.Replace(".aspx", "") + dt.Rows[i]["id"] + ".aspx";
                }
                else
                {
                    newurl = url + "?id=" + dt.Rows[i]["id"];
                }
                // The detailed text is stripped of tags and cut to a fixed 48 characters,
                // regardless of any caller setting.
                newhtml = newhtml + "<li class='item item5 last' style=''><div class='slide' style='width:109px; height: 109px;'><div class='article' style='display: block;'><a href='" + newurl + "' title='Our Process'><img src='" + dt.Rows[i]["imgurl"] + "' width='109' height='109' border='0'></a><p class='content'>" + Database.substr(Database.removerhtml(dt.Rows[i]["detailed"].ToString()), 48) + "</p> </div></div></li>";
            }
            return newhtml;
        }
        /// <summary>
        /// 用于首页显示衍生品，顶级分类
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string yspshow(string url)
        {
            string newurl = "";
            string newhtml = "";
            bool wjt = wjts();
            // Finds the itemid of the derivative named by the query id, then up to six derivatives
            // sharing that itemid, current one included. Without an id the filter becomes id='',
            // the subquery yields no itemid, the comparison is NULL, and the result is "".
            string sql = "select top 6 id,imgurl,itemid from Derivatives where itemid=(select itemid from Derivatives where id='" + EscapeSql(Request.QueryString["id"]) + "') order by id desc";
            dt = Database.Getdatatable(sql);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (wjt)
                {
                    newurl = url.Replace(".aspx", "") + dt.Rows[i]["id"] + ".aspx";
                }
                else
                {
                    newurl = url + "?id=" + dt.Rows[i]["id"];
                }
                // Each sibling becomes a 105×105 image link.
                newhtml = newhtml + "<li><a href='" + newurl + "'><img src='" + dt.Rows[i]["imgurl"] + "' width='105' height='105' /></a></li>";
            }
            return newhtml;
        }

        public string pageshow(string table, string zd, string id)
        {
            string sql;
            // table and zd become the table name and column list exactly as passed; only id is
            // quoted and escaped. The result is whatever scalar text the helper returns for that
            // single row.
            sql = "select " + zd + " from " + table + " where id='" + EscapeSql(id) + "'";
            return Database.ExecuteScalarsql(sql);
        }
        /// <summary>
        /// 显示衍生品
        /// </summary>
        /// <param name="pagesize">每页显示数量</param>
        /// <param name="url">超链接地址</param>
        /// <returns></returns>
        public StringBuilder showder(int pagesize, string url)
        {
            bool wjt = wjts();
            // The request path is the base for the page navigation links, while url is the base
            // for the item links.
            string jjt = Request.FilePath;
            StringBuilder newhtml = new StringBuilder();
            newhtml.Append(" <ul class='yscp_lists'>");
            string url1 = "";
            // Row template with placeholders; {temtitle} occurs three times and {temurl} twice,
            // and StringBuilder.Replace fills every occurrence.
            string temhtml = "<li><a href='{temurl}'><img class='pic' src='{temimgurl}' alt='{temtitle}' title='{temtitle}' border='0' /></a><a class='title' href='{temurl}'>{temtitle}</a><span class='emit'>{tempfx}</span><a class='cooperate' href='../Cooperation/Merchants.aspx'>合作</a></li>";
            double pages;
            double news;
            // Convert.ToInt32 of a missing parameter (null) gives 0, which the clamp below turns
            // into page 1; non-numeric text throws FormatException.
            int page = Convert.ToInt32(Request.QueryString["page"]);
            string sql = "";
            if (page < 1)
            {
                page = 1;
            }
            // news is a double so the division below is not integer division.
            news = Convert.ToInt32(Database.ExecuteScalarsql("select COUNT(*) from Derivatives"));
            // 25 rows at pagesize 10 gives 2.5, rounded up to 3 pages.
            pages = Math.Ceiling(news / pagesize);
            // Skip count is (page - 1) * pagesize: page 3 at size 10 excludes the 20 newest ids
            // and takes the next 10. A page past the end yields an empty list while navigation is
            // still appended.
            sql = "select top " + pagesize + " * from Derivatives where id not in(select top " + (page - 1) * pagesize + " id from Derivatives order by id desc) order by id desc";

            dt = Database.Getdatatable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The template is appended and then its placeholders are replaced across the whole
                // builder. This fills only the new row because earlier rows have already had their
                // tokens replaced; a row value that itself contains a placeholder token would be
                // rewritten by the next pass.
                newhtml.Append(temhtml);
                if (wjt)
                {
                    url1 = url.Replace(".aspx", "") + dt.Rows[i]["id"] + ".aspx";
                }
                else
                {
                    url1 = url + "?id=" + dt.Rows[i]["id"];
                }
                newhtml.Replace("{temurl}", url1);
                newhtml.Replace("{temimgurl}", dt.Rows[i]["imgurl"].ToString());
                newhtml.Replace("{temtitle}", dt.Rows[i]["title"].ToString());
                // circulation goes through Convert.ToBoolean, so a NULL value throws
                // InvalidCastException; true and false map to the two status texts.
                newhtml.Replace("{tempfx}", GetIssueStatus(Convert.ToBoolean(dt.Rows[i]["circulation"])));
            }
            newhtml.Append("</ul>");
            // paged appends into the same builder after the closing </ul>; its return value is the
            // same builder and is not needed.
            paged(page, newhtml, jjt, pages, wjt);
            return newhtml;
        }
        /// <summary>
        /// 判断是否发行
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public string GetIssueStatus(bool b)
        {
            // Defaults to the not-issued text; only true switches it to the issued text.
            string bs = "现未发行";
            if (b)
            {
                bs = "现已发行";
            }
            return bs;
        }
        /// <summary>
        /// 品牌管理
        /// </summary>
        /// <param name="pagesize">每页显示数量</param>
        /// <param name="url">超链接</param>
        /// <returns></returns>

        public StringBuilder pbshow(int pagesize, string url, int substr)
        {
            // Same paging scheme as showder over BrandManagement, but with no wrapping list
            // element; each row is a brand block.
            bool wjt = wjts();
            string jjt = Request.FilePath;
            StringBuilder newhtml = new StringBuilder();
            string url1 = "";
            string temhtml = "<div class='brand_lists'><div class='pic'><a href='{tempurl}'><img src='{temimgurl}' border='0' alt='' title='' border='0' /></a></div><div class='summary_box'><h3><a href='{tempurl}'>{temptitle}</a></h3><div class='summary_text'><p>{tempconent}<a class='more' href='{tempurl}'>[详细]</a></p></div></div></div>";
            double pages;
            double news;
            int page = Convert.ToInt32(Request.QueryString["page"]);
            string sql = "";
            if (page < 1)
            {
                page = 1;
            }
            // Row count for the page total; with no rows, pages is 0 and paged emits only an empty
            // flip div.
            news = Convert.ToInt32(Database.ExecuteScalarsql("select COUNT(*) from BrandManagement"));
            pages = Math.Ceiling(news / pagesize);
            sql = "select top " + pagesize + " * from BrandManagement where id not in(select top " + (page - 1) * pagesize + " id from BrandManagement order by id desc) order by id desc";
            dt = Database.Getdatatable(sql);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                newhtml.Append(temhtml);
                if (wjt)
                {
                    url1 = url.Replace(".aspx", "") + dt.Rows[i]["id"] + ".aspx";
                }
                else
                {
                    url1 = url + "?id=" + dt.Rows[i]["id"];
                }
                newhtml.Replace("{tempurl}", url1);
                newhtml.Replace("{temimgurl}", dt.Rows[i]["imgurl"].ToString());
                newhtml.Replace("{temptitle}", dt.Rows[i]["title"].ToString());
                // Contents are stripped of tags and cut to substr before being put into the
                // template.
                newhtml.Replace("{tempconent}", Database.substr(Database.removerhtml(dt.Rows[i]["contents"].ToString()), substr));
            }
            paged(page, newhtml, jjt, pages, wjt);
            return newhtml;

        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="page">页数</param>
        /// <param name="newhtml">HTML</param>
        /// <param name="pageurl">路径名</param>
        /// <param name="pages">总页数</param>
        /// <param name="wjt">id页面true</param>
        /// <returns></returns>
        private StringBuilder paged(int page, StringBuilder newhtml, string pageurl, double pages, bool wjt)
        {
            // Always opens and closes the flip div; the numbered links appear only when there is
            // more than one page.
            newhtml.Append("<div class='flip'>");
            if (pages > 1)
            {
                string url1;
                if (wjt)
                {
                    // Page links reuse the request path with ".aspx" removed: "/list.aspx" and
                    // page 3 give "/list3.aspx". Previous, first, last and next links put ".." in
                    // front of the path; the numbered window links do not.
                    url1 = pageurl.Replace(".aspx", "");
                    // On page 1 the previous control is a plain span and "1" is marked current;
                    // otherwise a previous link and a link to page 1 are written.
                    if (page == 1)
                    {

                        newhtml.Append("<span class='no_pre'><img class='jt' src='/images/img/button_pre_1.png'/></span><span class='s'>1</span>");
                    }
                    else
                    {
                        newhtml.Append("<a href='.." + url1 + (page - 1) + ".aspx'><img class='jt' src='/images/img/button_pre_2.png' border='0' />上一页</a><a href='.." + url1 + "1.aspx'>1</a>");
                    }
                    // Window start is page - page % 7 - 1 and end is page + (7 - page % 7) + 1, so
                    // pages fall into fixed groups. Pages 1 to 6 give -1 to 8; pages 7 to 13 all
                    // give 6 to 15.
                    for (int i = page - (page % 7) - 1; i <= page + (7 - page % 7) + 1; i++)
                    {
                        // Page 1 and the last page are written separately, so only pages strictly
                        // between them are emitted. With page 3 of 10 this writes 2, current 3, 4
                        // to 7, and an ellipsis for 8.
                        if (i > 1 && i < pages)
                        {
                            if (i == page)
                            {
                                newhtml.Append("<span class='s'>" + i + "</span>");
                            }
                            else if (i == (page - (page % 7) - 1) || i == (page + (7 - page % 7) + 1))
                            {
                                // The two window ends are written as "…" links that jump into the
                                // neighbouring group.
                                newhtml.Append("<a href='" + url1 + i + ".aspx'>…</a>");
                            }
                            else
                            {
                                newhtml.Append("<a href='" + url1 + i + ".aspx'>" + i + "</a>");
                            }
                        }
                    }
                    // page is an int compared with the double page total; whole numbers compare
                    // exactly. On the last page the total is shown as current with an inactive
                    // arrow; any other page, even one past the end, gets a last-page link and a
                    // next link to page + 1.
                    if (page == pages)
                    {
                        newhtml.Append("<span class='s'>" + pages + "<span><span>&gt;&gt;</span>");
                    }
                    else
                    {
                        newhtml.Append("<a href='.." + url1 + pages + ".aspx'>" + pages + "</a><a href='.." + url1 + (page + 1) + ".aspx'>&gt;&gt;</a>");
                    }
                }
                else
                {
                    // Query-string variant of the same navigation: identical window arithmetic,
                    // with links of the form path?page=n.
                    if (page == 1)
                    {

                        newhtml.Append("<span class='no_pre'><img class='jt' src='/images/img/button_pre_1.png'/></span><span class='s'>1</span>");
                    }
                    else
                    {
                        newhtml.Append("<a href='.." + pageurl + "?page=" + (page - 1) + "'><img class='jt' src='/images/img/button_pre_2.png' border='0' />上一页</a><a href='.." + pageurl + "?page=1'>1</a>");
                    }
                    for (int i = page - (page % 7) - 1; i <= page + (7 - page % 7) + 1; i++)
                    {
                        if (i > 1 && i < pages)
                        {
                            if (i == page)
                            {
                                newhtml.Append("<span class='s'>" + i + "</span>");
                            }
                            else if (i == (page - (page % 7) - 1) || i == (page + (7 - page % 7) + 1))
                            {
                                newhtml.Append("<a href='" + pageurl + "?page=" + i + "'>…</a>");
                            }
                            else
                            {
                                newhtml.Append("<a href='" + pageurl + "?page=" + i + "'>" + i + "</a>");
                            }
                        }
                    }
                    if (page == pages)
                    {
                        // Last page in this variant ends with an inactive next image instead of a
                        // link.
                        newhtml.Append("<span class='s'>" + pages + "<span><span class='no_next' href='#'><img class='jt' src='/images/img/button_next_2.png'  border='0' /></span> ");
                    }
                    else
                    {
                        newhtml.Append("<a href='.." + pageurl + "?page=" + pages + "'>" + pages + "</a><a href='.." + pageurl + "?page=" + (page + 1) + "'>下一页<img class='jt' src='/images/img/button_next_1.jpg'  border='0' /></a>");
                    }
                }
            }
            newhtml.Append("</div>");
            return newhtml;
        }

        /// <summary>
        /// Paged news list built as a string, with its own inline navigation repeating the window
        /// arithmetic of paged.
        /// </summary>
        public string netpaged(int pagesize, string type, string url)
        {

            bool wjt = wjts();
            string jjt = Request.FilePath;
            string strGo = "<ul class='news_lists'>";
            double pages;
            double news;
            int page = Convert.ToInt32(Request.QueryString["page"]);
            string newpage = "";
            string sql = "";
            if (page < 1)
            {
                page = 1;
            }
            if (type == null)
            {
                news = Convert.ToInt32(Database.ExecuteScalarsql("select COUNT(*) from news"));
                pages = Math.Ceiling(news / pagesize);
                // Without a type, all news is paged; the skip subquery and the outer query both
                // order by outtime, so pages follow publication time rather than id.
                sql = "select top " + pagesize + " *,CONVERT(varchar(30),outtime,111)as time from news where id not in (select top " + (page - 1) * pagesize + " id from news order by outtime desc) order by outtime desc";
            }
            else
            {
                // Any non-null type filters, including "", which matches only news stored with an
                // empty type.
                news = Convert.ToInt32(Database.ExecuteScalarsql("select COUNT(*) from news where type='" + EscapeSql(type) + "'"));
                pages = Math.Ceiling(news / pagesize);
                sql = "select top " + pagesize + " *,CONVERT(varchar(30),outtime,111)as time from news where type='" + EscapeSql(type) + "' and id not in (select top " + (page - 1) * pagesize + " id from news where type='" + EscapeSql(type) + "' order by outtime desc) order by outtime desc";
            }
            dt = Database.Getdatatable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (wjt)
                {
                    // Links open in the window named "news", and the time column is outtime
                    // formatted by style 111.
                    strGo = strGo + "<li><span class='icon'>•</span><a href='" + url.Replace(".aspx", "") + dt.Rows[i]["id"] + ".aspx" + "' target='news'>" + dt.Rows[i]["title"] + "</a><span class='time'>[" + dt.Rows[i]["time"] + "]</span></li>";
                }
                else
                {
                    strGo = strGo + "<li><span class='icon'>•</span><a href='" + url + "?id=" + dt.Rows[i]["id"] + "' target='news'>" + dt.Rows[i]["title"] + "</a><span class='time'>[" + dt.Rows[i]["time"] + "]</span></li>";

                }
            }
            // The list closes and the navigation block opens in the same string.
            strGo = strGo + "</ul> <div class='filp'>";
            // A single page or an empty list leaves only the empty navigation div.
            if (pages > 1)
            {
                if (wjt)
                {
                    // The same stripped-path link shape as paged, with "&lt;&lt;" and "&gt;&gt;"
                    // text instead of images.
                    newpage = jjt.Replace(".aspx", "");
                    if (page == 1)
                    {
                        strGo = strGo + "<span>&lt;&lt;</span><span class='s'>1</span>";
                    }
                    else
                    {
                        strGo = strGo + "<a href='.." + newpage + (page - 1) + ".aspx'>&lt;&lt;</a><a href='.." + newpage + "1.aspx'>1</a>";
                    }
                    // Same grouping as paged: pages 7 to 13 share the window 6 to 15, whose ends
                    // become "…" links.
                    for (int i = page - (page % 7) - 1; i <= page + (7 - page % 7) + 1; i++)
                    {
                        if (i > 1 && i < pages)
                        {
                            if (i == page)
                            {
                                strGo = strGo + "<span class='s'>" + i + "</span>";
                            }
                            else if (i == (page - (page % 7) - 1) || i == (page + (7 - page % 7) + 1))
                            {
                                strGo = strGo + "<a href='" + newpage + (i) + ".aspx'>…</a>";
                            }
                            else
                            {
                                strGo = strGo + "<a href='" + newpage + (i) + ".aspx'>" + i + "</a>";
                            }
                        }
                    }
                    if (page == pages)
                    {
                        strGo = strGo + "<span class='s'>" + pages + "<span><span>&gt;&gt;</span>";
                    }
                    else
                    {
                        strGo = strGo + "<a href='.." + newpage + pages + ".aspx'>" + pages + "</a><a href='.." + newpage + (page + 1) + ".aspx'>&gt;&gt;</a>";
                    }
                }
                else
                {
                    // Query-string variant; links append ?page=n to the request path.
                    if ((page) == 1)
                    {
                        strGo = strGo + "<span>&lt;&lt;</span><span class='s'>1</span>";
                    }
                    else
                    {
                        strGo = strGo + "<a href='.." + jjt + "?page=" + (page - 1) + "'>&lt;&lt;</a><a href='.." + jjt + "?page=1'>1</a>";
                    }
                    for (int i = page - (page % 7) - 1; i <= page + (7 - page % 7) + 1; i++)
                    {
                        if (i > 1 && i < pages)
                        {
                            if (i == page)
                            {
                                strGo = strGo + "<span class='s'>" + i + "</span>";
                            }
                            else if (i == (page - (page % 7) - 1) || i == (page + (7 - page % 7) + 1))
                            {
                                strGo = strGo + "<a href='" + jjt + "?page=" + (i) + "'>…</a>";
                            }
                            else
                            {
                                strGo = strGo + "<a href='" + jjt + "?page=" + i + "'>" + i + "</a>";
                            }
                        }
                    }
                    if (page == pages)
                    {
                        strGo = strGo + "<span class='s'>" + pages + "<span><span>&gt;&gt;</span>";
                    }
                    else
                    {
                        strGo = strGo + "<a href='.." + jjt + "?page=" + pages + "'>" + pages + "</a><a href='.." + jjt + "?page=" + (page + 1) + "'>&gt;&gt;</a>";

                    }

                }
            }
            strGo = strGo + "</div>";
            return strGo;
        }
        /// <summary>
        /// 详细页面
        /// </summary>
        /// <param name="line">IMAGELINK</param>
        /// <returns>查询出图片</returns>
        public StringBuilder ShowDetails(string line)
        {
            StringBuilder myDetails = new StringBuilder();
            StringBuilder sql = new StringBuilder();
            // The news row is chosen by the id in the query string and also gets outtime formatted
            // as yyyy/mm/dd in the extra time column.
            sql.Append("select  *,CONVERT(varchar(30),outtime,111)as time from news where id='" + EscapeSql(Request.QueryString["id"]) + "'");
            dt = Database.Getdatatable(sql.ToString());
            if (dt.Rows.Count > 0)
            {
                // line names the column whose value is returned, so "time" or any news column
                // works; a name that isn't a column makes the DataTable indexer throw
                // ArgumentException. With no matching row the builder stays empty.
                myDetails.Append(dt.Rows[0][line]);
            }
            return myDetails;
        }
        /// <summary>
        /// 用于首页的友情链接显示
        /// </summary>
        /// <returns></returns>
        public string showlink(string type)
        {
            string html = "";
            // All links rows of the given type, newest id first.
            string sql = "select * from links where type='" + EscapeSql(type) + "' order by id desc";
            dt = Database.Getdatatable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each link becomes an image anchor, with linkname as alt and title, followed by a
                // text anchor to the same address.
                html = html + "<li><a href='" + dt.Rows[i]["link"] + "' target='link'><img src='" + dt.Rows[i]["imgurl"] + "' alt='" + dt.Rows[i]["linkname"] + "' title='" + dt.Rows[i]["linkname"] + "' border='0' /></a><a class='title' href='" + dt.Rows[i]["link"] + "'>" + dt.Rows[i]["linkname"] + "</a></li>";
            }
            return html;
        }
        /// <summary>
        /// 用于首页显示新闻
        /// </summary>
        /// <param name="type">新闻类型</param>
        /// <param name="url">超链接</param>
        /// <param name="count">显示多少正</param>
        /// <param name="substring">字符长度</param>
        /// <returns></returns>
        public string shownew(string type, string url, int count, int substring)
        {
            bool wjt = wjts();
            string html = "";
            // Newest by outtime, not id. A null type swaps in the query without a type filter.
            string sql = "select top " + count + " * from news where type='" + EscapeSql(type) + "' order by outtime desc";
            if (type == null)
            {
                sql = "select top " + count + " * from news order by outtime desc";
            }
            dt = Database.Getdatatable(sql);
            // wjts is checked once, before the loop, and picks one of two loops for the link
            // shape.
            if (wjt)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A null url gives plain list items without anchors, still shortened to
                    // substring.
                    if (url != null)
                    {
                        html = html + "<li><a href='" + url.Replace(".aspx", "") + dt.Rows[i]["id"] + ".aspx'>" + Database.substr(dt.Rows[i]["title"].ToString(), substring) + "</a></li>";
                    }
                    else
                    {
                        html = html + "<li>" + Database.substr(dt.Rows[i]["title"].ToString(), substring) + "</li>";
                    }
                }
            }
            else
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (url != null)
                    {
                        html = html + "<li><a href='" + url + "?id=" + dt.Rows[i]["id"] + "'>" + Database.substr(dt.Rows[i]["title"].ToString(), substring) + "</a></li>";
                    }
                    else
                    {
                        html = html + "<li>" + Database.substr(dt.Rows[i]["title"].ToString(), substring) + "</li>";
                    }
                }
            }
            return html;
        }
        /// <summary>
        /// 关于页面
        /// </summary>
        /// <param name="type">页面类型</param>
        /// <param name="remove">是否去掉HTML格式</param>
        /// <param name="sub">截取字符的长度</param>
        /// <returns>返回二里面的详细</returns>
        public StringBuilder aboutshow(string type, bool remove, int sub)
        {
            StringBuilder html = new StringBuilder();
            // No ORDER BY, so when several About rows share the type, the first one returned by
            // the database is used.
            string sql = "select * from About where type='" + EscapeSql(type) + "'";
            dt = Database.Getdatatable(sql);
            if (dt.Rows.Count > 0)
            {
                // remove strips tags, and only then is a positive sub applied as a length cut; 0
                // or less keeps the full stripped text. Without remove the raw contents go out
                // whole and sub is ignored.
                if (remove)
                {
                    if (sub > 0)
                    {
                        html.Append(Database.substr(Database.removerhtml(dt.Rows[0]["contents"].ToString()), sub));
                    }
                    else
                    {
                        html.Append(Database.removerhtml(dt.Rows[0]["contents"].ToString()));
                    }
                }
                else
                {
                    html.Append(dt.Rows[0]["contents"]);
                }
            }
            return html;

        }
        /// <summary>
        /// 获得用户的IP地址
        /// </summary>
        /// <returns></returns>
        public string GetClientIP()
        {
            // Prefers the X-Forwarded-For header, which can hold a comma-separated chain and is
            // returned as is, then REMOTE_ADDR, then UserHostAddress; null and empty both count as
            // missing at each step.
            string strClientIP = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (strClientIP == null || strClientIP == string.Empty)
            {
                strClientIP = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            }
            if (strClientIP == null || strClientIP == string.Empty)
            {
                strClientIP = System.Web.HttpContext.Current.Request.UserHostAddress;
            }
            return strClientIP;
        }
        public string BuildFileBrowser()
        {
            // Accumulates the listing markup: subfolder links first, then files.
            string sonButton = "";
            //要遍历的文件夹
            string dirPath = Request.QueryString["url"];
            //创建一个DirectoryInfo类
            DirectoryInfo thisDir = new DirectoryInfo(Server.MapPath("/" + dirPath));
            //读取子文件夹信息
            DirectoryInfo[] subDir = thisDir.GetDirectories();
            // Folder links point back at this same page with a longer url parameter, so browsing
            // walks down one level per click.
            string filepath = Request.FilePath;
            for (int i = 0; i < subDir.Length; i++)
            {
                // The whole href and the folder name are HTML-encoded; the new url parameter is
                // the current one plus "/" and the subfolder name.
                sonButton = sonButton + "<a href='" + HttpUtility.HtmlEncode(filepath + "?url=" + dirPath + "/" + subDir[i].Name) + "'>" + HttpUtility.HtmlEncode(subDir[i].Name) + "</a><br />";
            }
            //获取指定路径下包含的所有文件的信息
            FileInfo[] fileInfo = thisDir.GetFiles();
            //显示每个文件的信息
            for (int j = 0; j < fileInfo.Length; j++)
            {
                // The extension is the text after the last dot, compared case-sensitively, so
                // "a.JPG" falls to the other branch. A name with no dot gives LastIndexOf -1 and
                // the whole name is compared.
                if (fileInfo[j].Name.Substring(fileInfo[j].Name.LastIndexOf(".") + 1) == "jpg" || fileInfo[j].Name.Substring(fileInfo[j].Name.LastIndexOf(".") + 1) == "gif")
                {
                    // jpg and gif files are shown as 100×100 thumbnails via their site-relative
                    // path.
                    sonButton = sonButton + "<img src='" + HttpUtility.HtmlEncode("/" + dirPath + "/" + fileInfo[j].Name) + "' width='100' height='100' />删除<br />";

                }
                else
                {
                    // Other files get a link that calls the page's del() script with the file's
                    // physical path. The path is JavaScript-string-encoded for the quoted
                    // argument, then HTML-encoded because it sits inside an attribute, which the
                    // browser decodes before running the script.
                    sonButton = sonButton + HttpUtility.HtmlEncode(fileInfo[j].Name) + "<a href='javascript:void(0)'   onclick=\"del('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(Server.MapPath("/" + dirPath + "/" + fileInfo[j].Name))) + "')\">删除</a><br />";
                }
            }
            return sonButton;
        }
    }
}
