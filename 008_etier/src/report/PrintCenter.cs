namespace etier.report
{
	/// <summary>
	/// 打印中心
	/// </summary>
	public class PrintCenter
	{
        
		/// <summary>
		/// 打印报表实现对象
		/// <remarks>
		/// 该属性用于进行自定义扩展
		/// </remarks>
		/// </summary>
		static public IPrintReport PrintReport 
		{
			set 
			{ 
				s_printreport = value; 
			}
			get 
			{
				return s_printreport;
			}
		}
        /// <summary>
        /// Stays null until a caller assigns an implementation, so readers must check.
        /// </summary>
        private static IPrintReport s_printreport = null;

	}
}
