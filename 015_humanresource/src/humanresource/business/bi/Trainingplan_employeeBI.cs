/*
 * Extends DefaultTrainingplan_employeeBI with one lookup by training plan id that returns a
 * DataView.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 培训计划-员工
	/// </summary>
	public interface Trainingplan_employeeBI : DefaultTrainingplan_employeeBI
	{
		DataView QueryEmployeesByTrainingPlanID(string trainingplanid);
	}
}
