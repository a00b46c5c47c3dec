/*
 * Declares six read-write string properties over BusinessInterface; PASSWORD, like the others, is
 * both readable and writable as a string.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// User业务对象的接口定义
	/// </summary>
	public interface DefaultUserBI:BusinessInterface
	{
		string USERID{set; get;}
		string ROLEID{set; get;}
		string USERNAME{set; get;}
		string PASSWORD{set; get;}
		string USERSTATUS{set; get;}
		string DESCRIPTION{set; get;}
	}
}
