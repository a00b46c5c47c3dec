/*
 * Lower-case English names for the thirteen StatItem columns. STATISTICSID, STATNAME and TABLENAME
 * use the same strings as StatisticsEnColumn.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口StatItem实体类的属性的英文列名
	/// </summary>
	public struct StatItemEnColumn
	{
		public const string STATITEMID = "statitemid";
		public const string STATISTICSID = "statisticsid";
		public const string STATITEMNAME = "statitemname";
		public const string FIELDNAME = "fieldname";
		public const string STATSQL = "statsql";
		public const string DESCRIPTION = "description";
		public const string ISNUMBER = "isnumber";
		public const string CANSELECTFUNCTION = "canselectfunction";
		public const string CANSELECTGROUP = "canselectgroup";
		public const string CANSELECTCONDITION = "canselectcondition";
		public const string ISGROUP = "isgroup";
		public const string STATNAME = "statname";
		public const string TABLENAME = "tablename";
		/// <summary>
		/// Declaration order, matching StatItemCnColumn.Columns index for index. ISNUMBER through
		/// ISGROUP sit at indexes 6 to 10.
		/// </summary>
		public static readonly string[] Columns = new string[]{ STATITEMID, STATISTICSID, STATITEMNAME, FIELDNAME, STATSQL, DESCRIPTION, ISNUMBER, CANSELECTFUNCTION, CANSELECTGROUP, CANSELECTCONDITION, ISGROUP, STATNAME, TABLENAME };
	}
}
