namespace FlowApp
{
	/// <summary>
	/// 简历审核记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitAuditBI().
	/// </summary>
	public class RecruitAuditModifyForm : HumanResource.common.RecordModifyForm
	{
		public RecruitAuditModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitAuditBI(), "简历审核")
		{
		}

		/// <summary>The assessment to edit; not set for a new one.</summary>
		public string ApplyID
		{
			get{return this.IDValue;}
			set{this.IDValue = value;}
		}
	}
}
