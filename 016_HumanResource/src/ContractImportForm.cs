/*
 * Excel import dialog for employee contracts, built on the shared import form with the factory's
 * ContractBI and the title 员工合同.
 */
namespace HumanResource
{
	/// <summary>
	/// 员工合同的Excel导入：common.RecordImportForm on humanresource.business.ABusinessFactory.BusinessFactory.ContractBI.
	/// </summary>
	public class ContractImportForm : HumanResource.common.RecordImportForm
	{
		public ContractImportForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.ContractBI, "员工合同")
		{
		}
	}
}
