/*
 * Shows the Advertis table in a paged GridView with a title search and checkbox deletion. Paging
 * and deletion both re-run Seachbind when txtsou holds non-blank text and fall back to Gridbind
 * otherwise, so an active search filter stays in effect through both actions. Sessions without PID
 * are sent to login.aspx before any binding happens.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
namespace bratalin.quavirexAdmin
{
    public class AdvertisSettings : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected TextBox txtsou;
        protected Button Btnsou;
        protected LinkButton lbdel;
        protected GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null)
            { Response.Write("<script>window.open ('login.aspx','_top')</script>"); Response.End(); }
            if (!IsPostBack)
            {
                Gridbind();

            }
        }
        private void Gridbind()
        {
            GridView1.DataSource = GridData("Advertis");
            GridView1.DataKeyNames = new string[] { "id" };
            GridView1.DataBind();
        }
        private void Seachbind()
        {
            // Builds a LIKE filter around the cleaned search text, so typing 'sale' matches any
            // title that contains sale anywhere.
            GridView1.DataSource = SeachDataTabel("Advertis", "title like '%" + Fun.SafetyTest(txtsou.Text) + "%'");
            GridView1.DataKeyNames = new string[] { "id" };
            GridView1.DataBind();
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            if (txtsou.Text.Trim() == "")
            {
                Gridbind();
            }
            else
            { Seachbind(); }
        }
        protected void lbdel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                CheckBox c = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
                if (c.Checked == true)
                {
                    // Each checked row's id from DataKeys and its second cell's text go to
                    // DataDel. No role check is made before the call.
                    DataDel("Advertis", GridView1.DataKeys[i].Value.ToString(), "广告位", null, GridView1.Rows[i].Cells[1].Text);
                }
            }
            if (txtsou.Text.Trim() == "")
            {
                Gridbind();
            }
            else
            { Seachbind(); }
        }
        protected void Btnsou_Click(object sender, EventArgs e)
        {
            Seachbind();
        }
    }
}
