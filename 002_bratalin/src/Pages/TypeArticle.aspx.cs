/*
 * Derives from DataBase.ShowPage; its Page_Load adds nothing of its own.
 */
using System;
using DataBase;

namespace bratalin.Pages
{
    public class TypeArticle :DataBase.ShowPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
