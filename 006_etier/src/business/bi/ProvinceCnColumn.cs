/*
 * Chinese names for the two Province columns, ordered as in ProvinceEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Province实体类的属性的中文列名
	/// </summary>
	public struct ProvinceCnColumn
	{
		public const string PROVINCEID = "省份编号";
		public const string PROVINCENAME = "省份名称";
		public static readonly string[] Columns = new string[]{ PROVINCEID, PROVINCENAME };
	}
}
