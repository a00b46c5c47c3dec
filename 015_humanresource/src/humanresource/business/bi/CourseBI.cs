using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for Course: 课程
	/// </summary>
	public interface CourseBI : DefaultCourseBI, BusinessInterface, BaseBI
	{
	}
}
