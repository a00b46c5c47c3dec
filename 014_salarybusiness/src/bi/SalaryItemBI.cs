/*
 * Extends DefaultSalaryItemBI with an account-id query, an order save that takes a whole DataView,
 * formula tests returning double or void, Validate with no arguments, and a column-name lookup by
 * account id and item name.
 */
using System.Data;

using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for SalaryItem table
	/// </summary>
    public interface SalaryItemBI : DefaultSalaryItemBI
    {
        DataView QueryByAccountID(string accountid);
        bool SaveOrderByDataView(DataView dv);
        double TestFormular(string testformular, string testvalues);
        void TestSQLFormular(string testformular);
        bool Validate();
        string GetColumnNameByItemName(string accountid, string itemname);
    }
}
