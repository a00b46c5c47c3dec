/*
 * Gives the shared add-and-edit record form the family-member business object, with 家庭关系 passed to
 * the base form as its name.
 */
namespace HumanResource
{
	/// <summary>
	/// 家庭关系记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateFamilyMemberBI().
	/// </summary>
	public class FamilyMemberModifyForm : HumanResource.common.RecordModifyForm
	{
		public FamilyMemberModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateFamilyMemberBI(), "家庭关系")
		{
		}
	}
}
