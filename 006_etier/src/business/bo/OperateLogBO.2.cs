using etier.util;
using etier.db;

namespace etier.business.bo
{
	/// <summary>
	/// 操作日志BO
	/// </summary>
	public class OperateLogBO : DefaultOperateLogBO
	{
	}
}
