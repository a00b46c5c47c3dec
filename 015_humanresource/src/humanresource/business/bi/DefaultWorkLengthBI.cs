using etier.business ; 
using etier.business.common ;
    
//DefaultWorkLength
namespace humanresource.business.bi
{
	/// <summary>
	/// Work length entry for an employee, kept for each type of work.
	/// </summary>
	public interface DefaultWorkLengthBI : BusinessInterface, BaseBI 
	{
		#region properties
		///工龄纪录表
		string WORKLENGTHID{	get;set;}///工龄记录ID
		///工龄纪录表
		string EMPLOYEEID{	get;set;}///员工ID
		///工龄纪录表
		string WORKTYPE{	get;set;}///工作性质
		///工龄纪录表
		string WORKLENGTH{	get;set;}///工龄
		///工龄纪录表
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
