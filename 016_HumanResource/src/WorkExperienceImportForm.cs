/*
 * Hands the work-experience business object and 工作经历 to the shared import form, with no further
 * setup.
 */
namespace HumanResource
{
	/// <summary>
	/// 工作经历的Excel导入：common.RecordImportForm on humanresource.business.ABusinessFactory.BusinessFactory.WorkExperienceBI.
	/// </summary>
	public class WorkExperienceImportForm : HumanResource.common.RecordImportForm
	{
		public WorkExperienceImportForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.WorkExperienceBI, "工作经历")
		{
		}
	}
}
