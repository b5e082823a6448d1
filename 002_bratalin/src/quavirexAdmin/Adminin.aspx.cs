/*
 * Lists the adminin table in a paged GridView and passes checked rows to DataDel when the delete
 * link is clicked. Page_Load sends sessions without PID back to login.aspx and binds the grid on
 * the first request only. Paging and deletion both rebind through Gridbind, so the grid shows the
 * table's state after each action.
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
    public class Adminin : DataBase.PageBase
    {
        protected HtmlForm form1;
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
            GridView1.DataSource = GridData("adminin");
            GridView1.DataKeyNames = new string[] { "id" };
            GridView1.DataBind();
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            Gridbind();
        }
        protected void lbdel_Click(object sender, EventArgs e)
        {
            // Deletion requires the session type to equal the fixed role string. Any other role
            // gets an alert, and no row is passed on.
            if (Session["type"].ToString() != "系统管理员")
            {
                Fun.Alert(this.Page, "对不起，你没有该权限！");
            }
            else
            {
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    CheckBox c = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
                    if (c.Checked == true)
                    {

                        // DataKeys[i] holds the id named in DataKeyNames by Gridbind. The third
                        // cell's text is passed along as the row's label.
                        DataDel("adminin", GridView1.DataKeys[i].Value.ToString(), "管理员", null, GridView1.Rows[i].Cells[2].Text);
                    }
                }
                Gridbind();
            }
        }
    }
}
