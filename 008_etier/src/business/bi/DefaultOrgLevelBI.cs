/*
 * Declares an organisation level record with string id, name and description fields.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultOrgLevelBI:BusinessInterface,BaseBI
	{
		string ORGLEVELID
		{
			get;
			set;
		}
		string ORGLEVELNAME
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
	}
}
