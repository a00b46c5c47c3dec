using etier.business.common;
namespace humanresource.business.bi
{
	/// <summary>
	/// NetResumeAnalyseBI 的摘要说明。
	/// 对网站中会员简历信息进行分析，返回分析过的简历信息类
	/// </summary>
	public interface NetResumeAnalyseBI : BaseBI
	{
		//会员简历网页地址（已知网址）
		string ResumeURL{get;}

		//会员简历所在的部分网页的地址
		string WebsiteURL{get;}

		//分析简历HTML网页代码，并返回分析完成后的简历信息类EmprecruitBI
		EmprecruitBI RetrieveData();

		//取得简历所在网站的HTML网页代码
		string HTMLText{get;set;}
	}
}
