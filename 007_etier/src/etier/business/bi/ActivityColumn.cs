namespace etier.business.bi
{
    /// <summary>
    /// DefaultActivityBI的列集合
    /// 流程表
    /// </summary>
    public struct  ActivityEnColumn
    {
		/// <summary>
		/// 动作编号列名
		/// </summary>
		public const string  ACTIVITYID = "activityid";
			
		/// <summary>
		/// 流程编号列名
		/// </summary>
		public const string  FLOWID = "flowid";
			
		/// <summary>
		/// 动作名称列名
		/// </summary>
		public const string  ACTIVITYNAME = "activityname";
			
		/// <summary>
		/// 备注列名
		/// </summary>
		public const string  DESCRIPTION = "description";
			
		/// <summary>
		/// 是否执行列名
		/// </summary>
		public const string  ISACTION = "isaction";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				ACTIVITYID,
				FLOWID,
				ACTIVITYNAME,
				DESCRIPTION,
				ISACTION
				}; 

    }
    /// <summary>
    /// DefaultActivityBI的列集合
    /// 流程表
    /// </summary>
    public struct  ActivityCnColumn
    {
		/// <summary>
		/// 动作编号列名
		/// </summary>
		public const string  ACTIVITYID = "动作编号";
	
		/// <summary>
		/// 流程编号列名
		/// </summary>
		public const string  FLOWID = "流程编号";
	
		/// <summary>
		/// 动作名称列名
		/// </summary>
		public const string  ACTIVITYNAME = "动作名称";
	
		/// <summary>
		/// 备注列名
		/// </summary>
		public const string  DESCRIPTION = "备注";
	
		/// <summary>
		/// 是否执行列名
		/// </summary>
		public const string  ISACTION = "是否执行";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				ACTIVITYID,
				FLOWID,
				ACTIVITYNAME,
				DESCRIPTION,
				ISACTION
				}; 

    }
}
