namespace etier.business.bi
{
    /// <summary>
    /// DefaultBIObjectBI的列集合
    /// </summary>
    public struct  BIObjectEnColumn
    {
		/// <summary>
		/// 业务对象编号列名
		/// </summary>
		public const string  BIOBJECTID = "biobjectid";
			
		/// <summary>
		/// 系统编号列名
		/// </summary>
		public const string  SYSTEMID = "systemid";
			
		/// <summary>
		/// 模块编号列名
		/// </summary>
		public const string  MODULEID = "moduleid";
			
		/// <summary>
		/// 业务对象名称列名
		/// </summary>
		public const string  BIOBJECTNAME = "biobjectname";
			
		/// <summary>
		/// 中文名称列名
		/// </summary>
		public const string  CHINESENAME = "chinesename";
			
		/// <summary>
		/// 业务对象类型列名
		/// </summary>
		public const string  BIOBJECTTYPE = "biobjecttype";
			
		/// <summary>
		/// 备注列名
		/// </summary>
		public const string  DESCRIPTION = "description";
			
		/// <summary>
		/// 创建日期列名
		/// </summary>
		public const string  BUILDDATE = "builddate";
			
		/// <summary>
		/// 最后修改日期列名
		/// </summary>
		public const string  CHANGEDATE = "changedate";
			
		/// <summary>
		/// 管理员列名
		/// </summary>
		public const string  MANAGER = "manager";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				BIOBJECTID,
				SYSTEMID,
				MODULEID,
				BIOBJECTNAME,
				CHINESENAME,
				BIOBJECTTYPE,
				DESCRIPTION,
				BUILDDATE,
				CHANGEDATE,
				MANAGER
				}; 

    }
    /// <summary>
    /// DefaultBIObjectBI的列集合
    /// </summary>
    public struct  BIObjectCnColumn
    {
		/// <summary>
		/// 业务对象编号列名
		/// </summary>
		public const string  BIOBJECTID = "业务对象编号";
	
		/// <summary>
		/// 系统编号列名
		/// </summary>
		public const string  SYSTEMID = "系统编号";
	
		/// <summary>
		/// 模块编号列名
		/// </summary>
		public const string  MODULEID = "模块编号";
	
		/// <summary>
		/// 业务对象名称列名
		/// </summary>
		public const string  BIOBJECTNAME = "业务对象名称";
	
		/// <summary>
		/// 中文名称列名
		/// </summary>
		public const string  CHINESENAME = "中文名称";
	
		/// <summary>
		/// 业务对象类型列名
		/// </summary>
		public const string  BIOBJECTTYPE = "业务对象类型";
	
		/// <summary>
		/// 备注列名
		/// </summary>
		public const string  DESCRIPTION = "备注";
	
		/// <summary>
		/// 创建日期列名
		/// </summary>
		public const string  BUILDDATE = "创建日期";
	
		/// <summary>
		/// 最后修改日期列名
		/// </summary>
		public const string  CHANGEDATE = "最后修改日期";
	
		/// <summary>
		/// 管理员列名
		/// </summary>
		public const string  MANAGER = "管理员";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				BIOBJECTID,
				SYSTEMID,
				MODULEID,
				BIOBJECTNAME,
				CHINESENAME,
				BIOBJECTTYPE,
				DESCRIPTION,
				BUILDDATE,
				CHANGEDATE,
				MANAGER
				}; 

    }
}
