/*
 * Declares a link row of three strings that joins a training-plan ID to an employee ID, keyed by
 * its own relation ID.
 */
using etier.business ; 
using etier.business.common ;
    
//DefaultTrainingplan_employee
namespace humanresource.business.bi
{
	public interface DefaultTrainingplan_employeeBI : BusinessInterface, BaseBI 
	{
		#region properties
		///培训计划-员工关系表
		string TRAININGPLAN_EMPLOYEEID{	get;set;}///ID
		///培训计划-员工关系表
		string TRAININGPLANID{	get;set;}///培训计划ID
		///培训计划-员工关系表
		string EMPLOYEEID{	get;set;}///员工ID
		#endregion	
	}

}
