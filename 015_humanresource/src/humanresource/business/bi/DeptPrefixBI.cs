using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for DeptPrefix: 部门编号前缀
	/// </summary>
	public interface DeptPrefixBI : DefaultDeptPrefixBI, BusinessInterface, BaseBI
	{
	}
}
