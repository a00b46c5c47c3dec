/*
 * Lower-case English names for the four Status columns. Columns matches StatusCnColumn.Columns
 * index for index.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Status实体类的属性的英文列名
	/// </summary>
	public struct StatusEnColumn
	{
		public const string STATUSID = "statusid";
		public const string FLOWID = "flowid";
		public const string STATUSNAME = "statusname";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ STATUSID, FLOWID, STATUSNAME, DESCRIPTION };
	}
}
