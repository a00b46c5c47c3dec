/*
 * Extends DefaultTrainingBI with a lookup by employee id and a query taking a date string and an
 * employee id.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 培训
	/// </summary>
	public interface TrainingBI : DefaultTrainingBI
	{
		DataView QueryByEmployeeID(string employeeid);

		DataView QueryUnserveredTraining(string strDate,string employeeid);
	}
}
