/*
 * Lower-case English names for the four SystemParam columns. Columns matches
 * SystemParamCnColumn.Columns index for index.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口SystemParam实体类的属性的英文列名
	/// </summary>
	public struct SystemParamEnColumn
	{
		public const string PARAMID = "paramid";
		public const string PARAMNAME = "paramname";
		public const string PARAMVALUE = "paramvalue";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ PARAMID, PARAMNAME, PARAMVALUE, DESCRIPTION };
	}
}
