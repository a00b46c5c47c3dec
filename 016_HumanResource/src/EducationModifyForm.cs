/*
 * Add-and-edit dialog for education records, using the shared record form on EducationBI.
 */
namespace HumanResource
{
	/// <summary>
	/// 教育经历记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.EducationBI.
	/// </summary>
	public class EducationModifyForm : HumanResource.common.RecordModifyForm
	{
		public EducationModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.EducationBI, "教育经历")
		{
			// Custom columns of education records are edited through their own column object.
			this.CustomerColumnBI = new humanresource.business.bo.EducationCustomerColumnBO();
		}
	}
}
