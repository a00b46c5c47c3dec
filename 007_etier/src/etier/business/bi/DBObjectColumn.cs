namespace etier.business.bi
{
    /// <summary>
    /// DefaultDBObjectBI的列集合
    /// </summary>
    public struct  DBObjectEnColumn
    {
		/// <summary>
		/// 数据库对象编号列名
		/// </summary>
		public const string  DBOBJECTID = "dbobjectid";
			
		/// <summary>
		/// 系统编号列名
		/// </summary>
		public const string  SYSTEMID = "systemid";
			
		/// <summary>
		/// 模块编号列名
		/// </summary>
		public const string  MODULEID = "moduleid";
			
		/// <summary>
		/// 数据库对象名称列名
		/// </summary>
		public const string  DBOBJECTNAME = "dbobjectname";
			
		/// <summary>
		/// 中文名称列名
		/// </summary>
		public const string  CHINESENAME = "chinesename";
			
		/// <summary>
		/// 数据库对象类型列名
		/// </summary>
		public const string  DBOBJECTTYPE = "dbobjecttype";
			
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
				DBOBJECTID,
				SYSTEMID,
				MODULEID,
				DBOBJECTNAME,
				CHINESENAME,
				DBOBJECTTYPE,
				DESCRIPTION,
				BUILDDATE,
				CHANGEDATE,
				MANAGER
				}; 

    }
    /// <summary>
    /// DefaultDBObjectBI的列集合
    /// </summary>
    public struct  DBObjectCnColumn
    {
		/// <summary>
		/// 数据库对象编号列名
		/// </summary>
		public const string  DBOBJECTID = "数据库对象编号";
	
		/// <summary>
		/// 系统编号列名
		/// </summary>
		public const string  SYSTEMID = "系统编号";
	
		/// <summary>
		/// 模块编号列名
		/// </summary>
		public const string  MODULEID = "模块编号";
	
		/// <summary>
		/// 数据库对象名称列名
		/// </summary>
		public const string  DBOBJECTNAME = "数据库对象名称";
	
		/// <summary>
		/// 中文名称列名
		/// </summary>
		public const string  CHINESENAME = "中文名称";
	
		/// <summary>
		/// 数据库对象类型列名
		/// </summary>
		public const string  DBOBJECTTYPE = "数据库对象类型";
	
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
				DBOBJECTID,
				SYSTEMID,
				MODULEID,
				DBOBJECTNAME,
				CHINESENAME,
				DBOBJECTTYPE,
				DESCRIPTION,
				BUILDDATE,
				CHANGEDATE,
				MANAGER
				}; 

    }
}
