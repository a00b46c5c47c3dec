namespace etier.business.bi
{
    /// <summary>
    /// DefaultActivity_statusBI的列集合
    /// </summary>
    public struct  Activity_statusEnColumn
    {
		/// <summary>
		/// 动作状态编号列名
		/// </summary>
		public const string  ACTIVITY_STATUSID = "activity_statusid";
			
		/// <summary>
		/// 动作编号列名
		/// </summary>
		public const string  ACTIVITYID = "activityid";
			
		/// <summary>
		/// 状态编号列名
		/// </summary>
		public const string  STATUSID = "statusid";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				ACTIVITY_STATUSID,
				ACTIVITYID,
				STATUSID
				}; 

    }
    /// <summary>
    /// DefaultActivity_statusBI的列集合
    /// </summary>
    public struct  Activity_statusCnColumn
    {
		/// <summary>
		/// 动作状态编号列名
		/// </summary>
		public const string  ACTIVITY_STATUSID = "动作状态编号";
	
		/// <summary>
		/// 动作编号列名
		/// </summary>
		public const string  ACTIVITYID = "动作编号";
	
		/// <summary>
		/// 状态编号列名
		/// </summary>
		public const string  STATUSID = "状态编号";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				ACTIVITY_STATUSID,
				ACTIVITYID,
				STATUSID
				}; 

    }
}
