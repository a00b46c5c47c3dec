using etier.business ; 
using etier.business.common ;
    
//DefaultPositionLevel
namespace humanresource.business.bi
{
	/// <summary>
	/// Position level record; every field is exposed as a string, so the salary bounds and base
	/// salary must be parsed by callers before any comparison.
	/// </summary>
	public interface DefaultPositionLevelBI : BusinessInterface, BaseBI 
	{
		#region properties
		///岗位职级表
		string POSITIONLEVELID{	get;set;}///岗位职级ID
		///岗位职级表
		string POSITIONLEVELNAME{	get;set;}///岗位职级名称
		///岗位职级表
		string BOTTOMSALARYLEVEL{	get;set;}///最低薪资等级
		///岗位职级表
		string TOPSALARYLEVEL{	get;set;}///最高薪资等级
		///岗位职级表
		string BASESALARY{	get;set;}///基本工资
		///岗位职级表
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
