/*
 * Reads monthly attendance report rows for employees present in t_serveremployee, limited to work
 * months from three months ago up to the current month. Every report column is named, the report
 * id is replaced with null and employeeid comes from the matched serveremployeeid. The rows go
 * into a DataSet table named t_attmonthreport rather than the view's name, and a failure yields an
 * empty DataSet after ProcessException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using etier.business;
using etier.db;

namespace attcommbi.bo
{
	/// <summary>
	/// 自定义的 BI 实现
	/// </summary>
	public class ExtendAttMonthReportBO : att.business.bo.AttMonthReportBO, attcommbi.bi.ExtendAttMonthReportBI
	{
		public DataSet QueryAttMonthReport()
		{
			DataSet returnDataSet = new DataSet();
			try
			{

				// The att00 to att59 and attstring00 to attstring39 columns are listed one by one;
				// the block from att50 on follows status and description, so the result's column
				// order is not numeric throughout.
				string strSQL = "SELECT NULL AS attmonthreportid, t_serveremployee.serveremployeeid AS employeeid,";
				strSQL +="v_attmonthreport.workmonth, v_attmonthreport.startdate, v_attmonthreport.enddate, ";
				strSQL +="v_attmonthreport.att00, v_attmonthreport.att01, v_attmonthreport.att02, ";
				strSQL +="v_attmonthreport.att03, v_attmonthreport.att04, v_attmonthreport.att05, ";
				strSQL +="v_attmonthreport.att06, v_attmonthreport.att07, v_attmonthreport.att08, ";
				strSQL +="v_attmonthreport.att09, v_attmonthreport.att10, v_attmonthreport.att11, ";
				strSQL +="v_attmonthreport.att12, v_attmonthreport.att13, v_attmonthreport.att14, ";
				strSQL +="v_attmonthreport.att15, v_attmonthreport.att16, v_attmonthreport.att17, ";
				strSQL +="v_attmonthreport.att18, v_attmonthreport.att19, v_attmonthreport.att20, ";
				strSQL +="v_attmonthreport.att21, v_attmonthreport.att22, v_attmonthreport.att23, ";
				strSQL +="v_attmonthreport.att24, v_attmonthreport.att25, v_attmonthreport.att26, ";
				strSQL +="v_attmonthreport.att27, v_attmonthreport.att28, v_attmonthreport.att29, ";
				strSQL +="v_attmonthreport.att30, v_attmonthreport.att31, v_attmonthreport.att32, ";
				strSQL +="v_attmonthreport.att33, v_attmonthreport.att34, v_attmonthreport.att35, ";
				strSQL +="v_attmonthreport.att36, v_attmonthreport.att37, v_attmonthreport.att38, ";
				strSQL +="v_attmonthreport.att39, v_attmonthreport.att40, v_attmonthreport.att41, ";
				strSQL +="v_attmonthreport.att42, v_attmonthreport.att43, v_attmonthreport.att44, ";
				strSQL +="v_attmonthreport.att45, v_attmonthreport.att46, v_attmonthreport.att47, ";
				strSQL +="v_attmonthreport.att48, v_attmonthreport.att49, v_attmonthreport.attstring00, ";
				strSQL +="v_attmonthreport.attstring01, v_attmonthreport.attstring02, ";
				strSQL +="v_attmonthreport.attstring03, v_attmonthreport.attstring04, ";
				strSQL +="v_attmonthreport.attstring05, v_attmonthreport.attstring06, ";
				strSQL +="v_attmonthreport.attstring07, v_attmonthreport.attstring08, ";
				strSQL +="v_attmonthreport.attstring09, v_attmonthreport.status, v_attmonthreport.description, ";
				strSQL +="v_attmonthreport.att50, v_attmonthreport.att51, v_attmonthreport.att52, ";
				strSQL +="v_attmonthreport.att53, v_attmonthreport.att54, v_attmonthreport.att55, ";
				strSQL +="v_attmonthreport.att56, v_attmonthreport.att57, v_attmonthreport.att58, ";
				strSQL +="v_attmonthreport.att59, v_attmonthreport.attstring10, v_attmonthreport.attstring11, ";
				strSQL +="v_attmonthreport.attstring12, v_attmonthreport.attstring13, ";
				strSQL +="v_attmonthreport.attstring14, v_attmonthreport.attstring15, v_attmonthreport.attstring16, v_attmonthreport.attstring17, ";
				strSQL +="v_attmonthreport.attstring18, v_attmonthreport.attstring19, v_attmonthreport.attstring20, v_attmonthreport.attstring21, ";
				strSQL +="v_attmonthreport.attstring22, v_attmonthreport.attstring23, v_attmonthreport.attstring24, v_attmonthreport.attstring25,";
				strSQL +="v_attmonthreport.attstring26, v_attmonthreport.attstring27, v_attmonthreport.attstring28, v_attmonthreport.attstring29, ";
				strSQL +="v_attmonthreport.attstring30, v_attmonthreport.attstring31, v_attmonthreport.attstring32, v_attmonthreport.attstring33, ";
				strSQL +="v_attmonthreport.attstring34, v_attmonthreport.attstring35, v_attmonthreport.attstring36, v_attmonthreport.attstring37, ";
				strSQL +="v_attmonthreport.attstring38, v_attmonthreport.attstring39  FROM v_attmonthreport INNER JOIN  ";
				strSQL +="t_serveremployee ON v_attmonthreport.employeeno = t_serveremployee.employeeno";

				// Bounds are formatted as yyyy-MM, whose zero-padded, year-first text sorts in
				// calendar order. Example: a run in month 05 of a year gives bounds 02 and 05 of
				// that year, four months in all; a run in month 02 takes month 11 of the previous
				// year as the lower bound.
				DateTime datenow=DateTime.Now;
				String strMaxDate=datenow.ToString("yyyy-MM");
				datenow=DateTime.Now;
				datenow=datenow.AddMonths(-3);
				String strMinDate=datenow.ToString("yyyy-MM");

				// Added to the join's ON clause and compared with >= and <=, so both the earliest
				// and the current month are included.
				strSQL =strSQL+ " and v_attmonthreport.workmonth>='"+strMinDate+"' and v_attmonthreport.workmonth<='"+strMaxDate+"'";
				DBAccessFactory.GetDBAccess().FillDataSet(returnDataSet, strSQL, "t_attmonthreport");

			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}

			return returnDataSet;
		}

	}
}
