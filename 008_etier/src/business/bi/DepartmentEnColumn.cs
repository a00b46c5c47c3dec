/*
 * Lowercase database column names for the department table. Columns keeps the same nine-entry
 * order as DepartmentCnColumn.Columns, so the two arrays line up by index, mapping each name to
 * its caption.
 */
namespace etier.business.bi
{
	public struct DepartmentEnColumn
	{
		public const string PARENTMANAGER="parentmanager";
		public const string DEPTID="deptid";
		public const string DEPTNAME="deptname";
		public const string PARENTDEPTID="parentdeptid";
		public const string MANAGER="manager";
		public const string TELEPHONE="telephone";
		public const string DESCRIPTION="description";
		public const string STATUS="status";
		public const string ORDERNUMBER="ordernumber";
		public static readonly string[] Columns=new string[]{PARENTMANAGER,DEPTID,DEPTNAME,PARENTDEPTID,MANAGER,TELEPHONE,DESCRIPTION,STATUS,ORDERNUMBER} ;
	}
}
