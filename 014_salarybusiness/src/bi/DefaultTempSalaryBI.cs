/*
 * Declares the string properties of a salary row for one employee, account and salary date, on top
 * of BusinessInterface and BaseBI. The row has sixty numbered columns, a total, a status, a
 * description and a department id. The interface holds no logic, so nothing here ties TOTAL to the
 * columns or checks the status value.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultTempSalary.
	/// </summary>
	public interface DefaultTempSalaryBI : BusinessInterface, etier.business.common.BaseBI
	{
		string TEMPSALARYID{get;set;}
		string EMPLOYEEID{get;set;}
		string ACCOUNTID{get;set;}
		string SALARYDATE{get;set;}
		/// <summary>
		/// COL00 through COL59 are sixty slots with two-digit suffixes. A name built from an index
		/// needs zero padding, so index 7 is COL07, and index 60 has no property.
		/// </summary>
		string COL00{get;set;}
		string COL01{get;set;}
		string COL02{get;set;}
		string COL03{get;set;}
		string COL04{get;set;}
		string COL05{get;set;}
		string COL06{get;set;}
		string COL07{get;set;}
		string COL08{get;set;}
		string COL09{get;set;}
		string COL10{get;set;}
		string COL11{get;set;}
		string COL12{get;set;}
		string COL13{get;set;}
		string COL14{get;set;}
		string COL15{get;set;}
		string COL16{get;set;}
		string COL17{get;set;}
		string COL18{get;set;}
		string COL19{get;set;}
		string COL20{get;set;}
		string COL21{get;set;}
		string COL22{get;set;}
		string COL23{get;set;}
		string COL24{get;set;}
		string COL25{get;set;}
		string COL26{get;set;}
		string COL27{get;set;}
		string COL28{get;set;}
		string COL29{get;set;}
		string COL30{get;set;}
		string COL31{get;set;}
		string COL32{get;set;}
		string COL33{get;set;}
		string COL34{get;set;}
		string COL35{get;set;}
		string COL36{get;set;}
		string COL37{get;set;}
		string COL38{get;set;}
		string COL39{get;set;}
		string COL40{get;set;}
		string COL41{get;set;}
		string COL42{get;set;}
		string COL43{get;set;}
		string COL44{get;set;}
		string COL45{get;set;}
		string COL46{get;set;}
		string COL47{get;set;}
		string COL48{get;set;}
		string COL49{get;set;}
		string COL50{get;set;}
		string COL51{get;set;}
		string COL52{get;set;}
		string COL53{get;set;}
		string COL54{get;set;}
		string COL55{get;set;}
		string COL56{get;set;}
		string COL57{get;set;}
		string COL58{get;set;}
		string COL59{get;set;}
		/// <summary>
		/// TOTAL, like every column, is a string, so summing or comparing amounts needs parsing
		/// first.
		/// </summary>
		string TOTAL{get;set;}
		string STATUS{get;set;}
		string DESCRIPTION{get;set;}
		string DEPTID{get;set;}
	}

}
