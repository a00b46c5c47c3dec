/*
 * Hands the training business object and the label 员工培训 to the shared import form; nothing else is
 * added.
 */
namespace HumanResource
{
	/// <summary>
	/// 员工培训的Excel导入：common.RecordImportForm on humanresource.business.ABusinessFactory.BusinessFactory.TrainingBI.
	/// </summary>
	public class TrainingImportForm : HumanResource.common.RecordImportForm
	{
		public TrainingImportForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.TrainingBI, "员工培训")
		{
		}
	}
}
