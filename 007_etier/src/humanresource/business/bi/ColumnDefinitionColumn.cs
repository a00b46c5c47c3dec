namespace humanresource.business.bi
{
    /// <summary>
    /// DefaultColumnDefinitionBI的列集合
    /// </summary>
    public struct  ColumnDefinitionEnColumn
    {
		/// <summary>
		/// 列定义编号列名
		/// </summary>
		public const string  COLUMNDEFINITIONID = "columndefinitionid";
			
		/// <summary>
		/// 所属对象名列名
		/// </summary>
		public const string  DBOBJECTNAME = "dbobjectname";
			
		/// <summary>
		/// 列名列名
		/// </summary>
		public const string  DBCOLUMNNAME = "dbcolumnname";
			
		/// <summary>
		/// 数据类型列名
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
		/// 中文名称列名
		/// </summary>
		public const string  CHINESENAME = "chinesename";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				COLUMNDEFINITIONID,
				DBOBJECTNAME,
				DBCOLUMNNAME,
				DATATYPE,
				DATALENGTH,
				KINDNAME,
				DEFAULTVALUE,
				ISKEY,
				DESCRIPTION,
				CHINESENAME
				}; 

    }
    /// <summary>
    /// DefaultColumnDefinitionBI的列集合
    /// </summary>
    public struct  ColumnDefinitionCnColumn
    {
		/// <summary>
		/// 列定义编号列名
		/// </summary>
		public const string  COLUMNDEFINITIONID = "列定义编号";
	
		/// <summary>
		/// 所属对象名列名
		/// </summary>
		public const string  DBOBJECTNAME = "所属对象名";
	
		/// <summary>
		/// 列名列名
		/// </summary>
		public const string  DBCOLUMNNAME = "列名";
	
		/// <summary>
		/// 数据类型列名
		/// </summary>
		public const string  DATATYPE = "数据类型";
	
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
		/// 中文名称列名
		/// </summary>
		public const string  CHINESENAME = "中文名称";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				COLUMNDEFINITIONID,
				DBOBJECTNAME,
				DBCOLUMNNAME,
				DATATYPE,
				DATALENGTH,
				KINDNAME,
				DEFAULTVALUE,
				ISKEY,
				DESCRIPTION,
				CHINESENAME
				}; 

    }
}
