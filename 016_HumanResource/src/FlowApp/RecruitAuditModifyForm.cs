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
			// The applicant (recruitid) is chosen from the resume library by name.
			System.Data.DataView resumes = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmprecruitBI().QueryByCondition(null);
			if (resumes != null)
			{
				this.Choices["recruitid"] = new System.Data.DataView(resumes.ToTable(false, "recruitid", "employeename"));
			}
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

		/// <summary>姓名 and 性别 are the chosen applicant's: shown, not typed.</summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			foreach (System.Windows.Forms.Control c in this.Controls.Find("txtemployeename", true))
			{
				((System.Windows.Forms.TextBox)c).ReadOnly = true;
			}
			foreach (System.Windows.Forms.Control c in this.Controls.Find("txtsex", true))
			{
				((System.Windows.Forms.TextBox)c).ReadOnly = true;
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
