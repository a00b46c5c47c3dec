/*
 * Chinese names for the four SystemParam columns. Columns keeps the order of
 * SystemParamEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口SystemParam实体类的属性的中文列名
	/// </summary>
	public struct SystemParamCnColumn
	{
		public const string PARAMID = "参数编号";
		public const string PARAMNAME = "参数名称";
		public const string PARAMVALUE = "参数值";
		public const string DESCRIPTION = "描述";
		public static readonly string[] Columns = new string[]{ PARAMID, PARAMNAME, PARAMVALUE, DESCRIPTION };
	}
}
