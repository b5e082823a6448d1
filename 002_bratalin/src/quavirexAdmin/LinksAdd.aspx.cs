/*
 * Form for adding a friendly link with title, image and URL. Btnselect opens the image picker that
 * fills txtimg, and saving needs all three fields before InsetLink is called.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace bratalin.quavirexAdmin
{
    public class LinksAdd : DataBase.PageBase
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
            {
                Response.Write("<script>window.open ('login.aspx','_top')</script>");
                Response.End();
            }
            // The client script names txtimg as the box the picker page fills.
            Btnselect.Attributes.Add("OnClick", "OpenNewWindow('txtimg','../ImgManagement/ImageShow.aspx')");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Only the title is trimmed, so an image or link box holding any text, spaces
            // included, counts as filled.
            if (TextBox1.Text.Trim() == "" || txtimg.Text == "" || TextBox5.Text == "")
            {
                Fun.Alert(Page, "所有选项均为必填项！");
            }
            else
            {
                InsetLink(TextBox1.Text, txtimg.Text, TextBox5.Text);
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Links.aspx");
        }
    }
}
