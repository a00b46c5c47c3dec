/*
 * Declares a salary-level record of five strings, tied to a department position through
 * DEPTPOSITIONID; the salary amount is held as text.
 */
using etier.business ; 
using etier.business.common ;
    
//DefaultSalaryLevel
namespace humanresource.business.bi
{
	public interface DefaultSalaryLevelBI : BusinessInterface, BaseBI 
	{
		#region properties
		string SALARYLEVELID{	get;set;}///薪资等级ID
		string DEPTPOSITIONID{	get;set;}///部门岗位ID
		string SALARYLEVELNAME{	get;set;}///薪资等级名称
		string SALARY{	get;set;}///薪资
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
