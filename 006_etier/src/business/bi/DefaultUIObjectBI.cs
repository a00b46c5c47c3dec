/*
 * Declares ten read-write string properties over BusinessInterface; SYSTEMID and MODULEID are
 * plain strings, and BUILDDATE and CHANGEDATE are text rather than date types.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// UIObject业务对象的接口定义
	/// </summary>
	public interface DefaultUIObjectBI:BusinessInterface
	{
		string UIOBJECTID{set; get;}
		string SYSTEMID{set; get;}
		string MODULEID{set; get;}
		string UIOBJECTNAME{set; get;}
		string CHINESENAME{set; get;}
		string UIOBJECTTYPE{set; get;}
		string DESCRIPTION{set; get;}
		string BUILDDATE{set; get;}
		string CHANGEDATE{set; get;}
		string MANAGER{set; get;}
	}
}
