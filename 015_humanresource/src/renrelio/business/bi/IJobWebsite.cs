/*
 * Declares the contract for a connector to an online recruiting site. It covers registering and
 * logging in a company, checking status and new-resume counts, producing a URL for each web
 * screen, and parsing plain-text resumes into EmprecruitBI records. Most of these methods take the
 * site username and password as arguments on each call instead of reading them from the ProxyName
 * property.
 */
using System.Data;
using etier.business;
using hr.business.bi;
using humanresource.business;
using humanresource.business.bi;
using etier.business.common;

namespace renrelio.business.bi
{
	public interface IJobWebsite : etier.business.common.BaseBI
	{
		// 返回使用的代理商名称
		string ProxyName{get;set;}

		// 返回所有可以链接的网址
		string[] GetResumeURLs();

		// 返回点击<招聘系统设置>按钮的网址
		string GetMainURL( string username, string password );

		// 返回点击<人才联盟>按钮的网址
		string GetAdvanceFunctionURL( string username, string password );

		// 根据纯文本格式返回员工实体
		EmprecruitBI ParseResumeFromText(string text);

		/*
		 * 企业名称信息登记--企业登录
		 * companyname: 企业名称
		 * proxyname: 代理商名称，各个代理商可能使用同一个招聘网站
		 *			如jobtel使用的招聘网站为femyjob.com,jobage使用的招聘网站信息也是femyjob.com
		 *			了解 代理商名称(proxyname)、招聘网站主平台(mainname)和简历解析器(resumeparser)的关系参考定义处
		 * username: 操作员工用户名(尽量用电话)
		 * phone: 企业联系电话
		 * 记录在设置表中，给自成站点下简历确定企业名称
		 */
		void SetCompanyName( string companyname, string proxyname, string username, string phone );

		// 用户登录通过新闻存储，4.1和jobtel不同
		void Login( string companyname, string proxyname );

		// 新企业是否还可以注册
		bool CanRegistered( string companyname, string username );

        // 注册，返回确认ID 
        string Register(string companyname, string username, string password);

        /// <summary>
        /// Passes the status text back through the ref argument alongside the bool result. Callers
        /// must hand in an assigned string variable, because C# requires definite assignment for
        /// ref arguments.
        /// </summary>
        bool GetStatus( string username, string password, ref string status );

		// 获得网上新接收简历数量
		int GetNewResumeCount( string username, string password );

		// 获得我要验收 URL
		string GetNewResumeURL(  string username, string password );

		//获得网上简历 URL
		string GetResumeListURL(  string username, string password );	
	
		// 获得在线帮助 URL
		string GetOnlineHelpURL(  string username, string password );	
		
        // 获得发布简历 URL
		string GetJobPublishURL(  string username, string password, DataView dvResume );

        /// <summary>
        /// Unlike the other URL methods, this one takes no credentials.
        /// </summary>
        string GetJobPublishSuccessURL();
		
		
		// 获得向导 form，包括企业名称、新闻
		string GetWelcomeForm(  string username, string password );	
	

        /// <summary>
        /// Returns an interval in seconds as an int, and needs no credentials.
        /// </summary>
        int GetIntervalSecond();
    }
}
