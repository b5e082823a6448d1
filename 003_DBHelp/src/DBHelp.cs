/*
 * Wraps one SQL Server connection, built from the "Con" app setting, behind helpers that run SQL
 * text and return a DataSet, DataTable, reader, scalar string or row count. Each helper calls
 * open, which creates and opens the shared newcon field when needed, runs its command, then calls
 * close, which closes the connection and nulls the field. GetDataReader differs: the connection
 * closes when the caller closes the returned reader. Caught errors become return values: an empty
 * DataSet, null, an empty string or -1.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
namespace DBHelp
{
	public class DBHelp
	{
		public DBHelp()
		{		
		}
		/// <summary>
		/// Shared by every helper; null means no connection exists and open must build one.
		/// </summary>
		private SqlConnection newcon;	
		//获取连接对象
		private SqlConnection sqlcon()
		{
			SqlConnection sqlcon=new SqlConnection(ConfigurationSettings.AppSettings["Con"].ToString());
			return sqlcon;
		}
		//打开一个数据 
		protected void open()
		{
			// Creating and opening are separate checks, so a connection that still exists but is
			// closed gets reopened instead of replaced.
			if(newcon==null)
			{
				try
				{
					newcon=sqlcon();
				}
				catch{}
			}
			if(newcon.State.Equals(ConnectionState.Closed))
			{
				try
				{	
					newcon.Open();
				}
				catch{}
			}
			
		}
		/// <summary>
		/// 关闭操作
		/// </summary>
		public void close()
		{
			try
			{
				if (newcon!=null)
				{
					newcon.Close();
					// Nulling the field makes the next open build a new connection from the
					// setting.
					newcon=null;
				}
			}
			catch
			{
				newcon.Close();
			}
			finally
			{
				if (newcon!=null)
				{
					newcon.Close();
					newcon=null;
				}
			}
		}
		public void dispose()
		{
			try
			{
				if(newcon!=null)
				{
					newcon.Dispose();
					newcon=null;
				}
			}
			catch
			{
				newcon.Dispose();
			}
			finally
			{
				if(newcon!=null)
				{
					newcon.Dispose();
					newcon.Close();//也关闭
									newcon=null;
				}
			}
		}

				#region//获取数据集

		/// <summary>
		/// 建立一个数据集
		/// </summary>
		/// <param name="sqlds">sql数据库</param>
		/// <returns>返回sqlds数据集</returns>
		public DataSet Getdataset(string sqlds)
		{
			DataSet myDataSet=new DataSet();
			open();
			try
			{
				SqlDataAdapter sda=new SqlDataAdapter(sqlds,newcon);
				// If Fill throws, the DataSet is still returned after the connection is closed,
				// with whatever it holds.
				sda.Fill(myDataSet);
			}
			catch
			{				
				close();				
			}
			finally
			{
				close();
			}			
			return myDataSet;
		}
		#endregion

		#region/得到一个数据表
		/// <summary>
		/// 获取getdatable表名对象
		/// </summary>
		/// <param name="sqlstring">sql要执行的命令</param>
		/// <returns>返回一个表名</returns>
		public DataTable Getdatatable(string sqlstring)
		{
			DataSet ds=Getdataset(sqlstring);
			ds.CaseSensitive=false;//不区分大小写
			// Tables[0] is the first result set; when Getdataset caught an error the DataSet has
			// no tables and this index throws.
			return ds.Tables[0];
		}
		#endregion

		#region//读取一个数据集
		/// <summary>
		/// 读取数据型数据
		/// </summary>
		/// <param name="SqlString">数据</param>
		/// <returns>返回一个数据集</returns>
		public SqlDataReader GetDataReader(string SqlString)
		{
			open();
			try
			{
				SqlCommand cmd=new SqlCommand(SqlString,newcon);
				// Close is not called here because CloseConnection closes the connection when the
				// caller closes the reader.
				return cmd.ExecuteReader(CommandBehavior.CloseConnection);//执行并关闭数据源
			}
			catch
			{
				if(newcon!=null)
				{
					newcon.Close();
				}
				return null;
			}
		}
		#endregion
		/// <summary>
		/// 执行ExecuteSql语句，返回的是第一行第一列的值
		/// </summary>
		public string ExecuteScalarsql(string sql)
		{
			string ss="";
			open();
			try
			{				
				SqlCommand cn=new SqlCommand(sql,newcon);	//使用SQL命令，为执行Transact-SQL语句的对象			
				// Convert.ToString turns a null or DBNull result into an empty string, the same
				// value returned on error.
				ss=Convert.ToString(cn.ExecuteScalar());
			}
			catch
			{
				ss="";
			}
			finally
			{
				close();
			}
			return ss;
		}
		/// <summary>
		/// 执行语句ExecuteSql，执行SQL语句，并返回受影响的记录条数
		/// </summary>
		/// <param name="sqlcmd">sql语句</param>
		/// <returns>返回行数：为-1表示失败</returns>
		public int Executesql(string sqlcmd)
		{
			//返回受影响的记录条数      
			int result;
			open();
			try
			{				
				SqlCommand cmd=new SqlCommand(sqlcmd,newcon);
				result=cmd.ExecuteNonQuery();
			}
			catch
			{
				// Update, insert and delete treat exactly -1 as failure.
				result=-1;
			}
			finally
			{
				close();
			}
			return result;
		}
		/// <summary>
		/// 执行修改
		/// </summary>
		public bool update(string sql)
		{
			// True for any count other than -1, including 0 rows affected.
			if(this.Executesql(sql)!=-1)
				return true;
			else
				return false;
		}
		/// <summary>
		/// 执行插入
		/// </summary>
		public bool insert(string sql)
		{
			if(this.Executesql(sql)!=-1)
				return true;
			else
				return false;
		}
		/// <summary>
		/// 执行删除
		/// </summary>
		public bool delete(string sql)
		{
			if(this.Executesql(sql)!=-1)
				return true;
			else
				return false;
		}
		public string Table_zd(string table,string zd,string id)
		{
			string ss;
			// Table and column names cannot be parameters, so they are bracket-quoted; only id
			// goes in as a parameter.
			ss="select "+QuoteName(zd)+" from "+QuoteName(table)+" where id=@id";
			string result="";
			open();
			try
			{
				SqlCommand cmd=new SqlCommand(ss,newcon);
				// A null id is sent as DBNull; where id=NULL matches no row, so the result is an
				// empty string.
				cmd.Parameters.AddWithValue("@id",(object)id ?? DBNull.Value);
				result=Convert.ToString(cmd.ExecuteScalar());
			}
			catch
			{
				result="";
			}
			finally
			{
				close();
			}
			return result;
		}
		//将表名或字段名按部分加上方括号
		private static string QuoteName(string name)
		{
			if(name==null)
				return name;
			// Each dot-separated part is quoted separately, e.g. dbo.Users becomes [dbo].[Users].
			string[] parts=name.Split('.');
			for(int i=0;i<parts.Length;i++)
			{
				string part=parts[i].Trim();
				if(part.Length>1 && part.StartsWith("[") && part.EndsWith("]"))
					part=part.Substring(1,part.Length-2).Replace("]]","]");
				parts[i]="["+part.Replace("]","]]")+"]";
			}
			return string.Join(".",parts);
		}
	}
}
