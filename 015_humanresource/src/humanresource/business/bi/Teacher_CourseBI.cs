namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for Teacher_Course: 讲师课程
	/// </summary>
	public interface Teacher_CourseBI : DefaultTeacher_CourseBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
