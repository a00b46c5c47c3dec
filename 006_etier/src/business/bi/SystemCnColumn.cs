/*
 * Chinese names for the seven System columns, including start and end dates and the manager.
 * Columns keeps the order of SystemEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口System实体类的属性的中文列名
	/// </summary>
	public struct SystemCnColumn
	{
		public const string SYSTEMID = "系统编号";
		public const string SYSTEMNAME = "系统名称";
		public const string CHINESENAME = "中文名称";
		public const string DESCRIPTION = "备注";
		public const string STARTDATE = "开始日期";
		public const string ENDDATE = "结束日期";
		public const string MANAGER = "管理员";
		public static readonly string[] Columns = new string[]{ SYSTEMID, SYSTEMNAME, CHINESENAME, DESCRIPTION, STARTDATE, ENDDATE, MANAGER };
	}
}
