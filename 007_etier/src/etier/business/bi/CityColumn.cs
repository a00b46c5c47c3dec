namespace etier.business.bi
{
    /// <summary>
    /// DefaultCityBI的列集合
    /// </summary>
    public struct  CityEnColumn
    {
		/// <summary>
		/// 城市编号列名
		/// </summary>
		public const string  CITYID = "cityid";
			
		/// <summary>
		/// 城市名称列名
		/// </summary>
		public const string  CITYNAME = "cityname";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				CITYID,
				CITYNAME
				}; 

    }
    /// <summary>
    /// DefaultCityBI的列集合
    /// </summary>
    public struct  CityCnColumn
    {
		/// <summary>
		/// 城市编号列名
		/// </summary>
		public const string  CITYID = "城市编号";
	
		/// <summary>
		/// 城市名称列名
		/// </summary>
		public const string  CITYNAME = "城市名称";

        /// <summary>
        /// 列集合
        /// </summary>
        static public readonly string[] Columns =

			new string []
				{
				CITYID,
				CITYNAME
				}; 

    }
}
