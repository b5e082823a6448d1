/*
 * Logs in as admin and drives the settings and backup pages through postbacks, checking the files
 * they write under the copied site root. The settings test saves the original name and credit
 * style again at the end, because the site is shared. The backup test also adds an ordinary
 * administrator and checks that this account is refused a backup.
 */
using System.IO;
using Xunit;

[Collection("site")]
public class SettingsTests
{
    readonly SiteFixture site;
    const string Admin = "/quavirexAdmin/";

    public SettingsTests(SiteFixture site)
    {
        this.site = site;
    }

    [Fact]
    public void SiteSettingsAreShownAndSaved()
    {
        var client = new Client(site);
        client.LogIn("admin", "admin");
        client.Get(Admin + "BasicSettings.aspx");
        Assert.Contains("value=\"示例站点\"", client.Html);
        // Rewrites one attribute order into the other, so the selected option matches whichever
        // order the page renders.
        Assert.Contains("value=\"1heart\" selected", client.Html.Replace("selected=\"selected\" value=\"1heart\"", "value=\"1heart\" selected"));
        Assert.Contains("alert('设置成功！')", client.Post(Admin + "BasicSettings.aspx", "TextBox8", "新站名", "TextBox1", "new@site.example", "DropDownList1", "1crown", "Button1", "保 存"));
        string file = File.ReadAllText(Path.Combine(site.SiteRoot, "Settings.config"));
        Assert.Contains("<name>新站名</name>", file);
        Assert.Contains("<start_credit>1crown</start_credit>", file);
        Assert.Contains("<suf>.html</suf>", file);
        Assert.Contains("value=\"new@site.example\"", client.Get(Admin + "BasicSettings.aspx"));
        // Restores the values that other tests expect.
        client.Post(Admin + "BasicSettings.aspx", "TextBox8", "示例站点", "DropDownList1", "1heart", "Button1", "保 存");
    }

    [Fact]
    public void BackupAndRestoreBringTheDatabaseBack()
    {
        var client = new Client(site);
        client.LogIn("admin", "admin");
        string backup = Path.Combine(site.SiteRoot, "BackupDatabase", "bratalin.bak");
        // Deleting the file first makes the restore attempt report a missing backup.
        File.Delete(backup);
        client.Get(Admin + "Backup.aspx");
        Assert.Contains(">bratalin</option>", client.Html);
        // Posting RadioButtonList1 as the event target picks the mode. The page it returns holds
        // the button and hidden fields used by the next post.
        client.Post(Admin + "Backup.aspx", "__EVENTTARGET", "RadioButtonList1", "RadioButtonList1", "还原数据库");
        Assert.Contains("alert('该数据库备份不存在!')", client.Post(Admin + "Backup.aspx", "btnRestore", "还 原"));

        client.Post(Admin + "Backup.aspx", "__EVENTTARGET", "RadioButtonList1", "RadioButtonList1", "备份数据库");
        Assert.Contains("alert('备份数据成功！')", client.Post(Admin + "Backup.aspx", "btnBackup", "备 份"));
        Assert.True(File.Exists(backup));
        // A row added after the backup must be gone after the restore.
        site.Scalar("insert into CategoryProducts(name) values('备份之后')");
        client.Post(Admin + "Backup.aspx", "__EVENTTARGET", "RadioButtonList1", "RadioButtonList1", "还原数据库");
        Assert.Contains("alert('还原数据成功！')", client.Post(Admin + "Backup.aspx", "btnRestore", "还 原"));
        Assert.Equal(0, (int)site.Scalar("select count(*) from CategoryProducts where name='备份之后'"));

        var clerk = new Client(site);
        client.Get(Admin + "AdmininAdd.aspx");
        client.Post(Admin + "AdmininAdd.aspx", "TextBox2", "keeper", "TextBox3", "pw", "DropDownList1", "普通管理员", "Button1", "确 认");
        clerk.LogIn("keeper", "pw");
        clerk.Get(Admin + "Backup.aspx");
        Assert.Contains("alert('你没有该操作的权限！')", clerk.Post(Admin + "Backup.aspx", "btnBackup", "备 份"));
    }
}
