/*
 * Lists non-deleted News articles of type 其他文章 one page at a time, fills a second list from
 * GetQtNew, and builds article links for the markup. Page_Load adds the OtherHead markup to the
 * page head on every request. On first load it takes the page number from the query string. Later
 * page changes come through the pager event, and both paths rebind through Listbind.
 */
using System;

namespace bratalin.Pages
{
    public class OtherArticle : DataBase.ShowPage
    {
        protected FrameWork.Common.Control.DataList DataList1;
        protected FrameWork.Common.Control.DataList DataList2;
        protected Wuqi.Webdiyer.AspNetPager generalPaging;

        protected void Page_Load(object sender, EventArgs e)
        {
            Header.Controls.Add(new System.Web.UI.LiteralControl(OtherHead()));
            if (!IsPostBack)
            {
                // A missing page parameter converts to 0, which Math.Max raises to 1, as it does
                // any negative number, so ?page=3 gives 3 and ?page=-2 gives 1.
                generalPaging.CurrentPageIndex = Math.Max(1, Convert.ToInt32(Request.QueryString["page"]));
                Listbind();
            }
        }

        //其他文章列表, 分页
        private void Listbind()
        {
            generalPaging.RecordCount = Convert.ToInt32(Fun.ExecuteScalarsql("select COUNT(*) from News where del=0 and type='其他文章'"));
            DataList1.DataSource = GetOtherlist(generalPaging.PageSize, generalPaging.CurrentPageIndex);
            DataList1.DataBind();
            DataList2.DataSource = GetQtNew();
            DataList2.DataBind();
        }

        protected void generalPaging_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            generalPaging.CurrentPageIndex = e.NewPageIndex;
            Listbind();
        }

        //文章的链接
        protected string url(string page, object id)
        {
            // Only the file name without folder or extension is kept, so page
            // "Pages/ArticleShow.aspx" with id 15 gives "/ArticleShow/15" followed by Cla.Suf.
            return "/" + System.IO.Path.GetFileNameWithoutExtension(page) + "/" + id + Cla.Suf;
        }

        protected string Substring(object str, int length)
        {
            return Fun.substr(str.ToString(), length);
        }
    }
}
