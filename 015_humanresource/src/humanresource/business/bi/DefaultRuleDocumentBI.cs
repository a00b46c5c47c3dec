using etier.business ; 
using etier.business.common ;
    
//DefaultRuleDocument
namespace humanresource.business.bi
{
	/// <summary>
	/// Rule document record; its file content is held elsewhere and referenced by the file id.
	/// </summary>
	public interface DefaultRuleDocumentBI : BusinessInterface, BaseBI 
	{
		#region properties
		///规章制度信息表
		string RULEDOCUMENTID{	get;set;}///规章制度ID
		///规章制度信息表
		string RULEDOCUMENTTYPE{	get;set;}///规章制度类别（1.规章制度，2.表格，3.政府法令）
		///规章制度信息表
		string DOCUMENTNAME{	get;set;}///规章制度名称
		///规章制度信息表
		string DESCRIPTION{	get;set;}///备注
		///规章制度信息表
		string UPDATETIME{	get;set;}///更新时间
		///规章制度信息表
		string STARTDATE{	get;set;}///开始日期
		///规章制度信息表
		string EXPIREDATE{	get;set;}///失效日期
		///规章制度信息表
		string UPDATEUSER{	get;set;}///修改人
		///规章制度信息表
		string FILEID{	get;set;}///文件ID
		#endregion	
	}

}
