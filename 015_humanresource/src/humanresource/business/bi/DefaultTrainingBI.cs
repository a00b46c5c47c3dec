using etier.business ; 
using etier.business.common ;
    
//DefaultTraining
namespace humanresource.business.bi
{
	/// <summary>
	/// Training record for one employee; it copies the plan fields so it stays valid if the plan
	/// changes.
	/// </summary>
	public interface DefaultTrainingBI : BusinessInterface, BaseBI 
	{
		#region properties
		///培训记录
		string TRAININGID{	get;set;}///记录ID
		///培训记录
		string EMPLOYEEID{	get;set;}///员工ID
		///培训记录
		string TRAININGPLANID{	get;set;}///培训计划ID
		///培训记录
		string STARTDATE{	get;set;}///开始日期
		///培训记录
		string ENDDATE{	get;set;}///结束日
		///培训记录
		string STARTTIME{	get;set;}///开始时间
		///培训记录
		string ENDTIME{	get;set;}///结束时间
		///培训记录
		string COURSENAME{	get;set;}///课程名称
		///培训记录
		string TRAININGTYPE{	get;set;}///培训类型
		///培训记录
		string TRAININGMODE{	get;set;}///培训方式
		///培训记录
		string TRAININGORG{	get;set;}///培训机构
		///培训记录
		string TEACHER{	get;set;}///培训师
		///培训记录
		string TRAININGPLACE{	get;set;}///培训地点
		///培训记录
		string PURPOSE{	get;set;}///培训目的
		///培训记录
		string DESCRIPTION{	get;set;}///具体培训内容
		///培训记录
		string TRAININGFEES{	get;set;}///培训费用
		///培训记录
		string COMPANYPAID{	get;set;}///公司支付
		///培训记录
		string RESULT{	get;set;}///培训成绩
		///培训记录
		string ISPASSED{	get;set;}///是否考核通过
		///培训记录
		string COMMENT{	get;set;}///备注
		///培训记录
		string CERTIFICATION{	get;set;}///获得证书
		///培训记录
		string SELFPAID{	get;set;}///个人支付
		///培训记录
		string ISSTAY{	get;set;}///是否有保留
		///培训记录
		string STAYDATE{	get;set;}///保留截至日期
		#endregion	
	}

}
