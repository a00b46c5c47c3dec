/*
 * Reuses SelectCalItemsForm with the month report item business object and its own title.
 */
namespace att.data
{
	/// <summary>
	/// 重新计算月报表：选择要重新计算的月报项目和人员范围
	/// </summary>
	public class SelectMonthItemsForm : SelectCalItemsForm
	{
		public SelectMonthItemsForm() : base(att.business.ABOFactory.BOFactory.GetMonthReportItemBI(), "重新计算月报表")
		{
		}
	}
}
