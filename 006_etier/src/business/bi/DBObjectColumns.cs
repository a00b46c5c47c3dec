/*
 * Names the ten columns of database object records, including system and module ids, type and
 * dates. They appear as constants and as an ordered array. A second struct gives a Chinese caption
 * for each, and the two arrays share length and order. That shared order lets a name and its
 * caption be paired by position.
 */
namespace etier.business.bi
{
	#region 定义英文字段名
	//定义英文字段名
	public struct DBObjectEnColumn
	{
		public const string DBOBJECTID = "dbobjectid";
		public const string SYSTEMID = "systemid";
		public const string MODULEID = "moduleid";
		public const string DBOBJECTNAME = "dbobjectname";
		public const string CHINESENAME = "chinesename";
		public const string DBOBJECTTYPE = "dbobjecttype";
		public const string DESCRIPTION = "description";
		public const string BUILDDATE = "builddate";
		public const string CHANGEDATE = "changedate";
		public const string MANAGER = "manager";
		
		public static readonly string[] Columns = 
		{
			"dbobjectid"
			,"systemid"
			,"moduleid"
			,"dbobjectname"
			,"chinesename"
			,"dbobjecttype"
			,"description"
			,"builddate"
			,"changedate"
			,"manager"
		};
	}
	#endregion

	#region 定义中文字段名
	//定义中文字段名
	public struct DBObjectCnColumn
	{
		public const string DBOBJECTID = "数据库对象编号";
		public const string SYSTEMID = "系统编号";
		public const string MODULEID = "模块编号";
		public const string DBOBJECTNAME = "数据库对象名称";
		public const string CHINESENAME = "中文名称";
		public const string DBOBJECTTYPE = "数据库对象类型";
		public const string DESCRIPTION = "备注";
		public const string BUILDDATE = "创建日期";
		public const string CHANGEDATE = "最后修改日期";
		public const string MANAGER = "管理员";
		
		/// <summary>
		/// Same ten positions as DBObjectEnColumn.Columns, caption for caption.
		/// </summary>
		public static readonly string[] Columns = 
		{
			 "数据库对象编号"
			,"系统编号"
			,"模块编号"
			,"数据库对象名称"
			,"中文名称"
			,"数据库对象类型"
			,"备注"
			,"创建日期"
			,"最后修改日期"
			,"管理员"
		};
	}
	#endregion
}
