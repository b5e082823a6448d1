/*
 * Edits one advert, chosen by the id query value. On first load the category list is bound first,
 * then PageBind fills the stored title, image, link, category and type. Saving requires title,
 * image and link, and passes the edited values together with the same id to EditAdvertis.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace bratalin.quavirexAdmin
{
    public class AdvertisSettingsEdit : DataBase.PageBase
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

        /// <summary>
        /// Dt is reused: Categoriesbind first holds the category table in it, and PageBind then
        /// replaces it with the advert row.
        /// </summary>
        private DataTable Dt = new DataTable();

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
                PageBind();
            }
            Btnselect.Attributes.Add("OnClick", "OpenNewWindow('txtimg','../ImgManagement/ImageShow.aspx')");
        }

        private void PageBind()
        {
            Dt = TableEdit("Advertis", Request.QueryString["id"]);
            // Rows[0] is read, so the id must match a row. Each control takes one column, and both
            // list selections need an item whose value equals the stored one.
            TextBox1.Text = Dt.Rows[0]["title"].ToString();
            txtimg.Text = Dt.Rows[0]["imgurl"].ToString();
            TextBox5.Text = Dt.Rows[0]["links"].ToString();
            DropDownList1.SelectedValue = Dt.Rows[0]["c_id"].ToString();
            DropDownList2.SelectedValue = Dt.Rows[0]["type"].ToString();
        }

        protected void Categoriesbind()
        {
            Dt = GridData("CategoryProducts");
            DropDownList1.DataSource = Dt.DefaultView;
            DropDownList1.DataTextField = "name";
            DropDownList1.DataValueField = "id";
            DropDownList1.DataBind();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (TextBox1.Text.Trim() == "" || txtimg.Text == "" || TextBox5.Text == "")
            {
                Fun.Alert(Page, "所有选项均为必填项！");
            }
            else
            {
                // The category id comes from the selected item's value and the type from
                // DropDownList2's display text, the same pairing the add page uses.
                EditAdvertis(DropDownList1.SelectedItem.Value, DropDownList2.SelectedItem.Text, TextBox1.Text, txtimg.Text, TextBox5.Text, Request.QueryString["id"]);
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("AdvertisSettings.aspx");
        }
    }
}
