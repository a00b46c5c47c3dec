namespace HumanResource
{
	/// <summary>
	/// 员工奖罚记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.RewardBI.
	/// </summary>
	public class RewardForm : HumanResource.common.RecordModifyForm
	{
		public RewardForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.RewardBI, "员工奖罚")
		{
		}

		/// <summary>The reward to edit; empty for a new one.</summary>
		public string RewardID
		{
			get{return this.IDValue;}
			set{this.IDValue = value;}
		}

		public bool IsUpdate
		{
			get{return this.IsUpdated;}
		}
	}
}
