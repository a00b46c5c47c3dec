/*
 * Gives the shared Excel import form the résumé business object, with 人才库 passed to the base form
 * as its name.
 */
namespace HumanResource
{
	/// <summary>
	/// 人才库的Excel导入：common.RecordImportForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateEmprecruitBI().
	/// </summary>
	public class ResumeLibImportForm : HumanResource.common.RecordImportForm
	{
		public ResumeLibImportForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateEmprecruitBI(), "人才库")
		{
		}
	}
}
