using System;

namespace bratalin.Pages
{
    public class OtherArticle : DataBase.ShowPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
