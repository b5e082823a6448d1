// Stand-in for the outside Wuqi.Webdiyer.AspNetPager control (not available here): a pager that
// renders first/previous/numbered/next/last links as postbacks, keeps its state in ViewState,
// and raises PageChanging then PageChanged. CurrentPageIndex counts from 1.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    /// <summary>
    /// Imitates the pager as a div of postback links for the first page, a window of numbered pages
    /// and the last page, with each change open to cancelling in PageChanging before
    /// CurrentPageIndex moves.
    /// </summary>
    public enum ShowPageIndexBox { Never, Auto, Always }

    public class PageChangingEventArgs : EventArgs
    {
        public PageChangingEventArgs(int newPageIndex)
        {
            NewPageIndex = newPageIndex;
        }

        public int NewPageIndex { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void PageChangingEventHandler(object src, PageChangingEventArgs e);

    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public event PageChangingEventHandler PageChanging;
        public event EventHandler PageChanged;

        public AspNetPager() : base(HtmlTextWriterTag.Div)
        {
            FirstPageText = "<<";
            LastPageText = ">>";
            NumericButtonCount = 10;
        }

        public int RecordCount
        {
            get { return (int)(ViewState["RecordCount"] ?? 0); }
            set { ViewState["RecordCount"] = value; }
        }

        public int PageSize
        {
            get { return (int)(ViewState["PageSize"] ?? 10); }
            set { ViewState["PageSize"] = value; }
        }

        public int CurrentPageIndex
        {
            get { return (int)(ViewState["CurrentPageIndex"] ?? 1); }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int PageCount
        {
            get { return Math.Max(1, (RecordCount + PageSize - 1) / PageSize); }
        }

        public string FirstPageText { get; set; }
        public string LastPageText { get; set; }
        public int NumericButtonCount { get; set; }
        public bool Wrap { get; set; }
        /// <summary>
        /// In this stub ShowPageIndexBox is only stored and never changes the output, while the
        /// real control uses it to decide whether a page-index box is shown.
        /// </summary>
        public ShowPageIndexBox ShowPageIndexBox { get; set; }

        public void RaisePostBackEvent(string eventArgument)
        {
            PageChangingEventArgs e = new PageChangingEventArgs(int.Parse(eventArgument));
            if (PageChanging != null)
            {
                PageChanging(this, e);
            }
            if (!e.Cancel)
            {
                CurrentPageIndex = e.NewPageIndex;
                if (PageChanged != null)
                {
                    PageChanged(this, EventArgs.Empty);
                }
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int current = Math.Min(CurrentPageIndex, PageCount);
            int first = Math.Max(1, current - NumericButtonCount / 2);
            int last = Math.Min(PageCount, first + NumericButtonCount - 1);
            RenderLink(writer, 1, FirstPageText, current > 1);
            for (int i = first; i <= last; i++)
            {
                RenderLink(writer, i, i.ToString(), i != current);
            }
            RenderLink(writer, PageCount, LastPageText, current < PageCount);
        }

        private void RenderLink(HtmlTextWriter writer, int page, string text, bool enabled)
        {
            if (enabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, page.ToString()));
            }
            writer.RenderBeginTag(enabled ? HtmlTextWriterTag.A : HtmlTextWriterTag.Span);
            writer.Write(text);
            writer.RenderEndTag();
            writer.Write(" ");
        }
    }
}
