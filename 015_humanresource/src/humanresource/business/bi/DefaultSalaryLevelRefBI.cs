/*
 * Declares a reference salary table of four strings that has no department-position key, unlike
 * DefaultSalaryLevelBI, which carries DEPTPOSITIONID.
 */
using etier.business ; 
using etier.business.common ;
    
//DefaultSalaryLevelRef
namespace humanresource.business.bi
{
	public interface DefaultSalaryLevelRefBI : BusinessInterface, BaseBI 
	{
		#region properties
		string SALARYLEVELREFID{	get;set;}///参考薪资等级IP
		string SALARYLEVEL{	get;set;}///薪资等级
		string SALARY{	get;set;}///薪资
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
