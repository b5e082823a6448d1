/*
 * Edits one ProductDetails row chosen by the id query value. On the first request Categoriesbind
 * fills the category drop-down, and PageBind then loads the row into the form and the preview
 * image. Button1_Click checks the same nine inputs as the add page and passes them, with the id,
 * to EditProductDetails. Both bind methods write the Dt field, and each replaces what the other
 * stored.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
namespace bratalin.quavirexAdmin
{
    public class ProductDetailsEdit : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected TextBox Imglink;
        protected Image Image1;
        protected Button Button3;
        protected DropDownList DropDownList1;
        protected TextBox TextBox5;
        protected TextBox TextBox4;
        protected TextBox TextBox8;
        protected TextBox TextBox9;
        protected TextBox TextBox6;
        protected TextBox TextBox10;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected Button Button1;
        protected Button Button2;

        /// <summary>
        /// Holds whichever table was loaded last: the category list after Categoriesbind, then the
        /// product row after PageBind.
        /// </summary>
        private DataTable Dt = new DataTable();
        /// <summary>
        /// Static, so one value is shared by every request and every user of the application.
        /// PageBind overwrites it with the image URL of the product just loaded.
        /// </summary>
        public static string img = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null)
            { Response.Write("<script>window.open ('login.aspx','_top')</script>"); Response.End(); }
            if (!IsPostBack)
            {
                Categoriesbind();
                // Must come after Categoriesbind, because PageBind selects the product's c_id in
                // DropDownList1 and that works only once the category items exist.
                PageBind();
            }
            Button3.Attributes.Add("OnClick", @"OpenNewWindow('Imglink','../ImgManagement/ImageShow.aspx')");
        }
        protected void PageBind()
        {

            // If no row comes back, Rows[0] throws before any field is filled.
            Dt = TableEdit("ProductDetails", Request.QueryString["id"]);
            TextBox1.Text = Dt.Rows[0]["title"].ToString();
            Imglink.Text = Dt.Rows[0]["imgurl"].ToString();
            // The server sets the preview only here, on the first request, so it shows the stored
            // image.
            Image1.ImageUrl = Dt.Rows[0]["imgurl"].ToString();
            img = Dt.Rows[0]["imgurl"].ToString();
            DropDownList1.SelectedValue = Dt.Rows[0]["c_id"].ToString();
            TextBox5.Text = Dt.Rows[0]["sort"].ToString();
            TextBox4.Text = Dt.Rows[0]["bus_name"].ToString();
            TextBox8.Text = Dt.Rows[0]["rp"].ToString();
            TextBox9.Text = Dt.Rows[0]["price"].ToString();
            TextBox10.Text = Dt.Rows[0]["links"].ToString();
            TextBox2.Text = Dt.Rows[0]["content"].ToString();
            TextBox3.Text = Dt.Rows[0]["Publisher"].ToString();
            TextBox6.Text = Dt.Rows[0]["Sales"].ToString();
        }
        private void Categoriesbind()
        {
            Dt = GridData("CategoryProducts");
            DropDownList1.DataSource = Dt.DefaultView;
            DropDownList1.DataTextField = "name";
            DropDownList1.DataValueField = "id";
            DropDownList1.DataBind();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (TextBox1.Text.Trim() != "" && TextBox2.Text.Trim() != "" && TextBox3.Text.Trim() != ""
                && TextBox4.Text.Trim() != "" && Imglink.Text.Trim() != "" && TextBox8.Text.Trim() != "" && TextBox9.Text.Trim() != "" && TextBox10.Text.Trim() != "" && TextBox6.Text.Trim() != "")
            {
                // The argument order matches the add page, with the query-string id appended;
                // TextBox5 (sort) is again optional.
                EditProductDetails(DropDownList1.SelectedItem.Value, TextBox1.Text, Imglink.Text,
                    TextBox4.Text, TextBox8.Text, TextBox9.Text, TextBox10.Text, TextBox2.Text,
                    TextBox3.Text, TextBox5.Text, TextBox6.Text,Request.QueryString["id"]);
            }
            else
            {
                Fun.Alert(this.Page, "所有选项均为必填项，请认真填写！");
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ProductDetails.aspx");
        }
    }
}
