/*
 * Chinese labels for the data types. DataTypes lists all eight in display order, which differs
 * from the declaration order.
 */
namespace etier.util
{
	public struct DataType
	{
		public const string INTEGER = "整数类型";
		public const string BOOL = "是否类型";
		public const string STRING = "字符串类型";
		public const string CHAR = "字符类型";
		public const string TYPENAME = "小类类型";
        public const string DECIMAL = "数字类型";
        public const string DATE = "日期类型";
        public const string DATETIME ="时间类型";

        public static readonly string[] DataTypes = {INTEGER, DECIMAL, STRING, CHAR, DATE, DATETIME,BOOL,TYPENAME};
    }
}
