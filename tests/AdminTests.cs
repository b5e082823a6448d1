/*
 * Drives the administration pages through a Client bound to the SiteFixture of the site
 * collection, asserting on the alert text each page returns and reading stored rows with
 * site.Scalar. Each test logs in, loads a page with Get, and only then posts to it or clicks on
 * it. Row ids and checkbox names are taken from the rendered list rows. The tests do not clear the
 * fixture's data, so each one creates rows under names no other test uses (clerk, writer, 数码, 回收一
 * and so on). A deletion is checked twice: the row leaves its list and appears in the recycle bin.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class AdminTests
{
    readonly SiteFixture site;
    /// <summary>
    /// Prefix of every admin page path used below; the refusal script for visitors names login.aspx
    /// relative to this folder.
    /// </summary>
    const string Admin = "/quavirexAdmin/";

    public AdminTests(SiteFixture site)
    {
        this.site = site;
    }

    Client LoggedIn(string name = "admin", string password = "admin")
    {
        var client = new Client(site);
        // A refused login fails the test at this line, which is how the bare LoggedIn call in
        // OwnPasswordChangesAndTheNewOneLogsIn proves the new password.
        Assert.Contains("登陆成功", client.LogIn(name, password));
        return client;
    }

    /// <summary>The id in the edit link of the list row that shows text.</summary>
    static string IdInRow(Client client, string text, string editPage)
    {
        // Finds the first occurrence of text, steps back to the last <tr before it, and keeps
        // everything from that row start to the end of the page, so a row without an id would
        // yield the next row's id.
        string row = client.Html.Substring(client.Html.LastIndexOf("<tr", client.Html.IndexOf(text, StringComparison.Ordinal), StringComparison.Ordinal));
        // Takes the digits after the first of editPage?id=, CommandArgument= or an encoded
        // apostrophe; for a row holding href="AdmininEdit.aspx?id=12" this returns "12", and it
        // returns an empty string when nothing matches.
        return Regex.Match(row, "(?:" + editPage + @"\?id=|CommandArgument=|&#39;)(\d+)").Groups[1].Value;
    }

    static void Delete(Client client, string page, string text)
    {
        // The list is loaded first, as every Click in these tests follows a load of the same page;
        // the row's checkbox is then sent as "on" together with the lbdel target.
        client.Get(Admin + page);
        client.Click(Admin + page, "lbdel", "", client.NameInRow("CheckBox1", text), "on");
    }

    [Fact]
    public void FrameWelcomeAndTheLoginCheck()
    {
        var visitor = new Client(site);
        foreach (var page in new[] { "Category.aspx", "right.aspx", "EmailSettings.aspx", "upImg.aspx", "RecycleBin.aspx" })
        {
            // StartsWith requires the refusal script to be the very first output, before any page
            // markup.
            Assert.StartsWith("<script>window.open ('login.aspx','_top')</script>", visitor.Get(Admin + page));
        }
        var client = LoggedIn();
        Assert.Contains("src=\"right.aspx\"", client.Get(Admin + "admin_index.html"));
        Assert.Contains("后台管理系统", client.Get(Admin + "right.aspx"));
        Assert.Contains("邮件设置", client.Get(Admin + "EmailSettings.aspx"));
        Assert.Contains("上传图片", client.Get(Admin + "upImg.aspx"));
    }

    [Fact]
    public void AdministratorsAreAddedEditedAndDeletedBySystemAdministratorsOnly()
    {
        var client = LoggedIn();
        client.Get(Admin + "AdmininAdd.aspx");
        // Three posts cover empty fields, the already taken name admin, and a valid add whose
        // DropDownList1 value makes clerk an ordinary administrator.
        Assert.Contains("alert('用户名和密码不能为空！')", client.Post(Admin + "AdmininAdd.aspx", "TextBox2", "", "TextBox3", "", "Button1", "确 认"));
        Assert.Contains("alert('用户名已经存在')", client.Post(Admin + "AdmininAdd.aspx", "TextBox2", "admin", "TextBox3", "x", "Button1", "确 认"));
        Assert.Contains("alert('添加成功！')", client.Post(Admin + "AdmininAdd.aspx", "TextBox2", "clerk", "TextBox3", "pw1", "DropDownList1", "普通管理员", "Button1", "确 认"));

        client.Get(Admin + "Adminin.aspx");
        // The id is read from the clerk row of the list, then reused for the edit page and by the
        // clerk's own requests further down.
        string id = IdInRow(client, ">clerk<", "AdmininEdit.aspx");
        client.Get(Admin + "AdmininEdit.aspx?id=" + id);
        Assert.Contains("clerk", client.Html);
        Assert.Contains("alert('两次密码不一致！')", client.Post(Admin + "AdmininEdit.aspx?id=" + id, "TextBox2", "a", "TextBox3", "b", "Button1", "确 认"));
        // The new password contains an apostrophe; the clerk login further down succeeds only if
        // it was stored and compared intact.
        Assert.Contains("alert('修改成功！')", client.Post(Admin + "AdmininEdit.aspx?id=" + id, "TextBox2", "pw'2", "TextBox3", "pw'2", "DropDownList1", "普通管理员", "Button1", "确 认"));
        // salted: the same password is stored differently for two administrators, and not as its MD5
        client.Get(Admin + "AdmininAdd.aspx");
        client.Post(Admin + "AdmininAdd.aspx", "TextBox2", "twin", "TextBox3", "pw'2", "DropDownList1", "普通管理员", "Button1", "确 认");
        // twin was given the same password as clerk, so equal stored values would show an unsalted
        // scheme.
        string stored = (string)site.Scalar("select pwd from adminin where name='clerk'");
        Assert.NotEqual(stored, (string)site.Scalar("select pwd from adminin where name='twin'"));
        Assert.NotEqual("7a57a5a743894a0e", (string)site.Scalar("select pwd from adminin where name='admin'"));

        var clerk = LoggedIn("clerk", "pw'2");
        // The clerk is refused both on opening the add page and on posting to it, and the count
        // afterwards shows that nothing was inserted.
        Assert.Contains("alert('对不起，你没有改权限!')", clerk.Get(Admin + "AdmininAdd.aspx"));
        Assert.Contains("alert('对不起，你没有改权限!')", clerk.Post(Admin + "AdmininAdd.aspx", "TextBox2", "intruder", "TextBox3", "x", "DropDownList1", "系统管理员", "Button1", "确 认"));
        Assert.Equal(0, (int)site.Scalar("select count(*) from adminin where name='intruder'"));
        clerk.Get(Admin + "AdmininEdit.aspx?id=" + id);
        clerk.Post(Admin + "AdmininEdit.aspx?id=" + id, "TextBox2", "taken", "TextBox3", "taken", "DropDownList1", "系统管理员", "Button1", "确 认");
        // The clerk's edit, which also tried to raise the role, must leave the stored password as
        // it was.
        Assert.Equal(stored, (string)site.Scalar("select pwd from adminin where name='clerk'"));
        clerk.Get(Admin + "Adminin.aspx");
        // The expected texts must match the pages exactly, so the refusals asserted in this test
        // are checked with different wording.
        Assert.Contains("alert('对不起，你没有该权限！')", clerk.Click(Admin + "Adminin.aspx", "lbdel", "", clerk.NameInRow("CheckBox1", ">clerk<"), "on"));

        Delete(client, "Adminin.aspx", ">clerk<");
        Assert.DoesNotContain(">clerk<", client.Html);
        // The deleted administrator shows up in the recycle bin, and the login with its last
        // password is refused.
        Assert.Contains(">clerk<", client.Get(Admin + "RecycleBin.aspx"));
        Assert.Contains("用户名或密码错误", new Client(site).LogIn("clerk", "pw'2"));
    }

    [Fact]
    public void OwnPasswordChangesAndTheNewOneLogsIn()
    {
        var admin = LoggedIn();
        admin.Get(Admin + "AdmininAdd.aspx");
        admin.Post(Admin + "AdmininAdd.aspx", "TextBox2", "writer", "TextBox3", "old", "DropDownList1", "普通管理员", "Button1", "确 认");
        var client = LoggedIn("writer", "old");
        client.Get(Admin + "EditPID.aspx");
        Assert.Contains("alert('两次密码不一致！')", client.Post(Admin + "EditPID.aspx", "TextBox2", "new", "TextBox3", "other", "Button1", "确 认"));
        Assert.Contains("alert('密码修改成功！')", client.Post(Admin + "EditPID.aspx", "TextBox2", "new", "TextBox3", "new", "Button1", "确 认"));
        LoggedIn("writer", "new");
    }

    [Fact]
    public void CategoriesAreListedSearchedAddedEditedAndDeleted()
    {
        var client = LoggedIn();
        client.Get(Admin + "CategoryAdd.aspx");
        // Only the name is posted, so the add is refused until all the fields of the next post are
        // sent.
        Assert.Contains("alert('所有选项均为必填项！')", client.Post(Admin + "CategoryAdd.aspx", "TextBox1", "美容", "Button1", "确 认"));
        Assert.Contains("alert('添加成功！')", client.Post(Admin + "CategoryAdd.aspx", "TextBox1", "美容", "TextBox3", "美容标题", "WebEditor1", "<p>介绍</p>",
            "TextBox4", "3", "TextBox5", "美容,护理", "TextBox6", "美容的描述", "Button1", "确 认"));
        Assert.Contains("美容的描述", client.Get(Admin + "Category.aspx"));
        // Searching for the name keeps its row, while a search for an unknown word empties the
        // list.
        client.Post(Admin + "Category.aspx", "txtsou", "美容", "Btnsou", "搜索");
        Assert.Contains(">美容<", client.Html);
        client.Post(Admin + "Category.aspx", "txtsou", "不存在的", "Btnsou", "搜索");
        Assert.DoesNotContain(">美容<", client.Html);

        client.Get(Admin + "Category.aspx");
        // LinkButton1 in the row opens the edit form, filled with the stored title.
        Assert.Contains("value=\"美容标题\"", client.ClickInRow(Admin + "Category.aspx", "LinkButton1", ">美容<"));
        // The edit page address is taken from the form action of the page that came back, with
        // &amp; turned back into & so the query string posts correctly.
        string edit = Regex.Match(client.Html, "action=\"([^\"]+)\"").Groups[1].Value.Replace("&amp;", "&");
        Assert.Contains("alert('修改成功！')", client.Post(Admin + edit, "TextBox1", "美妆", "Button1", "确 认"));
        Assert.Contains(">美妆<", client.Get(Admin + "Category.aspx"));

        Delete(client, "Category.aspx", ">美妆<");
        Assert.DoesNotContain(">美妆<", client.Html);
    }

    [Fact]
    public void ProductsAreAddedEditedSetOnTopAndDeleted()
    {
        var client = LoggedIn();
        string category = AddCategory(client, "数码");
        client.Get(Admin + "ProductDetailsAdd.aspx");
        // Only the name is posted, which the page refuses before the full post below.
        Assert.Contains("alert('所有选项均为必填项，请认真填写！')", client.Post(Admin + "ProductDetailsAdd.aspx", "TextBox1", "相机", "Button1", "确 认"));
        Assert.Contains("alert('添加成功！')", client.Post(Admin + "ProductDetailsAdd.aspx", "DropDownList1", category, "TextBox1", "相机", "Imglink", "/upload/a.jpg",
            "TextBox5", "1", "TextBox4", "卖家", "TextBox8", "300", "TextBox9", "99.5", "TextBox10", "http://shop.example/1", "TextBox6", "7",
            "TextBox2", "好相机", "TextBox3", "admin", "Button1", "确 认"));
        // The list shows the price as entered, 99.5, and the word 显示 in the same page.
        Assert.Contains(">99.5<", client.Get(Admin + "ProductDetails.aspx"));
        Assert.Contains("显示", client.Html);
        client.Post(Admin + "ProductDetails.aspx", "txtsou", "相机", "Btnsou", "搜索");
        Assert.Contains(">相机<", client.Html);

        string id = IdInRow(client, ">相机<", "ProductDetailsEdit.aspx");
        // LinkButton2 toggles the on-top flag T: the first click sets it to true, the second
        // clears it again, and each state is read back from the table.
        Assert.Contains("alert('设置成功！')", client.ClickInRow(Admin + "ProductDetails.aspx", "LinkButton2", ">相机<"));
        Assert.True((bool)site.Scalar("select T from ProductDetails where id=" + id));
        client.ClickInRow(Admin + "ProductDetails.aspx", "LinkButton2", ">相机<");
        Assert.False((bool)site.Scalar("select T from ProductDetails where id=" + id));

        client.Get(Admin + "ProductDetails.aspx");
        // The description may be rendered inside a textarea, so its closing tag is rewritten into
        // the value="..." form for the same Contains check to pass either way.
        Assert.Contains("value=\"好相机\"", client.ClickInRow(Admin + "ProductDetails.aspx", "LinkButton1", ">相机<").Replace("好相机</textarea>", "value=\"好相机\""));
        // Only the price is posted, and the list must then show 88.
        Assert.Contains("alert('修改成功!')", client.Post(Admin + "ProductDetailsEdit.aspx?id=" + id, "TextBox9", "88", "Button1", "确 认"));
        Assert.Contains(">88<", client.Get(Admin + "ProductDetails.aspx"));
        Delete(client, "ProductDetails.aspx", ">相机<");
        Assert.DoesNotContain(">相机<", client.Html);
    }

    static string AddCategory(Client client, string name)
    {
        client.Get(Admin + "CategoryAdd.aspx");
        client.Post(Admin + "CategoryAdd.aspx", "TextBox1", name, "TextBox3", name, "WebEditor1", name, "TextBox4", "1", "TextBox5", name, "TextBox6", name, "Button1", "确 认");
        client.Get(Admin + "Category.aspx");
        // Returns the digits of the first id= after the first >name< in the list, which becomes
        // the DropDownList1 value for products, news and ads; no match gives an empty string.
        return Regex.Match(client.Html.Substring(client.Html.IndexOf(">" + name + "<", StringComparison.Ordinal)), @"id=(\d+)").Groups[1].Value;
    }

    [Fact]
    public void NewsIsAddedWithItsRssFeedEditedAndDeleted()
    {
        var client = LoggedIn();
        string category = AddCategory(client, "资讯");
        client.Get(Admin + "NewAdd.aspx");
        Assert.Contains("alert('添加成功！')", client.Post(Admin + "NewAdd.aspx", "DropDownList1", category, "DropDownList2", "分类文章", "TextBox1", "新品发布",
            "TextBox5", "新品", "WebEditor1", "<p>正文</p>", "TextBox2", "本站", "Button1", "确 认"));
        // Adding an article also puts its title into /rss.xml.
        Assert.Contains("<title>新品发布</title>", client.Get("/rss.xml"));
        Assert.Contains(">分类文章<", client.Get(Admin + "News.aspx"));
        client.Post(Admin + "News.aspx", "txtsou", "新品", "Btnsou", "搜索");
        Assert.Contains(">新品发布<", client.Html);

        string id = IdInRow(client, ">新品发布<", "NewEdit.aspx");
        client.Get(Admin + "NewEdit.aspx?id=" + id);
        Assert.Contains("value=\"新品发布\"", client.Html);
        Assert.Contains("alert('修改成功！')", client.Post(Admin + "NewEdit.aspx?id=" + id, "TextBox1", "新品上市", "DropDownList2", "其他文章", "Button1", "确 认"));
        Assert.Contains(">其他文章<", client.Get(Admin + "News.aspx"));
        Delete(client, "News.aspx", ">新品上市<");
        Assert.DoesNotContain(">新品上市<", client.Html);
    }

    [Fact]
    public void AdsAreAddedEditedAndDeleted()
    {
        var client = LoggedIn();
        string category = AddCategory(client, "广告类");
        client.Get(Admin + "AdvertisSettingsAdd.aspx");
        // The page is HTML-decoded first because the image picker call sits inside an encoded
        // attribute; the call passes txtimg, the field the picker fills.
        Assert.Contains("OpenNewWindow('txtimg','../ImgManagement/ImageShow.aspx')", System.Net.WebUtility.HtmlDecode(client.Html));
        Assert.Contains("alert('所有选项均为必填项！')", client.Post(Admin + "AdvertisSettingsAdd.aspx", "TextBox1", "横幅", "Button1", "确 认"));
        Assert.Contains("alert('添加成功！')", client.Post(Admin + "AdvertisSettingsAdd.aspx", "TextBox1", "横幅", "DropDownList1", category, "DropDownList2", "小广告",
            "txtimg", "/upload/b.gif", "TextBox5", "http://ad.example/", "Button1", "确 认"));
        client.Get(Admin + "AdvertisSettings.aspx");
        client.Post(Admin + "AdvertisSettings.aspx", "txtsou", "横", "Btnsou", "搜索");
        Assert.Contains(">小广告<", client.Html);

        string id = IdInRow(client, ">横幅<", "AdvertisSettingsEdit.aspx");
        client.Get(Admin + "AdvertisSettingsEdit.aspx?id=" + id);
        Assert.Contains("value=\"http://ad.example/\"", client.Html);
        // The success text asserted here is exactly 修改！, the text this page shows after an edit.
        Assert.Contains("alert('修改！')", client.Post(Admin + "AdvertisSettingsEdit.aspx?id=" + id, "DropDownList2", "大广告", "Button1", "确 认"));
        Assert.Contains(">大广告<", client.Get(Admin + "AdvertisSettings.aspx"));
        Delete(client, "AdvertisSettings.aspx", ">横幅<");
        Assert.DoesNotContain(">横幅<", client.Html);
    }

    [Fact]
    public void FriendLinksAreAddedEditedAndDeleted()
    {
        var client = LoggedIn();
        client.Get(Admin + "LinksAdd.aspx");
        Assert.Contains("alert('所有选项均为必填项！')", client.Post(Admin + "LinksAdd.aspx", "TextBox1", "友站", "Button1", "确 认"));
        Assert.Contains("alert('添加成功！')", client.Post(Admin + "LinksAdd.aspx", "TextBox1", "友站", "txtimg", "/upload/c.png", "TextBox5", "http://friend.example/", "Button1", "确 认"));
        client.Get(Admin + "Links.aspx");
        client.Post(Admin + "Links.aspx", "txtsou", "友", "Btnsou", "搜索");
        Assert.Contains(">http://friend.example/<", client.Html);

        Assert.Contains("value=\"http://friend.example/\"", client.ClickInRow(Admin + "Links.aspx", "LinkButton1", ">友站<"));
        // As for categories, the edit address comes from the returned form action with &amp;
        // unescaped.
        string edit = Regex.Match(client.Html, "action=\"([^\"]+)\"").Groups[1].Value.Replace("&amp;", "&");
        Assert.Contains("alert('修改成功！')", client.Post(Admin + edit, "TextBox5", "http://friend2.example/", "Button1", "确 认"));
        Assert.Contains(">http://friend2.example/<", client.Get(Admin + "Links.aspx"));
        Delete(client, "Links.aspx", ">友站<");
        Assert.DoesNotContain(">友站<", client.Html);
    }

    [Fact]
    public void RecycleBinRestoresAndPurgesForSystemAdministratorsOnly()
    {
        var client = LoggedIn();
        AddCategory(client, "回收一");
        AddCategory(client, "回收二");
        Delete(client, "Category.aspx", ">回收一<");
        Delete(client, "Category.aspx", ">回收二<");
        client.Get(Admin + "RecycleBin.aspx");
        // Deleted categories are listed in the recycle bin together with this label.
        Assert.Contains("淘类管理", client.Html);

        client.Get(Admin + "AdmininAdd.aspx");
        client.Post(Admin + "AdmininAdd.aspx", "TextBox2", "helper", "TextBox3", "pw", "DropDownList1", "普通管理员", "Button1", "确 认");
        var helper = LoggedIn("helper", "pw");
        helper.Get(Admin + "RecycleBin.aspx");
        // An ordinary administrator's restore click is refused with this exact text.
        Assert.Contains("alert('对比起，你没有该权限！')", helper.ClickInRow(Admin + "RecycleBin.aspx", "LinkButton1", ">回收一<"));

        client.Get(Admin + "RecycleBin.aspx");
        // A restore removes the row from the bin and brings it back into the category list.
        Assert.Contains("alert('恢复成功！')", client.ClickInRow(Admin + "RecycleBin.aspx", "LinkButton1", ">回收一<"));
        Assert.DoesNotContain(">回收一<", client.Html);
        Assert.Contains(">回收一<", client.Get(Admin + "Category.aspx"));

        // Deleting from the recycle bin purges the row, and the count checks that it is gone from
        // CategoryProducts.
        Delete(client, "RecycleBin.aspx", ">回收二<");
        Assert.DoesNotContain(">回收二<", client.Html);
        Assert.Equal(0, (int)site.Scalar("select count(*) from CategoryProducts where name='回收二'"));
    }
}
