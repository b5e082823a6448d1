using System;

namespace bratalin.Examples
{
    /// <summary>
    /// Example of DBHelp's data access: the count and the newest titles of the news, and the title of the
    /// article ?id= through Table_zd.
    /// </summary>
    public class DBHelpExample : System.Web.UI.Page
    {
        protected DBHelp.DBHelp Help = new DBHelp.DBHelp();
    }
}
