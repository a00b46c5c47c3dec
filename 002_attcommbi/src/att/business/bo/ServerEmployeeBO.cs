using etier.business;
using etier.util;
using att.business.bi;
using att.business.ABOFactory;
using att.business.po;
using att.business.optimax;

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
