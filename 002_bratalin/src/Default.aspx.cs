/*
 * Home page whose empty load handler leaves all behaviour to DataBase.ShowPage.
 */
using System;

namespace bratalin
{
    public class _Default : DataBase.ShowPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
