/*
 * Names the thirteen columns that describe a database column. These cover its id, owning object
 * id, name and Chinese name, data type and length, kind name, default value, key flag,
 * description, the two dates and the manager. They appear as constants and as an ordered array,
 * with a second struct of Chinese captions in the same order.
 */
namespace etier.business.bi
{
	#region 定义英文字段名
	//定义英文字段名
	public struct DBColumnEnColumn
	{
		public const string DBCOLUMNID = "dbcolumnid";
		public const string DBOBJECTID = "dbobjectid";
		public const string DBCOLUMNNAME = "dbcolumnname";
		public const string CHINESENAME = "chinesename";
		public const string DATATYPE = "datatype";
		public const string DATALENGTH = "datalength";
		public const string KINDNAME = "kindname";
		public const string DEFAULTVALUE = "defaultvalue";
		public const string ISKEY = "iskey";
		public const string DESCRIPTION = "description";
		public const string BUILDDATE = "builddate";
		public const string CHANGEDATE = "changedate";
		public const string MANAGER = "manager";
		
		public static readonly string[] Columns = 
		{
			"dbcolumnid"
			,"dbobjectid"
			,"dbcolumnname"
			,"chinesename"
			,"datatype"
			,"datalength"
			,"kindname"
			,"defaultvalue"
			,"iskey"
			,"description"
			,"builddate"
			,"changedate"
			,"manager"
		};
	}
	#endregion

	#region 定义中文字段名
	//定义中文字段名
	public struct DBColumnCnColumn
	{
		public const string DBCOLUMNID = "数据库列编号";
		public const string DBOBJECTID = "数据库对象编号";
		public const string DBCOLUMNNAME = "数据库列名称";
		public const string CHINESENAME = "中文名称";
		public const string DATATYPE = "数据库类型";
		public const string DATALENGTH = "数据长度";
		public const string KINDNAME = "大类名称";
		public const string DEFAULTVALUE = "默认值";
		public const string ISKEY = "是否主键";
		public const string DESCRIPTION = "备注";
		public const string BUILDDATE = "创建日期";
		public const string CHANGEDATE = "最后修改日期";
		public const string MANAGER = "管理员";
		
		/// <summary>
		/// Thirteen entries in the English array's order; adding a column to only one of the two
		/// arrays shifts every caption after it.
		/// </summary>
		public static readonly string[] Columns = 
		{
			 "数据库列编号"
			,"数据库对象编号"
			,"数据库列名称"
			,"中文名称"
			,"数据库类型"
			,"数据长度"
			,"大类名称"
			,"默认值"
			,"是否主键"
			,"备注"
			,"创建日期"
			,"最后修改日期"
			,"管理员"
		};
	}
	#endregion
}
