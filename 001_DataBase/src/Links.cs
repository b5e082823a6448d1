/*
 * Holds one link entry: an id, a title, an image path and a link address. Each is a plain property
 * over a private field, with no checks or conversion.
 */
using System.Web;

namespace DataBase
{
    public class Links
    {
        /// <summary>
        /// 友情连接数据库
        /// </summary>
        public Links() { }

        /// <summary>
        /// These fields start as 0 or null until set; nothing in the class fills them.
        /// </summary>
        private int id;
        private string title;
        private string imgurl;
        private string link;
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            set { id = value; }
            get { return id; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        /// <summary>
        /// LOGO
        /// </summary>
        public string Imgurl
        {
            set { imgurl = value; }
            get { return imgurl; }
        }
        /// <summary>
        /// 链接地址
        /// </summary>
        public string Link
        {
            set { link = value; }
            get { return link; }
        }
    }
}
