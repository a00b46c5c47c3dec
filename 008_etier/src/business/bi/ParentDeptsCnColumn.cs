/*
 * Chinese captions for a department id followed by six level-by-level department name columns.
 * Columns keeps that order, matching ParentDeptsEnColumn.Columns index for index.
 */
namespace etier.business.bi
{
	public struct ParentDeptsCnColumn
	{
		public const string DEPTID="部门编号";
		public const string PARENT1NAME="一级部门";
		public const string PARENT2NAME="二级部门";
		public const string PARENT3NAME="三级部门";
		public const string PARENT4NAME="四级部门";
		public const string PARENT5NAME="五级部门";
		public const string PARENT6NAME="六级部门";
		public static readonly string[] Columns=new string[]{DEPTID,PARENT1NAME,PARENT2NAME,PARENT3NAME,PARENT4NAME,PARENT5NAME,PARENT6NAME} ;
	}
}
