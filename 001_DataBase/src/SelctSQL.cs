/*
 * Builds SQL text against news, link, product, category and advert tables for web pages, sends it
 * through the shared Fun helper and returns DataTables or scalar strings. Ntext and TaoClas
 * inherit these queries; setting their Id property is what fills every other property. Ntext.Id
 * loads one article row and copies its columns into fields. TaoClas.Id loads one category row
 * unless the id is -1, then reads the site settings file and calls a remote API to fetch a search
 * link. Their other properties hold defaults until Id has been set, so Id must be assigned first.
 */
using System;
using System.Data;
using System.Web;
using System.Xml;
using System.IO;
using System.Collections.Generic;
namespace DataBase
{
    /// <summary>
    /// SelctSQL 的摘要说明
    /// </summary>
    public class SelctSQL:System.Web.UI.Page
    {
        //用来查询语句和执行对应的方法
        protected Funtion.Funtion Fun = new Funtion.Funtion();

        //获取相关文章
        protected System.Data.DataTable GetArticleLike(string id,string c_id)
        {
            // Picks four articles from the same category to show next to the current one, trying
            // to keep the current article near the middle of the list.
            string sql;
            int Count;//统计该类别的documents的数量
            int order;//该document的顺序
            // Both ids are parsed as long with the invariant culture, so a non-numeric value
            // throws a FormatException before any query runs.
            long nid = long.Parse(id.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            long cid = long.Parse(c_id.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            // Default choice: the four newest articles in the category, leaving out the current
            // one. It is used when the category is small or the article is near the front.
            sql = "select top 4 * from News where del=0 and c_id=" + cid + " and id not in(" + nid + ") order by Addtime desc,id desc";
            // Count is the number of undeleted articles in the category. The following query makes
            // order the number of category rows whose id is at least the article's id, so it is
            // the article's rank by descending id, where 1 is the highest id.
            Count = Convert.ToInt32(Fun.ExecuteScalarsql("select count(*) from News where del=0 and c_id=" + cid ));
            //当该id的document不在前4个中的
            order = Convert.ToInt32(Fun.ExecuteScalarsql("select pid=(select count(*) from (select * from News where del=0 and c_id=" + cid + " )as t3 where News.id<=t3.id),id from News where del=0 and c_id=" + cid + " and id=" + nid + "  order by Addtime desc,id desc"));
            // For a category with more than five articles and a rank of 5 or more, the newest
            // order-3 rows are skipped. Example: Count=10 and order=6 skip 3 rows, take rows 4 to
            // 7, and drop the article itself. That leaves rows 4, 5, 7 and 8 when id order matches
            // Addtime order.
            if (Count > 5 && order >= 5)
            {
                //选择前4个document
                sql = "select top 4 * from News where del=0 and c_id=" + cid + "  and id not in (" + nid + ") and id not in(select top " + (order - 3) + " id from News where del=0 and c_id=" + cid + " order by Addtime desc,id desc) order by Addtime desc,id desc";
                //当该document在倒数第二个document
                if (Count - order < 2)
                {
                    //选择前4个document
                    sql = "select top 4 * from News where del=0 and c_id=" + cid + "  and id not in (" + nid + ") and id not in(select top " + (order - 3 - (2 - (Count - order))) + " id from News where del=0 and c_id=" + cid + " order by Addtime desc,id desc) order by Addtime desc,id desc";
                }
            }
            // When Count-order is below 2, the article is last or second to last, and the skip
            // shrinks by 2-(Count-order). Example: Count=10 and order=10 skip 5 and return rows 6
            // to 9. With order=9 the skip is also 5, returning rows 6, 7, 8 and 10.
            return Fun.Getdatatable(sql);
        }

        //根据id获取相应的文章
        protected System.Data.DataTable GetText(string id) 
        {
            // Returns every column of the single article with this id. Ntext.Id depends on the
            // column names it returns.
            return Fun.Getdatatable("select * from News where id='" + Fun.SafetyTest(id) + "'");
         }

        //分页获取类别信息
        protected System.Data.DataTable GetTypelist(int PageSize, int page, int c_id)
        {
            // Pages below 1 become page 1, so the inner query skips zero rows.
            if (page < 1)
            {
                page = 1;
            }
            string sql;
            // Paging by exclusion: the inner query takes the ids of the first (page-1)*PageSize
            // rows in the same order, and the outer query returns the next PageSize rows. Example:
            // PageSize=10 and page=3 skip 20 rows and return rows 21 to 30.
            sql = "select top " + PageSize + " * from News where del=0 and type='分类文章' and c_id='" + c_id + "' and id not in(select top " + (page - 1) * PageSize + " id from News where del=0 and type='分类文章' and c_id='" + c_id + "' order by Addtime desc,id desc) order by Addtime desc,id desc";
                return Fun.Getdatatable(sql);
        }

        //分页获取其他类别信息
        protected System.Data.DataTable GetOtherlist(int PageSize, int page)
        {
            if (page < 1)
            {
                page = 1;
            }
            string sql;
            // Uses the same skip-and-take paging as GetTypelist, filtered only by a fixed type
            // literal and not by category.
            sql = "select top " + PageSize + " * from News where del=0 and type='其他文章' and id not in(select top " + (page - 1) * PageSize + " id from News where del=0 and type='其他文章' order by Addtime desc,id desc) order by Addtime desc,id desc";
            return Fun.Getdatatable(sql);
        }

        //分页获取全部类别信息
        protected System.Data.DataTable GetAllList(int PageSize, int page)
        {
            if (page < 1)
            {
                page = 1;
            }
            string sql;
            // Uses the same paging over all undeleted articles, with no type or category filter.
            sql = "select top " + PageSize + " * from News where del=0 and id not in(select top " + (page - 1) * PageSize + " id from News where del=0 order by Addtime desc,id desc) order by Addtime desc,id desc";
            return Fun.Getdatatable(sql);
        }

        //友情链接
        protected System.Data.DataTable GetLinks()
        {
            // Returns every undeleted link in id order.
            return Fun.Getdatatable("select * from Links where del=0 order by id");
        }

        //获取类别下按排序的商品
        protected System.Data.DataTable GetGoods(string id,int top)
        {
            // Returns at most top products of the category, lowest sort value first, and among
            // equal sort values the highest id first.
            return Fun.Getdatatable("select top " + top + " * from ProductDetails where del=0 and c_id='" + Fun.SafetyTest(id) + "' order by sort asc,id desc");
        }

        //获取类别信息
        protected System.Data.DataTable GetCla(string id)
        {
            // Returns the category row with this id. TaoClas.Id reads its name, title,
            // Introduction, sort, keyword and Descrip columns.
            return Fun.Getdatatable("select  * from CategoryProducts where id='" + Fun.SafetyTest(id) + "'");
        }

        //获取广告
        protected System.Data.DataTable GetAdvertis(string id)
        {
            // Returns only the newest undeleted advert for the category.
            return Fun.Getdatatable("select top 1 * from Advertis where del=0 and c_id='" + Fun.SafetyTest(id) + "' order by Addtime desc,id desc");
        }
        //获取其他文章
        protected System.Data.DataTable GetQtNew()
        {         
            // Each of these three queries returns at most twelve rows, newest first, with id
            // descending as the tie-breaker.
            return Fun.Getdatatable("select top 12 * from news where del=0 and type='其他文章' order by Addtime desc,id desc");
        }

        //获取该类别的分类文章
        protected System.Data.DataTable GetRelaNow(string id)
        {
            return Fun.Getdatatable("select top 12 * from news where del=0 and c_id='" + Fun.SafetyTest(id) + "'and type='分类文章' order by Addtime desc,id desc");
        }

        //获取最新的文章
        protected System.Data.DataTable GetNowNew()
        {
            return Fun.Getdatatable("select top 12 * from news where del=0 order by Addtime desc,id desc");
        }

        //获取导航条的ID
        protected string CateID()
        {
            // Takes the first undeleted category by sort order. The scalar comes back as a string.
            string id = Fun.ExecuteScalarsql("select top 1 id from CategoryProducts where del=0 order by sort asc,id desc");
            // An empty result means there is no category, and the method returns "-1". TaoClas.Id
            // treats -1 as "skip the category lookup".
            if (id != "")
            {
                return id;
            }
            return "-1";
        }

        //获取导航栏
        protected System.Data.DataTable GetMenu()
        {
            // Returns only id and name for the menu, in the same order that CateID uses.
            return Fun.Getdatatable("select  id,name from CategoryProducts where del=0 order by sort asc,id desc");
        }
    }

    /// <summary>
    /// Ntext 的摘要说明
    /// </summary>
    public class Ntext : SelctSQL
    {
        /// <summary>
        /// The article id. Assigning it through Id triggers the database load.
        /// </summary>
        private string id;
        public string Id
        {
            get { return id; }
            set
            {
                id = value;
                // Loads the article row. Every property below is filled from it, so reading them
                // before Id is set gives default values.
                Dt = GetText(id.ToString());
                if (Dt.Rows.Count == 0)
                {
                    // When no row matches, the response is cleared and ended with status 404. The
                    // column reads below expect a row to exist.
                    HttpContext.Current.Response.Clear();
                    HttpContext.Current.Response.StatusCode = 404;
                    HttpContext.Current.Response.End();
                }
                // Convert.ToInt32 and Convert.ToDateTime throw if c_id or Addtime hold values they
                // cannot convert.
                c_id =Convert.ToInt32(Dt.Rows[0]["c_id"]);
                title = Dt.Rows[0]["title"].ToString();
                type = Dt.Rows[0]["type"].ToString();
                content = Dt.Rows[0]["Content"].ToString();
                publish = Dt.Rows[0]["Publisher"].ToString();
                Addtime = Convert.ToDateTime(Dt.Rows[0]["Addtime"]);
                keyword = Dt.Rows[0]["keyword"].ToString();
            }
        }
        //主要关键字
        private string keyword;

        public string KeyWord
        {
            get { return keyword; }
            set { keyword = value; }
        }
        //类别id
        private int c_id;
        public int C_ID
        {
            get { return c_id; }
            set { c_id = value; }
        }
        //文章标题
        private string title;
        public string Titl
        {
            get { return title; }
            set { title = value; }
        }

        //类型
        private string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        //文章内容
        private string content;
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        //作者
        private string publish;
        public string Publish
        {
            get { return publish; }
            set { publish = value; }
        }

        //发表日期
        private DateTime Addtime;
        public DateTime AddTime
        {
            get { return Addtime; }
            set { Addtime = Convert.ToDateTime(value); }
        }

        //新旧
        private bool n;
        public bool N
        {
            get {
                   return n;
                }
            set { 
                // The assigned value is not used. The flag is computed from Addtime and the
                // current time, so set N only after Id or AddTime has been set. Example: an
                // Addtime two days ago plus three days lies in the future, so n becomes true. An
                // Addtime four days ago gives false.
                if(DateTime.Now<Addtime.AddDays(3))
                {
                n=true;
                }
                else
                {
                    n=false;
                }
            }
        }
        //将根据id查询到的对应文章记录放到DataTable类的对象里面
        private  System.Data.DataTable Dt = new System.Data.DataTable();
    }

    /// <summary>
    /// TaoClas 的摘要说明
    /// </summary>
    public class TaoClas : SelctSQL
    {
        //id
        private int id = 0;
        //商品查询的分类
        public string Tao_Sort
        {
            get { return tao_sort; }
        }

        public string Start_credit
        {
            get { return start_credit; }
        }
        public string Start_price
        {
            get {
                return start_price;
            }
        }
        //佣金比例下限
        public string Start_commissionRate
        {
            get { return start_commissionRate; }
        }
        //obj的淘宝账号
        public string Nick
        {
            get { return nick; }
        }
        //appSecret
        public string AppSecret
        {
            get { return appsecret; }
        }
        //AppKey
        public string AppKey
        {
            get { return appkey; }
        }
        //统计代码
        public string Statistics
        {
            get { return statistics; }
        }
        //获取网站的后缀
        public string Suf
        {
            get { return suff; }
        }
        //网站名称
        public string T_Name
        {
            get { return t_name; }
            set { t_name = value; }
        }
        /// <summary>
        /// Config fields start empty and are filled only by SetConfig, which runs inside the Id
        /// setter.
        /// </summary>
        private string tao_sort = string.Empty;
        private string start_credit = string.Empty;
        private string start_price = string.Empty;
        private string start_commissionRate = string.Empty;
        private string nick = string.Empty;
        private string appsecret = string.Empty;
        private string appkey = string.Empty;
        private string statistics = string.Empty;
        private string suff = string.Empty;
        private string t_name = string.Empty;
        //获取网站的配置信息
        private void SetConfig()
        {
            // The resolver is set to null, so the document loads without resolving any external
            // resources it references.
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            // Reads Settings.config from the web root of the current request, so it needs an
            // active HttpContext.
            string Path = System.Web.HttpContext.Current.Server.MapPath("/Settings.config");
            xml.Load(Path);
            // Every node read here must exist. A missing one makes SelectSingleNode return null,
            // and the InnerText read then throws.
            statistics = xml.SelectSingleNode("/setting/Statistics").InnerText.ToString();//统计代码
            t_name = xml.SelectSingleNode("/setting/name").InnerText.ToString();//名称
            suff = xml.SelectSingleNode("/setting/suf").InnerText.ToString();//后缀
            appkey = xml.SelectSingleNode("/setting/appkey").InnerText.ToString();//API的appkey
            appsecret = xml.SelectSingleNode("/setting/appsecret").InnerText.ToString();//API的appsecret
            nick = xml.SelectSingleNode("/setting/nick").InnerText.ToString();//OBJ淘宝账号
            start_commissionRate = xml.SelectSingleNode("/setting/start_commissionRate").InnerText.ToString();//佣金比例下线
            start_price = xml.SelectSingleNode("/setting/start_price").InnerText.ToString();//价格上线
            start_credit = xml.SelectSingleNode("/setting/start_credit").InnerText.ToString();//淘宝卖家等级下线
            tao_sort = xml.SelectSingleNode("/setting/sort").InnerText.ToString();//默认搜索排序方式
        }


        public int Id
        {
            get { return id; }
            set
            {
                // Setting Id does the whole load: the category row, then the config, then the
                // remote call.
                id = value;
                //如果淘宝类别id不等于-1的时候
                if (id != -1)
                {
                    // Runs only for ids other than -1. For -1, name and the other category fields
                    // keep their current values, which start empty.
                    Dt = GetCla(id.ToString());
                    if (Dt.Rows.Count == 0)
                    {
                        HttpContext.Current.Response.Clear();
                        HttpContext.Current.Response.StatusCode = 404;
                        HttpContext.Current.Response.End();
                    }
                    name = Dt.Rows[0]["name"].ToString();//类别名称  
                    title = Dt.Rows[0]["title"].ToString();//titl自定义
                    introduction = Dt.Rows[0]["Introduction"].ToString();//类别介绍 
                    sort = Convert.ToInt32(Dt.Rows[0]["sort"]);//分类的排序
                    keyword = Dt.Rows[0]["keyword"].ToString();//KeyWord
                    descitp = Dt.Rows[0]["Descrip"].ToString();//Descrip
                }
                // SetConfig runs on every assignment to Id, including -1, so appkey, appsecret and
                // nick are filled before the remote call.
                SetConfig();
                //设置传给淘宝客API的参数
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The query term is the category name, so for id -1 it is the default empty
                // string.
                dic.Add("q", name);//这是必填的
                dic.Add("nick", nick);//这是非必填的
                // The call sends the appkey and appsecret read from config, the method name, an
                // empty string argument and the two parameters.
                string result = Fun.Post("http://gw.api.taobao.com/router/rest", appkey, appsecret, "taobao.taobaoke.listurl.get", "", dic);//调用淘宝的API
                XmlDocument XMLResult = new XmlDocument();
                XMLResult.XmlResolver = null;
                // LoadXml throws if the reply is not well-formed XML.
                XMLResult.LoadXml(result);//将string转换成xml
                // The link is updated only when the reply holds a keyword_click_url node.
                // Otherwise searchlinks keeps its earlier value, which starts empty.
                if (XMLResult.SelectSingleNode("/taobaoke_listurl_get_response/taobaoke_item/keyword_click_url") != null)
                {
                    searchlinks = XMLResult.SelectSingleNode("/taobaoke_listurl_get_response/taobaoke_item/keyword_click_url").InnerText.ToString();//推广连接
                }
                 
            }
        }
        //类别名称
        private string name = string.Empty;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        //自定义的标题
        private string title = string.Empty;
        //搜索链接
        private string searchlinks = string.Empty;
        //介绍
        private string introduction = string.Empty;
        /// <summary>
        /// Titl returns the category's title column, not its name.
        /// </summary>
        public string Titl
        {
            get { return title; }
            set { title = value; }
        }
        //链接
        public string Searchliks
        {
            get { return searchlinks; }
            set { searchlinks = value; }
        }
        //介绍
        public string Introduction
        {
            get { return introduction; }
            set { introduction = value; }
        }
        //分类的排序
        private int sort = 0;
        public int Sort
        {
            get { return sort; }
            set { sort = value; }
        }
        //关键字
        private string keyword = string.Empty;
        public string KeyWord
        {
            get { return keyword; }
            set { keyword = value; }
        }
        //简介
        private string descitp = string.Empty;
        public string Descrip
        {
            get { return descitp; }
            set { descitp = value; }
        }
        //用来保存所有属性的表
        private System.Data.DataTable Dt = new System.Data.DataTable();
    }
}
