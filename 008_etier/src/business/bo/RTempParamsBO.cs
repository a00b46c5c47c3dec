/*
 * Binds the RTempParams business interface to its default implementation without adding behavior.
 */
using etier.db;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo
{
    /// RTempParamsBO 的摘要说明
    /// </summary>
    public class RTempParamsBO:DefaultRTempParamsBO,RTempParamsBI
    {
        public RTempParamsBO()
        {

        }
    }
}
