/*
 * Declares a lodging-history record over BusinessInterface and BaseBI. It holds the dormitory name
 * and address, ROOMNO, BEDNO, EMPLOYEENO and EMPLOYEENAME as values alongside EMPLOYEEID, with
 * STARTDATE and ENDDATE as strings.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfLodginghistoryBI 的摘要说明。
	/// </summary>
	public interface DefaultLodginghistoryBI : BusinessInterface, BaseBI
	{
		string LODGINGHISTORYID
		{
			get;set;
		}

		string DORMITORYNAME
		{
			get;set;
		}

		string DORMITORYADDRESS
		{
			get;set;
		}

		string ROOMNO
		{
			get;set;
		}

		string BEDNO
		{
			get;set;
		}

		string STARTDATE
		{
			get;set;
		}

		string ENDDATE
		{
			get;set;
		}

		string EMPLOYEEID
		{
			get;set;
		}

		string EMPLOYEENO
		{
			get;set;
		}

		string EMPLOYEENAME
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}
	}
}
