/*
 * Declares eight read-write string properties over BusinessInterface; SYSTEMID is a plain string,
 * with no typed link to the system interface.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// SystemModule业务对象的接口定义
	/// </summary>
	public interface DefaultSystemModuleBI:BusinessInterface
	{
		string MODULEID{set; get;}
		string SYSTEMID{set; get;}
		string MODULENAME{set; get;}
		string CHINESENAME{set; get;}
		string DESCRIPTION{set; get;}
		string BUILDDATE{set; get;}
		string CHANGEDATE{set; get;}
		string MANAGER{set; get;}
	}
}
