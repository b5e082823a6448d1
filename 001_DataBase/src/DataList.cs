namespace FrameWork.Common.Control
{
    /// <summary>
    /// cc1:DataList of the markup: the ASP.NET DataList
    /// </summary>
    public class DataList : System.Web.UI.WebControls.DataList
    {
    }
}
