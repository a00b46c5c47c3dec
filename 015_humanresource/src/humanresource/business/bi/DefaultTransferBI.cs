using etier.business ; 
using etier.business.common ;
    
//DefaultTransfer
namespace humanresource.business.bi
{
	/// <summary>
	/// Transfer record holding snapshots of the old and new department, position, salary and
	/// status.
	/// </summary>
	public interface DefaultTransferBI : BusinessInterface, BaseBI 
	{
		#region properties
		///员工调动表
		string TRANSFERID{	get;set;}///调动ID
		///员工调动表
		string EMPLOYEEID{	get;set;}///员工ID
		///员工调动表
		string TRANSFERDATE{	get;set;}///调动日期
		///员工调动表
		string TRANSFERTYPE{	get;set;}///调动类别
		///员工调动表
		string OLDDEPTID{	get;set;}///原部门ID
		///员工调动表
		string OLDDEPTNAME{	get;set;}///原部门
		///员工调动表
		string OLDPOSITION{	get;set;}///原岗位名称
		///员工调动表
		string OLDPOSITIONPAY{	get;set;}///原岗位工资
		///员工调动表
		string OLDPOSITIONFACTOR{	get;set;}///原岗位系数
		///员工调动表
		string OLDBASESALARY{	get;set;}///原基础工资
		///员工调动表
		string OLDBASESALARYFACTOR{	get;set;}///原基础系数
		///员工调动表
		string OLDEMPLOYEETYPE{	get;set;}///原员工类型
		///员工调动表
		string OLDPOSITIONTYPE{	get;set;}///原岗位类型
		///员工调动表
		string OLDEMPLOYEESTATUS{	get;set;}///原在职状态
		///员工调动表
		string NEWDEPTID{	get;set;}///新部门ID
		///员工调动表
		string NEWDEPTNAME{	get;set;}///新部门
		///员工调动表
		string NEWPOSITION{	get;set;}///新岗位名称
		///员工调动表
		string NEWPOSITIONPAY{	get;set;}///新岗位工资
		///员工调动表
		string NEWPOSITIONFACTOR{	get;set;}///新岗位系数
		///员工调动表
		string NEWBASESALARY{	get;set;}///新基础工资
		///员工调动表
		string NEWBASESALARYFACTOR{	get;set;}///新基础系数
		///员工调动表
		string NEWEMPLOYEETYPE{	get;set;}///新员工类型
		///员工调动表
		string NEWPOSITIONTYPE{	get;set;}///新岗位类型
		///员工调动表
		string NEWEMPLOYEESTATUS{	get;set;}///新在职状态
		///员工调动表
		string DESCRIPTION{	get;set;}///备注
		///员工调动表
		string LASTTRANSFERDATE{	get;set;}///上次调动时间
		#endregion	
	}

}
