using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

/// <summary>
/// Starts the site as start.sh does (SQL Server stand-in, fastcgi-mono-server4, nginx), on free ports,
/// from a copy of the site root with its own database, and stops it afterwards.
/// </summary>
public sealed class SiteFixture : IDisposable
{
    public readonly string Root;
    public readonly string SiteRoot;
    public readonly int Port;
    readonly int sqlPort;
    readonly Process process;

    public SiteFixture()
    {
        string top = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(top, "Backend.slnx"))) top = Path.GetDirectoryName(top);
        Root = Path.Combine(Path.GetTempPath(), "bratalin-tests-" + Guid.NewGuid().ToString("N"));
        SiteRoot = Path.Combine(Root, "site");
        Copy(Path.Combine(top, "002_bratalin", "src"), SiteRoot);
        sqlPort = FreePort();
        string config = Path.Combine(SiteRoot, "Web.config");
        int taobaoPort = FreePort();
        File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1,1433", "127.0.0.1," + sqlPort).Replace("127.0.0.1:8091", "127.0.0.1:" + taobaoPort));
        Port = FreePort();
        var start = new ProcessStartInfo("bash", "\"" + Path.Combine(top, "start.sh") + "\"") { UseShellExecute = false };
        start.EnvironmentVariables["PORT"] = Port.ToString();
        start.EnvironmentVariables["FCGI_PORT"] = FreePort().ToString();
        start.EnvironmentVariables["SQL_PORT"] = sqlPort.ToString();
        start.EnvironmentVariables["TAOBAO_PORT"] = taobaoPort.ToString();
        start.EnvironmentVariables["SITE_ROOT"] = SiteRoot;
        start.EnvironmentVariables["DATA_DIR"] = Path.Combine(Root, "data");
        process = Process.Start(start);
        var client = new Client(this);
        for (int i = 0; ; i++)
        {
            try
            {
                if (client.Get("/quavirexAdmin/login.aspx").Contains("textPID")) break;
            }
            catch (Exception) when (i < 120) { }
            if (i >= 120) throw new TimeoutException("the site did not start");
            Thread.Sleep(1000);
        }
    }

    /// <summary>Runs a query on the site's database (to see what a page wrote) and returns its first value.</summary>
    public object Scalar(string sql)
    {
        using (var connection = new System.Data.SqlClient.SqlConnection("Data Source=127.0.0.1," + sqlPort + ";Initial Catalog=bratalin;User ID=sa;Password=sa;Pooling=false"))
        {
            connection.Open();
            return new System.Data.SqlClient.SqlCommand(sql, connection).ExecuteScalar();
        }
    }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (var dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    public void Dispose()
    {
        Process.Start("kill", "-TERM " + process.Id).WaitForExit();
        process.WaitForExit(20000);
        try { Directory.Delete(Root, true); } catch (IOException) { }
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

/// <summary>
/// A browser session: cookies, and Web Forms postbacks that send the page's hidden fields back.
/// </summary>
public sealed class Client
{
    readonly HttpClient http;
    readonly string baseUrl;
    public string Html = "";
    /// <summary>The encoding pages are read in; by default, the one their response names (or UTF-8).</summary>
    public System.Text.Encoding Encoding;

    public Client(SiteFixture site)
    {
        baseUrl = "http://127.0.0.1:" + site.Port;
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
    }

    public string Get(string path)
    {
        return Html = Text(http.GetAsync(baseUrl + path).Result);
    }

    /// <summary>
    /// Posts the page last fetched back to path, with its hidden fields and the given ones; a field is named
    /// by its control id (the end of its form name) or by its whole name.
    /// </summary>
    public string Post(string path, params string[] fields)
    {
        var data = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        for (int i = 0; i + 1 < fields.Length; i += 2) data[Name(fields[i])] = fields[i + 1];
        return Html = Text(http.PostAsync(baseUrl + path, new FormUrlEncodedContent(data)).Result);
    }

    /// <summary>Posts the page last fetched back to path as a multipart form with a file in field fileId.</summary>
    public string Upload(string path, string fileId, string fileName, byte[] content, params string[] fields)
    {
        var form = new MultipartFormDataContent();
        foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
        {
            form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
        }
        for (int i = 0; i + 1 < fields.Length; i += 2) form.Add(new StringContent(fields[i + 1]), Name(fields[i]));
        if (fileName != "") form.Add(new ByteArrayContent(content), Name(fileId), fileName);
        return Html = Text(http.PostAsync(baseUrl + path, form).Result);
    }

    string Text(HttpResponseMessage response)
    {
        return Encoding == null ? response.Content.ReadAsStringAsync().Result : Encoding.GetString(response.Content.ReadAsByteArrayAsync().Result);
    }

    public byte[] GetBytes(string path)
    {
        return http.GetAsync(baseUrl + path).Result.Content.ReadAsByteArrayAsync().Result;
    }

    /// <summary>Clicks a link button or pager link (a __doPostBack link) of the page last fetched.</summary>
    public string Click(string path, string id, string argument = "", params string[] fields)
    {
        return Post(path, new[] { "__EVENTTARGET", Name(id), "__EVENTARGUMENT", argument }.Concat(fields).ToArray());
    }

    /// <summary>The form name of control id in the grid row that shows text.</summary>
    public string NameInRow(string id, string text)
    {
        int row = Html.LastIndexOf("<tr", Html.IndexOf(text, StringComparison.Ordinal), StringComparison.Ordinal);
        return Regex.Match(Html.Substring(row), string.Format(NamePattern, id)).Groups[1].Value;
    }

    /// <summary>
    /// Clicks link button id in the grid row that shows text, as a browser does: a postback to path, or to
    /// the link's own address (PostBackUrl) in the same folder.
    /// </summary>
    public string ClickInRow(string path, string id, string text)
    {
        int row = Html.LastIndexOf("<tr", Html.IndexOf(text, StringComparison.Ordinal), StringComparison.Ordinal);
        var m = Regex.Match(Html.Substring(row), @"(?:__doPostBack|WebForm_DoPostback)\((?:&#39;|&quot;|')([^&']*\$" + id + @")(?:&#39;|&quot;|'),(?:&#39;|&quot;|')[^&']*(?:&#39;|&quot;|')(?:,&quot;([^&]*)&quot;)?");
        string target = m.Groups[2].Success ? path.Substring(0, path.LastIndexOf('/') + 1) + m.Groups[2].Value : path;
        return Post(target, "__EVENTTARGET", m.Groups[1].Value);
    }

    // a control's form name, in a name attribute or a __doPostBack call
    const string NamePattern = @"(?:name=""|__doPostBack\((?:&#39;|'))([^""&']*\${0})[""&']";

    string Name(string id)
    {
        if (id.StartsWith("__") || id.Contains("$")) return id;
        var m = Regex.Match(Html, string.Format(NamePattern, id));
        return m.Success ? m.Groups[1].Value : id;
    }

    public string LogIn(string name, string password)
    {
        Get("/quavirexAdmin/login.aspx");
        return Post("/quavirexAdmin/login.aspx", "textPID", name, "txtpwd", password, "Button1", "登录");
    }
}
