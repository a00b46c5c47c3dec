/*
 * Lists the eleven column keys of a document attached to an employee, such as file name, copy
 * flag, reminder, creation and change dates, and an associated id. DocumentCnColumn gives a
 * Chinese label for each under matching names.
 */
namespace humanresource.business.bi{
	public struct DocumentEnColumn
	{
		public const string DOCUMENTID = "documentid";
		public const string EMPLOYEEID = "employeeid";
		public const string DOCUMENTNAME = "documentname";
		public const string DOCUMENTTYPE = "documenttype";
		public const string FILENAME = "filename";
		public const string ISCOPIED = "iscopied";
		public const string REMINDERDATE = "reminderdate";
		public const string CREATEDATE = "createdate";
		public const string CHANGEDATE = "changedate";
		public const string DESCRIPTION = "description";
		public const string ASSOCIATEDID = "associatedid";
		
		
		/// <summary>
		/// Includes all eleven constants. readonly fixes only the array reference, so an element
		/// written by any caller changes it for every other reader.
		/// </summary>
		public static readonly string[] Columns = new string[]{DOCUMENTID
,EMPLOYEEID
,DOCUMENTNAME
,DOCUMENTTYPE
,FILENAME
,ISCOPIED
,REMINDERDATE
,CREATEDATE
,CHANGEDATE
,DESCRIPTION
,ASSOCIATEDID
};

	}

	
	public struct DocumentCnColumn
	{
		public const string DOCUMENTID = "关联文档编号";
		public const string EMPLOYEEID = "员工编号";
		public const string DOCUMENTNAME = "关联文档名称";
		public const string DOCUMENTTYPE = "文档类型";
		public const string FILENAME = "文件名";
		public const string ISCOPIED = "是否拷贝";
		public const string REMINDERDATE = "提醒日期";
		public const string CREATEDATE = "创建日期";
		public const string CHANGEDATE = "修改日期";
		public const string DESCRIPTION = "备注";
		public const string ASSOCIATEDID = "关联编号";
		
		/// <summary>
		/// Mirrors the En order one for one.
		/// </summary>
		public static readonly string[] Columns = new string[]{DOCUMENTID
,EMPLOYEEID
,DOCUMENTNAME
,DOCUMENTTYPE
,FILENAME
,ISCOPIED
,REMINDERDATE
,CREATEDATE
,CHANGEDATE
,DESCRIPTION
,ASSOCIATEDID
};
	}
	

}
