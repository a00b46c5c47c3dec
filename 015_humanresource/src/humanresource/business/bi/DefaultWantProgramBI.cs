using etier.business ; 
using etier.business.common ;
    
//DefaultWantProgram
namespace humanresource.business.bi
{
	/// <summary>
	/// Staffing requirement for one department position.
	/// </summary>
	public interface DefaultWantProgramBI : BusinessInterface, BaseBI 
	{
		#region properties
		///需求方案表
		string DEPTPOSITIONID{	get;set;}///部门岗位ID
		///需求方案表
		string INREASONCOUT{	get;set;}///工作量说明
		///需求方案表
		string RCOUNT{	get;set;}///定员
		///需求方案表
		string DEGREEDESIRE{	get;set;}///学历要求
		///需求方案表
		string AGEDESIRE{	get;set;}///年龄要求
		///需求方案表
		string PROGRAMCOUNT{	get;set;}///方案条数
		///需求方案表
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
