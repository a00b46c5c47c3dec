namespace etier.business.bo
{
	/// <summary>
	/// 角色与操作对应管理BO
	/// </summary>
	public class Role_activityBO : DefaultRole_activityBO
	{
     }
}
