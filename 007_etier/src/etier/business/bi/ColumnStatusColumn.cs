namespace etier.business.bi
{
    /// <summary>
    /// DefaultColumnStatusBI的列集合
    /// </summary>
    public struct  ColumnStatusEnColumn
    {
		/// <summary>
		/// columnstatusid列名
		/// </summary>
		public const string  COLUMNSTATUSID = "columnstatusid";
			
		/// <summary>
		/// tablename列名
		/// </summary>
		public const string  TABLENAME = "tablename";
			
		/// <summary>
		/// userid列名
		/// </summary>
		public const string  USERID = "userid";
			
		/// <summary>
		/// columnindex列名
		/// </summary>
		public const string  COLUMNINDEX = "columnindex";
			
		/// <summary>
		/// columnstatus列名
		/// </summary>
		public const string  COLUMNSTATUS = "columnstatus";
			
		/// <summary>
		/// columnwidth列名
		/// </summary>
		public const string  COLUMNWIDTH = "columnwidth";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				COLUMNSTATUSID,
				TABLENAME,
				USERID,
				COLUMNINDEX,
				COLUMNSTATUS,
				COLUMNWIDTH
				}; 

    }
    /// <summary>
    /// DefaultColumnStatusBI的列集合
    /// </summary>
    public struct  ColumnStatusCnColumn
    {
		/// <summary>
		/// columnstatusid列名
		/// </summary>
		public const string  COLUMNSTATUSID = "columnstatusid";
	
		/// <summary>
		/// tablename列名
		/// </summary>
		public const string  TABLENAME = "tablename";
	
		/// <summary>
		/// userid列名
		/// </summary>
		public const string  USERID = "userid";
	
		/// <summary>
		/// columnindex列名
		/// </summary>
		public const string  COLUMNINDEX = "columnindex";
	
		/// <summary>
		/// columnstatus列名
		/// </summary>
		public const string  COLUMNSTATUS = "columnstatus";
	
		/// <summary>
		/// columnwidth列名
		/// </summary>
		public const string  COLUMNWIDTH = "columnwidth";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				COLUMNSTATUSID,
				TABLENAME,
				USERID,
				COLUMNINDEX,
				COLUMNSTATUS,
				COLUMNWIDTH
				}; 

    }
}
