/*
 * Extends DefaultTrainingPlanBI with one method that returns a CustomColumnTableBI.
 */
using etier.business;

namespace humanresource.business.bi
{
	/// <summary>
	/// 培训计划
	/// </summary>
	public interface TrainingPlanBI : humanresource.business.bi.DefaultTrainingPlanBI
	{
		CustomColumnTableBI GetCustomColumnTableBI();
	}
}
