/*
 * Declares four read-write string properties on BusinessInterface; VERSIONNOS is a single string,
 * not a collection type.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// UpdateFile业务对象的接口定义
	/// </summary>
	public interface DefaultUpdateFileBI:BusinessInterface
	{
		string UPDATEFILEID{set; get;}
		string VERSIONNOS{set; get;}
		string FILENAME{set; get;}
		string DESCRIPTION{set; get;}
	}
}
