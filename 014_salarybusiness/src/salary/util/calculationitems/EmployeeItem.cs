namespace salary.util.calculationitems
{
	/// <summary>
	/// 员工基本信息对象 
	/// </summary>
	public class EmployeeItem
	{
		/// <summary>
		/// 个人资料显示字段数组
		/// </summary>
		public static readonly string[] DisplayItems=
		{
		"基本工资",
		"效益系数",
		"职务工资",
		"职务工资系数",
		"工龄",
		"职务",
		"工种",
		"婚姻状况",
		"最高学历",
		"职称",
		"员工状态",
		"部门编号",
		};

		/// <summary>
		/// 个人资料数据库字段数组
		/// </summary>
		public static readonly string[] DBItems=
		{
		"basesalary",
		"basesalaryfactor",
		"positionpay",
		"positionpayfactor",
		"servicelength",
		"positionname",
		"positiontype",
		"marriage",
		"degree",
		"title",
		"employeestatus",
		"deptid",
		};
	}
}
