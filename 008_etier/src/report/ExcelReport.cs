/*
 * Declares an Excel report printed from parameters in a non-generic Hashtable, whose keys and
 * values are object and need casting.
 */
using System.Collections;

using etier.util;
using Excel;
using etier.util.tools;
using etier.windows;

namespace etier.report
{
    public interface IExcelReport
    {
        Hashtable ParamValues
        {
            get;
            set;
        }

        void Print();
    }

    #region 事件定义

    public delegate void UpdateMathHandler(object sender,UpdateMathEventArgs e);

    #endregion

}
