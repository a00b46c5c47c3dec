namespace humanresource.business.bi
{
	/// <summary>
	/// 课程定义表的表列信息（英文定义文件）
	/// </summary>
	public struct CourseEnColumn
	{
		/// <summary>
		/// 课程编号(Key)
		/// </summary>
		public const string COURSEID = "courseid";
		/// <summary>
		/// 课程名称
		/// </summary>
		public const string COURSENAME = "coursename";
		/// <summary>
		/// 课程类型
		/// </summary>
		public const string COURSETYPE = "coursetype";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "description";
		/// <summary>
		/// 文档编号
		/// </summary>
		public const string DOCUMENTID = "documentid";
		/// <summary>
		/// 课程定义表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"courseid",
			"coursename",
			"coursetype",
			"description",
			"documentid",
		};
	}

	/// <summary>
	/// 课程定义表的表列信息（中文定义文件）
	/// </summary>
	public struct CourseCnColumn
	{
		/// <summary>
		/// 课程编号
		/// </summary>
		public const string COURSEID = "课程编号";
		/// <summary>
		/// 课程名称
		/// </summary>
		public const string COURSENAME = "课程名称";
		/// <summary>
		/// 课程类型
		/// </summary>
		public const string COURSETYPE = "课程类型";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "备注";
		/// <summary>
		/// 文档编号
		/// </summary>
		public const string DOCUMENTID = "文档编号";
		/// <summary>
		/// 课程定义表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"课程编号",
			"课程名称",
			"课程类型",
			"备注",
			"文档编号",
		};
	}
}
