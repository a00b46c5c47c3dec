/*
 * Pairs the Soft business interface with its default implementation and adds nothing.
 */
using etier.db;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo
{
    /// SoftBO 的摘要说明
    /// </summary>
    public class SoftBO:DefaultSoftBO,SoftBI
    {
        public SoftBO()
        {

        }
    }
}
