using etier.db;
using etier.business;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// SystemBO 的摘要说明。
	/// </summary>
	public class SystemBO : DefaultSystemBO
	{
	}
}
