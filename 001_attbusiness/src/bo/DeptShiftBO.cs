namespace att.business.bo
{
	using att.business.bi;
	/// <summary>
	/// DeptShift 的摘要说明。
	/// </summary>
	public class DeptShiftBO:DefaultDeptShiftBO,DeptShiftBI
	{		
		#region 新增方法
		
		#endregion
	}
}
