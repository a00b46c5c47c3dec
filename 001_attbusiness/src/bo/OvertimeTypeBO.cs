namespace att.business.bo
{
	using att.business.bi;
	/// <summary>
	/// OvertimeType 的摘要说明。
	/// </summary>
	public class OvertimeTypeBO:DefaultOvertimeTypeBO,OvertimeTypeBI
	{		
		#region 新增方法
		
		#endregion
	}
}
