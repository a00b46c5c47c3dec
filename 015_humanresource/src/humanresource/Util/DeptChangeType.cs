/*
 * Labels for the three kinds of department change; Types keeps them in declaration order.
 */
namespace HumanResource.Util
{
	/// <summary>
	/// 部门修改类型
	/// </summary>
	public class DeptChangeType
	{
		public  const string INSERT = "新增"; 
		public  const string UPDATE = "修改"; 
		public  const string DELETE = "删除"; 
		public static readonly string[] Types = {INSERT,UPDATE,DELETE}; 


	}
}
