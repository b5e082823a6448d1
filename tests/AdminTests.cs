using System;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class AdminTests
{
    readonly SiteFixture site;
    const string Admin = "/quavirexAdmin/";

    public AdminTests(SiteFixture site)
    {
        this.site = site;
    }

    Client LoggedIn(string name = "admin", string password = "admin")
    {
        var client = new Client(site);
        Assert.Contains("登陆成功", client.LogIn(name, password));
        return client;
    }

    /// <summary>The id in the edit link of the list row that shows text.</summary>
    static string IdInRow(Client client, string text, string editPage)
    {
        string row = client.Html.Substring(client.Html.LastIndexOf("<tr", client.Html.IndexOf(text, StringComparison.Ordinal), StringComparison.Ordinal));
        return Regex.Match(row, "(?:" + editPage + @"\?id=|CommandArgument=|&#39;)(\d+)").Groups[1].Value;
    }

    static void Delete(Client client, string page, string text)
    {
        client.Get(Admin + page);
        client.Click(Admin + page, "lbdel", "", client.NameInRow("CheckBox1", text), "on");
    }

    [Fact]
    public void FrameWelcomeAndTheLoginCheck()
    {
        var visitor = new Client(site);
        foreach (var page in new[] { "Category.aspx", "right.aspx", "EmailSettings.aspx", "upImg.aspx", "RecycleBin.aspx" })
        {
            Assert.StartsWith("<script>window.open ('login.aspx','_top')", visitor.Get(Admin + page));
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
        Assert.Contains("alert('用户名和密码不能为空！')", client.Post(Admin + "AdmininAdd.aspx", "TextBox2", "", "TextBox3", "", "Button1", "确 认"));
        Assert.Contains("alert('用户名已经存在')", client.Post(Admin + "AdmininAdd.aspx", "TextBox2", "admin", "TextBox3", "x", "Button1", "确 认"));
        Assert.Contains("alert('添加成功！')", client.Post(Admin + "AdmininAdd.aspx", "TextBox2", "clerk", "TextBox3", "pw1", "DropDownList1", "普通管理员", "Button1", "确 认"));

        client.Get(Admin + "Adminin.aspx");
        string id = IdInRow(client, ">clerk<", "AdmininEdit.aspx");
        client.Get(Admin + "AdmininEdit.aspx?id=" + id);
        Assert.Contains("clerk", client.Html);
        Assert.Contains("alert('两次密码不一致！')", client.Post(Admin + "AdmininEdit.aspx?id=" + id, "TextBox2", "a", "TextBox3", "b", "Button1", "确 认"));
        Assert.Contains("alert('修改成功！')", client.Post(Admin + "AdmininEdit.aspx?id=" + id, "TextBox2", "pw2", "TextBox3", "pw2", "DropDownList1", "普通管理员", "Button1", "确 认"));

        var clerk = LoggedIn("clerk", "pw2");
        Assert.Contains("alert('对不起，你没有改权限!')", clerk.Get(Admin + "AdmininAdd.aspx"));
        clerk.Get(Admin + "Adminin.aspx");
        Assert.Contains("alert('对不起，你没有该权限！')", clerk.Click(Admin + "Adminin.aspx", "lbdel", "", clerk.NameInRow("CheckBox1", ">clerk<"), "on"));

        Delete(client, "Adminin.aspx", ">clerk<");
        Assert.DoesNotContain(">clerk<", client.Html);
        Assert.Contains(">clerk<", client.Get(Admin + "RecycleBin.aspx"));
        Assert.Contains("用户名或密码错误", new Client(site).LogIn("clerk", "pw2"));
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
}
