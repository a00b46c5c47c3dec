/*
 * Declares a record of three string properties relating a department position to an employee,
 * inheriting the members of BusinessInterface and BaseBI.
 */
using etier.business ; 
using etier.business.common ;
    
//DefaultPosition_salesman
namespace humanresource.business.bi
{
	public interface DefaultPosition_salesmanBI : BusinessInterface, BaseBI 
	{
		#region properties
		///岗位—市场人员关系
		string POSITION_SALESMANID{	get;set;}///岗位关系市场人员ID号
		///岗位—市场人员关系
		string DEPTPOSITIONID{	get;set;}///部门岗位ID号
		///岗位—市场人员关系
		string EMPLOYEEID{	get;set;}///员工ID号
		#endregion	
	}

}
