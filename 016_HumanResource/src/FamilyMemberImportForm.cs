/*
 * Gives the shared Excel import form the family-member business object, with 家庭关系 passed to the
 * base form as its name.
 */
namespace HumanResource
{
	/// <summary>
	/// 家庭关系的Excel导入：common.RecordImportForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateFamilyMemberBI().
	/// </summary>
	public class FamilyMemberImportForm : HumanResource.common.RecordImportForm
	{
		public FamilyMemberImportForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateFamilyMemberBI(), "家庭关系")
		{
		}
	}
}
