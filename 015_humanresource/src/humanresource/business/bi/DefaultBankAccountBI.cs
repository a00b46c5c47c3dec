/*
 * Declares the bank-account record over BusinessInterface and BaseBI as five read-write string
 * properties, including the account and employee IDs.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfBankAccountBI 的摘要说明。
	/// </summary>
	public interface DefaultBankAccountBI : BusinessInterface, BaseBI
	{
		string BANKACCOUNTID
		{
			get;set;
		}

		string EMPLOYEEID
		{
			get;set;
		}

		string ACCOUNTNO
		{
			get;set;
		}

		string BANKNAME
		{
			get;set;
		}

		string ACCOUTNAME
		{
			get;set;
		}

	}
}
