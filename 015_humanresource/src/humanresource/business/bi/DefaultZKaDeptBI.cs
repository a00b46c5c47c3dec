using etier.business ; 
using etier.business.common ;
    
//DefaultZKaDept
namespace humanresource.business.bi
{
	/// <summary>
	/// Department table imported from the access-control system; the edit tag marks rows that
	/// changed.
	/// </summary>
	public interface DefaultZKaDeptBI : BusinessInterface, BaseBI 
	{
		#region properties
		///门禁部门表
		string DEPTNO{	get;set;}///部门内部编号
		///门禁部门表
		string PXNO{	get;set;}///部门编号
		///门禁部门表
		string DEPTNAME{	get;set;}///部门名称
		///门禁部门表
		string PARENTNO{	get;set;}///上级部门ID
		///门禁部门表
		string DEPTNO2{	get;set;}///部门编号
		///门禁部门表
		string EDITTAG{	get;set;}///修改标记
		#endregion	
	}

}
