using etier.util;
using etier.db;

namespace etier.business.bo
{
	/// <summary>
	/// 父部门 近似BO
	/// </summary>
	public class ParentDeptsBO : DefaultParentDeptsBO
	{
	}
}
