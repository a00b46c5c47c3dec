/*
 * Reads daily attendance report rows for employees present in t_serveremployee, limited to report
 * dates from two months before today up to today. The query names every report column, replaces
 * the report's own id with null and takes employeeid from the matched serveremployeeid. Results go
 * into a DataSet table named v_attdailyreport; on failure ProcessException is called and the
 * DataSet comes back empty.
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
	public class ExtendAttDailyReportBO : att.business.bo.AttDailyReportBO, attcommbi.bi.ExtendAttDailyReportBI
	{
		public DataSet QueryAttDailyReport()
		{
			DataSet returnDataSet = new DataSet();
			try
			{

				// The att00 to att49, attstring00 to attstring09, attclass1 to attclass5 and
				// countovertime1 to countovertime5 columns are listed one by one, so a column
				// added to the view is not returned until it is named here.
				string strSQL = "SELECT NULL AS attdailyreportid, t_serveremployee.serveremployeeid AS employeeid,";
				strSQL +="v_attdailyreport.reportdate, v_attdailyreport.shiftname, v_attdailyreport.in1,  ";
				strSQL +=" v_attdailyreport.out1, v_attdailyreport.in2, v_attdailyreport.out2, v_attdailyreport.in3,  ";
				strSQL +="v_attdailyreport.out3, v_attdailyreport.in4, v_attdailyreport.out4, v_attdailyreport.in5,  ";
				strSQL +="v_attdailyreport.out5, v_attdailyreport.att00, v_attdailyreport.att01,  ";
				strSQL +="v_attdailyreport.att02, v_attdailyreport.att03, v_attdailyreport.att04,  ";
				strSQL +="v_attdailyreport.att05, v_attdailyreport.att06, v_attdailyreport.att07,  ";
				strSQL +="v_attdailyreport.att08, v_attdailyreport.att09, v_attdailyreport.att10,  ";
				strSQL +="v_attdailyreport.att11, v_attdailyreport.att12, v_attdailyreport.att13,  ";
				strSQL +="v_attdailyreport.att14, v_attdailyreport.att15, v_attdailyreport.att16,  ";
				strSQL +="v_attdailyreport.att17, v_attdailyreport.att18, v_attdailyreport.att19,  ";
				strSQL +="v_attdailyreport.att20, v_attdailyreport.att21, v_attdailyreport.att22,  ";
				strSQL +="v_attdailyreport.att23, v_attdailyreport.att24, v_attdailyreport.att25,  ";
				strSQL +="v_attdailyreport.att26, v_attdailyreport.att27, v_attdailyreport.att28,  ";
				strSQL +="v_attdailyreport.att29, v_attdailyreport.att30, v_attdailyreport.att31,  ";
				strSQL +="v_attdailyreport.att32, v_attdailyreport.att33, v_attdailyreport.att34,  ";
				strSQL +="v_attdailyreport.att35, v_attdailyreport.att36, v_attdailyreport.att37,  ";
				strSQL +="v_attdailyreport.att38, v_attdailyreport.att39, v_attdailyreport.att40,  ";
				strSQL +="v_attdailyreport.att41, v_attdailyreport.att42, v_attdailyreport.att43,  ";
				strSQL +="v_attdailyreport.att44, v_attdailyreport.att45, v_attdailyreport.att46, ";
				strSQL +="v_attdailyreport.att47, v_attdailyreport.att48, v_attdailyreport.att49,  ";
				strSQL +="v_attdailyreport.attstring00, v_attdailyreport.attstring01, v_attdailyreport.attstring02, ";
				strSQL +="v_attdailyreport.attstring03, v_attdailyreport.attstring04, v_attdailyreport.attstring05,  ";
				strSQL +="v_attdailyreport.attstring06, v_attdailyreport.attstring07, v_attdailyreport.attstring08,  ";
				strSQL +="v_attdailyreport.attstring09, v_attdailyreport.status, v_attdailyreport.description,  ";
				strSQL +="v_attdailyreport.attclass1, v_attdailyreport.attclass2, v_attdailyreport.attclass3,  ";
				strSQL +="v_attdailyreport.attclass4, v_attdailyreport.attclass5, v_attdailyreport.countovertime1,  ";
				strSQL +=" v_attdailyreport.countovertime2, v_attdailyreport.countovertime3,  ";
				strSQL +="v_attdailyreport.countovertime4, v_attdailyreport.countovertime5,  ";
				strSQL +="v_attdailyreport.dayofweek ";
				strSQL +=" FROM v_attdailyreport INNER JOIN ";
				strSQL +=" t_serveremployee ON v_attdailyreport.employeeno = t_serveremployee.employeeno ";


				// Both bounds come from the current local time in yyyy-MM-dd form. AddMonths keeps
				// the day of month but clamps it to the end of a shorter month, so a run on the
				// 31st when the month two back has 30 days starts the window on the 30th.
				DateTime datenow=DateTime.Now;
				String strMaxDate=datenow.ToString("yyyy-MM-dd");
				datenow=DateTime.Now;
				datenow=datenow.AddMonths(-2);
				String strMinDate=datenow.ToString("yyyy-MM-dd");

				// The range is added to the join's ON clause and compared with >= and <=, so both
				// bounding days are part of the window.
				strSQL =strSQL+ " and v_attdailyreport.reportdate>='"+strMinDate+"' and v_attdailyreport.reportdate<='"+strMaxDate+"'";
				DBAccessFactory.GetDBAccess().FillDataSet(returnDataSet, strSQL, "v_attdailyreport");

			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}

			return returnDataSet;
		}

	}
}
