using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for ...
	/// </summary>
    public interface BankAccountBI : DefaultBankAccountBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{

		/// <summary>
		/// 根据员工ID检索数据对象
		/// </summary>
		bool RetrieveByEmployeeID(string employeeid);

	}
}
