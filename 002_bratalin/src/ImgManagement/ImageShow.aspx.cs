/*
 * Admin code-behind that lists images in a paged Repeater, filters them by a search box, deletes
 * checked rows and uploads new GIF, JPG or PNG files. Both Datalistbind overloads load a full
 * DataTable, give its row count to AspNetPager1 and cut one page out of it with PagedDataSource.
 * Every handler ends by rebinding through one of them. A session check on PID gates the whole page
 * before anything is bound.
 */
using System;
using System.Data;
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

namespace ImgManagement
{
    public partial class ImageShow : DataBasse
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a PID in session, a script sends the top-level window to the admin login
            // page and the response is ended, so no list is bound.
            if (Session["PID"] == null)
            {
                Response.Write("<script>window.open ('../quavirexAdmin/login.aspx','_top')</script>");
                Response.End();
                return;
            }
            // Binding happens only on first load; on postbacks the Repeater is restored from view
            // state and each handler rebinds it itself.
            if (!IsPostBack)
            {
                Datalistbind();
            }
        }

        /// <summary>
        /// Unfiltered listing; the overload below is the same except that it passes the search text
        /// to ImgList.
        /// </summary>
        private void Datalistbind()
        {
            DataTable dt = ImgList();
            // The pager needs the full row count to work out the number of pages, so the whole
            // table is loaded even though only one page is shown.
            AspNetPager1.RecordCount = dt.Rows.Count;
            PagedDataSource ds = new PagedDataSource();
            ds.DataSource = dt.DefaultView;
            ds.AllowPaging = true;
            ds.PageSize = AspNetPager1.PageSize;
            // AspNetPager1 numbers pages from 1 and PagedDataSource from 0, so pager page 3
            // becomes index 2, which shows rows from 2*PageSize onward.
            ds.CurrentPageIndex = AspNetPager1.CurrentPageIndex - 1;
            Repeater1.DataSource = ds;
            Repeater1.DataBind();
        }
        private void Datalistbind(string name)
        {
            DataTable dt = ImgList(name);
            AspNetPager1.RecordCount = dt.Rows.Count;
            PagedDataSource ds = new PagedDataSource();
            ds.DataSource = dt.DefaultView;
            ds.AllowPaging = true;
            ds.PageSize = AspNetPager1.PageSize;
            ds.CurrentPageIndex = AspNetPager1.CurrentPageIndex - 1;
            Repeater1.DataSource = ds;
            Repeater1.DataBind();
        }

        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            // Keeps paging inside the current search: a blank or whitespace-only box pages the
            // full list, otherwise the filtered one.
            if (Textsou.Text.Trim() == "")
            {
                Datalistbind();
            }
            else
            {
                Datalistbind(Textsou.Text);
            }
        }
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // Each row's LkbtD CommandArgument carries the key passed to delImg, and only rows
            // whose ChB box is checked are deleted.
            foreach (RepeaterItem vi in Repeater1.Items)
            {
                CheckBox cb = (CheckBox)(vi.FindControl("ChB"));
                LinkButton lb = (LinkButton)(vi.FindControl("LkbtD"));
                string ii = lb.CommandArgument.ToString();
                if (cb.Checked == true)
                {
                    delImg(ii);
                }
            }
            // Rebinding uses the unfiltered list, so an active search is not reapplied after a
            // delete.
            Datalistbind();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (name.Text.Trim() != "" && Altt.Text.Trim() != "")
            {
                if (FileUpload1.HasFile == true)
                {
                    string n, m;
                    float fi;
                    n = FileUpload1.PostedFile.FileName;
                    m = n.Substring(n.LastIndexOf("\\") + 1);
                    fi = FileUpload1.PostedFile.ContentLength;
                    // The extension is everything after the last dot; a name with no dot yields
                    // the whole name and fails the check below, as does mixed case such as "Jpg".
                    string typ = n.Substring(n.LastIndexOf(".") + 1);
                    String str = FileUpload1.PostedFile.ContentType;
                    if (typ == "gif" || typ == "GIF" || typ == "jpg" || typ == "JPG" || typ == "PNG" || typ == "png")
                    {
                        // Size is measured in KB: 524288 bytes gives 512 and passes, while 600000
                        // bytes gives about 586 and is refused.
                        if (fi / 1024 <= 512)
                        {
                            // The stored name is the current UTC file time plus the original
                            // extension, so the client's file name is not kept.
                            m = DateTime.Now.ToFileTimeUtc() + "." + typ;
                            string Url = Server.MapPath("/upload/") + "\\" + m;
                            string str_Store = "/upload/" + m;
                            // The database row is inserted first, and the file is written to disk
                            // only if that insert reports success.
                            bool re = inserimg(name.Text, str_Store, Altt.Text);
                            if (re)
                            {
                                
                                FileUpload1.PostedFile.SaveAs(Url);
                                Fun.Alert(Page, "上传成功！");

                                // On success both panels are hidden and the text boxes cleared;
                                // every failure branch below sets them to block so the form stays
                                // open with its input.
                                add.Style["display"] = "none";
                                show.Style["display"] = "none";
                                name.Text = "";
                                Altt.Text = "";

                                Datalistbind();
                            }
                            else
                            {
                                Fun.Alert(Page, "上传失败！");
                                add.Style["display"] = "block";
                                show.Style["display"] = "block";
                            }
                        }
                        else
                        {
                            Fun.Alert(Page, "请上传小于0.5MB的图片！");
                            add.Style["display"] = "block";
                            show.Style["display"] = "block";
                        }

                    }
                    else
                    {
                        Fun.Alert(Page, "选择正确的图片格式！");
                        add.Style["display"] = "block";
                        show.Style["display"] = "block";
                    }
                }
                else
                {
                    Fun.Alert(Page, "请选择图片");
                    add.Style["display"] = "block";
                    show.Style["display"] = "block";
                }
            }
            else
            {
                Fun.Alert(Page, "图片名称和图片描述不能为空！");
                add.Style["display"] = "block";
                show.Style["display"] = "block";
            }
        }
        
        /// <summary>
        /// Search always binds the filtered overload, even when the box is empty.
        /// </summary>
        protected void Btns_Click(object sender, EventArgs e)
        {
            Datalistbind(Textsou.Text);
        }
    }
}
