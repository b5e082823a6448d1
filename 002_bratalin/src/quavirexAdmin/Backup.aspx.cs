/*
 * Lets a signed-in user back up or restore a SQL Server database chosen from a drop-down that
 * sp_helpdb fills. Both actions require the session type to match a fixed role string, and both
 * use the same file path, BackupDatabase/<name>.bak under the site root. Backup runs through
 * Fun.Executesql. Restore opens its own connection from the Con app setting, ends every session on
 * the target database and then restores over it. On each load the radio list decides which of the
 * two panels is visible.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;
using DataBase;
namespace bratalin.quavirexAdmin
{
    public class Backup : PageBase
    {
        protected HtmlForm form1;
        protected LinkButton LinkButton1;
        protected LinkButton LinkButton2;
        protected RadioButtonList RadioButtonList1;
        protected DropDownList dropSqlName;
        protected Panel Panel3;
        protected Button btnBackup;
        protected Panel Panel4;
        protected Button btnRestore;
        protected ValidationSummary ValidationSummary1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string sql;

            if ((Session["PID"] == null) || (Session["type"] == null))
            {
                Response.Write("<script>window.open ('login.aspx','_top')</script>");
                Response.End();
            }
            if (!IsPostBack)
            {
                sql = "Exec sp_helpdb";
                DT = Fun.Getdatatable(sql);
                dropSqlName.DataSource = DT;
                // Only DataTextField is set, so each item's value equals its text. The path built
                // from SelectedItem.Text and the name taken from SelectedValue therefore refer to
                // the same database.
                dropSqlName.DataTextField = "name";
                dropSqlName.DataBind();


            }
            // Runs on every request, postbacks included, so changing the radio list swaps the
            // panels: index 1 shows Panel4, and any other index shows Panel3.
            if (RadioButtonList1.SelectedIndex == 1)
            {
                Panel3.Visible = false;
                Panel4.Visible = true;
            }
            else
            {
                Panel3.Visible = true;
                Panel4.Visible = false;
            }

        }


        protected void btnBackup_Click(object sender, EventArgs e)
        {
            string path, sql;
            if (Session["type"].ToString() != "系统管理员")
            {
                Fun.Alert(this.Page, "你没有该操作的权限！");
            }
            else
            {
                path = Server.MapPath("/BackupDatabase/" + dropSqlName.SelectedItem.Text + ".bak");
                // Closing brackets are doubled inside the bracketed name, and quotes are doubled
                // inside the path. For example, a database named a]b becomes [a]]b].
                sql = "backup database [" + dropSqlName.SelectedValue.Replace("]", "]]") + "] to disk='" + path.Replace("'", "''") + "'";
                try
                {
                    // The old file is removed first because BACKUP TO DISK appends to an existing
                    // file unless told to overwrite it, and the page reuses one file name per
                    // database.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    Fun.Executesql(sql);
                    Fun.Alert(this.Page, "备份数据成功！");
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Fun.Alert(this.Page, "备份数据失败！");
                }
                finally
                { }
            }
        }

        protected void btnRestore_Click(object sender, EventArgs e)
        {
            string path, dbname, sql;
            if (Session["type"].ToString() != "系统管理员")
            {
                Fun.Alert(this.Page, "你没有该操作的权限！");
            }
            else
            {
                path = Server.MapPath("/BackupDatabase/" + dropSqlName.SelectedItem.Text + ".bak");
                dbname = dropSqlName.SelectedValue;
                // The script switches to master, walks master..sysprocesses with a cursor to kill
                // each session attached to the database, and then restores WITH REPLACE. The
                // restore cannot get exclusive access while other sessions stay connected.
                sql = @"use master declare  @dbname   varchar(200) set @dbname='" + dbname.Replace("'", "''") + @"'
                        declare   @sql     nvarchar(500) declare  @spid  nvarchar(20)  
                        declare   #tb   cursor   for select   spid=cast(spid   as   varchar(20))   from   master..sysprocesses   where   dbid=db_id(@dbname)  
                        open   #tb   fetch   next   from   #tb   into   @spid
                        while   @@fetch_status=0  begin  exec('kill'+@spid) fetch   next   from #tb into @spid end
                        close   #tb deallocate #tb restore database [" + dbname.Replace("]", "]]") + "] from disk='" + path.Replace("'", "''") + "' WITH REPLACE";


                SqlConnection cnn = new SqlConnection(System.Configuration.ConfigurationSettings.AppSettings["Con"].ToString());

                try
                {
                    if (File.Exists(path))
                    {
                        cnn.Open();
                        SqlCommand my = new SqlCommand(sql, cnn);

                        my.ExecuteNonQuery();
                        Fun.Alert(this.Page, "还原数据成功！");
                    }
                    else
                    {
                        Fun.Alert(this.Page, "该数据库备份不存在!");
                    }

                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Fun.Alert(this.Page, "还原数据失败！");
                }
                finally
                {
                    // Runs even when the backup file is missing and the connection was never
                    // opened.
                    cnn.Close();
                }
            }
        }
    }
}
