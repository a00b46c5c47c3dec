/*
 * Gives the two city column names and their Chinese captions, each as constants plus an array
 * aligned by index.
 */
namespace etier.business.bi
{
	#region 定义英文字段名
	//定义英文字段名
	public struct CityEnColumn
	{
		public const string CITYID = "cityid";
		public const string CITYNAME = "cityname";
		
		public static readonly string[] Columns = 
		{
			"cityid"
			,"cityname"
		};
	}
	#endregion

	#region 定义中文字段名
	//定义中文字段名
	public struct CityCnColumn
	{
		public const string CITYID = "城市编号";
		public const string CITYNAME = "城市名称";
		
		public static readonly string[] Columns = 
		{
			 "城市编号"
			,"城市名称"
		};
	}
	#endregion
}
