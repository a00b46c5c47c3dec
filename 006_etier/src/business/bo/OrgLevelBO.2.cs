using etier.util;
using etier.db;

namespace etier.business.bo
{
    /// <summary>
    /// 组织级别BO
    /// </summary>
    public class OrgLevelBO : DefaultOrgLevelBO
    {
    }
}
