namespace ImgManagement
{
    public partial class ImageShow
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox Textsou;

        protected global::System.Web.UI.WebControls.Button Btns;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;

        protected global::System.Web.UI.WebControls.Repeater Repeater1;

        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl show;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl add;

        protected global::System.Web.UI.WebControls.TextBox name;

        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;

        protected global::System.Web.UI.WebControls.TextBox Altt;

        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
