/*
 * Declares the dormitory record over BusinessInterface and BaseBI as five read-write strings.
 * DORMITORYNAME and DORMITORYADDRESS also appear on DefaultLodginghistoryBI.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfDormitoryBI 的摘要说明。
	/// </summary>
	public interface DefaultDormitoryBI : BusinessInterface, BaseBI
	{
		string DORMITORYID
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

		string TELEPHONE
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}

	}
}
