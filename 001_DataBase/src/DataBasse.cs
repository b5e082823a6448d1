/*
 * Reads and changes rows of the imgManagement table through Fun. It lists rows whose del flag is
 * 0, newest id first, and can filter them by a title fragment. It also adds rows, and soft-deletes
 * a row by setting del to 1 before passing its url and title to PageBase.Recycling.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
namespace DataBase
{
    public class DataBasse:System.Web.UI.Page
    {
        protected Funtion.Funtion Fun = new Funtion.Funtion();
        protected DataTable DT = new DataTable();

        public DataTable ImgList()
        {
            return Fun.Getdatatable("select * from imgManagement where del=0 order by id desc");
        }
        /// <summary>
        /// 搜索图片
        /// </summary>
        public DataTable ImgList(String name)
        {
            return Fun.Getdatatable("select * from imgManagement where del=0 and title like '%"+Fun.SafetyTest(name)+"%' order by id desc");
        }
        /// <summary>
        /// 删除图片，放入回收站
        /// </summary>
        public void delImg(String id)
        {
            // The flag is set first. The two selects that follow have no del filter, so they still
            // find the row and pass its imgurl and title on to Recycling.
            Fun.update("update imgManagement set del=1 where id='" + Fun.SafetyTest(id) + "'");
            PageBase bas = new PageBase();
            bas.Recycling("imgManagement", id, "图片管理",
                Fun.ExecuteScalarsql("select imgurl from imgManagement where id='" + Fun.SafetyTest(id) + "'"),
                Fun.ExecuteScalarsql("select title from imgManagement where id='" + Fun.SafetyTest(id) + "'"));
        }
        /// <summary>
        /// 添加图片
        /// </summary>
        public Boolean inserimg(String name, String url,String title)
        {
            return Fun.insert("insert into imgManagement(title,imgurl,alt) values('" + Fun.SafetyTest(name) + "','" + Fun.SafetyTest(url) + "','" + Fun.SafetyTest(title) + "')");
        }
    }
}
