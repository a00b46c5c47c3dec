/*
 * Reads fingerprint rows from v_attfingerprint joined to t_serveremployee, optionally leaving out
 * the employee numbers in strEmployeeNo. The list is checked against EmployeeNoListPattern before
 * it enters the SQL; a list that fails raises ArgumentException, which the catch passes to
 * ProcessException, so the caller gets an empty DataSet.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

using etier.business;
using etier.db;

namespace attcommbi.bo
{
	/// <summary>
	/// 自定义的 BI 实现
	/// </summary>
	public class ExtendAttFingerPrintBO : att.business.bo.AttFingerPrintBO, attcommbi.bi.ExtendAttFingerPrintBI
	{
		/// <summary>
		/// Accepts one or more comma-separated items, each a single-quoted string using '' for an
		/// embedded quote or a signed integer or decimal, with spaces allowed around items.
		/// Example: 'A1', 'B''2', -15 matches; 'A1';x does not.
		/// </summary>
		private static readonly Regex EmployeeNoListPattern = new Regex(
			@"^\s*(?:'(?:[^']|'')*'|-?\d+(?:\.\d+)?)(?:\s*,\s*(?:'(?:[^']|'')*'|-?\d+(?:\.\d+)?))*\s*$");

		public DataSet QuerAttFingerPrintNotIn(string strEmployeeNo)
		{
			DataSet returnDataSet = new DataSet();
			try
			{

				string strSQL = "SELECT NULL AS attfingerprintid, v_attfingerprint.fingerindex, v_attfingerprint.textprint,";
				strSQL +="v_attfingerprint.imageprint, v_attfingerprint.description,t_serveremployee.employeeno,  ";
				strSQL +="t_serveremployee.serveremployeeid AS employeeid ";
				strSQL +=" FROM v_attfingerprint INNER JOIN ";
				strSQL +="  t_serveremployee ON v_attfingerprint.employeeno = t_serveremployee.employeeno";
				if(strEmployeeNo!= null && strEmployeeNo.Length>0)
				{
					if(!EmployeeNoListPattern.IsMatch(strEmployeeNo))
					{
						throw new ArgumentException("员工编号列表格式不正确", "strEmployeeNo");
					}
					// The checked list goes inside NOT IN on the join's ON clause, so the listed
					// employees get no matching rows.
					strSQL +=" and t_serveremployee.employeeno not in("+strEmployeeNo+")";
				}

				DBAccessFactory.GetDBAccess().FillDataSet(returnDataSet, strSQL, "v_attfingerprint");

			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}

			return returnDataSet;
		}

	}
}
