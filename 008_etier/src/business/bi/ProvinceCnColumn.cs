/*
 * Chinese captions for the province id and name columns, in ProvinceEnColumn's order.
 */
namespace etier.business.bi
{
	public struct ProvinceCnColumn
	{
		public const string PROVINCEID="省份编号";
		public const string PROVINCENAME="省份名称";
		public static readonly string[] Columns=new string[]{PROVINCEID,PROVINCENAME} ;
	}
}
