/*
 * Lower-case English names for the ParentDepts columns: the department id plus six numbered
 * parent-name fields. ParentDeptsCnColumn uses identical strings for those six, so only index 0
 * differs.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口ParentDepts实体类的属性的英文列名
	/// </summary>
	public struct ParentDeptsEnColumn
	{
		public const string DEPTID = "deptid";
		public const string PARENT1NAME = "parent1name";
		public const string PARENT2NAME = "parent2name";
		public const string PARENT3NAME = "parent3name";
		public const string PARENT4NAME = "parent4name";
		public const string PARENT5NAME = "parent5name";
		public const string PARENT6NAME = "parent6name";
		public static readonly string[] Columns = new string[]{ DEPTID, PARENT1NAME, PARENT2NAME, PARENT3NAME, PARENT4NAME, PARENT5NAME, PARENT6NAME };
	}
}
