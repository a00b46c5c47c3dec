/*
 * Names the nine columns of business element records, both as constants and as an ordered array,
 * and pairs each with a Chinese caption in a second struct. Both arrays hold the same count in the
 * same order, so index i in one maps to index i in the other. A column added to one array has to
 * go in at the same position in the other, or every later caption shifts.
 */
namespace etier.business.bi
{
	#region 定义英文字段名
	//定义英文字段名
	public struct BIElementEnColumn
	{
		public const string BIELEMENTID = "bielementid";
		public const string BIOBJECTID = "biobjectid";
		public const string BIELEMENTNAME = "bielementname";
		public const string CHINESENAME = "chinesename";
		public const string BIELEMENTTYPE = "bielementtype";
		public const string DESCRIPTION = "description";
		public const string BUILDDATE = "builddate";
		public const string CHANGEDATE = "changedate";
		public const string MANAGER = "manager";
		
		public static readonly string[] Columns = 
		{
			"bielementid"
			,"biobjectid"
			,"bielementname"
			,"chinesename"
			,"bielementtype"
			,"description"
			,"builddate"
			,"changedate"
			,"manager"
		};
	}
	#endregion

	#region 定义中文字段名
	//定义中文字段名
	public struct BIElementCnColumn
	{
		public const string BIELEMENTID = "业务接口编号";
		public const string BIOBJECTID = "业务对象编号";
		public const string BIELEMENTNAME = "业务接口名称";
		public const string CHINESENAME = "中文名称";
		public const string BIELEMENTTYPE = "业务接口类型";
		public const string DESCRIPTION = "备注";
		public const string BUILDDATE = "建立日期";
		public const string CHANGEDATE = "最后修改日期";
		public const string MANAGER = "管理员";
		
		public static readonly string[] Columns = 
		{
			 "业务接口编号"
			,"业务对象编号"
			,"业务接口名称"
			,"中文名称"
			,"业务接口类型"
			,"备注"
			,"建立日期"
			,"最后修改日期"
			,"管理员"
		};
	}
	#endregion
}
