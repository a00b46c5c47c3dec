using etier.business ; 
using etier.business.common ;
    
//DefaultReminder
namespace humanresource.business.bi
{
	/// <summary>
	/// Reminder record; dates, times and flags are all strings, so callers must agree on their
	/// format.
	/// </summary>
	public interface DefaultReminderBI : BusinessInterface, BaseBI 
	{
		#region properties
		///提醒表
		string REMINDERID{	get;set;}///提醒ID
		///提醒表
		string USERID{	get;set;}///用户ID
		///提醒表
		string REMINDERNAME{	get;set;}///事项名称
		///提醒表
		string REMINDERTYPE{	get;set;}///事项类型
		///提醒表
		string REMINDERDATE{	get;set;}///事项日期
		///提醒表
		string ENDDATE{	get;set;}///结束日期
		///提醒表
		string ALERTDATE{	get;set;}///提醒日期
		///提醒表
		string REPEATTYPE{	get;set;}///重复类型	无：	everyday：	everyweek：	everymonth：	everyyear：
		///提醒表
		string ASSOCIATEDID{	get;set;}///关联ID
		///提醒表
		string ISALERT{	get;set;}///是否提醒
		///提醒表
		string DESCRIPTION{	get;set;}///备注
		///提醒表
		string ALERTTIME{	get;set;}///提醒时间
		///提醒表
		string ISLUNARDATE{	get;set;}///是否阴历
		///提醒表
		string EMPLOYEEID{	get;set;}///员工ID
		#endregion	
	}

}
