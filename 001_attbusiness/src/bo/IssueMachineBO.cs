namespace att.business.bo
{
	using att.business.bi;
	/// <summary>
	/// IssueMachine 的摘要说明。
	/// </summary>
	public class IssueMachineBO:DefaultIssueMachineBO,IssueMachineBI
	{		
		#region 新增方法
		
		#endregion
	}
}
