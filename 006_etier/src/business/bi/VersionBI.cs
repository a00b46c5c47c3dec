/*
 * Adds a DataView query by software id and two methods that take version strings and return a
 * string.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Version业务对象的接口定义
	/// </summary>
	public interface VersionBI:DefaultVersionBI,BusinessInterface
	{
		DataView QueryBySoftID(string softid);
		string GetMaxVersionNO(string soft,string versionno);
		string GetNewVersion(string soft,string versionno,string smallversion);
	}
}
