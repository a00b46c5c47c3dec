/*
 * Declares four read-write string properties on BusinessInterface, so PARAMVALUE is always carried
 * as text.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// SystemParam业务对象的接口定义
	/// </summary>
	public interface DefaultSystemParamBI:BusinessInterface
	{
		string PARAMID{set; get;}
		string PARAMNAME{set; get;}
		string PARAMVALUE{set; get;}
		string DESCRIPTION{set; get;}
	}
}
