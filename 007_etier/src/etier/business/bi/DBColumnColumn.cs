namespace etier.business.bi
{
    /// <summary>
    /// DefaultDBColumnBI的列集合
    /// </summary>
    public struct  DBColumnEnColumn
    {
		/// <summary>
		/// 数据库列编号列名
		/// </summary>
		public const string  DBCOLUMNID = "dbcolumnid";
			
		/// <summary>
		/// 数据库对象编号列名
		/// </summary>
		public const string  DBOBJECTID = "dbobjectid";
			
		/// <summary>
		/// 数据库列名称列名
		/// </summary>
		public const string  DBCOLUMNNAME = "dbcolumnname";
			
		/// <summary>
		/// 中文名称列名
		/// </summary>
		public const string  CHINESENAME = "chinesename";
			
		/// <summary>
		/// 数据库类型列名
		/// </summary>
		public const string  DATATYPE = "datatype";
			
		/// <summary>
		/// 数据长度列名
		/// </summary>
		public const string  DATALENGTH = "datalength";
			
		/// <summary>
		/// 大类名称列名
		/// </summary>
		public const string  KINDNAME = "kindname";
			
		/// <summary>
		/// 默认值列名
		/// </summary>
		public const string  DEFAULTVALUE = "defaultvalue";
			
		/// <summary>
		/// 是否主键列名
		/// </summary>
		public const string  ISKEY = "iskey";
			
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
				DBCOLUMNID,
				DBOBJECTID,
				DBCOLUMNNAME,
				CHINESENAME,
				DATATYPE,
				DATALENGTH,
				KINDNAME,
				DEFAULTVALUE,
				ISKEY,
				DESCRIPTION,
				BUILDDATE,
				CHANGEDATE,
				MANAGER
				}; 

    }
    /// <summary>
    /// DefaultDBColumnBI的列集合
    /// </summary>
    public struct  DBColumnCnColumn
    {
		/// <summary>
		/// 数据库列编号列名
		/// </summary>
		public const string  DBCOLUMNID = "数据库列编号";
	
		/// <summary>
		/// 数据库对象编号列名
		/// </summary>
		public const string  DBOBJECTID = "数据库对象编号";
	
		/// <summary>
		/// 数据库列名称列名
		/// </summary>
		public const string  DBCOLUMNNAME = "数据库列名称";
	
		/// <summary>
		/// 中文名称列名
		/// </summary>
		public const string  CHINESENAME = "中文名称";
	
		/// <summary>
		/// 数据库类型列名
		/// </summary>
		public const string  DATATYPE = "数据库类型";
	
		/// <summary>
		/// 数据长度列名
		/// </summary>
		public const string  DATALENGTH = "数据长度";
	
		/// <summary>
		/// 大类名称列名
		/// </summary>
		public const string  KINDNAME = "大类名称";
	
		/// <summary>
		/// 默认值列名
		/// </summary>
		public const string  DEFAULTVALUE = "默认值";
	
		/// <summary>
		/// 是否主键列名
		/// </summary>
		public const string  ISKEY = "是否主键";
	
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
				DBCOLUMNID,
				DBOBJECTID,
				DBCOLUMNNAME,
				CHINESENAME,
				DATATYPE,
				DATALENGTH,
				KINDNAME,
				DEFAULTVALUE,
				ISKEY,
				DESCRIPTION,
				BUILDDATE,
				CHANGEDATE,
				MANAGER
				}; 

    }
}
