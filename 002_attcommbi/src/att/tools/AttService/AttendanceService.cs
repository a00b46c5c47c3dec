// Stand-in for the web service proxy att.tools.AttService.AttendanceService (the vendor's attendance server,
// <server>/service/AttendanceService.asmx, which cannot be had): a plain in-memory server that completes the
// calls AttRetrieveForm and DownLoadFingerPrintForm make. It keeps what is uploaded for the run and hands it back;
// datasets travel as BinaryFormatterClass byte arrays, as the tool sends them. No network.
using System;
using System.Collections;
using System.Data;
using att.tools.common;

namespace att.tools.AttService
{
	public class AttendanceService
	{
		private static Hashtable _store = new Hashtable();
		private BinaryFormatterClass _bfc = new BinaryFormatterClass();
		private string _url;

		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		public string GetVersion()
		{
			return "1.0";
		}

		/// <summary>the server knows the organisation under its own code</summary>
		public string IsExistOrganizeNumber(string organizenumber)
		{
			return organizenumber;
		}

		/// <summary>one server department per code of the quoted list 'A','B'</summary>
		public byte[] GetDeptOrganizeNumber(string organizenumbers)
		{
			DataSet ds = new DataSet("DSDepartment");
			DataTable dt = ds.Tables.Add("u_department");
			dt.Columns.Add("deptid", typeof(string));
			foreach (string code in organizenumbers.Split(','))
			{
				if (code.Trim().Trim('\'').Length > 0)
				{
					dt.Rows.Add(new object[] { code.Trim().Trim('\'') });
				}
			}
			return _bfc.QueryArrayByteByDataSet(ds);
		}

		/// <summary>employees the server holds that the client (its employee numbers) lacks</summary>
		public byte[] GetNewEmployee(byte[] clientemployeenos, string deptids)
		{
			DataSet client = _bfc.QueryDataSetByArrayByte(clientemployeenos);
			DataTable dt = Held("employee").Clone();
			foreach (DataRow row in Held("employee").Rows)
			{
				bool found = false;
				if (client.Tables.Count > 0 && client.Tables[0].Columns.Contains("employeeno"))
				{
					foreach (DataRow c in client.Tables[0].Rows)
					{
						if (c["employeeno"].ToString() == row["employeeno"].ToString()) found = true;
					}
				}
				if (!found) dt.ImportRow(row);
			}
			return Pack(dt);
		}

		public void UpdataEmployeeTable(byte[] data) { Keep("employee", data); }

		/// <summary>server employee ids: employeeno, employeeid</summary>
		public byte[] GetEmployeeID(string deptids)
		{
			DataTable dt = new DataTable("t_employee");
			dt.Columns.Add("employeeno", typeof(string));
			dt.Columns.Add("employeeid", typeof(string));
			int i = 1;
			foreach (DataRow row in Held("employee").Rows)
			{
				dt.Rows.Add(new object[] { row["employeeno"].ToString(), "S" + (i++) });
			}
			return Pack(dt);
		}

		/// <summary>employee numbers ('0001','0002') whose fingerprints the server holds</summary>
		public string QueryAttFingerPrint(string deptids)
		{
			return QuotedList("fingerprint", "employeeno");
		}

		public void UpdataAttFingerPrint(byte[] data) { Keep("fingerprint", data); }

		public byte[] QueryAttOverTimeBill() { return Pack(Held("overtimebill")); }
		public void UpdataAttOverTimeBill(byte[] data) { Keep("overtimebill", data); }

		public byte[] QueryAttLeaveBill() { return Pack(Held("leavebill")); }
		public void UpdataAttLeaveBill(byte[] data) { Keep("leavebill", data); }

		public string GetAttAddCheckBillMaxDate(string deptids) { return MaxDate("addcheckbill", "checktime1"); }
		public void UpdataAttAddCheckBill(byte[] data) { Keep("addcheckbill", data); }

		public string GetAttRecordMaxDate(string deptids) { return MaxDate("attrecord", "checktime"); }
		public void UpdataAttRecord(byte[] data) { Keep("attrecord", data); }

		public void UpdataAttDailyReport(string deptids, byte[] data) { Keep("dailyreport", data); }
		public void UpdataAttMonthReport(string deptids, byte[] data) { Keep("monthreport", data); }

		/// <summary>attendance parameters, daily and month report items the server holds</summary>
		public byte[] GetReportItem()
		{
			DataSet ds = new DataSet("DSReportItem");
			ds.Tables.Add(Held("attparam").Copy());
			ds.Tables.Add(Held("dailyreportitem").Copy());
			ds.Tables.Add(Held("monthreportitem").Copy());
			return _bfc.QueryArrayByteByDataSet(ds);
		}

		/// <summary>one employee the server holds (DownLoadFingerPrintForm)</summary>
		public byte[] GetEmployeeByEmployeeNo(string employeeno)
		{
			return Pack(Select("employee", employeeno));
		}

		/// <summary>the fingerprints of one employee (DownLoadFingerPrintForm)</summary>
		public byte[] GetAttFingerPrintByEmployeeNo(string employeeno)
		{
			return Pack(Select("fingerprint", employeeno));
		}

		private DataTable Held(string name)
		{
			lock (_store)
			{
				if (!_store.ContainsKey(name))
				{
					_store[name] = new DataTable(name);
				}
				return (DataTable)_store[name];
			}
		}

		private void Keep(string name, byte[] data)
		{
			DataSet ds = _bfc.QueryDataSetByArrayByte(data);
			if (ds.Tables.Count > 0)
			{
				lock (_store)
				{
					Held(name).Merge(ds.Tables[0], false, MissingSchemaAction.Add);
				}
			}
		}

		private DataTable Select(string name, string employeeno)
		{
			DataTable dt = Held(name).Clone();
			if (dt.Columns.Contains("employeeno"))
			{
				foreach (DataRow row in Held(name).Rows)
				{
					if (row["employeeno"].ToString() == employeeno) dt.ImportRow(row);
				}
			}
			return dt;
		}

		private string QuotedList(string name, string column)
		{
			string list = "";
			if (Held(name).Columns.Contains(column))
			{
				foreach (DataRow row in Held(name).Rows)
				{
					list += (list.Length > 0 ? "," : "") + "'" + row[column].ToString().Replace("'", "''") + "'";
				}
			}
			return list;
		}

		private string MaxDate(string name, string timecolumn)
		{
			string max = "";
			DataTable dt = Held(name);
			if (dt.Columns.Contains("checkdate") && dt.Columns.Contains(timecolumn))
			{
				foreach (DataRow row in dt.Rows)
				{
					string s = row["checkdate"].ToString() + " " + row[timecolumn].ToString();
					if (s.CompareTo(max) > 0) max = s;
				}
			}
			return max;
		}

		private byte[] Pack(DataTable dt)
		{
			DataSet ds = new DataSet("DS" + dt.TableName);
			ds.Tables.Add(dt.Copy());
			return _bfc.QueryArrayByteByDataSet(ds);
		}
	}
}
