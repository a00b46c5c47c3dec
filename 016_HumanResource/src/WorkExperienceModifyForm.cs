/*
 * Passes the work-experience business object and 工作经历 to the shared editing form, with a new
 * WorkexperienceCustomerColumnBO as CustomerColumnBI.
 */
namespace HumanResource
{
	/// <summary>
	/// 工作经历记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.WorkExperienceBI.
	/// </summary>
	public class WorkExperienceModifyForm : HumanResource.common.RecordModifyForm
	{
		public WorkExperienceModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.WorkExperienceBI, "工作经历")
		{
			this.CustomerColumnBI = new humanresource.business.bo.WorkexperienceCustomerColumnBO();
		}
	}
}
