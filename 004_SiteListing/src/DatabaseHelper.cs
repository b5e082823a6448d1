/*
 * Wraps SQL Server access and web page helpers for an ASP.NET site. Every query method opens the
 * one connection held in newcon through Open, runs the SQL text it is given, and releases the
 * connection through close in a finally block. Failures therefore come back as an empty DataSet,
 * an empty string or -1 rather than as exceptions. GetDataReader instead leaves the connection to
 * close together with its reader, and insert, update and delete map Executesql's -1 to false.
 * getWordFile fetches the current page again through GetRequestString and sends that text as a
 * Word download.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
#region 为操作说明而引用的名称空间
using System.Web.Security; //是用这个控件系下的类 FormsAuthentication 
#endregion
using System.Net;
using System.IO;
using System.Text;
/// <summary>
///DatabaseHelper 的摘要说明
/// </summary>
public class DatabaseHelper
{
	/// <summary>
	/// The single connection for this instance; Open creates it lazily and close or dispose set it
	/// back to null, so the next Open builds a fresh one.
	/// </summary>
	private SqlConnection newcon;

	public DatabaseHelper()
	{

	}

	private SqlConnection sqlcon()
	{
		// Reads the connection string from the appSettings key "Con"; the connection is only
		// constructed here, and Open opens it.
		return new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["Con"].ToString());
	}

	protected void Open()
	{
		if (newcon == null)
		{
			try
			{
				newcon = sqlcon();
			}
			catch
			{
				
			}
		}
		// Only a Closed connection is opened, so calling Open twice before close reuses the
		// already open connection.
		if (newcon.State.Equals(System.Data.ConnectionState.Closed))
		{
			try
			{
				newcon.Open();
			}
			catch
			{
			}
		}
	}
	public void close()
	{
			try
			{
				if (newcon != null)
				{
					// Nulling the field after Close forces the next Open to create a new
					// SqlConnection instead of reopening this one.
					newcon.Close();
					newcon = null;
				}
			}
			catch
			{
				newcon.Close();
			}
			finally
			{
				// Runs whether or not Close threw, so after close the field is always null.
				newcon = null;
			}
	}
	public void dispose()
	{
			try
			{
				if (newcon != null)
				{
					newcon.Dispose();
					newcon = null;
				}
			}
			catch
			{}
			finally
			{
				if (newcon != null)
				{
					newcon.Dispose();
				}
				newcon = null;
			}
	}


	public DataSet Getdataset(string sqlds)
	{
		DataSet Resultbag = new DataSet();
		Open();
		try
		{
			// The adapter opens the connection itself if needed, but Open has already done so;
			// close in finally releases it even when Fill fails.
			SqlDataAdapter adp = new SqlDataAdapter(sqlds, newcon);
			adp.Fill(Resultbag);
		}
		catch
		{
		}
		finally
		{
			close();
		}
		return Resultbag;
	}

	public DataSet Getdataset(string sqlds, string id)
	{
		DataSet Resultbag = new DataSet();
		Open();
		try
		{
			SqlDataAdapter adp = new SqlDataAdapter(sqlds, newcon);
			// Fills a table named by id, so callers can look it up by that name instead of by
			// index.
			adp.Fill(Resultbag, id);
		}
		catch
		{
		}
		finally
		{
			close();
		}
		return Resultbag;
	}

	/// <summary>   /// 返回 DataTable   /// </summary>   
	/// <returns></returns>  
	public DataTable Getdatatable(string sqlstring)
	{
		DataSet ds = Getdataset(sqlstring);
		// Makes string comparisons in this DataSet, such as row filters and Select, ignore case.
		ds.CaseSensitive = false;
		return ds.Tables[0];
	}


	//返回一个SqlDataReader对象
	public SqlDataReader GetDataReader(string SqlString)
	{
		Open();
		try
		{
			SqlCommand sqlcmd = new SqlCommand(SqlString, newcon);
			// CloseConnection ties the connection's lifetime to the reader: closing the returned
			// reader closes newcon, so close is not called on success.
			return sqlcmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
		}
		catch
		{
			close();
			return null;
		}
	}

	public String ExecuteScalarsql(string sql)
	{
		string reslutstring = "";
		Open();
		try
		{
			SqlCommand sqlcmd = new SqlCommand(sql, newcon);
			// Convert.ToString turns a null or DBNull result into an empty string, so "no row" and
			// "error" both reach the caller as "".
			reslutstring = System.Convert.ToString(sqlcmd.ExecuteScalar());
		}
		catch
		{
			reslutstring = "";
		}
		finally
		{
			close();
		}
		return reslutstring;
	}

	/// <summary>   /// 执行SQL语句，返回受影响的行数，出错时返回-1   /// </summary>   
	public int Executesql(string sqlcmd)
	{
		int reslutstring = -1;
		Open();
		try
		{
			SqlCommand sqlcmds = new SqlCommand(sqlcmd, newcon);
			// ExecuteNonQuery gives the affected row count, which may be 0; only the catch sets
			// -1.
			reslutstring = sqlcmds.ExecuteNonQuery();
		}
		catch
		{
			reslutstring = -1;
		}
		finally
		{
			close();
		}
		return reslutstring;
	}

	public Boolean insert(string sql)
	{

		// Zero affected rows still counts as success here, since only -1 signals failure.
		if (this.Executesql(sql) != -1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public Boolean update(string sql)
	{
		if (this.Executesql(sql) != -1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public bool delete(string sql)
	{
		if (this.Executesql(sql) != -1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	#region 数据过滤

	/// <summary>
	/// 截取指定长度的字符串
	/// </summary>
	/// <param name="sString">要截取的字符串</param>
	/// <param name="nleng">要截取的长度</param>
	/// <returns>超出长度时返回截取后加"..."的字符串</returns>
	public string substr(String sString, int nleng)
	{
		if (sString.Length <= nleng)
		{
			return (sString);
		}
		// Example: "abcdef" with nleng 4 gives "abcd...", seven characters; a string of length 4
		// or less is returned unchanged.
		string sNewStr = sString.Substring(0, nleng) + "...";
		return (sNewStr);

	}
	/// <summary>
	/// 截取指定长度的字符串
	/// </summary>
	/// <param name="sString">要截取的字符串</param>
	/// <param name="nleng">要截取的长度</param>
	/// <returns>超出长度时返回截取后加"..."的字符串</returns>
	public static string substrs(String sString, int nleng)
	{
		if (sString.Length <= nleng)
		{
			return (sString);
		}
		string sNewStr = sString.Substring(0, nleng) + "...";
		return (sNewStr);

	}
	/// <summary>
	/// 去除HTML标记
	/// </summary>
	/// <param name="str">包括HTML的源码 </param>
	/// <returns>已经去除后的文字</returns>
	public string removerhtml(String str)
	{
		// Removes every run from "<" to the next ">", so "<b>hi</b>" becomes "hi"; a "<" with no
		// later ">" is left in place.
		return (System.Text.RegularExpressions.Regex.Replace(str, "<[^>]*>", ""));
	}
	/// <summary>
	/// 去除HTML标记
	/// </summary>
	/// <param name="str">包括HTML的源码 </param>
	/// <returns>已经去除后的文字</returns>
	public static string RemoveHtmlStatic(String str)
	{
		return (System.Text.RegularExpressions.Regex.Replace(str, "<[^>]*>", ""));
	}


	/*   * MD5加密  */
	public static string GetAspMd5(string md5str, int type)
	{
		if (type == 16)
		{
			// The MD5 digest is 32 hex characters; Substring(8, 16) keeps the middle 16,
			// characters 8 through 23, and both forms are lowercased.
			return (FormsAuthentication.HashPasswordForStoringInConfigFile(md5str, "MD5").Substring(8, 16)).ToLower();
		}
		else if (type == 32)
		{
			return (FormsAuthentication.HashPasswordForStoringInConfigFile(md5str, "MD5")).ToLower();
		}
		// Any type other than 16 or 32 yields null.
		return null;
	}
	#endregion

	#region 页面相关操作

	/// <summary>   /// 弹出错误信息提示   /// </summary>   
	/// <param name="page">Page类</param>   
	/// <param name="message">错误信息</param>   
	public static void Alert(System.Web.UI.Page page, string message)
	{
		string script = "<script type=\"text/javascript\">alert('" + message + "');</script>";

		// RegisterStartupScript keeps one script per key, so a second Alert on the same page keeps
		// only the first message; the distinct keys below let Alert and SetFocus both appear.
		page.RegisterStartupScript("alert", script);
	}

	/// <summary>   /// 设置将要获得焦点的控件   /// </summary>   
	/// <param name="page">Page类</param>   
	/// <param name="focusControl">将要获得焦点的控件</param>   
	public static void SetFocus(System.Web.UI.Page page, System.Web.UI.Control focusControl)
	{
		// focusControl.ID is the server-side ID, and the "if (c)" guard skips focusing when no
		// element with that id is found.
		string script = "<script type=\"text/javascript\">" +
		 "var c = document.getElementById('" + focusControl.ID + "'); " +
		 "if (c) " +
		 "c.focus();</script>";

		page.RegisterStartupScript("setfocus", script);
	}

	/// <summary>   /// 弹出错误信息并设置将要获得焦点的控件   /// </summary>   
	/// <param name="page">Page类</param>   
	/// <param name="message">错误信息</param>   
	/// <param name="focusControl">将要获得焦点的控件</param>   
	public static void AlertAndFocus(System.Web.UI.Page page, string message, System.Web.UI.Control focusControl)
	{
		string script = "<script type=\"text/javascript\">alert('" + message + "');";

		script = script + "\r\n\t\t\tvar c = document.getElementById('" + focusControl.ID + "'); " +
						  "\r\n\t\t\t\tif (c) " +
						  "\r\n\t\t\t\t\tc.focus();\r\n\t\t\t</script>";

		page.RegisterStartupScript("AlertAndFocus", script);
	}

	/// <summary>   /// 弹出错误信息并跳转页面   /// </summary>   
	/// <param name="page">Page类</param>   
	/// <param name="message">错误信息</param>   
	/// <param name="url">要跳转到的页面</param>   
	public static void AlertAndRedirect(System.Web.UI.Page page, string message, string url)
	{
		string script;

		script = "<script type=\"text/javascript\">alert('"
				 + message + "');" +
				 "window.location='"
				 + url + "';</script>";

		page.RegisterStartupScript("AlertAndRedirect", script);
	}

	#endregion

	#region 网络编辑

	/// <summary>
	/// 生成不重复的会员编号
	/// </summary>
	/// <returns>日期加随机数组成的会员编号</returns>
	public String GenerateMemberId()
	{
		Random rd = new Random();
		string code = Convert.ToString(rd.Next(111, 999));
		string p = DateTime.Now.ToString("yyyy-MM-dd");
		p = p.Replace("-", "");
		// "yyyy-MM-dd" with its dashes removed has eight digits; Substring(2, 6) drops the
		// century, leaving yyMMdd, and the three-digit code from 111 to 998 makes a nine-character
		// id.
		p = p.Substring(2, 6);
		string strname = p + code;
		string strsql = "select COUNT(*) from userlist where member_id='" + strname + "'";
		int total = Convert.ToInt32(ExecuteScalarsql(strsql));
		if (total > 0)
		{
			// Recurses with a new random code until no userlist row has this member_id.
			return GenerateMemberId();
		}
		else
		{
			return strname;
		}
	}

	#endregion
	/// <summary>
	/// 绑定数据库的关键词 
	/// </summary>
	/// <param name="ym">需要绑关键词的页名</param>
	public void keywords(System.Web.UI.Page page, string ym)
	{
		DataSet ds = new DataSet();
		Open();
		try
		{
			SqlCommand sqlcmd = new SqlCommand("select * from keyword where webpage=@webpage", newcon);
			// A null page name is sent as an empty string, so the query still runs.
			sqlcmd.Parameters.Add("@webpage", SqlDbType.VarChar).Value = ym ?? "";
			SqlDataAdapter adp = new SqlDataAdapter(sqlcmd);
			adp.Fill(ds);
		}
		catch
		{
		}
		finally
		{
			close();
		}
		// Only the first matching row is used; with no row the page's head and title are left as
		// they were.
		if (ds.Tables[0].Rows.Count > 0)
		{
			System.Web.UI.HtmlControls.HtmlMeta keywords = new System.Web.UI.HtmlControls.HtmlMeta();
			keywords.Name = "keywords";
			keywords.Content = ds.Tables[0].Rows[0]["keywords"].ToString();
			page.Header.Controls.Add(keywords);

			System.Web.UI.HtmlControls.HtmlMeta description = new System.Web.UI.HtmlControls.HtmlMeta();
			description.Name = "Description";
			description.Content = ds.Tables[0].Rows[0]["description"].ToString();
			page.Header.Controls.Add(description);
			page.Title = ds.Tables[0].Rows[0]["title"].ToString();
		}
	}


	/// <summary>
	/// 返回指定URL的数据
	/// </summary>
	/// <param name="timeout">设置对URL的请求超时时间（单位：毫秒）</param>
	/// <param name="enterType">返回内容中，如果有回车符（换行），正常 输出换行（1），还是不输出（其他值）</param>
	/// <param name="EnCodeType">设置返回参数的字符集</param>
	/// <returns></returns>
	private string GetRequestString(int timeout, int enterType, Encoding EnCodeType)
	{
		string str;
		try
		{
			// Requests the same absolute URL that the current request is for, so the result is
			// this page's own output.
			string Url = HttpContext.Current.Request.Url.AbsoluteUri;
			//要访问的URL
			HttpWebRequest WebRequestObject = (HttpWebRequest)WebRequest.Create(Url);
			//访问的超时时间，以毫秒为单位
			WebRequestObject.Timeout = timeout;
			//接受内容的类型
			WebRequestObject.ContentType = "application/x-www-form-urlencoded";
			// 返回对internet请求的响应（返回URL的内容） 
			WebResponse Tmp = WebRequestObject.GetResponse();
			// 将URL的内容放在流里
			Stream WebStream = Tmp.GetResponseStream();
			//读取流里的数据 
			StreamReader reader = new StreamReader(WebStream, EnCodeType);
			// 用StringBuilder类累加字符串 
			StringBuilder Builder = new StringBuilder();
			// 读取位于reader中的字符数，如果位于该流的末尾读取0个字符 
			while (-1 != reader.Peek())
			{
				//如果禁止回车（换行），则把回车（换行）替换成空字符串 
				Builder.Append(reader.ReadLine());
				//正常输出回车（换行）
				if (enterType == 1)
					Builder.Append("\r\n");
			}
			//返回读取的数据 
			str = Builder.ToString();
			// The reader and response are closed only on success; an exception skips straight to
			// the catch.
			reader.Close();
			Tmp.Close();
		}
		catch (Exception ex)
		{
			//返回在访问时发生的错误信息 
			str = "请求错误：" + ex.Message;
		}
		// Errors come back as text starting with the prefix rather than being thrown, so
		// getWordFile writes them into the document.
		return str;
	}

	/// <summary>
	/// 输出http内容为word文档
	/// </summary>
	/// <param name="Page"></param>
	public void getWordFile(System.Web.UI.Page Page)
	{
		HttpResponse Response = Page.Response;
		//用设置的编码清除 内容
		Response.Clear();//清理Response缓冲区
		// Buffering holds output until End, so the headers and content type set after Write still
		// apply.
		Response.Buffer = true;
		Response.ContentEncoding = Encoding.GetEncoding("GB2312");//设置编码
		// 添加头部 
		Response.AddHeader("Content-disposition", "attachment; filename=" + HttpUtility.UrlEncode("1.doc", System.Text.Encoding.UTF8));
		//获得Http内容
		string content = GetRequestString(8000, 1, Encoding.GetEncoding("GB2312"));
		//输出类型  word文档 
		Response.ContentType = "application/msword";
		//输出Http内容 
		Response.Write(content);
		// Ends the response so nothing else from the page is appended to the downloaded file.
		Response.End();
	}
}
