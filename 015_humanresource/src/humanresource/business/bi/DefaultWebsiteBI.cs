using etier.business ; 
using etier.business.common ;
    
//DefaultWebsite
namespace humanresource.business.bi
{
	/// <summary>
	/// Settings for a job website, given as the page addresses used for login, job posting and
	/// resume collection.
	/// </summary>
	public interface DefaultWebsiteBI : BusinessInterface, BaseBI 
	{
		#region properties
		///网站表
		string WEBSITEID{	get;set;}///网站ID
		///网站表
		string WEBSITENAME{	get;set;}///网站名称
		///网站表
		string LOGINPAGE{	get;set;}///Login网页
		///网站表
		string RESUMEPAGE{	get;set;}///Resume网页
		///网站表
		string PROXYNAME{	get;set;}///ProxyName
		///网站表
		string GETUSERSTATUSPAGE{	get;set;}///GetUserStatus网页
		///网站表
		string PUBLISHJOBPAGE{	get;set;}///PublishJob网页
		///网站表
		string PUBLISHJOBSUCCESSPAGE{	get;set;}///PublishJobSuccess网页
		///网站表
		string CHECKREGISTERPAGE{	get;set;}///CheckRegister网页
		///网站表
		string REGISTERPAGE{	get;set;}///Register网页
		///网站表
		string GETNEWRESUMECOUNTPAGE{	get;set;}///GetNewResumeCount网页
		///网站表
		string GETNEWRESUMELISTPAGE{	get;set;}///GetNewResumeList网页
		///网站表
		string GETALLRESUMELISTPAGE{	get;set;}///GetAllResumeList网页
		///网站表
		string WELCOMEFORM{	get;set;}///welcome form
		///网站表
		string INTERVALSECONDPAGE{	get;set;}///间隔时间请求的网页
		///网站表
		string PICTUREFOLDER{	get;set;}///照片存放位置
		///网站表
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
