/*
 * Binds the shared record-editing form to the trainer business object, passing 培训导师 to the base
 * and setting NameColumn to teachername.
 */
namespace HumanResource
{
	/// <summary>
	/// 培训导师记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateTeacherBI().
	/// </summary>
	public class TeacherDetailForm : HumanResource.common.RecordModifyForm
	{
		public TeacherDetailForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateTeacherBI(), "培训导师")
		{
			this.NameColumn = "teachername";
		}
	}
}
