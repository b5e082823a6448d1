/*
 * Shows records returned by DelData("RecycleBin"). Only sessions with the system-administrator
 * role may remove them for good or restore them. Bulk removal calls Delclear for each ticked row
 * of the current page, and the per-row command calls Recoverys with its argument. Both rebind
 * afterwards, and any other role gets a refusal message.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace bratalin.quavirexAdmin
{
    public class RecycleBin : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected LinkButton lbdel;
        protected GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null)
            {
                Response.Write("<script>window.open ('login.aspx','_top')</script>");
                Response.End();
            }
            if (!IsPostBack)
            {
                Gridbind();
            }
        }

        private void Gridbind()
        {
            GridView1.DataSource = DelData("RecycleBin");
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
            // Only the exact 系统管理员 role string enables permanent removal. Any other type value
            // gets the refusal message and nothing is changed.
            if (Session["type"].ToString() == "系统管理员")
            {
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    CheckBox checkBox = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
                    if (checkBox.Checked)
                    {
                        // Delclear receives only the row's key from DataKeys. Rows on other grid
                        // pages are not visited.
                        Delclear(GridView1.DataKeys[i].Value.ToString());
                    }
                }
                Gridbind();
            }
            else
            {
                Fun.Alert(Page, "对不起，你没有该权限！");
            }
        }

        protected void LinkButton1_Command(object sender, CommandEventArgs e)
        {
            if (Session["type"].ToString() == "系统管理员")
            {
                // Recoverys gets the CommandArgument set on this row's button, and the rebind then
                // drops the restored row from the list.
                Recoverys(e.CommandArgument.ToString());
                Gridbind();
            }
            else
            {
                Fun.Alert(Page, "对比起，你没有该权限！");
            }
        }
    }
}
