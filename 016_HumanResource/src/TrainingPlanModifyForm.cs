/*
 * Hands the object from CreateTrainingPlanBI() and 培训计划 to the shared editing form, adding nothing
 * else.
 */
namespace HumanResource
{
	/// <summary>
	/// 培训计划记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateTrainingPlanBI().
	/// </summary>
	public class TrainingPlanModifyForm : HumanResource.common.RecordModifyForm
	{
		public TrainingPlanModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateTrainingPlanBI(), "培训计划")
		{
		}
	}
}
