namespace HumanResource
{
	/// <summary>
	/// 招聘计划记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitListBI().
	/// </summary>
	public class RecruitListModifyForm : HumanResource.common.RecordModifyForm
	{
		public RecruitListModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitListBI(), "招聘计划")
		{
		}
	}
}
