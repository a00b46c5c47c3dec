/*
 * Names five department columns, DeptID through Remark, as constants and lists them in Columns in
 * that order for code that loops over column names.
 */
using etier.business;

namespace humanresource.business.bi
{
	public struct HRDeptEnColumn
	{	
		public const string DEPTID="DeptID";
		public const string DEPTNO="DeptNo";
		public const string DEPTNAME="DeptName";
		public const string PARENTDEPTID="ParentDeptID";
		public const string REMARK="Remark";

		public static readonly string[] Columns = new string[] {
			DEPTID,
			DEPTNO,
			DEPTNAME,
			PARENTDEPTID,
			REMARK,
		};
	}
}
