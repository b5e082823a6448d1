namespace Tantalic3.utility
{
    /// <summary>
    /// 类型转换
    /// </summary>
    public static class TypeConverter
    {
        /// <summary>
        /// 字符串转为bool, 不能转换时返回默认值
        /// </summary>
        public static bool StrToBool(string str, bool defValue)
        {
            bool value;
            return bool.TryParse(str, out value) ? value : defValue;
        }
    }
}
