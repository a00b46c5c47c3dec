using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for ActivityInfo
    /// </summary>
    public interface DefaultActivityInfoBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 内容设置说明: varchar, <none>, Not Null
        /// </summary>
        string ACTIVITYINFOID { get; set; }
        /// <summary>
        /// 内容设置说明: varchar, <none>, Not Null
        /// </summary>
        string ACTIVITYID { get; set; }
        /// <summary>
        /// 内容设置说明: varchar, <none>, Null
        /// </summary>
        string CANACCESSBYMANAGER { get; set; }
        /// <summary>
        /// 内容设置说明: varchar, <none>, Null
        /// </summary>
        string CANACCESSBYPARENTMANAGER { get; set; }
    }
}
