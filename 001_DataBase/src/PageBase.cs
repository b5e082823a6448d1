/*
 * Gives admin and front pages a shared base in which each method builds a SQL string from its
 * arguments and hands it to the Fun helper object. It then shows a browser alert, or an alert
 * followed by a redirect, on the current page. Deleting is two-step: DataDel marks a row with
 * del=1 and records it in RecycleBin. Afterwards, Delclear removes both the row and its image
 * file, while Recoverys sets del back to 0. Login stores PID and type in Session, and later edits,
 * Recycling and recycle entries write Session["PID"] into Modif or Removed.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace DataBase
{
    /// <summary>
    /// Pages inheriting this class share the Fun instance and the DT table. Delclear and Recoverys
    /// overwrite DT, so a page that also keeps its own data in DT loses it after either call.
    /// </summary>
    public class PageBase : System.Web.UI.Page
    {

        //主类对象
        public Funtion.Funtion Fun = new Funtion.Funtion();
        //定义全局table
        protected System.Data.DataTable DT = new System.Data.DataTable();

        protected bool login(string PID, string Pwd, string yzm)
        {
            // Looks up the stored pwd of the non-deleted admin with that name and passes it with
            // the typed password to CheckPassword. The redirect to admin_index.html happens only
            // when that check succeeds.
            if (Funtion.Funtion.CheckPassword(Pwd, Fun.ExecuteScalarsql("select pwd from adminin where del=0 and name='" + Fun.SafetyTest(PID) + "'")))
            {
                // The PID set here is what the edit methods and Recycling later write into Modif
                // and Removed, so they expect a logged-in session.
                Session["PID"] = PID;
                // The typ value comes from a second query that does not filter on del.
                Session["type"] = Fun.ExecuteScalarsql("select typ from adminin where name='" + Fun.SafetyTest(PID) + "'");
                Fun.AlertAndRedirect(this.Page, "登陆成功，欢迎" + PID + "使用淘宝减肥吧后台管理！", "admin_index.html");
            }
            else
            {
                Fun.Alert(this.Page, "用户名或密码错误！");
            }
            return false;
        }

        protected System.Data.DataTable GridData(string Table)
        {
            // Lists rows not soft-deleted, highest id first. DelData below drops the del filter
            // and returns every row, deleted ones included.
            return Fun.Getdatatable("select * from " + Table + " where del=0 order by id desc");
        }
        protected System.Data.DataTable DelData(string Table)
        {
            return Fun.Getdatatable("select * from " + Table + " order by id desc");
        }
        /// <summary>
        /// 分类菜单
        /// </summary>
        protected void InsertTableCategory(string title, string name, string Introduction, string sort, string keyword, string Descrip)
        {
            // The empty catch swallows any exception from the insert or the alert calls, so in
            // that case the page shows no message at all.
            try
            {
                // sort is placed without quotes, so it must be numeric text for this statement to
                // run, while every other value is quoted.
                if (Fun.insert("insert into CategoryProducts(title,name,Introduction,sort,keyword,Descrip) values('" + Fun.SafetyTest(title) + "','" + Fun.SafetyTest(name) + "','" + Fun.SafetyTest(Introduction) + "'," + Fun.SafetyTest(sort) + ",'" + Fun.SafetyTest(keyword) + "','" + Fun.SafetyTest(Descrip) + "')"))
                {
                    Fun.AlertAndRedirect(this.Page, "添加成功！", "Category.aspx");
                }
                else
                {
                    Fun.Alert(this.Page, "添加失败，刷新后重试！");
                }
            }
            catch { }
        }
        /// <summary>
        /// 分类菜单修改
        /// </summary>
        protected void EditTableCategory(string title, string name, string Introduction, string sort, string keyword, string Descrip, string id)
        {
            // Unlike the insert, this call is not wrapped in try, so an exception from update
            // reaches the caller. Modif takes Session["PID"], and M_time takes the database time
            // from getdate().
            if (Fun.update("update CategoryProducts set title='" + Fun.SafetyTest(title) + "',name='" + Fun.SafetyTest(name) + "',Introduction='" + Fun.SafetyTest(Introduction) + "',sort='" + Fun.SafetyTest(sort) + "',keyword='" + Fun.SafetyTest(keyword) + "',Descrip='" + Fun.SafetyTest(Descrip) + "',Modif='" + Session["PID"] + "',M_time=getdate() where id='" + Fun.SafetyTest(id) + "'"))
            {
                Fun.AlertAndRedirect(this.Page, "修改成功！", "Category.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "修改失败,刷新后再试！");
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        protected void DataDel(string Table, string id, string Loc, string imgurl, string Title)
        {
            try
            {
                // Soft delete: the row stays in Table with del=1, so GridData and SeachDataTabel
                // stop listing it. Recycling then records where it came from, so that Recoverys or
                // Delclear can find it. Because both calls sit in one try, a throw from the update
                // skips Recycling.
                Fun.update("update " + Table + " set del=1 where id='" + Fun.SafetyTest(id) + "'");
                Recycling(Table, id, Loc, imgurl, Title);
            }
            catch { }
        }
        /// <summary>
        /// 回收站
        /// </summary>
        public void Recycling(string Table, string id, string Loc, string imgurl, string Title)
        {
            // Stores Title, Loc as type, the table name as tabl, id as D_id, the image path and
            // the current Session["PID"] as Removed. D_id is inserted without quotes, so id must
            // be numeric text.
            try { Fun.insert("insert into RecycleBin(title,type,tabl,D_id,imgurl,Removed) values('" + Fun.SafetyTest(Title) + "','" + Fun.SafetyTest(Loc) + "','" + Table + "'," + Fun.SafetyTest(id) + ",'" + Fun.SafetyTest(imgurl) + "','" + Session["PID"] + "')"); }
            catch { }
        }
        /// <summary>
        ///公共查询
        /// </summary>
        protected System.Data.DataTable SeachDataTabel(string Table, string Conditions)
        {
            // Conditions is inserted as a raw SQL fragment after "del=0 and", so callers pass a
            // whole boolean expression. For example, "c_id=3" produces "where del=0 and c_id=3
            // order by id desc".
            return Fun.Getdatatable("select * from " + Table + " where del=0 and " + Conditions + " order by id desc");
        }
        /// <summary>
        /// 修改时候显示的数据
        /// </summary>
        protected System.Data.DataTable TableEdit(string Table, string id)
        {
            // Has no del filter, so it also returns soft-deleted rows; an id that matches nothing
            // gives an empty table.
            return Fun.Getdatatable("select * from " + Table + " where id='" + Fun.SafetyTest(id) + "'");
        }

        /// <summary>
        /// 数据添加
        /// </summary>
        protected void InsertProductDetails(string c_id, string title, string imgurl, string bus_name, string rp, string price, string links, string content, string Publisher, string sort, string Sales
            )
        {
            // c_id, sort and Sales are inserted unquoted and must be numeric text, while price is
            // quoted. rp is stored exactly as passed, without the tag conversion that Goods.RP
            // applies.
            if (Fun.insert("insert into ProductDetails(c_id,title,imgurl,bus_name,rp,price,links,content,Publisher,sort,Sales) values(" + Fun.SafetyTest(c_id) + ",'" + Fun.SafetyTest(title) + "','" + Fun.SafetyTest(imgurl)
                + "','" + Fun.SafetyTest(bus_name) + "','" + Fun.SafetyTest(rp) + "','" + Fun.SafetyTest(price) + "','" + Fun.SafetyTest(links) + "','" + Fun.SafetyTest(content)
                + "','" + Fun.SafetyTest(Publisher) + "'," + Fun.SafetyTest(sort) + "," + Fun.SafetyTest(Sales) + ")"))
            {
                Fun.AlertAndRedirect(this.Page, "添加成功！", "ProductDetails.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "添加失败，刷新后再试！");
            }
        }
        /// <summary>
        /// 编辑修改
        /// </summary>
        protected void EditProductDetails(string c_id, string title, string imgurl, string bus_name, string rp, string price, string links, string content, string Publisher, string sort, string Sales, string id)
        {
            // Rewrites every column of the product with that id, and also stamps Modif with
            // Session["PID"] and M_time with the database time.
            if (Fun.update("update ProductDetails set c_id=" + Fun.SafetyTest(c_id) + ",title='" + Fun.SafetyTest(title) + "',imgurl='" + Fun.SafetyTest(imgurl) + "',bus_name='" + Fun.SafetyTest(bus_name) + "',rp='" + Fun.SafetyTest(rp) + "',price='" + Fun.SafetyTest(price) + "',links='" + Fun.SafetyTest(links) + "',content='" + Fun.SafetyTest(content) + "',Sales=" + Fun.SafetyTest(Sales) + ",sort=" + Fun.SafetyTest(sort) + ",Publisher='" + Fun.SafetyTest(Publisher) + "',Modif='" + Session["PID"] + "',M_time=GETDATE() where id='" + Fun.SafetyTest(id) + "'"))
            {
                Fun.AlertAndRedirect(this.Page, "修改成功!", "ProductDetails.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "修改失败，刷新后再试！");
            }
        }

        /// <summary>
        /// 新闻添加
        /// </summary>
        /// <param name="c_id">分类ID</param>
        /// <param name="title">标题</param>
        /// <param name="keyword">关键词</param>
        /// <param name="Content">内容</param>
        /// <param name="Publisher">发布者</param>
        protected void InsertNews(string c_id, string title, string keyword, string Content, string Publisher, string type)
        {
            // Fun.RssCreate is called only after a successful insert, before the alert and
            // redirect; a failed insert skips it.
            if (Fun.insert("insert into News(c_id,title,keyword,Content,Publisher,type) values(" + Fun.SafetyTest(c_id) + ",'" + Fun.SafetyTest(title) + "','" + Fun.SafetyTest(keyword) + "','" + Fun.SafetyTest(Content) + "','" + Fun.SafetyTest(Publisher) + "','" + Fun.SafetyTest(type) + "')"))
            {
                Fun.RssCreate();
                Fun.AlertAndRedirect(this.Page, "添加成功！", "News.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "添加失败，刷新后重试！");
            }
        }
        /// <summary>
        /// 修改新闻
        /// </summary>
        protected void EditNews(string c_id, string title, string keyword, string Content, string Publisher, string id, string type)
        {
            // Unlike EditProductDetails, this does not set Modif or M_time, and it does not call
            // RssCreate after the change.
            if (Fun.update("update News set c_id=" + Fun.SafetyTest(c_id) + ",title='" + Fun.SafetyTest(title) + "',keyword='" + Fun.SafetyTest(keyword) + "',Content='" + Fun.SafetyTest(Content) + "',Publisher='" + Fun.SafetyTest(Publisher) + "',type='" + Fun.SafetyTest(type) + "' where id='" + Fun.SafetyTest(id) + "'"))
            {
                Fun.AlertAndRedirect(this.Page, "修改成功！", "News.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "修改失败，刷新后重试！");
            }
        }

        /// <summary>
        /// 置顶设置
        /// </summary>
        protected string T(bool t)
        {
            // Chooses the label for a toggle action: "取消" when t is true, otherwise "置顶".
            string T = "置顶";
            if (t)
            {
                T = "取消";
            }
            return T;
        }

        protected void SetTop(string Table, string ID)
        {
            // T=~T flips the bit column in a single statement, so calling this twice restores the
            // original value. No message is shown when the update reports failure.
            if (Fun.update("update " + Table + " set T=~T where id='" + Fun.SafetyTest(ID) + "'"))
            {
                Fun.Alert(this.Page, "设置成功！");
            }
        }
        /// <summary>
        /// 用户名检测
        /// </summary>
        protected bool BoolAdmin(string Pid)
        {
            // Counts adminin rows with that name, deleted ones included. It returns true only when
            // the count is zero, so true means the name is not yet taken.
            if (Convert.ToInt32(Fun.ExecuteScalarsql("select COUNT(*) from adminin where name='" + Fun.SafetyTest(Pid) + "'")) > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 添加管理员
        /// </summary>
        protected void InsertAdmin(string name, string typ, string pwd)
        {
            // Only the output of HashPassword is stored. login later passes that stored value,
            // together with the typed password, to CheckPassword.
            if (Fun.insert("insert into adminin(name,typ,pwd) values('" + Fun.SafetyTest(name) + "','" + Fun.SafetyTest(typ) + "','" + Funtion.Funtion.HashPassword(pwd) + "')"))
            {
                Fun.AlertAndRedirect(this.Page, "添加成功！", "Adminin.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "添加失败，刷新后再试！");
            }
        }
        /// <summary>
        /// 修改管理员
        /// </summary>
        protected void EditAdmin(string pwd, string typ, string id)
        {
            // Replaces both the password hash and typ of the row with that id, and then redirects
            // to Adminin.aspx.
            if (Fun.update("update adminin set pwd='" + Funtion.Funtion.HashPassword(pwd) + "',typ='" + Fun.SafetyTest(typ) + "' where id='" + Fun.SafetyTest(id) + "'"))
            {
                Fun.AlertAndRedirect(this.Page, "修改成功！", "Adminin.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "修改失败，刷新后再试！");
            }
        }
        protected void EditAdmin(string pwd, string name)
        {
            // Finds the admin by name rather than id and changes only the password, then redirects
            // to right.aspx.
            if (Fun.update("update adminin set pwd='" + Funtion.Funtion.HashPassword(pwd) + "' where name='" + Fun.SafetyTest(name) + "'"))
            {
                Fun.AlertAndRedirect(this.Page, "密码修改成功！", "right.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "修改失败，刷新后再试！");
            }
        }

        /// <summary>
        /// 广告设置
        /// </summary>
        protected void InsertAdvertis(string c_id, string type, string title, string imgurl, string links)
        {
            // c_id goes in unquoted and must be numeric text; the remaining values are quoted.
            if (Fun.insert("insert into Advertis(c_id,type,title,imgurl,links) values(" + Fun.SafetyTest(c_id) + ",'" + Fun.SafetyTest(type) + "','" + Fun.SafetyTest(title) + "','" + Fun.SafetyTest(imgurl) + "','" + Fun.SafetyTest(links) + "')"))
            {
                Fun.AlertAndRedirect(this.Page, "添加成功！", "AdvertisSettings.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "添加失败，刷新后重试！");
            }
        }
        /// <summary>
        /// 广告修改
        /// </summary>
        protected void EditAdvertis(string c_id, string type, string title, string imgurl, string links, string id)
        {
            // Also stamps Modif with Session["PID"] and M_time with the database time.
            if (Fun.update("update Advertis set c_id=" + Fun.SafetyTest(c_id) + ",type='" + Fun.SafetyTest(type) + "',title='" + Fun.SafetyTest(title) + "',imgurl='" + Fun.SafetyTest(imgurl) + "',links='" + Fun.SafetyTest(links) + "',Modif='" + Session["PID"] + "',M_time=GETDATE() where id='" + Fun.SafetyTest(id) + "'"))
            {
                Fun.AlertAndRedirect(this.Page, "修改！", "AdvertisSettings.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "修改失败，请刷新后重试");
            }
        }
        /// <summary>
        /// 友情链接添加
        /// </summary>
        protected void InsetLink(string title, string imgurl, string link)
        {
            // Adds a row to Links, whose columns match the properties of the Links class.
            if (Fun.insert("insert into Links(title,imgurl,link) values('" + Fun.SafetyTest(title) + "','" + Fun.SafetyTest(imgurl) + "','" + Fun.SafetyTest(link) + "')"))
            {
                Fun.AlertAndRedirect(this.Page, "添加成功！", "Links.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "添加失败，刷新后重试！");
            }
        }
        /// <summary>
        /// 友情链接修改
        /// </summary>
        protected void EditLink(string title, string imgurl, string link, string id)
        {
            if (Fun.update("update Links set title='" + Fun.SafetyTest(title) + "',imgurl='" + Fun.SafetyTest(imgurl) + "',link='" + Fun.SafetyTest(link) + "' where id='" + Fun.SafetyTest(id) + "'"))
            {
                Fun.AlertAndRedirect(this.Page, "修改成功！", "Links.aspx");
            }
            else
            {
                Fun.Alert(this.Page, "修改失败，刷新以后再试！");
            }
        }
        /// <summary>
        /// 回收站删除
        /// </summary>
        protected void Delclear(string id)
        {
            try
            {
                // Reads the recycle entry, deletes the image file mapped from its imgurl if it
                // exists, then hard-deletes the source row named by tabl and D_id, and finally
                // removes the entry itself. An id with no entry makes Rows[0] throw, which the
                // empty catch swallows, so nothing is removed and no message is shown.
                DT = Fun.Getdatatable("select imgurl,tabl,D_id from RecycleBin where id='" + Fun.SafetyTest(id) + "'");
                if (DT.Rows[0]["imgurl"] != null)
                {
                    // Server.MapPath turns the stored site path into a disk path before the
                    // existence check.
                    string filename = Server.MapPath(DT.Rows[0]["imgurl"].ToString());
                    if (System.IO.File.Exists(filename))
                    {
                        System.IO.File.Delete(filename);
                    }
                }
                // The order is file, then source row, then recycle entry; an exception at any step
                // leaves the later steps undone.
                Fun.delete("delete from " + DT.Rows[0]["tabl"] + " where id='" + DT.Rows[0]["D_id"] + "'");
                Fun.delete("delete from RecycleBin where id='" + Fun.SafetyTest(id) + "'");
            }
            catch { }
        }
        /// <summary>
        /// 恢复数据
        /// </summary>
        protected void Recoverys(string id)
        {
            try
            {
                DT = Fun.Getdatatable("select imgurl,tabl,D_id from RecycleBin where id='" + Fun.SafetyTest(id) + "'");
                if (DT.Rows.Count > 0)
                {
                    // Sets del=0 on the source row only when the recycle entry exists, then
                    // deletes the entry in either case.
                    Fun.update("update " + DT.Rows[0]["tabl"] + " set del=0 where id='" + DT.Rows[0]["D_id"] + "'");
                }
                Fun.delete("delete from RecycleBin where id='" + Fun.SafetyTest(id) + "'");
            }
            catch { }
            finally
            {
                // The finally block runs on every path, so this alert appears even when an
                // exception was caught above.
                Fun.Alert(this.Page, "恢复成功！");
            }
        }

        /// <summary>
        /// 分享商品添加
        /// </summary>
        protected void ShareInsert(string title, string typ, string content)
        {
            // Saves the share with the visitor address from Fun.GetIP, then redirects to the site
            // root on success.
            if (Fun.insert("insert into Share(title,typ,content,ShIp) values('" + Fun.SafetyTest(title) + "','" + Fun.SafetyTest(typ) + "','" + Fun.SafetyTest(content) + "','" + Fun.GetIP() + "')"))
            {
                Fun.AlertAndRedirect(this.Page, "分享成功，感谢您的分享！", "/");
            }
            else
            {
                Fun.Alert(this.Page, "分享失败，请刷新后试试！");
            }
        }
        /// <summary>
        /// 数据检测
        /// </summary>
        protected bool ShareBool(string title, string content)
        {
            // Returns false when any share has the same title or content containing the given text
            // through LIKE '%...%'. For example, an empty content gives LIKE '%%', which matches
            // every share with non-null content, so the result is false whenever such a share
            // exists.
            if (Convert.ToInt32(Fun.ExecuteScalarsql("select count(*) from Share where title='" + Fun.SafetyTest(title) + "' or content like '%" + Fun.SafetyTest(content) + "%'")) > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

    }
}
