/*
 * Lower-case English names for the two Province columns, ordered as in ProvinceCnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Province实体类的属性的英文列名
	/// </summary>
	public struct ProvinceEnColumn
	{
		public const string PROVINCEID = "provinceid";
		public const string PROVINCENAME = "provincename";
		public static readonly string[] Columns = new string[]{ PROVINCEID, PROVINCENAME };
	}
}
