/*
 * Declares the stored-script record over BusinessInterface and BaseBI, which DBScriptBI extends
 * with lookup by SCRIPTNAME. CONNTYPE, CONNSTRING and SCRIPT are plain strings.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfDBScriptBI 的摘要说明。
	/// </summary>
	public interface DefaultDBScriptBI : BusinessInterface, BaseBI
	{
		string DBSCRIPTID
		{
			get;set;
		}

		string SCRIPTNAME
		{
			get;set;
		}

		string CONNTYPE
		{
			get;set;
		}

		string CONNSTRING
		{
			get;set;
		}

		string SCRIPT
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}

	}
}
