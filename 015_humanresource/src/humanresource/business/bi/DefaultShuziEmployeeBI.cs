using etier.business ; 
using etier.business.common ;
    
//DefaultShuziEmployee
namespace humanresource.business.bi
{
	/// <summary>
	/// Employee table for an external system; the DPT and TDPT pairs hold the current department
	/// and the target department.
	/// </summary>
	public interface DefaultShuziEmployeeBI : BusinessInterface, BaseBI 
	{
		#region properties
		///雇员表
		string EMPID{	get;set;}///雇员号
		///雇员表
		string DPTID{	get;set;}///部门编号
		///雇员表
		string TDPTID{	get;set;}///目标部门编号
		///雇员表
		string EMPNO{	get;set;}///卡号
		///雇员表
		string EMPCARDNO{	get;set;}///工作证号
		///雇员表
		string EMPSEX{	get;set;}///性别
		///雇员表
		string EMPNAME{	get;set;}///姓名
		///雇员表
		string EMPBIRTHDAY{	get;set;}///出生日期
		///雇员表
		string NATIONID{	get;set;}///民族
		///雇员表
		string EMPIDNO{	get;set;}///身份证号
		///雇员表
		string EMPSTATUSID{	get;set;}///是否在职
		///雇员表
		string EMPTYPEID{	get;set;}///员工类型
		///雇员表
		string EMPCARDTID{	get;set;}///员工卡类型
		///雇员表
		string EMPPWD{	get;set;}///密码
		///雇员表
		string EMPBANKNO{	get;set;}///银行卡号
		///雇员表
		string GRDID{	get;set;}///经验等级代码
		///雇员表
		string EDUID{	get;set;}///学历代码
		///雇员表
		string PRFID{	get;set;}///职称代码
		///雇员表
		string TITID{	get;set;}///职位代码
		///雇员表
		string EMPGRPID{	get;set;}///班型代码
		///雇员表
		string EMPPHOTO{	get;set;}///雇员照片
		///雇员表
		string EMPCHR1{	get;set;}
		///雇员表
		string EMPCHR2{	get;set;}
		///雇员表
		string EMPCHR3{	get;set;}
		///雇员表
		string EMPNUM1{	get;set;}
		///雇员表
		string EMPNUM2{	get;set;}
		///雇员表
		string EMPNUM3{	get;set;}
		///雇员表
		string EMPCRTDBY{	get;set;}
		///雇员表
		string EMPCRTDDAY{	get;set;}
		///雇员表
		string EMPMDBY{	get;set;}
		///雇员表
		string EMPMDDAY{	get;set;}
		///雇员表
		string NATIONORDNO{	get;set;}
		///雇员表
		string GRDORDNO{	get;set;}
		///雇员表
		string EDUORDNO{	get;set;}
		///雇员表
		string PRFORDNO{	get;set;}
		///雇员表
		string TITORDNO{	get;set;}
		///雇员表
		string DPTNO{	get;set;}
		///雇员表
		string TDPTNO{	get;set;}
		///雇员表
		string EMPMARRYSTATUS{	get;set;}///是否已婚
		///雇员表
		string EMPMEMO{	get;set;}///备注
		///雇员表
		string EMPLNAME{	get;set;}///英文姓
		///雇员表
		string EMPENAME{	get;set;}///英文名
		///雇员表
		string ISDELETED{	get;set;}///是否已经删除
		///雇员表
		string DELETEDDAY{	get;set;}///删除日期
		#endregion	
	}

}
