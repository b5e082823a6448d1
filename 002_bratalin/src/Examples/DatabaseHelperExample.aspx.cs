using System;

namespace bratalin.Examples
{
    /// <summary>
    /// Example of DatabaseHelper's page utilities: the keyword row of this page (webpage "example") goes into the
    /// head, a new member number is shown, and the Word button sends this page as a Word download.
    /// </summary>
    public class DatabaseHelperExample : System.Web.UI.Page
    {
        protected DatabaseHelper Database = new DatabaseHelper();

        protected void Page_Load(object sender, EventArgs e)
        {
            Database.keywords(this, "example");
        }

        protected void Word_Click(object sender, EventArgs e)
        {
            Database.getWordFile(this);
        }
    }
}
