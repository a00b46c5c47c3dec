using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for Dormitory: 宿舍
	/// </summary>
	public interface DormitoryBI : DefaultDormitoryBI, BusinessInterface, BaseBI
	{
	}
}
