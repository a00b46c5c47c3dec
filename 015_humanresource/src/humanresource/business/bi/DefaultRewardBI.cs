using etier.business ; 
using etier.business.common ;
    
//DefaultReward
namespace humanresource.business.bi
{
	/// <summary>
	/// Reward or penalty record; the amount is a string, and the payment flag tells whether it has
	/// been paid.
	/// </summary>
	public interface DefaultRewardBI : BusinessInterface, BaseBI 
	{
		#region properties
		///奖惩表
		string REWARDID{	get;set;}///奖惩ID
		///奖惩表
		string EMPLOYEEID{	get;set;}///员工ID
		///奖惩表
		string REWARDTYPE{	get;set;}///奖惩类别
		///奖惩表
		string AMOUNT{	get;set;}///金额
		///奖惩表
		string REWARDDATE{	get;set;}///日期
		///奖惩表
		string ISPAYED{	get;set;}///已否到帐
		///奖惩表
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
