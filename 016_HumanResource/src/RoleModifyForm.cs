namespace HumanResource
{
	/// <summary>
	/// 角色的新增与编辑：common.RecordModifyForm on etier's RoleBI; roleId is the role to edit
	/// (empty for a new one) and isChanged tells the caller to reload.
	/// </summary>
	public class RoleModifyForm : HumanResource.common.RecordModifyForm
	{
		public RoleModifyForm() : base(etier.business.ABusinessFactory.BusinessFactory.CreateRoleBI(), "角色")
		{
			this.NameColumn = "rolename";
		}

		public string roleId
		{
			get{return this.IDValue;}
			set{this.IDValue = value;}
		}

		public bool isChanged
		{
			get{return this.IsUpdated;}
		}
	}
}
