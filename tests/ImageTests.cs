/*
 * Tests the image picker page as a logged-in administrator: upload checks, serving an upload,
 * newest-first paging, search and delete into the recycle bin. Rows are also inserted directly
 * with site.Scalar, and the client's last page, client.Html, is what each assertion reads.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class ImageTests
{
    readonly SiteFixture site;
    const string Page = "/ImgManagement/ImageShow.aspx";

    public ImageTests(SiteFixture site)
    {
        this.site = site;
    }

    Client LoggedIn()
    {
        var client = new Client(site);
        client.LogIn("admin", "admin");
        // Opens the picker for the txtimg field, so client.Html starts as the first page of the
        // list.
        client.Get(Page + "?field=txtimg");
        return client;
    }

    static byte[] Bytes(int length)
    {
        // Every byte is the letter G, so the uploads that succeed below are accepted by their name
        // and size alone.
        return Enumerable.Repeat((byte)'G', length).ToArray();
    }

    [Fact]
    public void UploadIsCheckedThenListedAndServed()
    {
        var client = LoggedIn();
        string path = Page + "?field=txtimg";
        Assert.Contains("alert('图片名称和图片描述不能为空！')", client.Upload(path, "FileUpload1", "a.gif", Bytes(10), "name", "", "Altt", "", "Button1", "上 传"));
        Assert.Contains("alert('请选择图片')", client.Upload(path, "FileUpload1", "", new byte[0], "name", "图", "Altt", "描述", "Button1", "上 传"));
        Assert.Contains("alert('选择正确的图片格式！')", client.Upload(path, "FileUpload1", "a.txt", Bytes(10), "name", "图", "Altt", "描述", "Button1", "上 传"));
        // 512 * 1024 + 1 = 524289 bytes is refused, while exactly 524288 bytes is accepted on the
        // next line, so the limit is inclusive.
        Assert.Contains("alert('请上传小于0.5MB的图片！')", client.Upload(path, "FileUpload1", "big.jpg", Bytes(512 * 1024 + 1), "name", "图", "Altt", "描述", "Button1", "上 传"));
        Assert.Contains("alert('上传成功！')", client.Upload(path, "FileUpload1", "full.jpg", Bytes(512 * 1024), "name", "满图", "Altt", "描述", "Button1", "上 传"));
        Assert.Contains("alert('上传成功！')", client.Upload(path, "FileUpload1", "logo.gif", Bytes(300), "name", "标志", "Altt", "标志描述", "Button1", "上 传"));

        // The stored file gets a numeric name under /upload, and serving it must give back all 300
        // bytes.
        string url = Regex.Match(client.Html, "src='(/upload/[0-9]+\\.gif)'").Groups[1].Value;
        Assert.Equal(300, client.GetBytes(url).Length);
        // the picked address goes to the opener's field named in ?field=, which the form keeps
        Assert.Contains("PickImage(\"" + url + "\")", System.Net.WebUtility.HtmlDecode(client.Html));
        Assert.Contains("action=\"ImageShow.aspx?field=txtimg\"", client.Html);
        Assert.Contains("OpenNewWindow('Imglink','../ImgManagement/ImageShow.aspx')", System.Net.WebUtility.HtmlDecode(client.Get("/quavirexAdmin/ProductDetailsAdd.aspx")));
    }

    [Fact]
    public void ListIsNewestFirstPagedSearchedAndDeleted()
    {
        for (int i = 1; i <= 10; i++)
        {
            site.Scalar("insert into imgManagement(title,imgurl,alt) values('风景" + i + "','/upload/v" + i + ".png','')");
        }
        site.Scalar("insert into imgManagement(title,imgurl,alt) values('人物','/upload/p.png','')");
        var client = LoggedIn();
        // p.png, inserted last, must come before v10, and v4 but not v3 on the first page means
        // eight rows per page: p, v10 down to v4.
        Assert.True(client.Html.IndexOf("/upload/p.png") < client.Html.IndexOf("/upload/v10.png"));
        Assert.Contains("/upload/v4.png", client.Html);
        Assert.DoesNotContain("/upload/v3.png", client.Html);

        // The search leaves the ten 风景 rows, so page one ends at v3 and page two holds v2 and v1.
        client.Post(Page, "Textsou", "风景", "Btns", "搜索");
        Assert.DoesNotContain("/upload/p.png", client.Html);
        Assert.Contains("/upload/v3.png", client.Html);
        client.Click(Page, "AspNetPager1", "2");
        Assert.Contains("/upload/v2.png", client.Html);
        Assert.Contains("/upload/v1.png", client.Html);
        Assert.DoesNotContain("/upload/v3.png", client.Html);
        Assert.DoesNotContain("/upload/p.png", client.Html);

        client.Get(Page);
        // The name of the checkbox ending in ChB that follows p.png is sent as "on" with
        // LinkButton2 to delete that picture.
        string box = Regex.Match(client.Html.Substring(client.Html.IndexOf("/upload/p.png")), "name=\"([^\"]*ChB)\"").Groups[1].Value;
        client.Click(Page, "LinkButton2", "", box, "on");
        Assert.DoesNotContain("/upload/p.png", client.Html);
        Assert.Contains(">人物<", client.Get("/quavirexAdmin/RecycleBin.aspx"));
    }

    [Fact]
    public void VisitorsAreRefused()
    {
        // Unlike the admin folder, the refusal script here points at the login page through
        // ../quavirexAdmin/.
        Assert.StartsWith("<script>window.open ('../quavirexAdmin/login.aspx','_top')</script>", new Client(site).Get(Page));
    }
}
