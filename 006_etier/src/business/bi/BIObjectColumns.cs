/*
 * Names the ten columns of business object records, including the system and module ids, as
 * constants and as an ordered array. A parallel struct holds a Chinese caption for each. The
 * English and Chinese arrays match entry for entry and position for position. Keeping that
 * alignment is what lets code translate a column name into its caption by index.
 */
namespace etier.business.bi
{
	#region 定义英文字段名
	//定义英文字段名
	public struct BIObjectEnColumn
	{
		public const string BIOBJECTID = "biobjectid";
		public const string SYSTEMID = "systemid";
		public const string MODULEID = "moduleid";
		public const string BIOBJECTNAME = "biobjectname";
		public const string CHINESENAME = "chinesename";
		public const string BIOBJECTTYPE = "biobjecttype";
		public const string DESCRIPTION = "description";
		public const string BUILDDATE = "builddate";
		public const string CHANGEDATE = "changedate";
		public const string MANAGER = "manager";
		
		public static readonly string[] Columns = 
		{
			"biobjectid"
			,"systemid"
			,"moduleid"
			,"biobjectname"
			,"chinesename"
			,"biobjecttype"
			,"description"
			,"builddate"
			,"changedate"
			,"manager"
		};
	}
	#endregion

	#region 定义中文字段名
	//定义中文字段名
	public struct BIObjectCnColumn
	{
		public const string BIOBJECTID = "业务对象编号";
		public const string SYSTEMID = "系统编号";
		public const string MODULEID = "模块编号";
		public const string BIOBJECTNAME = "业务对象名称";
		public const string CHINESENAME = "中文名称";
		public const string BIOBJECTTYPE = "业务对象类型";
		public const string DESCRIPTION = "备注";
		public const string BUILDDATE = "创建日期";
		public const string CHANGEDATE = "最后修改日期";
		public const string MANAGER = "管理员";
		
		public static readonly string[] Columns = 
		{
			 "业务对象编号"
			,"系统编号"
			,"模块编号"
			,"业务对象名称"
			,"中文名称"
			,"业务对象类型"
			,"备注"
			,"创建日期"
			,"最后修改日期"
			,"管理员"
		};
	}
	#endregion
}
