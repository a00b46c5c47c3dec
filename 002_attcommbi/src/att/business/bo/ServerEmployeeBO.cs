using etier.business;
using etier.util;
using att.business.bi;

namespace att.business.bo
{
	/// <summary>
	/// ServerEmployeeBO 数据库表 ServerEmployeeBO 在逻辑层的表示。本业务逻辑层提供ServerEmployeeBO的基本运算。
	/// </summary>
	public class ServerEmployeeBO:DefaultServerEmployeeBO , ServerEmployeeBI 
	{
		/// <summary>
		/// Adds nothing; every operation comes from DefaultServerEmployeeBO.
		/// </summary>
		public ServerEmployeeBO()
		{
		}
	}
}
