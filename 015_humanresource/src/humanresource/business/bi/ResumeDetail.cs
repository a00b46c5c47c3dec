namespace humanresource.business.bi
{
	/// <summary> 简历详细 resid:ResumeDetail </summary>
	public interface ResumeDetailBI : DefaultResumeDetailBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
	/// <summary> 简历详细(英文字段名) ResumeDetailEnColumn </summary>
	public struct ResumeDetailEnColumn
	{
		/// <summary> 简历编号 </summary>
		public const string RESUMEDETAILID = "resumedetailid"; 
		/// <summary> 字段名称 </summary>
		public const string FIELDNAME = "fieldname"; 
		/// <summary> 人才网名称 </summary>
		public const string WEBSITENAME = "websitename"; 
		/// <summary> 开始文本 </summary>
		public const string STARTWORD = "startword"; 
		/// <summary> 结束文本 </summary>
		public const string ENDWORD = "endword";

		/// <summary>
		/// Five field names aligned with ResumeDetailCnColumn.Columns. "startword" and "endword"
		/// sit at indexes 3 and 4, in that order in both arrays.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"resumedetailid",
				"fieldname",
				"websitename",
				"startword",
				"endword"
			};
	}
	/// <summary> 简历详细(中文字段名) ResumeDetailCnColumn </summary>
	public struct ResumeDetailCnColumn
	{
		/// <summary> 简历编号 </summary>
		public const string RESUMEDETAILID = "简历编号"; 
		/// <summary> 字段名称 </summary>
		public const string FIELDNAME = "字段名称"; 
		/// <summary> 人才网名称 </summary>
		public const string WEBSITENAME = "人才网名称"; 
		/// <summary> 开始文本 </summary>
		public const string STARTWORD = "开始文本"; 
		/// <summary> 结束文本 </summary>
		public const string ENDWORD = "结束文本";

		/// <summary>
		/// Index-aligned with ResumeDetailEnColumn.Columns. 开始文本 at index 3 labels "startword", and
		/// 结束文本 at index 4 labels "endword".
		/// </summary>
		public static readonly string[] Columns = 
			{
				"简历编号",
				"字段名称",
				"人才网名称",
				"开始文本",
				"结束文本"
			};
	}
}
