using etier.business ; 
using etier.business.common ;
    
//DefaultShuziDept
namespace humanresource.business.bi
{
	/// <summary>
	/// Department table for an external system; parent and internal numbers build the tree, and
	/// house fields hold standard monthly usage.
	/// </summary>
	public interface DefaultShuziDeptBI : BusinessInterface, BaseBI 
	{
		#region properties
		///部门表
		string DPTPARNT{	get;set;}///父部门编号
		///部门表
		string DPTPRCNO{	get;set;}///内部编号
		///部门表
		string DPTNO{	get;set;}///部门编号
		///部门表
		string DPTNAME{	get;set;}///部门名称
		///部门表
		string DPTTYPEID{	get;set;}///部门类别标识
		///部门表
		string DPTADD{	get;set;}///部门地址
		///部门表
		string DPTPHONE{	get;set;}///部门电话
		///部门表
		string DPTMNGR{	get;set;}///部门经理
		///部门表
		string DPTCNTCT{	get;set;}///部门联系人
		///部门表
		string DPTCRTDBY{	get;set;}///部门建立人
		///部门表
		string DPTCRTDDAY{	get;set;}///部门建立日期
		///部门表
		string DPTHOUSETYPE{	get;set;}///房屋类别
		///部门表
		string DPTHOUSEAREA{	get;set;}///房屋面积
		///部门表
		string DPTHOUSECOST{	get;set;}///房屋造价
		///部门表
		string DPTHOUSEWATERVALUE{	get;set;}///标准月用水
		///部门表
		string DPTHOUSEELECTVALUE{	get;set;}///标准月用电
		///部门表
		string DPTHOUSEGASVALUE{	get;set;}///标准月用气
		#endregion	
	}

}
