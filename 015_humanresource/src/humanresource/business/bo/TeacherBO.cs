using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	///Teacher 的摘要说明。
	/// </summary>
	public class TeacherBO : DefaultTeacherBO, TeacherBI
	{
	}
}
