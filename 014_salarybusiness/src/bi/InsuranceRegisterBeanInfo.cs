/*
 * Names the fifteen columns of an insurance registration in two parallel structs:
 * InsuranceRegisterEnColumn gives the lowercase keys and InsuranceRegisterCnColumn the Chinese
 * captions in the same order, so index i of either Columns array refers to the same field. The
 * consts are copied into callers at compile time, while each Columns array is a single shared
 * instance read at run time.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct InsuranceRegisterEnColumn
	{
		public const string INSURANCEREGISTERID = "insuranceregisterid";
		public const string REGISTERDATE = "registerdate";
		public const string EMPLOYEEID = "employeeid";
		public const string INSURANCENAME = "insurancename";
		public const string INSURANCENO = "insuranceno";
		public const string DEFAULTAMOUNT = "defaultamount";
		public const string PERSONALAMOUNT = "personalamount";
		public const string COMPANYAMOUNT = "companyamount";
		/// <summary>
		/// Captioned 最新投保日期 (latest insured date); EXPIRATIONDATE below is 最新失效日期 (latest expiry
		/// date), though its key text equals InsuranceEffectEnColumn.EXPIRATIONDATE.
		/// </summary>
		public const string LASTEFFECTDATE = "lasteffectdate";
		public const string EXPIRATIONDATE = "expirationdate";
		public const string DESCRIPTION = "description";
		/// <summary>
		/// ISCANCEL, CANCELDATE and CANCELCAUSE are captioned as whether the policy was
		/// surrendered, the surrender date and the surrender reason.
		/// </summary>
		public const string ISCANCEL = "iscancel";
		public const string CANCELDATE = "canceldate";
		public const string CANCELCAUSE = "cancelcause";
		public const string PERIODS = "periods";
		/// <summary>
		/// PERIODS comes last here, at index 14, while InsuranceCnColumn lists its PERIODS caption,
		/// the same text 投保周期, third.
		/// </summary>
		public static readonly string[] Columns = new string[] {
                 INSURANCEREGISTERID,
                 REGISTERDATE,
                 EMPLOYEEID,
                 INSURANCENAME,
                 INSURANCENO,
                 DEFAULTAMOUNT,
                 PERSONALAMOUNT,
                 COMPANYAMOUNT,
                 LASTEFFECTDATE,
                 EXPIRATIONDATE,
                 DESCRIPTION,
                 ISCANCEL,
                 CANCELDATE,
                 CANCELCAUSE,
                 PERIODS
				 };
	}
	
	public struct InsuranceRegisterCnColumn
	{
		public const string INSURANCEREGISTERID = "登记编号";
		public const string REGISTERDATE = "登记日期";
		public const string EMPLOYEEID = "员工编号";
		public const string INSURANCENAME = "保险名称";
		public const string INSURANCENO = "保险单号";
		public const string DEFAULTAMOUNT = "默认投保基数";
		public const string PERSONALAMOUNT = "个人支付金额";
		public const string COMPANYAMOUNT = "公司支付金额";
		public const string LASTEFFECTDATE = "最新投保日期";
		public const string EXPIRATIONDATE = "最新失效日期";
		public const string DESCRIPTION = "备注";
		public const string ISCANCEL = "是否退保";
		public const string CANCELDATE = "退保日期";
		public const string CANCELCAUSE = "退保原因";
		public const string PERIODS = "投保周期";
		public static readonly string[] Columns = new string[] {
                 INSURANCEREGISTERID,
                 REGISTERDATE,
                 EMPLOYEEID,
                 INSURANCENAME,
                 INSURANCENO,
                 DEFAULTAMOUNT,
                 PERSONALAMOUNT,
                 COMPANYAMOUNT,
                 LASTEFFECTDATE,
                 EXPIRATIONDATE,
                 DESCRIPTION,
                 ISCANCEL,
                 CANCELDATE,
                 CANCELCAUSE,
                 PERIODS
				 };
	}
}
