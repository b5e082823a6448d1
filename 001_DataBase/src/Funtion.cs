/*
 * Gathers helpers that pages call through an instance: SQL quote escaping, span stripping, file
 * reading, DES round trips, password hashing and checking, a signed form POST to an open-platform
 * API, seller credit conversion and writing /rss.xml from the newest news rows. HashPassword and
 * CheckPassword share one stored format, and CheckPassword also accepts the 16-character form that
 * GetAspMd5 makes. Readtemp, GetIP and RssCreate read the request through HttpContext.Current, so
 * they only work while a request is being handled. RssCreate reads the site name and link suffix
 * from /Settings.config and its rows through Getdatatable before writing the feed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;

namespace Funtion
{
    /// <summary>
    /// 主类: the data calls, GetAspMd5, substr and removerhtml come from DatabaseHelper
    /// </summary>
    public class Funtion : DatabaseHelper
    {
        /// <summary>
        /// 使值在SQL的单引号中安全
        /// </summary>
        public string SafetyTest(string str)
        {
            // A null value becomes empty; O'Brien becomes O''Brien, which keeps the value whole
            // only inside a single-quoted SQL literal.
            return (str ?? "").Replace("'", "''");
        }

        /// <summary>
        /// The new modifier hides the inherited Alert, so calls made through a Funtion reach this
        /// wrapper, which forwards to the static base method unchanged.
        /// </summary>
        public new void Alert(System.Web.UI.Page page, string message)
        {
            DatabaseHelper.Alert(page, message);
        }

        public new void AlertAndRedirect(System.Web.UI.Page page, string message, string url)
        {
            DatabaseHelper.AlertAndRedirect(page, message, url);
        }

        /// <summary>
        /// 去除span标记
        /// </summary>
        public string removespan(string str)
        {
            // Removes opening and closing span tags with any attributes, in any case, and keeps
            // the text between them: <SPAN class=x>a</span> gives a.
            return System.Text.RegularExpressions.Regex.Replace(str, "</?span[^>]*>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 读取网站文件
        /// </summary>
        public string Readtemp(string path)
        {
            // The path is site-relative and mapped to disk, and the file is read as UTF-8; a
            // missing file throws.
            return File.ReadAllText(HttpContext.Current.Server.MapPath(path), Encoding.UTF8);
        }

        /// <summary>
        /// 管理员密码的存储形式: 随机16字节盐的 PBKDF2 (HMAC-SHA256, 10000次), 盐与哈希各为24位Base64, 共48位
        /// </summary>
        public static string HashPassword(string pwd)
        {
            // A new salt on each call makes equal passwords store differently, which is why
            // CheckPassword must read the salt back from the stored text.
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            // 16 bytes in Base64 are always 24 characters with padding, so salt plus hash is 48
            // characters, split at 24 by CheckPassword.
            return Convert.ToBase64String(salt) + Pbkdf2(pwd, salt);
        }

        /// <summary>
        /// 密码与存储的形式是否相符; 16位的是以前存的 GetAspMd5(pwd, 16)
        /// </summary>
        public static bool CheckPassword(string pwd, string stored)
        {
            // The length alone picks the format: 16 compares with GetAspMd5, 48 derives again with
            // the stored salt, and any other length fails; a null stored value throws.
            if (stored.Length == 16)
            {
                return stored == GetAspMd5(pwd, 16);
            }
            return stored.Length == 48 && stored.Substring(24) == Pbkdf2(pwd, Convert.FromBase64String(stored.Substring(0, 24)));
        }

        private static string Pbkdf2(string pwd, byte[] salt)
        {
            // Must use the same iteration count, hash and output size as when the password was
            // stored, or no stored hash will ever match.
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(pwd, salt, 10000, HashAlgorithmName.SHA256))
            {
                return Convert.ToBase64String(kdf.GetBytes(16));
            }
        }

        /// <summary>
        /// DES加密, 8位密钥, 返回Base64
        /// </summary>
        public string EncryptDES(string str, string key)
        {
            using (DES des = DES.Create())
            {
                // The key bytes serve as both key and IV, and DES needs exactly 8 bytes, so the
                // key must be 8 ASCII characters or the encryptor throws.
                byte[] k = Encoding.UTF8.GetBytes(key);
                byte[] input = Encoding.UTF8.GetBytes(str);
                // Output is padded to whole 8-byte blocks: a 5-byte input gives 8 bytes, which is
                // 12 Base64 characters.
                return Convert.ToBase64String(des.CreateEncryptor(k, k).TransformFinalBlock(input, 0, input.Length));
            }
        }

        /// <summary>
        /// DES解密
        /// </summary>
        public string DecryptDES(string str, string key)
        {
            using (DES des = DES.Create())
            {
                byte[] k = Encoding.UTF8.GetBytes(key);
                byte[] input = Convert.FromBase64String(str);
                // Only text made by EncryptDES with the same key decrypts to the original string.
                return Encoding.UTF8.GetString(des.CreateDecryptor(k, k).TransformFinalBlock(input, 0, input.Length));
            }
        }

        /// <summary>
        /// 调用淘宝开放平台: 系统参数, md5签名, POST表单, 返回响应文本
        /// </summary>
        public string Post(string url, string appkey, string appSecret, string method, string session, IDictionary<string, string> param)
        {
            // Ordinal sorting fixes the order that both the signature and the form use; the
            // caller's parameters go in first, so the system ones below overwrite any with the
            // same name.
            SortedDictionary<string, string> all = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> p in param)
            {
                all[p.Key] = p.Value;
            }
            all["method"] = method;
            all["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            all["format"] = "xml";
            all["app_key"] = appkey;
            all["v"] = "2.0";
            all["sign_method"] = "md5";
            if (!string.IsNullOrEmpty(session))
            {
                all["session"] = session;
            }
            // The signed text is the secret, then every key followed by its raw value in sorted
            // order, then the secret again: keys a=1 and b=2 contribute a1b2 between the two
            // copies.
            StringBuilder sign = new StringBuilder(appSecret);
            StringBuilder form = new StringBuilder();
            foreach (KeyValuePair<string, string> p in all)
            {
                sign.Append(p.Key).Append(p.Value);
                // The form uses URL-encoded values while the signature uses raw ones; a null value
                // signs as nothing and posts as empty.
                form.Append(p.Key).Append('=').Append(HttpUtility.UrlEncode(p.Value ?? "", Encoding.UTF8)).Append('&');
            }
            sign.Append(appSecret);
            using (MD5 md5 = MD5.Create())
            {
                // BitConverter gives uppercase hex with dashes, so removing them leaves 32
                // uppercase hex digits, appended last after the trailing ampersand.
                form.Append("sign=").Append(BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(sign.ToString()))).Replace("-", ""));
            }
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;charset=utf-8";
                // Returns the response body as text; an HTTP error status makes WebClient throw a
                // WebException.
                return client.UploadString(url, form.ToString());
            }
        }

        /// <summary>
        /// 卖家信用转为图标, 规则同 Goods.RP
        /// </summary>
        public string GetRP(string score)
        {
            DataBase.Goods goods = new DataBase.Goods();
            goods.RP = score;
            // The result is whatever the RP getter returns after its setter receives the score.
            return goods.RP;
        }

        /// <summary>
        /// 访问者IP
        /// </summary>
        public string GetIP()
        {
            // This is the address of the direct peer, which is a proxy's when one sits in front of
            // the site.
            return HttpContext.Current.Request.UserHostAddress;
        }

        /// <summary>
        /// 生成网站的RSS (/rss.xml), 最新的20篇文章
        /// </summary>
        public void RssCreate()
        {
            XmlDocument setting = new XmlDocument();
            // Settings.config must contain /setting/suf and /setting/name, or SelectSingleNode
            // gives null and the InnerText calls below throw.
            setting.Load(HttpContext.Current.Server.MapPath("/Settings.config"));
            string suf = setting.SelectSingleNode("/setting/suf").InnerText;
            // Rows flagged del are left out; articles with the same Addtime are ordered by id,
            // newest first.
            System.Data.DataTable dt = Getdatatable("select top 20 id,title,Content,Addtime from News where del=0 order by Addtime desc,id desc");
            using (XmlTextWriter w = new XmlTextWriter(HttpContext.Current.Server.MapPath("/rss.xml"), Encoding.UTF8))
            {
                w.WriteStartDocument();
                w.WriteStartElement("rss");
                w.WriteAttributeString("version", "2.0");
                w.WriteStartElement("channel");
                w.WriteElementString("title", setting.SelectSingleNode("/setting/name").InnerText);
                w.WriteElementString("link", "/");
                w.WriteElementString("description", setting.SelectSingleNode("/setting/name").InnerText);
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    w.WriteStartElement("item");
                    w.WriteElementString("title", row["title"].ToString());
                    // With id 12 and suffix .html the link is /ArticleShow/12.html, the address
                    // Global routes to ArticleShow.aspx.
                    w.WriteElementString("link", "/ArticleShow/" + row["id"] + suf);
                    // HTML is stripped before shortening, so the cut to 200 counts text only.
                    w.WriteElementString("description", substr(removerhtml(row["Content"].ToString()), 200));
                    w.WriteElementString("pubDate", Convert.ToDateTime(row["Addtime"]).ToString("r"));
                    w.WriteEndElement();
                }
                // Closes channel and then rss; disposing the writer flushes and closes the file.
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }
    }
}
