/*
 * Covers visitor article submissions and their back-end list. A visitor is alerted for empty
 * content, succeeds with the client IP stored, is refused a second article with the same title,
 * and then reopens the form filled by id. An admin searches the submissions, deletes one through
 * its row checkbox, and finds it in the recycle bin.
 */
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class ShareTests
{
    readonly SiteFixture site;
    const string Page = "/tougao/Default.aspx";

    public ShareTests(SiteFixture site)
    {
        this.site = site;
    }

    [Fact]
    public void VisitorSubmitsAnArticleOnceAndItOpensAgainById()
    {
        var visitor = new Client(site);
        visitor.Get(Page);
        Assert.Contains(">其他文章</option>", visitor.Html);
        Assert.Contains("alert('文章内容和标题不能为空，谢谢')", visitor.Post(Page, "TextBox1", "我的投稿", "WebEditor1", "", "Button1", "提交"));
        string page = visitor.Post(Page, "TextBox1", "我的投稿", "DropDownList1", "其他文章", "WebEditor1", "<p>投稿正文</p>", "Button1", "提交");
        Assert.Contains("alert('分享成功，感谢您的分享！');window.location='/'", page);
        Assert.Equal("127.0.0.1", site.Scalar("select ShIp from Share where title='我的投稿'"));
        // The page is fetched again so the duplicate post carries fresh hidden fields.
        visitor.Get(Page);
        Assert.Contains("alert('该文章已经分享过,你可以分享其他文章！')", visitor.Post(Page, "TextBox1", "我的投稿", "DropDownList1", "其他文章", "WebEditor1", "别的正文", "Button1", "提交"));

        string id = site.Scalar("select id from Share where title='我的投稿'").ToString();
        visitor.Get(Page + "?id=" + id);
        Assert.Contains("value=\"我的投稿\"", visitor.Html);
        // Rewrites one attribute order into the other, so either rendering of the selected option
        // matches.
        Assert.Contains("selected=\"selected\" value=\"其他文章\"", visitor.Html.Replace("value=\"其他文章\" selected=\"selected\"", "selected=\"selected\" value=\"其他文章\""));
    }

    [Fact]
    public void BackEndListsSearchesAndDeletesSubmissions()
    {
        site.Scalar("insert into Share(title,typ,content,ShIp) values('待审一','其他文章','正文一','127.0.0.1')");
        site.Scalar("insert into Share(title,typ,content,ShIp) values('待审二','其他文章','正文二','127.0.0.1')");
        var client = new Client(site);
        client.LogIn("admin", "admin");
        Assert.Contains(">待审一<", client.Get("/quavirexAdmin/Share.aspx"));
        client.Post("/quavirexAdmin/Share.aspx", "txtsou", "待审二", "Btnsou", "搜索");
        Assert.DoesNotContain(">待审一<", client.Html);
        Assert.Contains(">待审二<", client.Html);
        client.Get("/quavirexAdmin/Share.aspx");
        // NameInRow finds the checkbox's form name in the row showing the first title, so only
        // that row is ticked when lbdel posts back.
        client.Click("/quavirexAdmin/Share.aspx", "lbdel", "", client.NameInRow("CheckBox1", ">待审一<"), "on");
        Assert.DoesNotContain(">待审一<", client.Html);
        Assert.Contains(">待审一<", client.Get("/quavirexAdmin/RecycleBin.aspx"));
    }
}
