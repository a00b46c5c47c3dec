namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for Teacher: 讲师
	/// </summary>
	public interface TeacherBI : DefaultTeacherBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
