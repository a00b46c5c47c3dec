namespace humanresource.business.bi
{
	/// <summary>
	/// 床位表的表列信息（英文定义文件）
	/// </summary>
	public struct BedEnColumn
	{
		/// <summary>
		/// 床铺编号(Key)
		/// </summary>
		public const string BEDID = "bedid";
		/// <summary>
		/// 房间编号
		/// </summary>
		public const string ROOMID = "roomid";
		/// <summary>
		/// 床号
		/// </summary>
		public const string BEDNO = "bedno";
		/// <summary>
		/// 状态
		/// </summary>
		public const string BEDSTATUS = "bedstatus";
		/// <summary>
		/// 员工编号
		/// </summary>
		public const string EMPLOYEEID = "employeeid";
		/// <summary>
		/// 入住日期
		/// </summary>
		public const string STARTDATE = "startdate";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "description";
		/// <summary>
		/// 床位表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"bedid",
			"roomid",
			"bedno",
			"bedstatus",
			"employeeid",
			"startdate",
			"description",
		};
	}

	/// <summary>
	/// 床位表的表列信息（中文定义文件）
	/// </summary>
	public struct BedCnColumn
	{
		/// <summary>
		/// 床铺编号
		/// </summary>
		public const string BEDID = "床铺编号";
		/// <summary>
		/// 房间编号
		/// </summary>
		public const string ROOMID = "房间编号";
		/// <summary>
		/// 床号
		/// </summary>
		public const string BEDNO = "床号";
		/// <summary>
		/// 状态
		/// </summary>
		public const string BEDSTATUS = "状态";
		/// <summary>
		/// 员工编号
		/// </summary>
		public const string EMPLOYEEID = "员工编号";
		/// <summary>
		/// 入住日期
		/// </summary>
		public const string STARTDATE = "入住日期";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "备注";
		/// <summary>
		/// 床位表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"床铺编号",
			"房间编号",
			"床号",
			"状态",
			"员工编号",
			"入住日期",
			"备注",
		};
	}
}
