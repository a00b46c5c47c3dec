using etier.business ; 
using etier.business.common ;
    
//DefaultTrainingPlan
namespace humanresource.business.bi
{
	/// <summary>
	/// Training plan; its status moves from draft to audited or unaudited, and the auditor and date
	/// are filled on audit.
	/// </summary>
	public interface DefaultTrainingPlanBI : BusinessInterface, BaseBI 
	{
		#region properties
		///培训计划
		string TRAININGPLANID{	get;set;}///培训计划ID
		///培训计划
		string STARTDATE{	get;set;}///开始日期
		///培训计划
		string ENDDATE{	get;set;}///结束日
		///培训计划
		string STARTTIME{	get;set;}///开始时间
		///培训计划
		string ENDTIME{	get;set;}///结束时间
		///培训计划
		string COURSENAME{	get;set;}///课程名称
		///培训计划
		string TRAININGTYPE{	get;set;}///培训类型
		///培训计划
		string TRAININGMODE{	get;set;}///培训方式
		///培训计划
		string TRAININGORG{	get;set;}///培训机构
		///培训计划
		string TEACHER{	get;set;}///培训师
		///培训计划
		string TRAININGPLACE{	get;set;}///培训地点
		///培训计划
		string PURPOSE{	get;set;}///培训目的
		///培训计划
		string TRANINGFEES{	get;set;}///培训费用
		///培训计划
		string DESCRIPTION{	get;set;}///课程描述
		///培训计划
		string PLANSTATUS{	get;set;}///计划状态-status：草稿，audited：审核通过，unaudited：审核未通过
		///培训计划
		string AUDITOR{	get;set;}///审核人
		///培训计划
		string AUDITDATE{	get;set;}///审核日期
		///培训计划
		string ISSTAY{	get;set;}///是否有保留
		///培训计划
		string STAYDATE{	get;set;}///保留截至日期
		#endregion	
	}

}
