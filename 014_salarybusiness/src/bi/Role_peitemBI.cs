/*
 * Extends DefaultRole_peitemBI with a DataView of roles for one item id and a bool check that
 * pairs a role id with an item id.
 */
using System.Data;

using etier.business.common;

namespace salary.business.bi
{
    /// <summary>
    /// IBusinessInterface for Role_peitem table
    /// </summary>
	public interface Role_peitemBI : DefaultRole_peitemBI
    {
        DataView GetRolesByPEItemId(string peitemid);
        bool CanRoleAccessPEItem(string roleid, string peitemid);
    }
}
