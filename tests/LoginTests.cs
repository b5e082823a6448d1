/*
 * Checks the admin login through Client.LogIn, which fetches the form first so its hidden fields
 * are posted back. Blank fields raise an alert, the seeded admin account is let in and sent to the
 * index, and a wrong password is refused.
 */
using Xunit;

[Collection("site")]
public class LoginTests
{
    readonly SiteFixture site;

    public LoginTests(SiteFixture site)
    {
        this.site = site;
    }

    [Fact]
    public void EmptySubmitShowsTheAlert()
    {
        var client = new Client(site);
        Assert.Contains("textPID", client.Get("/quavirexAdmin/login.aspx"));
        Assert.Contains("alert('用户名和密码不能为空!')", client.LogIn("", ""));
    }

    [Fact]
    public void RightPasswordEntersAndWrongOneIsRefused()
    {
        var client = new Client(site);
        string page = client.LogIn("admin", "admin");
        Assert.Contains("alert('登陆成功，欢迎admin", page);
        Assert.Contains("window.location='admin_index.html'", page);
        Assert.Contains("alert('用户名或密码错误！')", client.LogIn("admin", "wrong"));
    }
}
