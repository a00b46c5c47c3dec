/*
 * Declares a link row of three strings that joins a trainer ID to a course ID, with its own
 * relation ID as key.
 */
using etier.business ; 
using etier.business.common ;
    
//DefaultTeacher_Course
namespace humanresource.business.bi
{
	public interface DefaultTeacher_CourseBI : BusinessInterface, BaseBI 
	{
		#region properties
		///培训师-课程关系表
		string TEACHER_COURSEID{	get;set;}///关系ID
		///培训师-课程关系表
		string TEACHERID{	get;set;}///培训师编号
		///培训师-课程关系表
		string COURSEID{	get;set;}///课程编号
		#endregion	
	}

}
