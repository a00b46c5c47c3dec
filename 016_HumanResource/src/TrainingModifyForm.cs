/*
 * Passes the training business object and 员工培训 to the shared editing form, and sets
 * CustomerColumnBI to the training customer-column business object.
 */
namespace HumanResource
{
	/// <summary>
	/// 员工培训记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.TrainingBI.
	/// </summary>
	public class TrainingModifyForm : HumanResource.common.RecordModifyForm
	{
		public TrainingModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.TrainingBI, "员工培训")
		{
			this.CustomerColumnBI = humanresource.business.ABusinessFactory.BusinessFactory.CreateTrainingCustomerColumnBI();
		}
	}
}
