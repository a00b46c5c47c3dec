/*
 * Gives the rule document record's database column names in RuleDocumentEnColumn and Chinese
 * captions under the same constant names in RuleDocumentCnColumn. Each struct's Columns array
 * lists all nine fields in declaration order, so the two arrays pair up entry by entry.
 */
using System.Data.SqlClient;


namespace humanresource.business.bi
{	
	#region RuleDocumentEnColumn Struct
	public struct  RuleDocumentEnColumn
	{
		public const string RULEDOCUMENTID = "ruledocumentid";
		public const string RULEDOCUMENTTYPE = "ruledocumenttype";
		public const string DOCUMENTNAME = "documentname";
		public const string DESCRIPTION = "description";
		public const string UPDATETIME = "updatetime";
		public const string STARTDATE = "startdate";
		public const string EXPIREDATE = "expiredate";
		public const string UPDATEUSER = "updateuser";
		public const string FILEID = "fileid";
		
		/// <summary>
		/// Holds every constant's value in declaration order; for example, index 8 is fileid. A new
		/// constant has to be appended here and to RuleDocumentCnColumn.Columns at the same
		/// position.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			"ruledocumentid",
			"ruledocumenttype",
			"documentname",
			"description",
			"updatetime",
			"startdate",
			"expiredate",
			"updateuser",
			"fileid"
			};
	}
	#endregion

	#region RuleDocumentCnColumn Struct
	public struct  RuleDocumentCnColumn
	{
		public const string RULEDOCUMENTID = "文档编号";
		public const string RULEDOCUMENTTYPE = "文档类型";
		public const string DOCUMENTNAME = "名称";
		public const string DESCRIPTION = "备注";
		public const string UPDATETIME = "更新时间";
		public const string STARTDATE = "生效日期";
		public const string EXPIREDATE = "失效日期";
		public const string UPDATEUSER = "更新用户";
		public const string FILEID = "附件编号";
		
		public static readonly string[] Columns = new string[]
			{
			"文档编号",
			"文档类型",
			"名称",
			"备注",
			"更新时间",
			"生效日期",
			"失效日期",
			"更新用户",
			"附件编号"
			};
	}
	#endregion
}
