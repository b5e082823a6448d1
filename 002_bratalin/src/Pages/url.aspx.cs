/*
 * Decrypts the url query value with Fun.DecryptDES into the public Urls field, after turning
 * spaces back into '+', since query decoding turns a '+' into a space.
 */
using System;

namespace bratalin.Pages
{
    public class url : DataBase.PageBase
    {
        public string Urls = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            Urls = Fun.DecryptDES(Request.QueryString["url"].Replace(" ", "+"), "ssssssss");
        }
    }
}
