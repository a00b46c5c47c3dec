/*
 * Holds the department column names as string constants, and Columns lists all five in declaration
 * order.
 */
namespace humanresource.business.bi
{
	public struct HRDeptCnColumn
	{
		public const string DEPTID = "DeptID";
		public const string DEPTNO = "DeptNo";
		public const string DEPTNAME = "DeptName";
		public const string PARENTDEPTID = "ParentDeptID";
		public const string REMARK = "Remark";

		public static readonly string[] Columns = new string[]
{
 DEPTID,DEPTNO,DEPTNAME,PARENTDEPTID,REMARK};
	}
}
