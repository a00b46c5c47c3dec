using etier.business ; 
using etier.business.common ;
    
//DefaultSmslog
namespace humanresource.business.bi
{
	/// <summary>
	/// Log of sent SMS messages, one row per message.
	/// </summary>
	public interface DefaultSmslogBI : BusinessInterface, BaseBI 
	{
		#region properties
		///SMS短息日志表
		string SMSLOGID{	get;set;}///SMS短息日志ID
		///SMS短息日志表
		string SENDTIME{	get;set;}///发送日期时间
		///SMS短息日志表
		string MOBILE{	get;set;}///发送手机号码
		///SMS短息日志表
		string RECEIVER{	get;set;}///接收人姓名
		///SMS短息日志表
		string CONTENT{	get;set;}///发送内容
		///SMS短息日志表
		string USERNAME{	get;set;}///发送人姓名
		///SMS短息日志表
		string STATUS{	get;set;}///发送状态
		#endregion	
	}

}
