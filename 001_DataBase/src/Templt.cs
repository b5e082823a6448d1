using System;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;

namespace DataBase
{
    /// <summary>
    /// ShowPage keeps one instance in its Tem field, so the templates are read once for each
    /// ShowPage instance.
    /// </summary>
    public class Templt
    {
        /// <summary>
        /// Used by the constructor to read the template files.
        /// </summary>
        Funtion.Funtion Fun = new Funtion.Funtion();
        /// <summary>
        /// Section template; ShowPage renders it only when it contains {Temp_about} past its first
        /// character.
        /// </summary>
        private String tempitem = "";
        private String id = "";
        /// <summary>
        /// 底部模版
        /// </summary>
        private String temp_foot = "";
        /// <summary>
        /// 底部模版Li
        /// </summary>
        private String temp_foot_li = "";
        /// <summary>
        /// 推荐商品模板
        /// </summary>
        private String temp_Goods = "";
        /// <summary>
        /// 最新文章模板
        /// </summary>
        private String temp_li = "";
        /// <summary>
        /// 最新文章模板New图片
        /// </summary>
        private String temp_newimg = "";
        /// <summary>
        /// 文章列表首页模板
        /// </summary>
        private String temp_list_page = "";
        /// <summary>
        /// 文章列表首页LI模板
        /// </summary>
        private String temp_list_li = "";
        /// <summary>
        /// 分页模版
        /// </summary>
        private String temp_page_up = "";
        /// <summary>
        /// 分页模版上一页隐藏
        /// </summary>
        private String temp_page_up1 = "";
        /// <summary>
        /// 分页模版下一页模板
        /// </summary>
        private String temp_page_next = "";
        /// <summary>
        /// 分页模板下一页隐藏模板
        /// </summary>
        private String temp_page_next1 = "";
        /// <summary>
        /// 其他文章列表内容
        /// </summary>
        private String temp_list_page_other = "";
        /// <summary>
        /// 分类文章列表内容
        /// </summary>
        private String temp_list_page_type = "";
        /// <summary>
        /// 文章内容页
        /// </summary>
        private String temp_new_show = "";
        /// <summary>
        /// 版权所有
        /// </summary>
        private String bq = "Copyright©  <a href=\"http://www.sample-site.example\" target=\"_blank\">www.sample-site.example</a>,All rights reserved<br />示例站点 版权所有";
        /// <summary>
        /// Paths are rooted at the site. Each template gets one Fun.Readtemp call, and the results
        /// are kept for the instance's lifetime with no reload.
        /// </summary>
        public Templt()
        {
            // PageTemplt.htm is the section page template, exposed as TempItem.
            tempitem = Fun.Readtemp("/Templates/PageTemplt.htm");
            temp_foot = Fun.Readtemp("/Templates/Temp_Foot.htm");
            temp_foot_li = Fun.Readtemp("/Templates/Temp_foot_li.htm");
            temp_Goods = Fun.Readtemp("/Templates/Temp_Goods.htm");
            temp_li = Fun.Readtemp("/Templates/Temp_li.htm");
            temp_newimg = Fun.Readtemp("/Templates/Temp_NewImg.htm");
            temp_list_page = Fun.Readtemp("/Templates/Temp_list_page.htm");
            temp_list_li = Fun.Readtemp("/Templates/Temp_list_li.htm");
            temp_page_up = Fun.Readtemp("/Templates/Temp_page_up.htm");
            temp_page_up1 = Fun.Readtemp("/Templates/Temp_page_up1.htm");
            // Temp_page_Next.htm and Temp_page_Next1.htm are the active and inactive next-page
            // blocks; the two up files form the same pair for the previous page.
            temp_page_next = Fun.Readtemp("/Templates/Temp_page_Next.htm");
            temp_page_next1 = Fun.Readtemp("/Templates/Temp_page_Next1.htm");
            temp_list_page_other = Fun.Readtemp("/Templates/Temp_list_page_other.htm");
            temp_list_page_type = Fun.Readtemp("/Templates/Temp_list_page_type.htm");
            // Temp_New_show.htm is the article page template, exposed as Temp_New_Show.
            temp_new_show = Fun.Readtemp("/Templates/Temp_New_show.htm");
        }
        /// <summary>
        /// 文章内容页
        /// </summary>
        public String Temp_New_Show
        {
            get { return temp_new_show; }
        }
        
        /// <summary>
        /// 分类文章列表内容
        /// </summary>
        public String Temp_list_page_type
        {
            get { return temp_list_page_type; }
        }
        /// <summary>
        /// 其他文章列表内容
        /// </summary>
        public String Temp_list_page_other
        {
            get { return temp_list_page_other; }
        }
        /// <summary>
        /// 分页模板下一页隐藏模板
        /// </summary>
        public String Temp_page_Next1
        {
            // Appended on the last page; ShowPage fills its {LastPage} with the bare page count.
            get { return temp_page_next1; }
        }
        /// <summary>
        /// 分页模版下一页模板
        /// </summary>
        public String Temp_page_Next
        {
            get { return temp_page_next; }
        }
        /// <summary>
        /// 分页模版上一页隐藏
        /// </summary>
        public String Temp_page_up1
        {
            // Appended on page 1 with no replacements.
            get { return temp_page_up1; }
        }
        /// <summary>
        /// 分页模版上一页模板
        /// </summary>
        public String Temp_page_up
        {
            get { return temp_page_up; }
        }
        /// <summary>
        /// 文章列表首页LI模板
        /// </summary>
        public String Temp_list_li
        {
            // Row template for the three article-list helpers, with the markers Text.Titel,
            // Text.AddTime and {Url_Show}.
            get { return temp_list_li; }
        }
        /// <summary>
        /// 文章列表首页模板
        /// </summary>
        public String Temp_list_page
        {
            get { return temp_list_page; }
        }
        /// <summary>
        /// 版权所有
        /// </summary>
        public String BQ
        {
            // Fixed markup; ShowPage appends Cla.Statistics to it when filling {Temp_about}.
            get { return bq; }
        }
        /// <summary>
        /// 最新文章模板New图片
        /// </summary>
        public String Temp_NewImg
        {
            // ShowPage inserts this for articles added within the last five days and an empty
            // string otherwise.
            get { return temp_newimg; }
        }
        /// <summary>
        /// 最新文章模板
        /// </summary>
        public String Temp_li
        {
            get { return temp_li; }
        }
        /// <summary>
        /// 推荐商品模板
        /// </summary>
        public String Temp_Goods
        {
            get { return temp_Goods; }
        }
        /// <summary>
        /// 底部模版Li
        /// </summary>
        public String Temp_Foot_li
        {
            get { return temp_foot_li; }
        }
        /// <summary>
        /// 底部模版
        /// </summary>
        public String Temp_Foot
        {
            // Footer wrapper; ShowPage.Links fills its {Temp_link} marker with Temp_Foot_li rows.
            get { return temp_foot; }
        }
        /// <summary>
        /// 栏目ID
        /// </summary>
        public String Id
        {
            // The only writable member; ShowPage sets it from the request before the advert and
            // related-article lookups.
            set { id = value; }
            get { return id; }
        }
        /// <summary>
        /// 模版内容
        /// </summary>
        public String TempItem 
        {
            get { return tempitem; }
        }
        ~Templt()
        {
          
        }

    }
}
