using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using DataBase;
namespace bratalin.quavirexAdmin
{
    public class BasicSettings :DataBase.PageBase
    {
        protected HtmlForm form1;
        protected RadioButtonList RadioButtonList1;
        protected TextBox TextBox8;
        protected TextBox TextBox1;
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected TextBox TextBox5;
        protected TextBox TextBox6;
        protected TextBox TextBox7;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList2;
        protected TextBox TextBox2;
        protected Literal Literal2;
        protected Literal Literal1;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["PID"] == null)
            { Response.Write("<script>window.open ('login.aspx','_top')</script>"); Response.End(); }
            if (!IsPostBack)
            {
                // Binding only on the first request keeps the user's edits when the save button
                // posts back.
                BasicPageBind();
            }
        }
        public void BasicPageBind()
        {

            DataSet sourceDataSet = new DataSet();
            sourceDataSet.ReadXml(Server.MapPath("/Settings.config"));
            // With no rows the form stays empty, while a column missing from the first row makes
            // the read throw.
            if (sourceDataSet.Tables[0].Rows.Count > 0)
            {
                // suf is selected by value here but saved from SelectedItem.Text in Button1_Click,
                // so the two agree only while each item's text equals its value.
                RadioButtonList1.SelectedValue = sourceDataSet.Tables[0].Rows[0]["suf"].ToString();
                TextBox1.Text = sourceDataSet.Tables[0].Rows[0]["email"].ToString();
                Literal1.Text = sourceDataSet.Tables[0].Rows[0]["Version"].ToString();
                Literal2.Text = sourceDataSet.Tables[0].Rows[0]["Copyright"].ToString();
                TextBox2.Text = sourceDataSet.Tables[0].Rows[0]["Statistics"].ToString();
                TextBox3.Text = sourceDataSet.Tables[0].Rows[0]["appkey"].ToString();
                TextBox4.Text = sourceDataSet.Tables[0].Rows[0]["appsecret"].ToString();
                TextBox5.Text = sourceDataSet.Tables[0].Rows[0]["nick"].ToString();

                TextBox6.Text = sourceDataSet.Tables[0].Rows[0]["start_commissionRate"].ToString();
                TextBox7.Text = sourceDataSet.Tables[0].Rows[0]["start_price"].ToString();
                DropDownList1.SelectedValue = sourceDataSet.Tables[0].Rows[0]["start_credit"].ToString();          
                DropDownList2.SelectedValue = sourceDataSet.Tables[0].Rows[0]["sort"].ToString();
                TextBox8.Text = sourceDataSet.Tables[0].Rows[0]["name"].ToString();
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            XmlDocument myXmlDoc = new XmlDocument();
            string filepath = "";  
            filepath = Server.MapPath("/Settings.config");
            // Every edited node must already exist under /setting. SelectSingleNode returns null
            // for a missing node, and the assignment then throws before Save, which leaves the
            // file unchanged.
            myXmlDoc.Load(filepath);        
            myXmlDoc.SelectSingleNode("/setting/suf").InnerText = RadioButtonList1.SelectedItem.Text;
            myXmlDoc.SelectSingleNode("/setting/email").InnerText = TextBox1.Text.Trim();
            myXmlDoc.SelectSingleNode("/setting/Statistics").InnerText = TextBox2.Text.Trim();
            myXmlDoc.SelectSingleNode("/setting/appkey").InnerText = TextBox3.Text.Trim();
            myXmlDoc.SelectSingleNode("/setting/appsecret").InnerText = TextBox4.Text.Trim();
            myXmlDoc.SelectSingleNode("/setting/nick").InnerText = TextBox5.Text.Trim();
            myXmlDoc.SelectSingleNode("/setting/start_commissionRate").InnerText = TextBox6.Text.Trim();
            myXmlDoc.SelectSingleNode("/setting/start_price").InnerText = TextBox7.Text.Trim();
            // The drop-downs store their selected Value, while the text boxes store trimmed text.
            myXmlDoc.SelectSingleNode("/setting/start_credit").InnerText = DropDownList1.SelectedItem.Value;           
            myXmlDoc.SelectSingleNode("/setting/sort").InnerText = DropDownList2.SelectedItem.Value;       
            myXmlDoc.SelectSingleNode("/setting/name").InnerText =TextBox8.Text.Trim();
            myXmlDoc.Save(filepath);
            Fun.Alert(this.Page, "设置成功！");
        }
    }
}
