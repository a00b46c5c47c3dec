/*
 * Field contract of an add-check bill, with one string property per column. It has ten fixed
 * slots, CHECKTIME1 to CHECKTIME10, so one bill carries at most ten check times for one EMPLOYEEID
 * on one CHECKDATE.
 */
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// 补签单的字段
	/// </summary>
	public interface DefaultAddCheckBillBI : BusinessInterface, BaseBI
	{
		string ADDCHECKBILLID { get; set; }
		string EMPLOYEEID { get; set; }
		string CHECKDATE { get; set; }
		string CHECKTIME1 { get; set; }
		string CHECKTIME2 { get; set; }
		string CHECKTIME3 { get; set; }
		string CHECKTIME4 { get; set; }
		string CHECKTIME5 { get; set; }
		string CHECKTIME6 { get; set; }
		string CHECKTIME7 { get; set; }
		string CHECKTIME8 { get; set; }
		string CHECKTIME9 { get; set; }
		string CHECKTIME10 { get; set; }
		string DESCRIPTION { get; set; }
		string STATUS { get; set; }
		string AUDITOR { get; set; }
		string ADDCHECKTYPE { get; set; }
	}
}
