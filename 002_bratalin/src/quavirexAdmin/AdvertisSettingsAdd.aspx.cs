/*
 * Form for adding an advert tied to a product category. On first load the category list is filled
 * from CategoryProducts, and Btnselect opens an image picker that fills txtimg. The save button
 * requires title, image and link, then calls InsertAdvertis with the category id, the type text
 * and those three fields.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace bratalin.quavirexAdmin
{
    public class AdvertisSettingsAdd : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList2;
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
            if (!IsPostBack)
            {
                Categoriesbind();
            }
            // The client script names txtimg as the box that the picker page
            // ../ImgManagement/ImageShow.aspx fills.
            Btnselect.Attributes.Add("OnClick", "OpenNewWindow('txtimg','../ImgManagement/ImageShow.aspx')");
        }

        protected void Categoriesbind()
        {
            // Category names are shown to the user, while the id becomes each item's value, which
            // is what InsertAdvertis receives.
            DataTable table = GridData("CategoryProducts");
            DropDownList1.DataSource = table.DefaultView;
            DropDownList1.DataTextField = "name";
            DropDownList1.DataValueField = "id";
            DropDownList1.DataBind();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // With no categories there is nothing for an advert to reference, so the user is asked
            // to add categories first.
            if (DropDownList1.Items.Count > 0)
            {
                // Only the title is trimmed before the test, so the image and link boxes count as
                // filled if they hold anything at all.
                if (TextBox1.Text.Trim() == "" || txtimg.Text == "" || TextBox5.Text == "")
                {
                    Fun.Alert(Page, "所有选项均为必填项！");
                }
                else
                {
                    InsertAdvertis(DropDownList1.SelectedItem.Value, DropDownList2.SelectedItem.Text, TextBox1.Text, txtimg.Text, TextBox5.Text);
                }
            }
            else
            {
                Fun.Alert(Page, "请先添加淘类信息！");
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("AdvertisSettings.aspx");
        }
    }
}
