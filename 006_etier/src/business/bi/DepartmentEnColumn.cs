/*
 * Holds the nine database column names of u_department as constants and as an ordered Columns
 * array. They match the captions in DepartmentCnColumn one to one.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 英文列名常量集 表名:u_department 。
	/// 最后更改日期：2004年11月29日 
	/// </summary>
	public struct DepartmentEnColumn
	{

		//上级部门主管
		public const string PARENTMANAGER = "parentmanager";

		//部门编号
		public const string DEPTID = "deptid";

		//部门名称
		public const string DEPTNAME = "deptname";

		//上级部门编号
		public const string PARENTDEPTID = "parentdeptid";

		//部门主管
		public const string MANAGER = "manager";

		//部门电话
		public const string TELEPHONE = "telephone";

		//描述
		public const string DESCRIPTION = "description";

		//状态
		public const string STATUS = "status";

		//排序编号
		public const string ORDERNUMBER = "ordernumber";

		/// <summary>
		/// These are literal copies rather than references to the constants above. A renamed column
		/// must be changed in both places, keeping this order.
		/// </summary>
		public static readonly string[] Columns = 
		{
			"parentmanager",
			"deptid",
			"deptname",
			"parentdeptid",
			"manager",
			"telephone",
			"description",
			"status",
			"ordernumber"
		};
	}
}
