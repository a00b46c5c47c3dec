using etier.db;
using etier.business;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// UserBO 的摘要说明。
	/// </summary>
	public class UserBO : DefaultUserBO
	{
	}
}
