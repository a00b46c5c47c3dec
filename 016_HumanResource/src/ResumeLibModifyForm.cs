namespace HumanResource
{
	/// <summary>
	/// 人才库记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateEmprecruitBI().
	/// </summary>
	public class ResumeLibModifyForm : HumanResource.common.RecordModifyForm
	{
		public ResumeLibModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateEmprecruitBI(), "人才库")
		{
		}
	}
}
