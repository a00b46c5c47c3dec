/*
 * Describes a per-user named parameter; UserParamBI mirrors SystemParamBI's QueryValueByName and
 * UpdateValue with a leading userid, and adds RetrieveBy for the same userid and name pair.
 */
using etier.business.common;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DefaultUserParamBI:BusinessInterface,BaseBI
	{
		string USERPARAMID
		{
			get;
			set;
		}
		string USERID
		{
			get;
			set;
		}
		string PARAMNAME
		{
			get;
			set;
		}
		string PARAMVALUE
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

	public interface UserParamBI:DefaultUserParamBI,BusinessInterface
	{	
		string QueryValueByName(string userid, string strParamName);
		bool UpdateValue(string userid, string strParamName, string strValue);
    bool RetrieveBy(string userid, string paramname);
	}
}
