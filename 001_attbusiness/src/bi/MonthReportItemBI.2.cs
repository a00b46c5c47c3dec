using System.Data;

using etier.business.common;
using att.business.dataset;


namespace att.business.bi
{
    public interface MonthReportItemBI : DefaultMonthReportItemBI
    {
        /// <summary>
        /// Checks a formula written in its database column form before it is saved.
        /// </summary>
        bool TestFormular(string dbformular);
        DataView QueryByItemType(string itemtype);
        /// <summary>
        /// Saves item order using the row order of the given view.
        /// </summary>
        bool SaveOrderByDataView(DataView dv);
    }
}
