/*
 * Lowercase names of the two province columns, in ProvinceCnColumn's order.
 */
namespace etier.business.bi
{
	public struct ProvinceEnColumn
	{
		public const string PROVINCEID="provinceid";
		public const string PROVINCENAME="provincename";
		public static readonly string[] Columns=new string[]{PROVINCEID,PROVINCENAME} ;
	}
}
