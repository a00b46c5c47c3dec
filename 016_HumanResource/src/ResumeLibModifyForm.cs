namespace HumanResource
{
	/// <summary>
	/// 人才库记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateEmprecruitBI().
	/// The applicant is not an employee yet (编入员工 makes one); the resume is tied to its
	/// recruitment plan (招聘编号) chosen from the plans.
	/// </summary>
	public class ResumeLibModifyForm : HumanResource.common.RecordModifyForm
	{
		public ResumeLibModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateEmprecruitBI(), "人才库")
		{
			this.CustomerColumnBI = new humanresource.business.bo.EmprecruitCustomerColumnBO();
		}

		protected override void OnRecordLoaded(System.Data.DataRowView row)
		{
			System.Data.DataView plans = humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitListBI().QueryByCondition(null);
			System.Data.DataTable choices = new System.Data.DataTable();
			choices.Columns.Add("recruitlistid");
			choices.Columns.Add("plan");
			choices.Rows.Add(new object[] { System.DBNull.Value, "" });
			for (int i = 0; plans != null && i < plans.Count; i++)
			{
				choices.Rows.Add(new object[] { plans[i]["recruitlistid"], plans[i]["deptname"] + " " + plans[i]["positionname"] + " " + plans[i]["startdate"] });
			}
			this.Choices["recruitlistid"] = choices.DefaultView;
		}
	}
}
