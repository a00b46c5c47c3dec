namespace HumanResource
{
	/// <summary>
	/// 用户的新增与编辑：common.RecordModifyForm on etier's UserBI. RoleiID presets the role of a
	/// new user (the role selected in UserRoleMainUI).
	/// </summary>
	public class UserModifyForm : HumanResource.common.RecordModifyForm
	{
		private string _roleid = null;

		public UserModifyForm() : base(etier.business.ABusinessFactory.BusinessFactory.CreateUserBI(), "用户")
		{
			this.NameColumn = "username";
		}

		public string RoleiID
		{
			get{return _roleid;}
			set{_roleid = value;}
		}

		protected override void OnRecordLoaded(System.Data.DataRowView row)
		{
			if (this.IsAdd && _roleid != null && _roleid.Length > 0 && row.DataView.Table.Columns.Contains("roleid"))
			{
				row["roleid"] = _roleid;
				row.EndEdit();
			}
		}
	}
}
