/*
 * Declares the contract that each table's business object fulfils, plus one constant struct per
 * table naming its columns. Implementations such as DefaultDBUpdateBO use the same string both in
 * the SQL they build and to look up columns in a DataView's table. Each struct's Columns array
 * lists every constant of that struct in a fixed order, and code that loops over it emits or
 * checks columns in that order. Column-name casing differs from struct to struct (some all upper,
 * some all lower, some mixed), and any code that compares these names with == is case-sensitive.
 */
using System;
using System.Data;


namespace etier.business
{
	/// <summary>
	/// Signature of FireBusinessError handlers; DefaultDBUpdateBO raises it instead of throwing
	/// whenever a database call fails.
	/// </summary>
	public delegate void BusinessErrorEventHandler(object sender, BusinessErrorEventArgs e);

  /// <summary>
  /// 定义业务类都应拥有的事件及方法
  /// </summary>
  public interface BusinessInterface : etier.business.common.BaseBI
	{
		//Properties and Events (FireBusinessError comes from BaseBI)
		bool IsShowChineseColumnName
		{
			// When true, a query result gets Chinese captions on its columns; DefaultDBUpdateBO
			// starts with true and changes only Caption, never ColumnName.
			get;
			set;
		}
		String NewID
		{
			// In DefaultDBUpdateBO a value set here is handed out by the next read only, and later
			// reads ask the database for a fresh ID; Insert reads it to key each new record.
			get;
			set;
		}
		String IDValue
		{
			// Key of the current record; DefaultDBUpdateBO maps it straight to its ID property, so
			// Retrieve, Delete and Update all key on it.
			get;
			set;
		}
		//Retrieve Methods
		DataView QueryByCondition(String strWhere);
		/// <summary>
		/// QueryByCondition appends its argument after WHERE as raw SQL and returns null on
		/// failure; Retrieve loads the record whose key is IDValue into the properties and returns
		/// false when no row matches.
		/// </summary>
		bool Retrieve();
		/// <summary>
		/// Counts rows matching the raw WHERE text; DefaultDBUpdateBO returns -1 when the query
		/// fails.
		/// </summary>
		int GetCountByCondition(String strWhere);
		//Delete Methods
		bool Delete();
		/// <summary>
		/// Delete removes the record keyed by IDValue and returns false when the key is null or
		/// empty; DeleteByCondition with a null or empty condition deletes every row of the table.
		/// </summary>
		bool DeleteByCondition(String strWhere);
		//Update Methods
		bool Update();
		/// <summary>
		/// Update writes the properties to the row keyed by IDValue and falls back to Insert when
		/// the key is blank; UpdateRows applies a DataView's modified, added and deleted rows in
		/// one transaction and then accepts the changes.
		/// </summary>
		bool UpdateRows(DataView dv);
		//Insert Methods
		bool Insert();
		/// <summary>
		/// Insert stores the properties as a new row under a key taken from NewID; InsertRows
		/// inserts every row of the view in one transaction, filling blank keys with newly issued
		/// IDs.
		/// </summary>
		bool InsertRows(DataView dv);
	}

	/// <summary>
	/// Three link columns; the key name is mixed case while the other two are lower case.
	/// </summary>
	public struct Activity_statusEnColumn
	{
		public const string ACTIVITY_STATUSID="Activity_statusID";
		public const string ACTIVITYID="activityid";
		public const string STATUSID="statusid";
		/// <summary>
		/// Key first, then the two linked IDs.
		/// </summary>
		public static string[] Columns= new string[] {
			ACTIVITY_STATUSID,ACTIVITYID,STATUSID
															 };
	}
	/// <summary>
	/// Six upper-case columns; the three ATTR names have no matching property in
	/// DefaultFlowObjectBI, which declares STATUS and DESCRIPTION instead.
	/// </summary>
	public struct FlowobjectEnColumn
	{
		public const string FLOWOBJECTID="FLOWOBJECTID";
		public const string FLOWID="FLOWID";
		public const string FLOWOBJECTKEY="FLOWOBJECTKEY";
		public const string ATTR1="ATTR1";
		public const string ATTR2="ATTR2";
		public const string ATTR3="ATTR3";
		public static string[] Columns= new string[] {
																		 FLOWOBJECTID,FLOWID,FLOWOBJECTKEY,ATTR1,ATTR2,ATTR3
																 };
	}
	/// <summary>
	/// Nine columns; the two ID values are mixed case and the rest lower case.
	/// </summary>
	public struct BIElementEnColumn
	{
		public const string BIELEMENTID="biElementID";
		public const string BIOBJECTID="biobjectID";
		public const string BIELEMENTNAME="bielementname";
		public const string CHINESENAME="chinesename";
		public const string BIELEMENTTYPE="bielementtype";
		public const string DESCRIPTION="description";
		public const string BUILDDATE="builddate";
		public const string CHANGEDATE="changedate";
		public const string MANAGER="manager";
		public static string[] Columns= new string[] {
																		 BIELEMENTID,BIOBJECTID,BIELEMENTNAME,CHINESENAME,BIELEMENTTYPE,DESCRIPTION,BUILDDATE,CHANGEDATE,MANAGER
																 };
	}
	/// <summary>
	/// Ten lower-case columns, matching the ten properties of DefaultBIObjectBI.
	/// </summary>
	public struct BIObjectEnColumn
	{
		public const string BIOBJECTID="biobjectid";
		public const string SYSTEMID="systemid";
		public const string MODULEID="moduleid";
		public const string BIOBJECTNAME="biobjectname";
		public const string CHINESENAME="chinesename";
		public const string BIOBJECTTYPE="biobjecttype";
		public const string DESCRIPTION="description";
		public const string BUILDDATE="builddate";
		public const string CHANGEDATE="changedate";
		public const string MANAGER="manager";
		public static string[] Columns= new string[] {
																		 BIOBJECTID,SYSTEMID,MODULEID,BIOBJECTNAME,CHINESENAME,BIOBJECTTYPE,DESCRIPTION,BUILDDATE,CHANGEDATE,MANAGER
																 };
	}
	/// <summary>
	/// Two columns, key then name.
	/// </summary>
	public struct CityEnColumn
	{
		public const string CITYID="CITYID";
		public const string CITYNAME="CITYNAME";
		public static string[] Columns= new string[] {
																		 CITYID,CITYNAME
																 };
	}
	/// <summary>
	/// Six columns holding one column's state for a given table and user.
	/// </summary>
	public struct ColumnStatusEnColumn
	{
		public const string COLUMNSTATUSID="COLUMNSTATUSID";
		public const string TABLENAME="TABLENAME";
		public const string USERID="USERID";
		public const string COLUMNINDEX="COLUMNINDEX";
		public const string COLUMNSTATUS="COLUMNSTATUS";
		public const string COLUMNWIDTH="COLUMNWIDTH";
		public static string[] Columns= new string[] {
																		 COLUMNSTATUSID,TABLENAME,USERID,COLUMNINDEX,COLUMNSTATUS,COLUMNWIDTH
																 };
	}
	/// <summary>
	/// Thirteen lower-case columns, matching DefaultDBColumnBI's properties one for one.
	/// </summary>
	public struct DBColumnEnColumn
	{
		public const string DBCOLUMNID="dbcolumnid";
		public const string DBOBJECTID="dbobjectid";
		public const string DBCOLUMNNAME="dbcolumnname";
		public const string CHINESENAME="chinesename";
		public const string DATATYPE="datatype";
		public const string DATALENGTH="datalength";
		public const string KINDNAME="kindname";
		public const string DEFAULTVALUE="defaultvalue";
		public const string ISKEY="iskey";
		public const string DESCRIPTION="description";
		public const string BUILDDATE="builddate";
		public const string CHANGEDATE="changedate";
		public const string MANAGER="manager";
		public static string[] Columns= new string[] {
																		 DBCOLUMNID,DBOBJECTID,DBCOLUMNNAME,CHINESENAME,DATATYPE,DATALENGTH,KINDNAME,DEFAULTVALUE,ISKEY,DESCRIPTION,BUILDDATE,CHANGEDATE,MANAGER
																 };
	}
	/// <summary>
	/// Ten lower-case columns with the same layout as BIObjectEnColumn apart from the
	/// object-specific names.
	/// </summary>
	public struct DBObjectEnColumn
	{
		public const string DBOBJECTID="dbobjectid";
		public const string SYSTEMID="systemid";
		public const string MODULEID="moduleid";
		public const string DBOBJECTNAME="dbobjectname";
		public const string CHINESENAME="chinesename";
		public const string DBOBJECTTYPE="dbobjecttype";
		public const string DESCRIPTION="description";
		public const string BUILDDATE="builddate";
		public const string CHANGEDATE="changedate";
		public const string MANAGER="manager";
		public static string[] Columns= new string[] {
																		 DBOBJECTID,SYSTEMID,MODULEID,DBOBJECTNAME,CHINESENAME,DBOBJECTTYPE,DESCRIPTION,BUILDDATE,CHANGEDATE,MANAGER
																 };
	}
	/// <summary>
	/// Six upper-case columns for the operate-log table, matching DefaultOperateLogBI.
	/// </summary>
	public struct DefaultOperateLogEnColumn
	{
		public const string OPERATELOGID="OPERATELOGID";
		public const string MODULENAME="MODULENAME";
		public const string PROCESSNAME="PROCESSNAME";
		public const string IDVALUE="IDVALUE";
		public const string OPERATEDATE="OPERATEDATE";
		public const string OPERATEUSER="OPERATEUSER";
		public static string[] Columns= new string[] {
																		 OPERATELOGID,MODULENAME,PROCESSNAME,IDVALUE,OPERATEDATE,OPERATEUSER
																 };
	}
	/// <summary>
	/// Nine columns; PARENTMANAGER comes before the key DEPTID in Columns, so loops over the array
	/// meet it first.
	/// </summary>
	public struct DepartmentEnColumn
	{
		public const string PARENTMANAGER="PARENTMANAGER";
		public const string DEPTID="DEPTID"	;  // DEPT_ID系统编号
		public const string DEPTNAME="DEPTNAME"	;  // DEPTNAME系统名称
		public const string PARENTDEPTID="PARENTDEPTID"	;  // PARENTDEPTID上级编号
		public const string MANAGER="MANAGER"	;  //MANAGER负责人
		public const string TELEPHONE="TELEPHONE"	;  // TELEPHONE电话
		public const string DESCRIPTION="DESCRIPTION"	;  // DESCRIPTION备注
		public const string STATUS="STATUS"	;  // STATUS状态
		public const string ORDERNUMBER="ORDERNUMBER"	;  //ORDERNUMBER排序
		public static string[] Columns= new string[] {
																		 PARENTMANAGER,DEPTID	,DEPTNAME	,PARENTDEPTID	,MANAGER	,TELEPHONE	,DESCRIPTION	,
																		 STATUS	,ORDERNUMBER};
	}
	/// <summary>
	/// Ten columns that use DEPT_ID and PARENT_DEPT_ID with underscores, unlike
	/// DepartmentEnColumn's DEPTID and PARENTDEPTID, plus a leading HASNEXT column.
	/// </summary>
	public struct DeptEnColumn
	{
		public const string HASNEXT="HASNEXT"; 
		public const string PARENTMANAGER="PARENTMANAGER"	;  //PARENTMANAGER
		public const string DEPT_ID="DEPT_ID"	;  // DEPT_ID系统编号
		public const string DEPTNAME="DEPTNAME"	;  // DEPTNAME系统名称
		public const string PARENT_DEPT_ID="PARENT_DEPT_ID"	;  // PARENT_DEPT_ID上级编号
		public const string MANAGER="MANAGER"	;  //MANAGER负责人
		public const string TELEPHONE="TELEPHONE"	;  // TELEPHONE电话
		public const string DESCRIPTION="DESCRIPTION"	;  // DESCRIPTION备注
		public const string STATUS="STATUS"	;  // STATUS状态
		public const string ORDERNUMBER="ORDERNUMBER"	;  //ORDERNUMBER排序
		/// <summary>
		/// HASNEXT and PARENTMANAGER precede the key, so the key is third in this array.
		/// </summary>
		public static string[] Columns= new string[] {
																		 HASNEXT,PARENTMANAGER,DEPT_ID	,DEPTNAME,PARENT_DEPT_ID,MANAGER,TELEPHONE,
																		 DESCRIPTION,
																		 STATUS	,ORDERNUMBER};
	}
	/// <summary>
	/// Eight upper-case columns, matching DefaultFileBI's properties.
	/// </summary>
	public struct FileEnColumn
	{
		public const string FILEID="FILEID";
		public const string FILENAME="FILENAME";
		public const string FILETYPE="FILETYPE";
		public const string PHYSICALNAME="PHYSICALNAME";
		public const string CREATEDATE="CREATEDATE";
		public const string CHANGEDATE="CHANGEDATE";
		public const string ISZIPPED="ISZIPPED";
		public const string DESCRIPTION="DESCRIPTION";
		public static string[] Columns= new string[] {
																		 FILEID,FILENAME,FILETYPE,PHYSICALNAME,CREATEDATE,CHANGEDATE,ISZIPPED,DESCRIPTION
																 };
	}
	/// <summary>
	/// Four columns for a flow record.
	/// </summary>
	public struct FlowEnColumn
	{
		public const string FLOWID="FLOWID";
		public const string FLOWNAME="FLOWNAME";
		public const string DESCRIPTION="DESCRIPTION";
		public const string FLOWTYPE="FLOWTYPE";
		public static string[] Columns= new string[] {
																		 FLOWID,FLOWNAME,DESCRIPTION,FLOWTYPE
																 };
	}
	/// <summary>
	/// Three columns linking a flow to a file by their IDs.
	/// </summary>
	public struct Flow_FileEnColumn
	{
		public const string FLOW_FILEID="FLOW_FILEID";
		public const string FLOWID="FLOWID";
		public const string FILEID="FILEID";
		public static string[] Columns= new string[] {
																		 FLOW_FILEID,FLOWID,FILEID
																 };
	}
	/// <summary>
	/// Seven columns; DefaultFlowlogBI also declares a DESCRIPTION property that this list does not
	/// name.
	/// </summary>
	public struct FlowlogEnColumn
	{
		public const string FLOWLOGID="FLOWLOGID";
		public const string FLOWID="FLOWID";
		public const string USERID="USERID";
		public const string ACTIVITYID="ACTIVITYID";
		public const string STATUSID="STATUSID";
		public const string ACTIVITYDATE="ACTIVITYDATE";
		public const string FLOWOBJECTID="FLOWOBJECTID";
		public static string[] Columns= new string[] {
																		 FLOWLOGID,FLOWID,USERID,ACTIVITYID,STATUSID,ACTIVITYDATE,FLOWOBJECTID
																 };
	}
	/// <summary>
	/// Seven columns, including a parent-kind ID and three ATTR slots.
	/// </summary>
	public struct KindEnColumn
	{
		public const string KINDID="KINDID";
		public const string KINDNAME="KINDNAME";
		public const string PARENTKINDID="PARENTKINDID";
		public const string ATTR1="ATTR1";
		public const string ATTR2="ATTR2";
		public const string ATTR3="ATTR3";
		public const string DESCRIPTION="DESCRIPTION";
		public static string[] Columns= new string[] {
																		 KINDID,KINDNAME,PARENTKINDID,ATTR1,ATTR2,ATTR3,DESCRIPTION
																 };
	}
	/// <summary>
	/// Seven columns whose names equal DefaultModuleBI's property names.
	/// </summary>
	public struct ModuleEnKindEnColumn
	{
		public const string MODULEID="MODULEID";
		public const string PARENTMODULEID="PARENTMODULEID";
		public const string ENMODULENAME="ENMODULENAME";
		public const string MODULENAME="MODULENAME";
		public const string URL="URL";
		public const string ORDERCOLUMN="ORDERCOLUMN";
		public const string DESCRIPTION="DESCRIPTION";
		public static string[] Columns= new string[] {
																		 MODULEID,PARENTMODULEID,ENMODULENAME,MODULENAME,URL,ORDERCOLUMN,DESCRIPTION
																 };
	}
	/// <summary>
	/// Three columns: key, name and description.
	/// </summary>
	public struct OrgLevelEnColumn
	{
		public const string ORGLEVELID="ORGLEVELID";
		public const string ORGLEVELNAME="ORGLEVELNAME";
		public const string DESCRIPTION="DESCRIPTION";
		public static string[] Columns= new string[] {
																		 ORGLEVELID,ORGLEVELNAME,DESCRIPTION
																 };
	}
	/// <summary>
	/// The key plus six parent-name columns, so the layout holds at most six parent names per
	/// department.
	/// </summary>
	public struct ParentDeptsEnColumn
	{
		public const string DEPTID="DEPTID"	;  // DEPTID系统编号
		public const string PARENT1NAME="PARENT1NAME";  //PARENT1NAME
		public const string PARENT2NAME="PARENT2NAME";  //PARENT2NAME
		public const string PARENT3NAME="PARENT3NAME";  //PARENT3NAME
		public const string PARENT4NAME="PARENT4NAME";  //PARENT4NAME
		public const string PARENT5NAME="PARENT5NAME";  //PARENT5NAME
		public const string PARENT6NAME="PARENT6NAME";  //PARENT6NAME
		public static string[] Columns= new string[] {
																		 DEPTID	,PARENT1NAME,PARENT2NAME,PARENT3NAME,PARENT4NAME,PARENT5NAME,PARENT6NAME};
	}
	/// <summary>
	/// Four columns for a process record.
	/// </summary>
	public struct ProcessEnColumn
	{
		public const string PROCESSID="PROCESSID";
		public const string MODULEID="MODULEID";
		public const string PROCESSNAME="PROCESSNAME";
		public const string DESCRIPTION="DESCRIPTION";
		public static string[] Columns= new string[] {
																		 PROCESSID,MODULEID,PROCESSNAME,DESCRIPTION
																 };
	}
	/// <summary>
	/// Two columns, key then name.
	/// </summary>
	public struct ProvinceEnColumn
	{
		public const string PROVINCEID="PROVINCEID";
		public const string PROVINCENAME="PROVINCENAME";
		public static string[] Columns= new string[] {
																		 PROVINCEID,PROVINCENAME
																 };
	}
	/// <summary>
	/// Nine columns; Columns puts QUERYNAME before QUERYNODENAME, the reverse of
	/// DefaultQueryNodeBI's property order.
	/// </summary>
	public struct QueryNodeEnColumn
	{
		public const string QUERYNODEID="QUERYNODEID";
		public const string QUERYNAME="QUERYNAME";
		public const string QUERYNODENAME="QUERYNODENAME";
		public const string TABLENAME="TABLENAME";
		public const string FIELDNAME="FIELDNAME";
		public const string FIELDTYPE="FIELDTYPE";
		public const string KINDNAME="KINDNAME";
		public const string QUERYDIALOG="QUERYDIALOG";
		public const string ISVISIBLE="ISVISIBLE";
		public static string[] Columns= new string[] {
																		 QUERYNODEID,QUERYNAME,QUERYNODENAME,TABLENAME,FIELDNAME,FIELDTYPE,KINDNAME,QUERYDIALOG,ISVISIBLE
																 };
	}
	/// <summary>
	/// Three columns for a role.
	/// </summary>
	public struct RoleEnColumn
	{
		public const string ROLEID="ROLEID";
		public const string ROLENAME="ROLENAME";
		public const string DESCRIPTION="DESCRIPTION";
		public static string[] Columns= new string[] {
																		 ROLEID,ROLENAME,DESCRIPTION
																 };
	}
	/// <summary>
	/// Three columns linking a role to a module.
	/// </summary>
	public struct RoleModuleEnColumn
	{
		public const string ROLEMODULEID="ROLEMODULEID";
		public const string ROLEID="ROLEID";
		public const string MODULEID="MODULEID";
		public static string[] Columns= new string[] {
																		 ROLEMODULEID,ROLEID,MODULEID
																 };
	}
	/// <summary>
	/// Three columns linking a role to a process.
	/// </summary>
	public struct RoleProcessEnColumn
	{
		public const string ROLEPROCESSID="ROLEPROCESSID";
		public const string ROLEID="ROLEID";
		public const string PROCESSID="PROCESSID";
		public static string[] Columns= new string[] {
																		 ROLEPROCESSID,ROLEID,PROCESSID
																 };
	}
	/// <summary>
	/// Three columns; the key is mixed case and the other two lower case.
	/// </summary>
	public struct Role_activityEnColumn
	{
		public const string ROLE_ACTIVITYID="Role_activityID";
		public const string ROLEID="roleid";
		public const string ACTIVITYID="activityid";
		public static string[] Columns= new string[] {
																		 ROLE_ACTIVITYID,ROLEID,ACTIVITYID
																 };
	}
	/// <summary>
	/// Three columns: key, name and description.
	/// </summary>
	public struct SoftEnColumn
	{
		public const string SOFTID="SOFTID";
		public const string SOFTNAME="SOFTNAME";
		public const string DESCRIPTION="DESCRIPTION";
		public static string[] Columns= new string[] {
																		 SOFTID,SOFTNAME,DESCRIPTION
																 };
	}
	/// <summary>
	/// Eleven upper-case columns, matching DefaultStatItemBI's eleven properties.
	/// </summary>
	public struct StatItemEnColumn
	{
		public const string STATITEMID="STATITEMID";
		public const string STATISTICSID="STATISTICSID";
		public const string STATITEMNAME="STATITEMNAME";
		public const string FIELDNAME="FIELDNAME";
		public const string STATSQL="STATSQL";
		public const string DESCRIPTION="DESCRIPTION";
		public const string ISNUMBER="ISNUMBER";
		public const string CANSELECTFUNCTION="CANSELECTFUNCTION";
		public const string CANSELECTGROUP="CANSELECTGROUP";
		public const string CANSELECTCONDITION="CANSELECTCONDITION";
		public const string ISGROUP="ISGROUP";
		public static string[] Columns= new string[] {
																		 STATITEMID,STATISTICSID,STATITEMNAME,FIELDNAME,STATSQL,DESCRIPTION,ISNUMBER,CANSELECTFUNCTION,CANSELECTGROUP,CANSELECTCONDITION,ISGROUP
																 };
	}
	/// <summary>
	/// Five columns for a statistics definition.
	/// </summary>
	public struct StatisticsEnColumn
	{
		public const string STATISTICSID="STATISTICSID";
		public const string STATNAME="STATNAME";
		public const string QUERYNAME="QUERYNAME";
		public const string TABLENAME="TABLENAME";
		public const string DESCRIPTION="DESCRIPTION";
		public static string[] Columns= new string[] {
																		 STATISTICSID,STATNAME,QUERYNAME,TABLENAME,DESCRIPTION
																 };
	}
	/// <summary>
	/// Four lower-case columns for a status record.
	/// </summary>
	public struct StatusEnColumn
	{
		public const string STATUSID="statusid";
		public const string FLOWID="flowid";
		public const string STATUSNAME="statusname";
		public const string DESCRIPTION="description";
		public static string[] Columns= new string[] {
																		 STATUSID,FLOWID,STATUSNAME,DESCRIPTION
																 };
	}
	/// <summary>
	/// Twenty-six upper-case columns for a user record.
	/// </summary>
	public struct UserEnColumn{
		public const string USERID="USERID";
		public const string PASSWORD="PASSWORD";
		public const string WORKID="WORKID";
		public const string DEPTID="DEPTID";
		public const string COMPANYID="COMPANYID";
		public const string USERNAME="USERNAME";
		public const string SEX="SEX";
		public const string BIRTHDAY="BIRTHDAY";
		public const string DUTYNAME="DUTYNAME";
		public const string DUTYID="DUTYID";
		public const string TELEPHONE="TELEPHONE";
		public const string CELLPHONE="CELLPHONE";
		public const string OTHERPHONE="OTHERPHONE";
		public const string FAX="FAX";
		public const string EMAIL="EMAIL";
		public const string STATUS="STATUS";
		public const string DESCRIPTION="DESCRIPTION";
		public const string QUESTION="QUESTION";
		public const string ANSWER="ANSWER";
		public const string PICTURE="PICTURE";
		public const string CREATEDATE="CREATEDATE";
		public const string CHANGEDATE="CHANGEDATE";
		public const string MODIFYDATE="MODIFYDATE";
		public const string LOGINCOUNT="LOGINCOUNT";
		public const string LOGINTIME="LOGINTIME";
		public const string LOGOUTTIME="LOGOUTTIME";
		/// <summary>
		/// Built with a bare array initializer rather than new string[], which yields the same
		/// array type.
		/// </summary>
		public static string[] Columns={USERID	,PASSWORD	,WORKID	,DEPTID	,COMPANYID	,USERNAME	,SEX	,
				BIRTHDAY	,DUTYNAME	,DUTYID	,TELEPHONE	,CELLPHONE	,OTHERPHONE	,FAX	,EMAIL	,
				STATUS	,DESCRIPTION	,QUESTION	,ANSWER	,PICTURE	,CREATEDATE	,CHANGEDATE	,MODIFYDATE	,LOGINCOUNT	,LOGINTIME	,LOGOUTTIME};
	}
}
