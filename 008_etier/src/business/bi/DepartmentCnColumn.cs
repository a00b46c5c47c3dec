/*
 * Chinese display captions for the nine department columns. Columns lists them in the same order
 * as DepartmentEnColumn.Columns, so index i pairs a caption with its column name.
 */
namespace etier.business.bi
{
	public struct DepartmentCnColumn
	{
		public const string PARENTMANAGER="上级部门主管";
		public const string DEPTID="部门编号";
		public const string DEPTNAME="部门名称";
		public const string PARENTDEPTID="上级部门编号";
		public const string MANAGER="部门主管";
		public const string TELEPHONE="部门电话";
		public const string DESCRIPTION="描述";
		public const string STATUS="状态";
		public const string ORDERNUMBER="排序编号";
		public static readonly string[] Columns=new string[]{PARENTMANAGER,DEPTID,DEPTNAME,PARENTDEPTID,MANAGER,TELEPHONE,DESCRIPTION,STATUS,ORDERNUMBER} ;
	}
}
