namespace etier.business.bo
{
	/// <summary>
	/// 角色管理BO
	/// </summary>
	public class RoleBO : DefaultRoleBO
	{
	}
}
