/*
 * Defines the column names of insurance effect records twice: InsuranceEffectEnColumn holds the
 * lowercase keys and InsuranceEffectCnColumn the Chinese captions, both listing the same nine
 * fields in the same order, so Columns[i] of one and Columns[i] of the other describe the same
 * field.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct InsuranceEffectEnColumn
	{
		public const string INSURANCEEFFECTID = "insuranceeffectid";
		/// <summary>
		/// Same text as InsuranceRegisterEnColumn.INSURANCEREGISTERID; renaming either one ends the
		/// match between the two names.
		/// </summary>
		public const string INSURANCEREGISTERID = "insuranceregisterid";
		public const string EFFECTDATE = "effectdate";
		public const string EXPIRATIONDATE = "expirationdate";
		public const string AMOUNT = "amount";
		public const string PERSONALAMOUNT = "personalamount";
		public const string COMPANYAMOUNT = "companyamount";
		public const string SALARYMONTH = "salarymonth";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[] {
                 INSURANCEEFFECTID,
                 INSURANCEREGISTERID,
                 EFFECTDATE,
                 EXPIRATIONDATE,
                 AMOUNT,
                 PERSONALAMOUNT,
                 COMPANYAMOUNT,
                 SALARYMONTH,
                 DESCRIPTION
				 };
	}
	
	public struct InsuranceEffectCnColumn
	{
		public const string INSURANCEEFFECTID = "投保编号";
		public const string INSURANCEREGISTERID = "登记编号";
		public const string EFFECTDATE = "投保日期";
		public const string EXPIRATIONDATE = "失效日期";
		/// <summary>
		/// Caption reads 投保基数 (insured base); the register's DEFAULTAMOUNT uses the matching
		/// 默认投保基数.
		/// </summary>
		public const string AMOUNT = "投保基数";
		public const string PERSONALAMOUNT = "个人支付金额";
		public const string COMPANYAMOUNT = "公司支付金额";
		public const string SALARYMONTH = "工资月份";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[] {
                 INSURANCEEFFECTID,
                 INSURANCEREGISTERID,
                 EFFECTDATE,
                 EXPIRATIONDATE,
                 AMOUNT,
                 PERSONALAMOUNT,
                 COMPANYAMOUNT,
                 SALARYMONTH,
                 DESCRIPTION
				 };
	}
}
