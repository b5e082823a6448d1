/*
 * Article display page whose empty load handler leaves all behaviour to DataBase.ShowPage.
 */
using System;

namespace bratalin.Pages
{
    public class ArticleShow : DataBase.ShowPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
