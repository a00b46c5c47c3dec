/*
 * Holds display captions for the u_department columns as constants. It also has a Columns array
 * that repeats the same nine values in declaration order, so callers can loop over them.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 中文列名常量集 表名:u_department 。
	/// 最后更改日期：2004年11月29日 
	/// </summary>
	public struct DepartmentCnColumn
	{

		//上级部门主管
		public const string PARENTMANAGER = "上级部门主管";

		//部门编号
		public const string DEPTID = "部门编号";

		//部门名称
		public const string DEPTNAME = "部门名称";

		//上级部门编号
		public const string PARENTDEPTID = "上级部门编号";

		//部门主管
		public const string MANAGER = "部门主管";

		//部门电话
		public const string TELEPHONE = "部门电话";

		//描述
		public const string DESCRIPTION = "描述";

		//状态
		public const string STATUS = "状态";

		//排序编号
		public const string ORDERNUMBER = "排序编号";

		/// <summary>
		/// Entries line up by index with DepartmentEnColumn.Columns, from parentmanager through
		/// ordernumber. If one array is reordered, the other must be reordered the same way.
		/// </summary>
		public static readonly string[] Columns = 
		{
			"上级部门主管",
			"部门编号",
			"部门名称",
			"上级部门编号",
			"部门主管",
			"部门电话",
			"描述",
			"状态",
			"排序编号"
		};
	}
}
