/*
 * Adds a product. The category drop-down is filled from CategoryProducts on the first request, and
 * Button3 opens an image picker that writes into Imglink. Button1_Click checks the inputs before
 * calling InsertProductDetails with the chosen category id, and Button2 returns to
 * ProductDetails.aspx.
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
    public class ProductDetailsAdd : DataBase.PageBase
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected TextBox Imglink;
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

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null)
            { Response.Write("<script>window.open ('login.aspx','_top')</script>"); Response.End(); }
            if (!IsPostBack)
            {
                Categoriesbind();
            }
            // The client-side onclick is attached on every request, postbacks included.
            Button3.Attributes.Add("OnClick", @"OpenNewWindow('Imglink','../ImgManagement/ImageShow.aspx')");
        }
        /// <summary>
        /// Each item shows a category name and carries its id, which becomes the product's category
        /// on insert.
        /// </summary>
        protected void Categoriesbind()
        {
            DataTable Dt = new DataTable();
            Dt = GridData("CategoryProducts");
            DropDownList1.DataSource = Dt.DefaultView;
            DropDownList1.DataTextField = "name";
            DropDownList1.DataValueField = "id";
            DropDownList1.DataBind();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // With no categories there is nothing to select and SelectedItem would be null, so
            // this check stops that case with an alert.
            if (DropDownList1.Items.Count > 0)  //如果没有淘类，则不能插入商品
            {
                // Nine inputs must be non-blank; TextBox5, which holds the sort value, may be left
                // empty.
                if (TextBox1.Text.Trim() != "" && TextBox2.Text.Trim() != "" && TextBox3.Text.Trim() != "" && TextBox4.Text.Trim() != ""
                    && Imglink.Text.Trim() != "" && TextBox8.Text.Trim() != "" && TextBox9.Text.Trim() != "" && TextBox10.Text.Trim() != "" && TextBox6.Text.Trim() != "")
                {

                    // By the column mapping in ProductDetailsEdit, the arguments are category id,
                    // title, imgurl, bus_name, rp, price, links, content, Publisher, sort and
                    // Sales.
                    InsertProductDetails(DropDownList1.SelectedItem.Value, TextBox1.Text,Imglink.Text,
                           TextBox4.Text, TextBox8.Text, TextBox9.Text, TextBox10.Text, TextBox2.Text,
                           TextBox3.Text, TextBox5.Text, TextBox6.Text);
                }
                else
                {
                    Fun.Alert(this.Page, "所有选项均为必填项，请认真填写！");
                }
            }
            else
            {
                Fun.Alert(this.Page, "请先添加淘类信息！");
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ProductDetails.aspx");
        }
    }
}
