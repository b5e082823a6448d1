/*
 * Holds one product record as plain properties, each reading and writing its own private field
 * with no checks. The exception is RP, whose setter turns a numeric value into a string of HTML
 * img tags, and whose getter returns that markup rather than the number. No property reads
 * another, so the setters can be called in any order. Fields left unset keep their defaults: 0,
 * 0f, false or null.
 */
using System;

namespace DataBase
{
   public class Goods
    { 
        private int id;
        private int c_id;
        private string title;
        private string imgurl;
        private string bus_name;
        private string rp;
        private float price;
        private int sales;
        private string links;
        private string content;
        private bool t;
        /// <summary>
        /// The setter passes the incoming bool through Convert.ToBoolean, so the stored flag is the
        /// value given.
        /// </summary>
        public bool T
        {
            set { t = Convert.ToBoolean(value); }
            get { return t; }
        }
        
        public string Content
        {
            set { content = value; }
            get { return content; }
        }

        public string Links
        {
            set { links = value; }
            get { return links; }
        }
        
        public int Sales
        {
            set { sales = value; }
            get { return sales; }
        }
       
        public float Price
        {
            set { price = value; }
            get { return price; }
        }
        /// <summary>
        /// The number assigned here is not kept. The setter maps it to a run of img tags by range
        /// and stores only that markup, so reading RP gives text ready to place in a page, never
        /// the original value.
        /// </summary>
        public string RP
        {
            set
            {
                int a = 0;
                // Convert.ToInt32 throws on text that is not a whole number, such as "12.5" or
                // "abc", and on values outside the int range; the catch turns each of those into
                // 0. A null string converts to 0 without throwing.
                try { a = Convert.ToInt32(value); }
                catch { a = 0; }
                finally
                {
                    // The ranges below do not overlap, so at most one branch assigns. For a of 0
                    // or below none matches, and rp keeps whatever it held before: null on a new
                    // object, or the previous markup if RP was set earlier. Values from 1 to 255
                    // give an empty string.
                    if (a > 0 && a <= 255) { rp = ""; }
                    if (a > 255 && a <= 500) { rp = "<img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" />"; }
                    // Each higher tier up to 10000 adds one more tag of the first image. For
                    // example, "800" gives a = 800, which falls in the 500 to 1000 range and
                    // yields two tags; "3000" yields four.
                    if (a > 500 && a <= 1000) { rp = "<img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" />"; }
                    if (a > 1000 && a <= 2000) { rp = "<img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" />"; }
                    if (a > 2000 && a <= 5000) { rp = "<img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" />"; }
                    if (a > 5000 && a <= 10000) { rp = "<img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" />"; }
                    // From 10001 the count starts again at one tag of the same image and climbs
                    // back to five tags by 500000.
                    if (a > 10000 && a <= 20000) { rp = "<img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" />"; }
                    if (a > 20000 && a <= 50000) { rp = "<img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" />"; }
                    if (a > 50000 && a <= 100000) { rp = "<img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" />"; }
                    if (a > 100000 && a <= 200000) { rp = "<img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" />"; }
                    if (a > 200000 && a <= 500000) { rp = "<img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/guang.gif\" border=\"0\" />"; }
                    // Above 500000 the tags point to the second image path, again one to five tags
                    // by tier. Anything over 10000000 gets five.
                    if (a > 500000 && a <= 1000000) { rp = "<img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" />"; }
                    if (a > 1000000 && a <= 2000000) { rp = "<img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" />"; }
                    if (a > 2000000 && a <= 5000000) { rp = "<img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" />"; }
                    if (a > 5000000 && a <= 10000000) { rp = "<img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" />"; }
                    if (a > 10000000) { rp = "<img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" /><img class=\"crown\" src=\"/images/pic/huanguan.gif\" border=\"0\" />"; }
                }
            }
            get { return rp; }
        }

        public int ID
        {
            set { id = value; }
            get { return id; }
        }
        public int C_ID
        {
            set { c_id = value; }
            get { return c_id; }
        }
        /// <summary>
        /// Tilet reads and writes the title field.
        /// </summary>
        public string Tilet
        {
            set { title = value; }
            get { return title; }
        }
        public string Imgurl
        {
            set { imgurl = value; }
            get { return imgurl; }
        }
        public string BusName 
        {
            set {bus_name = value; }
            get { return bus_name; }
        }
    }
}
