namespace etier.business.bi
{
    /// <summary>
    /// DefaultCountyBI的列集合
    /// </summary>
    public struct  CountyEnColumn
    {
		/// <summary>
		/// 县市编号列名
		/// </summary>
		public const string  COUNTYID = "countyid";
			
		/// <summary>
		/// 县市名称列名
		/// </summary>
		public const string  COUNTYNAME = "countyname";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				COUNTYID,
				COUNTYNAME
				}; 

    }
    /// <summary>
    /// DefaultCountyBI的列集合
    /// </summary>
    public struct  CountyCnColumn
    {
		/// <summary>
		/// 县市编号列名
		/// </summary>
		public const string  COUNTYID = "县市编号";
	
		/// <summary>
		/// 县市名称列名
		/// </summary>
		public const string  COUNTYNAME = "县市名称";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				COUNTYID,
				COUNTYNAME
				}; 

    }
}
