namespace hr.business.bi
{
	/// <summary>
	/// 活动表的表列信息（英文定义文件）
	/// </summary>
	public struct ActivityInfoEnColumn
	{
		/// <summary>
		/// 动作信息编号(Key)
		/// </summary>
		public const string ACTIVITYINFOID = "activityinfoid";
		/// <summary>
		/// 动作编号
		/// </summary>
		public const string ACTIVITYID = "activityid";
		/// <summary>
		/// 主管权限
		/// </summary>
		public const string CANACCESSBYMANAGER = "canaccessbymanager";
		/// <summary>
		/// 上级主管权限
		/// </summary>
		public const string CANACCESSBYPARENTMANAGER = "canaccessbyparentmanager";
		/// <summary>
		/// 活动表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"activityinfoid",
			"activityid",
			"canaccessbymanager",
			"canaccessbyparentmanager",
		};
	}

	/// <summary>
	/// 活动表的表列信息（中文定义文件）
	/// </summary>
	public struct ActivityInfoCnColumn
	{
		/// <summary>
		/// 动作信息编号
		/// </summary>
		public const string ACTIVITYINFOID = "动作信息编号";
		/// <summary>
		/// 动作编号
		/// </summary>
		public const string ACTIVITYID = "动作编号";
		/// <summary>
		/// 主管权限
		/// </summary>
		public const string CANACCESSBYMANAGER = "主管权限";
		/// <summary>
		/// 上级主管权限
		/// </summary>
		public const string CANACCESSBYPARENTMANAGER = "上级主管权限";
		/// <summary>
		/// 活动表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"动作信息编号",
			"动作编号",
			"主管权限",
			"上级主管权限",
		};
	}
}
