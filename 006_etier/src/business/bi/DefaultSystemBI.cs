/*
 * Declares seven read-write string properties over BusinessInterface; STARTDATE and ENDDATE are
 * typed as strings, not dates.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// System业务对象的接口定义
	/// </summary>
	public interface DefaultSystemBI:BusinessInterface
	{
		string SYSTEMID{set; get;}
		string SYSTEMNAME{set; get;}
		string CHINESENAME{set; get;}
		string DESCRIPTION{set; get;}
		string STARTDATE{set; get;}
		string ENDDATE{set; get;}
		string MANAGER{set; get;}
	}
}
