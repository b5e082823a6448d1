/*
 * Edits one Links row chosen by the id query value. PageBind fills the title, image URL and link
 * on the first request. Button1_Click checks them and passes them with the id to EditLink, and
 * Button2 returns to Links.aspx.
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
    public class LinksEdit : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected TextBox txtimg;
        protected Button Btnselect;
        protected TextBox TextBox5;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null)
            { Response.Write("<script>window.open ('login.aspx','_top')</script>"); Response.End(); }
            if (!IsPostBack)
            {
                PageBind();
            }
            // Adds a client-side onclick that opens ImageShow.aspx to fill the txtimg box; it is
            // set on every request.
            Btnselect.Attributes.Add("OnClick", @"OpenNewWindow('txtimg','../ImgManagement/ImageShow.aspx')");
        }
        protected void PageBind()
        {

            DT = TableEdit("Links", Request.QueryString["id"]);
            TextBox1.Text = DT.Rows[0]["title"].ToString();
            txtimg.Text = DT.Rows[0]["imgurl"].ToString();
            TextBox5.Text = DT.Rows[0]["link"].ToString();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Only TextBox1 is trimmed before the check, so a value made of spaces passes for the
            // image URL and the link.
            if (TextBox1.Text.Trim() != "" && txtimg.Text != "" && TextBox5.Text != "")
            {
                EditLink(TextBox1.Text, txtimg.Text, TextBox5.Text, Request.QueryString["id"]);
            }
            else
            {
                Fun.Alert(this.Page, "所有选项均为必填项！");
            }        
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Links.aspx");
        }
    }
}
