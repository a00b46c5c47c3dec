/*
 * Holds the Chinese captions for nine insurance columns as compile-time constants, which are
 * copied into calling code when it is built, and gathers them in Columns in declaration order.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct InsuranceCnColumn
	{
		public const string INSURANCEID = "保险编号";
		public const string INSURANCENAME = "保险名称";
		public const string PERIODS = "投保周期";
		public const string DEFAULTAMOUNT = "默认投保金额";
		/// <summary>
		/// The caption itself ends in "(%)", as does COMPANYRATE's, so both rates are labelled as
		/// percentages.
		/// </summary>
		public const string PERSONALRATE = "个人支付比例(%)";
		public const string PERSONALAMOUNT = "个人支付金额";
		public const string COMPANYRATE = "公司支付比例(%)";
		public const string COMPANYAMOUNT = "公司支付金额";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[] {
                 INSURANCEID,
                 INSURANCENAME,
                 PERIODS,
                 DEFAULTAMOUNT,
                 PERSONALRATE,
                 PERSONALAMOUNT,
                 COMPANYRATE,
                 COMPANYAMOUNT,
                 DESCRIPTION
				 };
	}
}
