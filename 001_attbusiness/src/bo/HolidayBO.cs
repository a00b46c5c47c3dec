namespace att.business.bo
{
	using att.business.bi;
	/// <summary>
	/// Holiday 的摘要说明。
	/// </summary>
	public class HolidayBO:DefaultHolidayBO,HolidayBI
	{		
		#region 新增方法
		
		#endregion
	}
}
