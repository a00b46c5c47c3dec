/*
 * Prints a report template by id with parameters in a non-generic Hashtable.
 */
using System.Collections;

using etier.windows;
using etier.db;
using etier.business.bi;
using etier.business.util;

namespace etier.report
{
    public interface IPrintReport
    {
        void Print(string reporttempid,Hashtable htParams);
    }
}
