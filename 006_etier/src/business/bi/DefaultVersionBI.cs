/*
 * Declares four read-write string properties on BusinessInterface, with VERSIONNO carried as text
 * rather than a number.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Version业务对象的接口定义
	/// </summary>
	public interface DefaultVersionBI:BusinessInterface
	{
		string VERSIONID{set; get;}
		string SOFTID{set; get;}
		string VERSIONNO{set; get;}
		string DESCRIPTION{set; get;}
	}
}
