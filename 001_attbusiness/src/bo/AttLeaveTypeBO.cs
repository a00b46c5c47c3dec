/*
 * A leave-type business object that adds nothing to its inherited default behavior.
 */
namespace att.business.bo
{
	/// <summary>
	/// 请假类型操作的业务实现类
	/// </summary>
	public class AttLeaveTypeBO : att.business.bo.DefaultAttLeaveTypeBO, att.business.bi.AttLeaveTypeBI
	{
		public AttLeaveTypeBO()
		{
		}
	}
}
