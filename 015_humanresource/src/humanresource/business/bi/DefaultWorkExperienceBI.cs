using etier.business ; 
using etier.business.common ;
    
//DefaultWorkExperience
namespace humanresource.business.bi
{
	/// <summary>
	/// One previous job held by an employee.
	/// </summary>
	public interface DefaultWorkExperienceBI : BusinessInterface, BaseBI 
	{
		#region properties
		///工作经历表
		string WORKEXPERIENCEID{	get;set;}///工作经历ID
		///工作经历表
		string EMPLOYEEID{	get;set;}///员工ID
		///工作经历表
		string STARTDATE{	get;set;}///开始时间
		///工作经历表
		string ENDDATE{	get;set;}///截至时间
		///工作经历表
		string POSITION{	get;set;}///职务
		///工作经历表
		string COMPANY{	get;set;}///公司
		///工作经历表
		string REASON{	get;set;}///离职原因
		///工作经历表
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
