using etier.business ; 
using etier.business.common ;
    
//DefaultUserInfo
namespace humanresource.business.bi
{
	/// <summary>
	/// Maps a system user to an employee and a department position.
	/// </summary>
	public interface DefaultUserInfoBI : BusinessInterface, BaseBI 
	{
		#region properties
		///用户融合关系表
		string USERINFOID{	get;set;}///用户融合关系ID
		///用户融合关系表
		string USERID{	get;set;}///用户ID
		///用户融合关系表
		string EMPLOYEEID{	get;set;}///员工ID
		///用户融合关系表
		string DEPTPOSITIONID{	get;set;}///部门岗位ID
		#endregion	
	}

}
