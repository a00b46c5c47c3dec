namespace salary.util.calculationitems
{
	/// <summary>
	/// 计件 对象 
	/// </summary>
	public class PiecepayItem
	{
		/// <summary>
		/// 计件显示字段数组
		/// </summary>
		public static readonly string[] DisplayItems=
		{
			"计件卡统计"
		};

		/// <summary>
		/// 计件数据库字段数组
		/// </summary>
		public static readonly string[] DBItems=
		{
			"piecepaytotal"
		};


	}
}
