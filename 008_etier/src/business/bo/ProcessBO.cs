using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// ProcessBO 的摘要说明。
	/// </summary>
	public class ProcessBO:DefaultProcessBO,ProcessBI,BusinessInterface
	{
	}
}
