/*
 * Hands the object from CreateTrainingPlanBI() and 培训计划 to the shared import form, with no further
 * setup.
 */
namespace HumanResource
{
	/// <summary>
	/// 培训计划的Excel导入：common.RecordImportForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateTrainingPlanBI().
	/// </summary>
	public class TrainingPlanImportForm : HumanResource.common.RecordImportForm
	{
		public TrainingPlanImportForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateTrainingPlanBI(), "培训计划")
		{
		}
	}
}
