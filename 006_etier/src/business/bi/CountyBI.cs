/*
 * Holds the two county column names and their Chinese captions, as constants and as arrays whose
 * entries line up by index.
 */
namespace etier.business.bi
{
	#region 定义英文字段名
	//定义英文字段名
	public struct CountyEnColumn
	{
		public const string COUNTYID = "countyid";
		public const string COUNTYNAME = "countyname";
		
		public static readonly string[] Columns = 
		{
			"countyid"
			,"countyname"
		};
	}
	#endregion

	#region 定义中文字段名
	//定义中文字段名
	public struct CountyCnColumn
	{
		public const string COUNTYID = "县市编号";
		public const string COUNTYNAME = "县市名称";
		
		public static readonly string[] Columns = 
		{
			 "县市编号"
			,"县市名称"
		};
	}
	#endregion
}
