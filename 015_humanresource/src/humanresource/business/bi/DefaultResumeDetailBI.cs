using etier.business ; 
using etier.business.common ;
    
//DefaultResumeDetail
namespace humanresource.business.bi
{
	/// <summary>
	/// Tells how a field is cut out of a recruitment website page, using the text between the start
	/// and end words.
	/// </summary>
	public interface DefaultResumeDetailBI : BusinessInterface, BaseBI 
	{
		#region properties
		///网站表
		string RESUMEDETAILID{	get;set;}///简历详细ID
		///网站表
		string FIELDNAME{	get;set;}///人才网获取字段
		///网站表
		string WEBSITENAME{	get;set;}///网站名称
		///网站表
		string STARTWORD{	get;set;}///起始字符
		///网站表
		string ENDWORD{	get;set;}///结束字
		#endregion	
	}

}
