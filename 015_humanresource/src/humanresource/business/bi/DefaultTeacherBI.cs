using etier.business ; 
using etier.business.common ;
    
//DefaultTeacher
namespace humanresource.business.bi
{
	/// <summary>
	/// Trainer record; the teacher type separates internal trainers from external ones.
	/// </summary>
	public interface DefaultTeacherBI : BusinessInterface, BaseBI 
	{
		#region properties
		///培训师表
		string TEACHERID{	get;set;}///培训师ID
		///培训师表
		string TEACHERNAME{	get;set;}///培训师姓名
		///培训师表
		string TEACHERTYPE{	get;set;}///授课方式：内部培训师，外部培训师
		///培训师表
		string TITLE{	get;set;}///职称
		///培训师表
		string COMPANY{	get;set;}///授课单位
		///培训师表
		string MOBILE{	get;set;}///手机号
		///培训师表
		string SEX{	get;set;}///性别
		///培训师表
		string BIRTHDAY{	get;set;}///出生日期
		///培训师表
		string EXPERIENCE{	get;set;}///相关培训经历下
		///培训师表
		string DESCRIPTION{	get;set;}///备注
		///培训师表
		string DOCUMENTID{	get;set;}///讲师简介
		#endregion	
	}

}
