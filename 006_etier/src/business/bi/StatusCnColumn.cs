/*
 * Chinese names for the four Status columns. Columns keeps the order of StatusEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Status实体类的属性的中文列名
	/// </summary>
	public struct StatusCnColumn
	{
		public const string STATUSID = "状态编号";
		public const string FLOWID = "流程编号";
		public const string STATUSNAME = "状态名称";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[]{ STATUSID, FLOWID, STATUSNAME, DESCRIPTION };
	}
}
