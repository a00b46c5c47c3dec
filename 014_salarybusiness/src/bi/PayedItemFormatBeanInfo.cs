/*
 * Names the five columns of a paid salary item format record, as lowercase keys and Chinese
 * captions held in the same order in both Columns arrays.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct PayedItemFormatEnColumn
	{
		public const string PAYEDITEMFORMATID = "payeditemformatid";
		/// <summary>
		/// SALARYDATE is captioned 工资月份 (salary month), the same caption as
		/// InsuranceEffectCnColumn.SALARYMONTH; PAYEDDATE is captioned 发放日期 (payout date).
		/// </summary>
		public const string SALARYDATE = "salarydate";
		public const string ITEMFORMATID = "itemformatid";
		public const string PAYEDDATE = "payeddate";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[] {
                 PAYEDITEMFORMATID,
                 SALARYDATE,
                 ITEMFORMATID,
                 PAYEDDATE,
                 DESCRIPTION
				 };
	}
	
	public struct PayedItemFormatCnColumn
	{
		public const string PAYEDITEMFORMATID = "已付工资项目编号";
		public const string SALARYDATE = "工资月份";
		public const string ITEMFORMATID = "项目格式编号";
		public const string PAYEDDATE = "发放日期";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[] {
                 PAYEDITEMFORMATID,
                 SALARYDATE,
                 ITEMFORMATID,
                 PAYEDDATE,
                 DESCRIPTION
				 };
	}
}
