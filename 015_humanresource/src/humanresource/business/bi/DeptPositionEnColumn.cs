namespace humanresource.business.bi
{
	/// <summary>
	/// 提供DeptPosition表的字段名模板类
	/// </summary>
	public struct DeptPositionEnColumn
	{

    /// <summary>
    /// 部门职务编号
    /// </summary>
		public const string DEPTPOSITIONID="deptpositionid";

    /// <summary>
    /// 部门编号
    /// </summary>
		public const string DEPTID="deptid";

    /// <summary>
    /// 职务名称
    /// </summary>
		public const string POSITIONNAME="positionname";

    /// <summary>
    /// 岗级
    /// </summary>
		public const string DESCRIPTION="description";

    /// <summary>
    /// 文档编号
    /// </summary>
		public const string DOCUMENTID="documentid";

    /// <summary>
    /// 编制人数
    /// </summary>
		public const string ESTABLISHMENT="establishment";

    /// <summary>
    /// 超编预警
    /// </summary>
		public const string SHOWALARM="showalarm";

    /// <summary>
    /// 自动招聘
    /// </summary>
		public const string AUTORECRUIT="autorecruit";

		/// <summary>
		/// 所有字段名数组
		/// </summary>
		public static readonly string[] Columns={
		DEPTPOSITIONID,
		DEPTID,
		POSITIONNAME,
		DESCRIPTION,
		DOCUMENTID,
		ESTABLISHMENT,
		SHOWALARM,
		AUTORECRUIT
		};	
	}

	/// <summary>
	/// 提供DeptPosition表的字段中文名模板类
	/// </summary>
	public struct DeptPositionCnColumn
	{

    /// <summary>
    /// 部门职务编号
    /// </summary>
		public const string DEPTPOSITIONID="部门职务编号";

    /// <summary>
    /// 部门编号
    /// </summary>
		public const string DEPTID="部门编号";

    /// <summary>
    /// 职务名称
    /// </summary>
		public const string POSITIONNAME="职务名称";

    /// <summary>
    /// 岗级
    /// </summary>
		public const string DESCRIPTION="岗级";

    /// <summary>
    /// 文档编号
    /// </summary>
		public const string DOCUMENTID="文档编号";

    /// <summary>
    /// 编制人数
    /// </summary>
		public const string ESTABLISHMENT="编制人数";

    /// <summary>
    /// 超编预警
    /// </summary>
		public const string SHOWALARM="超编预警";

    /// <summary>
    /// 自动招聘
    /// </summary>
		public const string AUTORECRUIT="自动招聘";

		/// <summary>
		/// 所有字段中文名数组
		/// </summary>
		public static readonly string[] Columns={
		DEPTPOSITIONID,
		DEPTID,
		POSITIONNAME,
		DESCRIPTION,
		DOCUMENTID,
		ESTABLISHMENT,
		SHOWALARM,
		AUTORECRUIT
		};	
	}
}
