/*
 * Declares a card record over BusinessInterface and BaseBI, keyed by CARDNO and tied to an
 * employee by EMPLID and EMPLNAME. The status, type, validity-date, PWS and operator fields are
 * read-write strings like the rest.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfEquCardBI 的摘要说明。
	/// </summary>
	public interface DefaultEquCardBI : BusinessInterface, BaseBI
	{
		string CARDNO
		{
			get;set;
		}

		string EMPLID
		{
			get;set;
		}

		string EMPLNAME
		{
			get;set;
		}

		string CARDTYPE
		{
			get;set;
		}

		string CARDSTATUS
		{
			get;set;
		}

		string CHGTYPENO
		{
			get;set;
		}

		string BALANCEVALIDDATE
		{
			get;set;
		}

		string VALIDDATE
		{
			get;set;
		}

		string PWS
		{
			get;set;
		}

		string OPERDATE
		{
			get;set;
		}

		string OPERID
		{
			get;set;
		}

		string DRCARDTYPE
		{
			get;set;
		}

		string DRTEAMID
		{
			get;set;
		}

		string ENDDATE
		{
			get;set;
		}

	}
}
