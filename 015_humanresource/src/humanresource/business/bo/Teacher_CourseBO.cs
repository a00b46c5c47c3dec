using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	///Teacher_Course 的摘要说明。
	/// </summary>
	public class Teacher_CourseBO : DefaultTeacher_CourseBO, Teacher_CourseBI
	{
	}
}
