using System;
using System.Data;
using System.IO;
using etier.db;
using etier.report;
using etier.util.system;
using humanresource.business;
using humanresource.business.bi;
using humanresource.business.bo;
using Xunit;

namespace Tests.hr
{
	/// <summary>
	/// Personnel jobs H1..H15 through the business classes (and screens) the program joins, against hrdb.
	/// </summary>
	public class PersonnelJobsTests
	{
		public PersonnelJobsTests()
		{
			GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
			Assert.True(HumanResource.Program.InitConnection());
		}

		private static IDBAccess Db { get { return DBAccessFactory.GetDBAccess(); } }

		private static string Sheet(string name, params string[][] rows)
		{
			string file = Path.Combine(Path.GetTempPath(), name + DateTime.Now.Ticks + ".xls");
			Excel.Application app = new Excel.ApplicationClass();
			Excel.Workbook wb = app.Workbooks.Add();
			Excel.Worksheet ws = (Excel.Worksheet)wb.ActiveSheet;
			for (int r = 0; r < rows.Length; r++)
				for (int c = 0; c < rows[r].Length; c++)
					ws.Cells[r + 1, c + 1] = rows[r][c];
			wb.SaveAs(file);
			wb.Close(false);
			return file;
		}

		private static string NewEmployee(string no, string deptid)
		{
			EmployeeBI bi = ABusinessFactory.BusinessFactory.EmployeeBI;
			string error = null;
			bi.FireBusinessError += (s, e) => error = e.ErrMsg;
			bi.DEPTID = deptid;
			bi.EMPLOYEENO = no;
			bi.EMPLOYEENAME = "职员" + no;
			Assert.True(bi.Insert(), error);
			return bi.EMPLOYEEID;
		}

		/// <summary>
		/// H8: education rows from a sheet, matched to employees by their number (EducationImportForm's steps).
		/// </summary>
		[Fact]
		public void EducationRowsAreImportedFromASheetForTheEmployeeOfEachNumber()
		{
			string no = "H8" + DateTime.Now.Ticks.ToString().Substring(10);
			string empid = NewEmployee(no, "1");
			string file = Sheet("edu", new[] { "工号", "学历", "专业" }, new[] { no, "本科", "机械" }, new[] { "NOBODY", "大专", "电气" });
			try
			{
				IExcelAccess excel = DBAccessFactory.GetExcelAccess(file);
				Assert.Equal("Sheet1$", excel.QueryTables().Table.Rows[0][2]);
				DataView dv = excel.QueryDataView("select 工号,[学历],[专业] from [Sheet1$]", "导入信息");
				dv.Table.Columns["学历"].ColumnName = "degree";
				dv.Table.Columns["专业"].ColumnName = "major";
				dv.Table.Columns.Add("educationid");
				dv.Table.Columns.Add("employeeid");
				EmployeeBI bi = ABusinessFactory.BusinessFactory.EmployeeBI;
				for (int i = dv.Count - 1; i >= 0; i--)
				{
					((DefaultEmployeeBI)bi).EMPLOYEENO = dv[i]["工号"].ToString();
					if (bi.RetrieveByEmployeeNo()) dv[i]["employeeid"] = bi.IDValue;
				}
				dv.RowFilter = "employeeid <>''";
				Assert.Equal(1, dv.Count);
				EducationBI edu = ABusinessFactory.BusinessFactory.EducationBI;
				string error = null;
				edu.FireBusinessError += (s, e) => error = e.ErrMsg;
				Assert.True(edu.InsertRows(dv), error);
				object[] row = Db.QueryOneRecord("select degree,major from t_education where employeeid='" + empid + "'");
				Assert.Equal(new object[] { "本科", "机械" }, row);
			}
			finally
			{
				Db.ExecNonQuery("delete from t_education where employeeid='" + empid + "'");
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
				File.Delete(file);
			}
		}
	}
}
