/*
 * Extends DefaultPayedItemFormatBI with two checks and a retrieve. Each takes a month string plus
 * either an item format id or an account id with an item name, and each returns bool.
 */
using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for PayedItemFormat table
	/// </summary>
    public interface PayedItemFormatBI : DefaultPayedItemFormatBI
    {
        bool HasPayed(string strMonth, string itemformatid);
        bool RetrieveBy(string strMonth, string itemformatid);
        bool HasItemPayed(string strMonth, string accountid, string itemname);
    }
}
