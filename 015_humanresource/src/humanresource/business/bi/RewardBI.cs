/*
 * Extends DefaultRewardBI with one lookup by employee id that returns a DataView.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 员工奖惩
	/// </summary>
	public interface RewardBI : humanresource.business.bi.DefaultRewardBI
	{
		DataView QueryByEmployeeID(string employeeid);
	}
}
