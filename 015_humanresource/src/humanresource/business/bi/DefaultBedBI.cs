/*
 * Declares the bed record over BusinessInterface and BaseBI as read-write strings, linking a bed
 * to a room through ROOMID and to an employee through EMPLOYEEID.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfBedBI 的摘要说明。
	/// </summary>
	public interface DefaultBedBI : BusinessInterface, BaseBI
	{
		string BEDID
		{
			get;set;
		}

		string ROOMID
		{
			get;set;
		}

		string BEDNO
		{
			get;set;
		}

		string BEDSTATUS
		{
			get;set;
		}

		string EMPLOYEEID
		{
			get;set;
		}

		string STARTDATE
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}

	}
}
