/*
 * Exercises the public pages: home, category pages, article pages, paged article lists, the
 * other-articles list and the url.aspx redirect. Its helpers seed CategoryProducts and News rows
 * and return each new id through max(id). Pages are reached by their rewritten .html addresses.
 * The last test checks that visiting public pages leaves the write time of Settings.config
 * unchanged.
 */
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class PublicTests
{
    readonly SiteFixture site;

    public PublicTests(SiteFixture site)
    {
        this.site = site;
    }

    /// <summary>
    /// The title, introduction, keyword and description are all derived from name, so assertions
    /// can find each one by that name.
    /// </summary>
    int Category(string name, int sort)
    {
        site.Scalar("insert into CategoryProducts(title,name,Introduction,sort,keyword,Descrip) values('" + name + "标题','" + name + "','<p>" + name + "的介绍</p>'," + sort + ",'" + name + "','" + name + "描述')");
        return (int)site.Scalar("select max(id) from CategoryProducts");
    }

    /// <summary>
    /// When addtime is null, the Addtime column is left out of the insert, so the database supplies
    /// the value.
    /// </summary>
    int Article(int category, string title, string type, string addtime = null)
    {
        site.Scalar("insert into News(c_id,title,keyword,Content,Publisher,type" + (addtime == null ? "" : ",Addtime") + ") values(" + category + ",'" + title + "','kw','<p>" + title + "正文</p>','作者甲','" + type + "'" + (addtime == null ? "" : ",'" + addtime + "'") + ")");
        return (int)site.Scalar("select max(id) from News");
    }

    /// <summary>
    /// Uses its own HttpClient with redirects off and returns the Location header. A response
    /// without that header makes this throw.
    /// </summary>
    static string Location(string url)
    {
        var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        return http.GetAsync(url).Result.Headers.Location.ToString();
    }

    [Fact]
    public void HomeAndCategoryPagesShowTheirCategory()
    {
        int first = Category("首类", 0);
        // Sorts 0 and 9 give the two categories different places in the ordering the home page
        // uses.
        int second = Category("次类", 9);
        Article(first, "首类新闻", "分类文章");
        Article(second, "别类新闻", "其他文章");
        site.Scalar("insert into Advertis(c_id,type,title,imgurl,links) values(" + first + ",'大广告','首类广告','/upload/ad.gif','http://ad.example/landing')");
        site.Scalar("insert into Links(title,imgurl,link) values('友站甲','/upload/l.png','http://friend.example/')");

        var client = new Client(site);
        string home = client.Get("/");
        Assert.Contains("<title>首类标题 </title>", home);
        Assert.Contains("<li><a href=\"/" + second + "/Default.html\">次类</a></li>", home);
        Assert.Contains("首类的介绍", home);
        Assert.Contains("首类新闻", home);
        Assert.Contains("别类新闻", home);
        Assert.Contains("alt=\"首类广告\"", home);
        // The home page shows goods numbered up to 8 and no ninth.
        Assert.Contains("首类 商品8", home);
        Assert.DoesNotContain("首类 商品9", home);
        Assert.Contains("友站甲", home);

        string page = client.Get("/" + second + "/Default.html");
        Assert.Contains("<h2>次类</h2>", page);
        Assert.Contains("次类的介绍", page);
        Assert.DoesNotContain("友站甲", page);

        // Extracts the url.aspx link wrapping the ad image. Following it must redirect to the link
        // stored for the ad.
        string ad = Regex.Match(home, "href=\"(/url.aspx\\?url=[^\"]+)\" target=\"_blank\"><img src=\"/upload/ad.gif\"").Groups[1].Value;
        Assert.Equal("http://ad.example/landing", Location("http://127.0.0.1:" + site.Port + ad));
        string goods = Regex.Match(home, "href=\"(/url.aspx\\?url=[^\"]+)\" target=\"_blank\">首类 商品1<").Groups[1].Value;
        // The goods link redirects to the click address on the port configured at startup, with
        // item=1 and a q parameter. The port varies per run, hence \d+.
        Assert.Matches(@"^http://127\.0\.0\.1:\d+/click\?item=1&q=", Location("http://127.0.0.1:" + site.Port + goods));
    }

    [Fact]
    public void ArticlePageShowsTheArticleAndAWindowOfRelatedOnes()
    {
        int category = Category("窗口类", 5);
        var ids = new int[8];
        for (int i = 0; i < 8; i++)
        {
            // Dates from 2020-02-01 to 2020-02-08 make ids[i] the article that is i days newer
            // than the oldest.
            ids[i] = Article(category, "窗口文章" + i, "分类文章", "2020-02-0" + (i + 1) + " 10:00:00");
        }
        string page = new Client(site).Get("/ArticleShow/" + ids[0] + ".html");
        Assert.Contains("<h1>窗口文章0</h1>", page);
        Assert.Contains("作者：作者甲", page);
        Assert.Contains("<p>窗口文章0正文</p>", page);
        Assert.Contains("<title>窗口文章0示例站点</title>", page);
        // the oldest of eight: the four before it, not the newest three
        foreach (int i in new[] { 1, 2, 3, 4 })
        {
            Assert.Contains("/ArticleShow/" + ids[i] + ".html\">窗口文章" + i + "<", page);
        }
        Assert.DoesNotContain(">窗口文章7<", page);

        // For the newest article, the window is the four articles before it in time, 6 down to 3.
        string newest = new Client(site).Get("/ArticleShow/" + ids[7] + ".html");
        Assert.Contains(">窗口文章6<", newest);
        Assert.Contains(">窗口文章3<", newest);
        Assert.DoesNotContain(">窗口文章2<", newest);
    }

    [Fact]
    public void ArticleListsShowTwentyAPageNewestFirst()
    {
        int category = Category("列表类", 6);
        for (int i = 1; i <= 21; i++)
        {
            // Twenty-one articles dated from the 1st to the 21st. Newest first, twenty of them (21
            // down to 02) fill page one, and 01 moves to page two.
            Article(category, "列表文章" + i.ToString("00"), "分类文章", "2020-01-" + i.ToString("00") + " 10:00:00");
        }
        var client = new Client(site);
        string first = client.Get("/" + category + "/TypeArticle.html");
        Assert.Contains("<h2>列表类文章</h2>", first);
        Assert.True(first.IndexOf("列表文章21") < first.IndexOf("列表文章02"));
        Assert.DoesNotContain("列表文章01", first);
        Assert.Contains("href=\"/" + category + "/TypeArticle2.html\">下一页", first);
        string second = client.Get("/" + category + "/TypeArticle2.html");
        Assert.Contains("列表文章01", second);
        Assert.DoesNotContain("列表文章02", second);
        Assert.Contains("href=\"/" + category + "/TypeArticle.html\">首页", second);

        // all articles: the newest twenty, then the next ones
        const string order = " from News where del=0 order by Addtime desc,id desc";
        string all = client.Get("/AllNew/Default.html");
        Assert.Contains(">" + site.Scalar("select top 1 title" + order) + "<", all);
        Assert.Contains("href=\"/AllNew/Default2.html\">下一页", all);
        // Picks the 21st row: the first row, in the same order, whose id is not among the top
        // twenty. Cutting the string at " order" reuses the clause.
        string twentyFirst = (string)site.Scalar("select top 1 title from News where del=0 and id not in(select top 20 id" + order + ")" + order.Substring(order.IndexOf(" order")));
        Assert.DoesNotContain(">" + twentyFirst + "<", all);
        Assert.Contains(">" + twentyFirst + "<", client.Get("/AllNew/Default2.html"));
    }

    [Fact]
    public void OtherArticlesArePagedSixAPage()
    {
        for (int i = 1; i <= 7; i++)
        {
            // Seven articles without a category or date. The first page shows six (7 down to 2),
            // and 1 goes to page two.
            Article(0, "其他" + i, "其他文章");
        }
        var client = new Client(site);
        string page = client.Get("/OtherArticle/Default.html");
        // The text is cut at the sidebar, so only the main list is checked.
        string list = page.Substring(0, page.IndexOf("contentright"));
        Assert.Contains("其他7", list);
        Assert.Contains("其他2", list);
        Assert.DoesNotContain("其他1<", list);
        Assert.Matches("href='/ArticleShow/\\d+.html'>\\s*其他7", page);
        // Posts back the pager's generalPaging control with argument 2, using the hidden fields of
        // the page just fetched.
        client.Click("/OtherArticle/Default.html", "generalPaging", "2");
        list = client.Html.Substring(0, client.Html.IndexOf("contentright"));
        Assert.Contains("其他1", list);
        Assert.DoesNotContain("其他2<", list);
    }

    [Fact]
    public void PublicPagesDoNotWriteTheSettings()
    {
        string settings = System.IO.Path.Combine(site.SiteRoot, "Settings.config");
        // UTC write times are compared before and after the visits, so any rewrite of the file
        // fails the test.
        System.DateTime written = System.IO.File.GetLastWriteTimeUtc(settings);
        var client = new Client(site);
        client.Get("/");
        client.Get("/AllNew/Default.html");
        Assert.Equal(written, System.IO.File.GetLastWriteTimeUtc(settings));
    }
}
