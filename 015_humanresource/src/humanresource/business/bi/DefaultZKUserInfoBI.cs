using etier.business ; 
using etier.business.common ;
    
//DefaultZKUserInfo
namespace humanresource.business.bi
{
	/// <summary>
	/// User table imported from the attendance system; the badge number serves as the user id.
	/// </summary>
	public interface DefaultZKUserInfoBI : BusinessInterface, BaseBI 
	{
		#region properties
		///中控用户/员工表
		string BADGENUMBER{	get;set;}///用户ID
		///中控用户/员工表
		string SSN{	get;set;}///社保号
		///中控用户/员工表
		string NAME{	get;set;}///姓名
		///中控用户/员工表
		string GENDER{	get;set;}///性别
		///中控用户/员工表
		string TITLE{	get;set;}///职称
		///中控用户/员工表
		string PAGER{	get;set;}///BP机号
		///中控用户/员工表
		string BIRTHDAY{	get;set;}///出生日期
		///中控用户/员工表
		string HIREDDAY{	get;set;}///工作日期
		///中控用户/员工表
		string STREET{	get;set;}///街道
		///中控用户/员工表
		string CITY{	get;set;}///城市
		///中控用户/员工表
		string STATE{	get;set;}///省份
		///中控用户/员工表
		string ZIP{	get;set;}///邮编
		///中控用户/员工表
		string OPHONE{	get;set;}///单位电话
		///中控用户/员工表
		string FPHONE{	get;set;}///家庭电话
		///中控用户/员工表
		string DEFAULTDEPTID{	get;set;}///部门ID
		///中控用户/员工表
		string MINZU{	get;set;}///民族
		#endregion	
	}

}
