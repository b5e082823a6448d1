// Stand-in for the Taobao open platform (an affiliate ad service, not rebuilt here). The site reaches it
// through the proxy setting of Web.config. It answers the two methods the site calls, in the XML shape the
// site reads, built from the request: taobao.taobaoke.listurl.get (a search link for q) and
// taobao.taobaoke.items.get (page_size goods for keyword). The links and pictures it hands out point back
// at itself (/click, /pic). Usage: Taobao --port 8091
using System.Security;
using System.Text;

// Reads --name value argument pairs, then serves the REST router and the /click and /pic addresses
// it hands out until the process ends.
var options = new Dictionary<string, string>();
for (int i = 0; i + 1 < args.Length; i += 2) options[args[i].TrimStart('-')] = args[i + 1];
string self = "http://127.0.0.1:" + options.GetValueOrDefault("port", "8091");
var builder = WebApplication.CreateSlimBuilder();
builder.WebHost.UseUrls(self);
builder.Logging.ClearProviders();
var app = builder.Build();

app.MapPost("/router/rest", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    string method = form["method"];
    var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
    // Only checks that app_key, sign and timestamp are present; the real Taobao open platform also
    // verifies the sign against the app secret and answers code 25 when it does not match.
    if (string.IsNullOrEmpty(form["app_key"]) || string.IsNullOrEmpty(form["sign"]) || string.IsNullOrEmpty(form["timestamp"]))
    {
        xml.Append("<error_response><code>25</code><msg>Invalid signature</msg></error_response>");
    }
    else if (method == "taobao.taobaoke.listurl.get")
    {
        xml.Append("<taobaoke_listurl_get_response><taobaoke_item><keyword_click_url>")
           .Append(SecurityElement.Escape(self + "/click?q=" + Uri.EscapeDataString(form["q"].ToString())))
           .Append("</keyword_click_url></taobaoke_item></taobaoke_listurl_get_response>");
    }
    else if (method == "taobao.taobaoke.items.get")
    {
        string keyword = form["keyword"];
        int count = int.TryParse(form["page_size"], out var n) ? Math.Clamp(n, 0, 40) : 40;
        xml.Append("<taobaoke_items_get_response><taobaoke_items>");
        for (int i = 1; i <= count; i++)
        {
            string item = self + "/click?item=" + i + "&q=" + Uri.EscapeDataString(keyword);
            xml.Append("<taobaoke_item><num_iid>").Append(i)
               .Append("</num_iid><title><span class=\"H\">").Append(SecurityElement.Escape(keyword)).Append("</span> 商品").Append(i)
               .Append("</title><nick>").Append(SecurityElement.Escape(keyword)).Append("小店").Append(i)
               .Append("</nick><pic_url>").Append(self).Append("/pic?item=").Append(i)
               .Append("</pic_url><price>").Append(10 * i).Append(".00</price><click_url>").Append(SecurityElement.Escape(item))
               .Append("</click_url><volume>").Append(100 * i).Append("</volume><seller_credit_score>").Append(300 * i)
               .Append("</seller_credit_score><keyword_click_url>").Append(SecurityElement.Escape(item))
               .Append("</keyword_click_url><commission_num>").Append(i)
               .Append("</commission_num><shop_click_url>").Append(SecurityElement.Escape(self + "/click?shop=" + i))
               .Append("</shop_click_url></taobaoke_item>");
        }
        xml.Append("</taobaoke_items><total_results>").Append(count).Append("</total_results></taobaoke_items_get_response>");
    }
    else
    {
        xml.Append("<error_response><code>22</code><msg>Invalid method</msg></error_response>");
    }
    return Results.Content(xml.ToString(), "text/xml; charset=utf-8");
});

app.MapGet("/click", (HttpRequest request) =>
    Results.Content("<!DOCTYPE html><meta charset=\"utf-8\"><p>" + SecurityElement.Escape(request.QueryString.Value) + "</p>", "text/html; charset=utf-8"));
app.MapGet("/pic", (string item) =>
    Results.Content("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"120\" height=\"120\"><rect width=\"120\" height=\"120\" fill=\"#eee\"/><text x=\"10\" y=\"60\">"
        + SecurityElement.Escape(item) + "</text></svg>", "image/svg+xml"));

app.Run();
