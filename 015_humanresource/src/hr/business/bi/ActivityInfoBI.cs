using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for ActivityInfo
    /// </summary>
    public interface ActivityInfoBI : DefaultActivityInfoBI, etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 检索指定的数据对象
        /// </summary>
        bool RetrieveByActivityID(string activityid);
    }
}
