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

		/// <summary>A new assessment starts in the first status of its flow (应聘人员考评审核流程), where 操作 takes it on.</summary>
		protected override void OnRecordLoaded(System.Data.DataRowView row)
		{
			if (IsAdd && row.DataView.Table.Columns.Contains("status") && row["status"].ToString().Length == 0)
			{
				hr.FlowHelper flowhelper = new hr.FlowHelper();
				System.Data.DataView statuses = flowhelper.GetStatusNames(flowhelper.GetFlowIDByName("应聘人员考评审核流程"));
				if (statuses != null && statuses.Count > 0)
				{
					row["status"] = statuses[0]["statusname"];
				}
			}
		}

		/// <summary>The assessment to edit; not set for a new one.</summary>
		public string ApplyID
		{
			get{return this.IDValue;}
			set{this.IDValue = value;}
		}
	}
}
