/*
 * Joins the System business interface to its default implementation and adds no logic of its own.
 */
using etier.db;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo
{
    /// SystemBO 的摘要说明
    /// </summary>
    public class SystemBO:DefaultSystemBO,SystemBI
    {
        public SystemBO()
        {

        }
    }
}
