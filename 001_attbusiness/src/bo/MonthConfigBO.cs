/*
 * Makes month configuration queries return rows newest workmonth first.
 */
namespace att.business.bo
{
	using System.Data;
	using att.business.bi;
    using etier.db;
	/// <summary>
	/// MonthConfig 的摘要说明。
	/// </summary>
	public class MonthConfigBO:DefaultMonthConfigBO,MonthConfigBI
	{
		#region 重载方法
		
		public override DataView QueryByCondition(string strWhere)
		{
			// The ordering clause is appended to the condition text; with no condition, 1=1 keeps
			// that text a valid condition.
			if(strWhere!=null&&strWhere.Length>0)
				strWhere+=" order by workmonth desc";			
			else
				strWhere="1=1 order by workmonth desc";						
			return base.QueryByCondition (strWhere);
		}
		#endregion
		
	}
}
