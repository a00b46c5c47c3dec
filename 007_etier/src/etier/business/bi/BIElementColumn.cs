namespace etier.business.bi
{
    /// <summary>
    /// DefaultBIElementBI的列集合
    /// </summary>
    public struct  BIElementEnColumn
    {
		/// <summary>
		/// 业务接口编号列名
		/// </summary>
		public const string  BIELEMENTID = "bielementid";
			
		/// <summary>
		/// 业务对象编号列名
		/// </summary>
		public const string  BIOBJECTID = "biobjectid";
			
		/// <summary>
		/// 业务接口名称列名
		/// </summary>
		public const string  BIELEMENTNAME = "bielementname";
			
		/// <summary>
		/// 中文名称列名
		/// </summary>
		public const string  CHINESENAME = "chinesename";
			
		/// <summary>
		/// 业务接口类型列名
		/// </summary>
		public const string  BIELEMENTTYPE = "bielementtype";
			
		/// <summary>
		/// 备注列名
		/// </summary>
		public const string  DESCRIPTION = "description";
			
		/// <summary>
		/// 建立日期列名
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
				BIELEMENTID,
				BIOBJECTID,
				BIELEMENTNAME,
				CHINESENAME,
				BIELEMENTTYPE,
				DESCRIPTION,
				BUILDDATE,
				CHANGEDATE,
				MANAGER
				}; 

    }
    /// <summary>
    /// DefaultBIElementBI的列集合
    /// </summary>
    public struct  BIElementCnColumn
    {
		/// <summary>
		/// 业务接口编号列名
		/// </summary>
		public const string  BIELEMENTID = "业务接口编号";
	
		/// <summary>
		/// 业务对象编号列名
		/// </summary>
		public const string  BIOBJECTID = "业务对象编号";
	
		/// <summary>
		/// 业务接口名称列名
		/// </summary>
		public const string  BIELEMENTNAME = "业务接口名称";
	
		/// <summary>
		/// 中文名称列名
		/// </summary>
		public const string  CHINESENAME = "中文名称";
	
		/// <summary>
		/// 业务接口类型列名
		/// </summary>
		public const string  BIELEMENTTYPE = "业务接口类型";
	
		/// <summary>
		/// 备注列名
		/// </summary>
		public const string  DESCRIPTION = "备注";
	
		/// <summary>
		/// 建立日期列名
		/// </summary>
		public const string  BUILDDATE = "建立日期";
	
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
				BIELEMENTID,
				BIOBJECTID,
				BIELEMENTNAME,
				CHINESENAME,
				BIELEMENTTYPE,
				DESCRIPTION,
				BUILDDATE,
				CHANGEDATE,
				MANAGER
				}; 

    }
}
