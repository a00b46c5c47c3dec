/*
 * Gives the shared add-and-edit record form the part-time job business object, with 兼职信息 passed to
 * the base form as its name.
 */
namespace HumanResource
{
	/// <summary>
	/// 兼职信息记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateParttimejobBI().
	/// </summary>
	public class ParttimejobModifyForm : HumanResource.common.RecordModifyForm
	{
		public ParttimejobModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateParttimejobBI(), "兼职信息")
		{
		}
	}
}
