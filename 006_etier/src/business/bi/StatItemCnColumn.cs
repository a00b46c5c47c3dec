/*
 * Chinese names for the thirteen StatItem columns. They cover the item and its SQL script, the
 * number and grouping flags, and the statistic's name and table.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口StatItem实体类的属性的中文列名
	/// </summary>
	public struct StatItemCnColumn
	{
		public const string STATITEMID = "统计项目编号";
		public const string STATISTICSID = "统计编号";
		public const string STATITEMNAME = "统计项目名称";
		public const string FIELDNAME = "字段名";
		public const string STATSQL = "sql脚本";
		public const string DESCRIPTION = "备注";
		public const string ISNUMBER = "是否数字";
		public const string CANSELECTFUNCTION = "能否选择函数";
		public const string CANSELECTGROUP = "能否分组";
		public const string CANSELECTCONDITION = "能否查询条件";
		public const string ISGROUP = "是否分组";
		public const string STATNAME = "统计名称";
		public const string TABLENAME = "表名";
		/// <summary>
		/// Same order as StatItemEnColumn.Columns, so index 4 is STATSQL in both arrays.
		/// </summary>
		public static readonly string[] Columns = new string[]{ STATITEMID, STATISTICSID, STATITEMNAME, FIELDNAME, STATSQL, DESCRIPTION, ISNUMBER, CANSELECTFUNCTION, CANSELECTGROUP, CANSELECTCONDITION, ISGROUP, STATNAME, TABLENAME };
	}
}
