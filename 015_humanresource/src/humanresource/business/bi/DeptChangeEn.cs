/*
 * Gives the twelve column keys of a department change record, covering the change itself and the
 * department's details, with Chinese labels under matching names in DeptChangeCnColumn.
 */
namespace humanresource.business.bi{
	public struct DeptChangeEnColumn
	{
		public const string DEPTCHANGEID = "deptchangeid";
		public const string CHANGEDATE = "changedate";
		public const string CHANGETYPE = "changetype";
		public const string OPERATOR = "operator";
		public const string DEPTID = "deptid";
		public const string DEPTNAME = "deptname";
		public const string PARENTDEPTID = "parentdeptid";
		public const string MANAGER = "manager";
		public const string PARENTMANAGER = "parentmanager";
		public const string TELEPHONE = "telephone";
		public const string DESCRIPTION = "description";
		public const string STATUS = "status";
		
		
		/// <summary>
		/// All twelve constants appear here in declaration order. Keeping this order is what lets
		/// index i match the same entry in DeptChangeCnColumn.Columns.
		/// </summary>
		public static readonly string[] Columns = new string[]{DEPTCHANGEID
,CHANGEDATE
,CHANGETYPE
,OPERATOR
,DEPTID
,DEPTNAME
,PARENTDEPTID
,MANAGER
,PARENTMANAGER
,TELEPHONE
,DESCRIPTION
,STATUS
};

	}

	
	public struct DeptChangeCnColumn
	{
		public const string DEPTCHANGEID = "部门异动编号";
		public const string CHANGEDATE = "异动日期";
		public const string CHANGETYPE = "异动类型";
		public const string OPERATOR = "操作员";
		public const string DEPTID = "部门编号";
		public const string DEPTNAME = "部门名称";
		public const string PARENTDEPTID = "上级部门编号";
		public const string MANAGER = "部门主管";
		public const string PARENTMANAGER = "上级部门主管";
		public const string TELEPHONE = "电话";
		public const string DESCRIPTION = "备注";
		public const string STATUS = "状态";
		
		/// <summary>
		/// These are const, so their values are copied into calling code at compile time, and
		/// changing a label means rebuilding the code that uses it.
		/// </summary>
		public static readonly string[] Columns = new string[]{DEPTCHANGEID
,CHANGEDATE
,CHANGETYPE
,OPERATOR
,DEPTID
,DEPTNAME
,PARENTDEPTID
,MANAGER
,PARENTMANAGER
,TELEPHONE
,DESCRIPTION
,STATUS
};
	}
}
