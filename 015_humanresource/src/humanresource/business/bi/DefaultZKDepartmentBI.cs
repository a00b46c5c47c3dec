using etier.business ; 
using etier.business.common ;
    
//DefaultZKDepartment
namespace humanresource.business.bi
{
	/// <summary>
	/// Department table imported from the attendance system; the parent link builds the tree.
	/// </summary>
	public interface DefaultZKDepartmentBI : BusinessInterface, BaseBI 
	{
		#region properties
		///中控部门表
		string DEPTID{	get;set;}///部门编号
		///中控部门表
		string DEPTNAME{	get;set;}///部门名称
		///中控部门表
		string SUPDEPTID{	get;set;}///上级部门
		#endregion	
	}

}
