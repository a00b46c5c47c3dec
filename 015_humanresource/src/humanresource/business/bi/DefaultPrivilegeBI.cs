using etier.business ; 
using etier.business.common ;
    
//DefaultPrivilege
namespace humanresource.business.bi
{
	/// <summary>
	/// Privilege row joining a department position, a department and a user, so one user can hold
	/// several positions.
	/// </summary>
	public interface DefaultPrivilegeBI : BusinessInterface, BaseBI 
	{
		#region properties
		///部门岗位和用户的权限关系
		string PRIVILEGEID{	get;set;}///权限ID
		///部门岗位和用户的权限关系
		string DEPTPOSITIONID{	get;set;}///部门岗位ID号
		///部门岗位和用户的权限关系
		string DEPTID{	get;set;}///部门ID，与部门岗位中的部门ID取集合
		///部门岗位和用户的权限关系
		string USERID{	get;set;}///用户ID，用来实现兼岗的情况
		#endregion	
	}

}
