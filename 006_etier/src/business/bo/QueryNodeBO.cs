using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Description: 显示查询界面的类。
	/// </summary>
	public class QueryNodeBO:DefaultQueryNodeBO, BusinessInterface
	{
		/// <summary>
		/// Empty constructor. All behaviour comes from DefaultQueryNodeBO.
		/// </summary>
		public QueryNodeBO()
		{
		}
	}
}
