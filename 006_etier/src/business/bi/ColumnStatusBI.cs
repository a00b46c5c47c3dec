/*
 * Holds only column-name structs for column status records: table name, user id, column index,
 * status and width. The second struct, which elsewhere carries Chinese captions, here repeats the
 * same lowercase database names. Captions taken from it therefore read the same as the raw column
 * names.
 */
namespace etier.business.bi
{
	#region 定义英文字段名
	//定义英文字段名
	public struct ColumnStatusEnColumn
	{
		public const string COLUMNSTATUSID = "columnstatusid";
		public const string TABLENAME = "tablename";
		public const string USERID = "userid";
		public const string COLUMNINDEX = "columnindex";
		public const string COLUMNSTATUS = "columnstatus";
		public const string COLUMNWIDTH = "columnwidth";
		
		public static readonly string[] Columns = 
		{
			"columnstatusid"
			,"tablename"
			,"userid"
			,"columnindex"
			,"columnstatus"
			,"columnwidth"
		};
	}
	#endregion

	#region 定义中文字段名
	//定义中文字段名
	public struct ColumnStatusCnColumn
	{
		public const string COLUMNSTATUSID = "columnstatusid";
		public const string TABLENAME = "tablename";
		public const string USERID = "userid";
		public const string COLUMNINDEX = "columnindex";
		public const string COLUMNSTATUS = "columnstatus";
		public const string COLUMNWIDTH = "columnwidth";
		
		public static readonly string[] Columns = 
		{
			 "columnstatusid"
			,"tablename"
			,"userid"
			,"columnindex"
			,"columnstatus"
			,"columnwidth"
		};
	}
	#endregion
}
