/*
 * Drives the listing example page and two database helper example pages against the one running
 * site that the "site" collection shares. Each test seeds its own rows through SiteFixture.Scalar
 * and reads the rendered HTML through Client. Because the database is shared, tests find their
 * rows by max(id) or by unique titles instead of assuming empty tables. The first test also sets
 * the wjt flag, which changes the form of the page's links, and restores it in a finally block so
 * later tests see the default links.
 */
using System;
using System.Net.Http;
using System.Text;
using Xunit;

[Collection("site")]
public class LibraryTests
{
    readonly SiteFixture site;
    const string Listing = "/ListingExample.aspx";
    // the example's address, to resolve its relative links from as a browser does
    static readonly Uri ListingAddress = new Uri("http://127.0.0.1" + Listing);

    public LibraryTests(SiteFixture site)
    {
        this.site = site;
    }

    /// <summary>
    /// Inserts a News row whose content is the title wrapped in a paragraph, then returns its id by
    /// reading max(id). That is only the new row while no other insert runs between the two
    /// queries; tests in one xunit collection run one at a time.
    /// </summary>
    int News(string title, string type, string outtime)
    {
        site.Scalar("insert into News(title,type,Content,outtime) values('" + title + "','" + type + "','<p>" + title + "</p>','" + outtime + "')");
        return (int)site.Scalar("select max(id) from News");
    }

    [Fact]
    public void ListingPageRendersNewsListsPagingAndNeighbours()
    {
        // A row of a different type, which must not appear anywhere on the page (checked at 39).
        News("库外", "其他新闻", "2024-01-09");
        // Company news dated the 1st to the 5th, so newest first the order is five, four, three,
        // two, one. Asking for the second item makes the third its previous neighbour and the
        // first its next.
        int first = News("库一", "公司新闻", "2024-01-01");
        int second = News("库二", "公司新闻", "2024-01-02");
        int third = News("库三", "公司新闻", "2024-01-03");
        News("库四", "公司新闻", "2024-01-04");
        int fifth = News("库五", "公司新闻", "2024-01-05");
        var client = new Client(site);
        string page = client.Get(Listing + "?part=news&id=" + second);
        // The expected date is formatted with the test process's own long date pattern, so the
        // page must render it the same way.
        Assert.Contains("<li><a href='ListingExample.aspx?id=" + third + "'>库三</a><span class='time'>[" + new DateTime(2024, 1, 3).ToLongDateString() + "]</span></li>", page);
        // In the first list, newer items come before older ones.
        Assert.True(page.IndexOf(">库三<") < page.IndexOf(">库一<"));
        Assert.DoesNotContain("库外", page);
        Assert.Contains("target='news'>库五</a><span class='time'>[2024/01/05]", page);
        Assert.Contains("上一条：<a href='/ListingExample.aspx?id=" + third + "'>库三</a>", page);
        Assert.Contains("下一条：<a href='/ListingExample.aspx?id=" + first + "'>库一</a>", page);
        Assert.Contains("<h1 id=\"ShowDetails\">库二</h1>", page);
        // following the pager's own links, as a browser resolves them from the page's address
        foreach (var expected in new[] { new[] { "2", "库三", "库五" }, new[] { "3", "库一", "库三" } })
        {
            // Takes the href of the pager anchor whose text is the page number. If no anchor
            // matches, Value is "", which resolves to the listing page itself, so a missing link
            // fails on the asserts below rather than here.
            string link = System.Text.RegularExpressions.Regex.Match(page, "<a href='([^']+)'>" + expected[0] + "</a>").Groups[1].Value;
            // Resolving against ListingAddress turns a relative link such as
            // "ListingExample.aspx?page=2" into "/ListingExample.aspx?page=2". Only its path and
            // query are kept, because Client.Get prefixes its own base address.
            page = client.Get(new Uri(ListingAddress, link).PathAndQuery);
            // The current page number is the one shown in the span of class s.
            Assert.Contains("<span class='s'>" + expected[0] + "<", page);
            Assert.Contains("target='news'>" + expected[1] + "</a>", page);
            Assert.DoesNotContain("target='news'>" + expected[2] + "</a>", page);
        }

        // With wjt set to 1, the page emits static-style addresses: ListingExample{id}.aspx for
        // items and ListingExample{n}.aspx for pager pages.
        site.Scalar("update wjt set wjt=1");
        try
        {
            page = client.Get(Listing + "?part=news&id=" + second);
            Assert.Contains("<a href='ListingExample" + fifth + ".aspx' target='news'>库五</a>", page);
            Assert.Contains("<a href='/ListingExample2.aspx'>2</a>", page);
            Assert.Contains("上一条：<a href='/ListingExample" + third + ".aspx'>库三</a>", page);
        }
        finally
        {
            // Resets the flag even when an assert above fails, because every later test in the
            // collection shares this database.
            site.Scalar("update wjt set wjt=0");
        }
    }

    [Fact]
    public void ListingPageRendersShowcaseCareersBrandsLinksAboutAndFiles()
    {
        // Seeds one row for each section of the page. The showcase item's id is reused as itemid
        // for its derivatives and its item list.
        site.Scalar("insert into showitems(title,imgurl,contents) values('项目甲','/upload/s1.jpg','<b>项目介绍</b>')");
        int item = (int)site.Scalar("select max(id) from showitems");
        // The two derivatives differ in fshow and circulation: circulation 1 and 0 give the two
        // status labels checked at 94 and 95.
        site.Scalar("insert into Derivatives(itemid,title,imgurl,detailed,fshow,circulation) values(" + item + ",'衍生甲','/upload/d1.jpg','细节',1,1)");
        site.Scalar("insert into Derivatives(itemid,title,imgurl,detailed,fshow,circulation) values(" + item + ",'衍生乙','/upload/d2.jpg','细节',0,0)");
        site.Scalar("insert into ItemList(itemid,title,imgurl) values(" + item + ",'清单甲','/upload/i1.jpg')");
        site.Scalar("insert into Careers(title,type,coun,gzd,outtime) values('工程师','全职',2,'北京','2024-05-06')");
        int career = (int)site.Scalar("select max(id) from Careers");
        site.Scalar("insert into BrandManagement(title,imgurl,contents) values('品牌甲','/upload/b1.jpg','<p>品牌内容</p>')");
        site.Scalar("insert into About(type,contents) values('公司简介','<p>我们的公司</p>')");
        site.Scalar("insert into VoidManagement(title,imgurl,type,contents) values('视频甲','/v.flv','flv','看视频')");
        site.Scalar("insert into Links(title,link,imgurl,linkname,type) values('伙伴','http://partner.example/','/upload/p.png','伙伴名','合作伙伴')");

        // Copies an image that already exists into the upload folder. The file browser then lists
        // it, and its thumbnail can be compared byte for byte at 106.
        byte[] gif = System.IO.File.ReadAllBytes(System.IO.Path.Combine(site.SiteRoot, "images", "pic", "guang.gif"));
        System.IO.File.WriteAllBytes(System.IO.Path.Combine(site.SiteRoot, "upload", "listing.gif"), gif);

        var client = new Client(site);
        // The id is the career's, so pageshow shows its title (102). The url parameter selects the
        // folder the file browser lists.
        string page = client.Get(Listing + "?id=" + career + "&url=upload");
        Assert.Contains("<a class='title' href='ListingExample.aspx?id=" + item + "'>项目甲</a>项目介绍", page);
        Assert.Contains("EnterpriseProject.aspx?id=" + item + "'>项目甲</a>", page);
        Assert.Contains("<img src='/upload/i1.jpg' border='0'title='清单甲'/>", page);
        Assert.Contains("<img src='/upload/d1.jpg' width='230' height='230' />", page);
        Assert.Contains("<p class='content'>细节</p>", page);
        Assert.Contains("title='衍生甲' border='0' /></a><a class='title' href='ListingExample.aspx?id=", page);
        Assert.Contains("衍生甲</a><span class='emit'>现已发行</span>", page);
        Assert.Contains("衍生乙</a><span class='emit'>现未发行</span>", page);
        Assert.Contains("<td>全职</td><td>2人</td><td>北京</td><td>[2024/05/06]</td>", page);
        Assert.Contains("<h3><a href='ListingExample.aspx?id=", page);
        Assert.Contains("品牌内容<a class='more'", page);
        Assert.Contains("<a class='title' href='http://partner.example/'>伙伴名</a>", page);
        Assert.Contains("<div id=\"aboutshow\">我们的公司</div>", page);
        Assert.Contains("rel='flv' target='_blank'>看视频</a>", page);
        Assert.Contains("<p id=\"pageshow\">工程师</p>", page);
        // The client connects from the loopback address, so that is the IP the page reports.
        Assert.Contains("<p id=\"GetClientIP\">127.0.0.1</p>", page);
        // the file browser's thumbnails and delete paths name the real files
        string thumbnail = System.Text.RegularExpressions.Regex.Match(page, "<img src='([^']*listing.gif)' width='100'").Groups[1].Value;
        // The thumbnail src is resolved like a browser would and fetched raw. Byte equality shows
        // the src names the copied file.
        Assert.Equal(gif, client.GetBytes(new Uri(ListingAddress, thumbnail).PathAndQuery));
        // Delete links carry the absolute file path under the copied site root, including the
        // upload folder's .gitkeep.
        Assert.Contains(".gitkeep<a href='javascript:void(0)'   onclick=\"del('" + System.IO.Path.Combine(site.SiteRoot, "upload", ".gitkeep") + "')\">", page);
    }

    [Fact]
    public void DatabaseHelperFillsTheHeadGivesMemberNumbersAndWordDownloads()
    {
        site.Scalar("insert into keyword(webpage,title,keywords,description) values('example','示例标题','关键一,关键二','示例描述')");
        // The page is read as GB2312 bytes instead of the charset the response names.
        var client = new Client(site) { Encoding = Encoding.GetEncoding("GB2312") };
        string page = client.Get("/Examples/DatabaseHelperExample.aspx");
        Assert.Contains("<meta name=\"keywords\" content=\"关键一,关键二\"", page);
        Assert.Contains("<meta name=\"Description\" content=\"示例描述\"", page);
        Assert.Contains("示例标题", page.Substring(page.IndexOf("<title>")));
        // The member number is today's date as yyMMdd followed by three digits, built from the
        // test machine's clock.
        Assert.Matches("<p id=\"member\">" + DateTime.Now.ToString("yyMMdd") + "\\d{3}</p>", page);

        // each download reads the page anew, in the page's GB2312
        for (int i = 0; i < 3; i++)
        {
            // Post sends back the hidden fields of the last fetched page. After a download, Html
            // holds the Word body, so the page is fetched again before each post.
            client.Get("/Examples/DatabaseHelperExample.aspx");
            client.Post("/Examples/DatabaseHelperExample.aspx", "Word", "Word");
            Assert.Contains("content=\"关键一,关键二\"", client.Html);
            Assert.Contains("id=\"member\"", client.Html);
        }
    }

    [Fact]
    public void DBHelpReadsDataAndOneFieldById()
    {
        int id = News("助手文章", "库新闻", "2024-02-02");
        string page = new Client(site).Get("/Examples/DBHelpExample.aspx?id=" + id);
        // The expected count is taken from the database, since other tests keep adding News rows.
        Assert.Contains("<p id=\"count\">" + site.Scalar("select count(*) from News where del=0") + "</p>", page);
        Assert.Contains("<li>" + id + " 助手文章</li>", page);
        Assert.Contains("<p id=\"Table_zd\">助手文章</p>", page);
        // An id that is not a number and contains a quote still renders the page, with Table_zd
        // left empty.
        Assert.Contains("<p id=\"Table_zd\"></p>", new Client(site).Get("/Examples/DBHelpExample.aspx?id=x'"));
    }
}
