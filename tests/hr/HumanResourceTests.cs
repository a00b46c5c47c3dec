/*
 * Integration tests that drive the personnel and salary business objects and the database access
 * layer against a live database. xUnit builds a new instance for each test, so the constructor
 * sets the application name and opens the connection before every test. Most tests write their own
 * rows and remove them in a finally block, so a failed assertion does not leave data behind for
 * later runs. They cover key generation, transactions, lunar dates, validation, account copying
 * and salary months.
 */
using System;
using System.Data;
using System.Linq;
using etier.db;
using etier.util.system;
using humanresource.business;
using humanresource.business.bi;
using salary.business;
using salary.business.bi;
using Xunit;

namespace Tests.hr
{
	/// <summary>
	/// Business rules of the personnel and salary jobs, through the factories the program uses,
	/// against MariaDB hrdb as the program's App.config sets it.
	/// </summary>
	public class HumanResourceTests
	{
		/// <summary>
		/// The application name is assigned before InitConnection is called. The test fails at once
		/// if InitConnection returns false.
		/// </summary>
		public HumanResourceTests()
		{
			GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
			Assert.True(HumanResource.Program.InitConnection());
		}

		/// <summary>
		/// Returns the prefix, digit width and counter of a table's generator row, or null when the
		/// query finds no row. The table name goes into the SQL unquoted, so only literal names are
		/// passed.
		/// </summary>
		private static object[] IdGenerator(string table)
		{
			return DBAccessFactory.GetDBAccess().QueryOneRecord("select shortname,length,currentcount from s_idgenerator where tablename='" + table + "'");
		}

		[Fact]
		public void NewEmployeeGetsItsIdFromIdGeneratorAndIsFoundAgain()
		{
			// Keeps the tick digits after the eighth, which change fastest, so each run gets an
			// employee number no earlier run has used.
			string no = "T" + DateTime.Now.Ticks.ToString().Substring(8);
			EmployeeBI bi = ABusinessFactory.BusinessFactory.EmployeeBI;
			string error = null;
			bi.FireBusinessError += (s, e) => error = e.ErrMsg;
			bi.DEPTID = "1";
			bi.EMPLOYEENO = no;
			bi.EMPLOYEENAME = "测试员工";
			try
			{
				Assert.True(bi.Insert(), error);
				object[] gen = IdGenerator("t_employee");
				Assert.NotNull(gen);
				int count = Convert.ToInt32(gen[2]);
				// The counter already points past the issued key. For example, with prefix "E",
				// width 4 and counter 13, the expected id is "E" plus 12 padded to "0012", which
				// gives "E0012".
				Assert.Equal(gen[0].ToString() + (count - 1).ToString(new string('0', Convert.ToInt32(gen[1]))), bi.EMPLOYEEID);

				EmployeeBI finder = ABusinessFactory.BusinessFactory.EmployeeBI;
				finder.FireBusinessError += (s, e) => error = e.ErrMsg;
				// The condition uses the alias "a", which must match the alias of the employee
				// table in QueryByCondition's query.
				DataView dv = finder.QueryByCondition("a.employeeno='" + no + "'");
				Assert.True(dv != null, error);
				DataRow row = Assert.Single(dv.Table.Select());
				Assert.Equal(bi.EMPLOYEEID, row["employeeid"].ToString());
			}
			finally
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_employee where employeeno='" + no + "'");
			}
		}

		[Fact]
		public void TableWithoutGeneratorRowNumbersOnFromItsHighestKey()
		{
			IDBAccess db = DBAccessFactory.GetDBAccess();
			db.ExecNonQuery("create table t_seedtest (code varchar(20))");
			try
			{
				db.ExecNonQuery("insert into t_seedtest (code) values ('5'),('7')");
				// With no generator row, the next key is one above the highest existing code, so 7
				// leads to "8". The finally block also deletes any generator row the call may have
				// added.
				Assert.Equal("8", db.GetNewId("t_seedtest"));
			}
			finally
			{
				db.ExecNonQuery("drop table t_seedtest");
				db.ExecNonQuery("delete from s_idgenerator where tablename='t_seedtest'");
			}
		}

		[Fact]
		public void TwoProgramsAskingForIdsOfOneTableAtOnceGetDifferentIds()
		{
			IDBAccess db = DBAccessFactory.GetDBAccess();
			// The empty prefix and zero width make the issued keys plain counter values, starting
			// from 1.
			db.ExecNonQuery("insert into s_idgenerator (tablename,shortname,length,currentcount,memo) values ('t_idracetest','',0,1,'0')");
			try
			{
				// each caller has its own access object and connection, as two users' programs on one database
				string[][] ids = { new string[40], new string[40] };
				Exception[] errors = new Exception[2];
				System.Threading.Thread[] callers = new System.Threading.Thread[2];
				for (int t = 0; t < 2; t++)
				{
					// Copies t so that each thread's lambda keeps its own index instead of the
					// loop variable.
					int n = t;
					// A separate access object per thread stops the two callers from sharing one
					// connection.
					MySqlAccess access = new MySqlAccess();
					access.ConnectionString = GlobalParams.dbConnectionString;
					callers[n] = new System.Threading.Thread(() =>
					{
						try { for (int i = 0; i < ids[n].Length; i++) ids[n][i] = access.GetNewId("t_idracetest"); }
						catch (Exception e) { errors[n] = e; }
					});
					callers[n].Start();
				}
				foreach (System.Threading.Thread c in callers) c.Join();
				Assert.Null(errors[0]);
				Assert.Null(errors[1]);
				// All 80 keys must be distinct.
				Assert.Equal(80, new System.Collections.Generic.HashSet<string>(ids[0].Concat(ids[1])).Count);
				// The counter must have moved exactly 80 steps, from 1 to 81, with no step lost or
				// skipped.
				Assert.Equal(81, Convert.ToInt32(IdGenerator("t_idracetest")[2]));
			}
			finally
			{
				db.ExecNonQuery("delete from s_idgenerator where tablename='t_idracetest'");
			}
		}

		[Fact]
		public void OuterCommitAfterAnInnerRollbackFailsAndKeepsNothing()
		{
			IDBAccess db = DBAccessFactory.GetDBAccess();
			db.BeginTransaction();
			db.ExecNonQuery("insert into t_salaryhistory (salaryid,employeeid,accountid,salarydate,total) values (999998,'TNESTED','TACCOUNT','2099-02',1)");
			// The inner rollback marks the whole transaction, so the outer commit throws
			// DBException and the insert is undone.
			db.BeginTransaction();
			db.EndTransaction(false);
			Assert.Throws<DBException>(() => db.EndTransaction(true));
			Assert.Null(db.QueryOneRecord("select salaryid from t_salaryhistory where salaryid=999998"));
		}

		[Fact]
		public void LunarDateAfterALeapMonthLongerThanItsOrdinaryMonthIsRight()
		{
			// 2017: 六月 has 29 days, 闰六月 30, and 七月初一 is 2017-08-22
			Assert.Equal("2017-7-1", etier.util.tools.DateChange.GetCalendarDate("2017-08-22", etier.util.tools.DateChange.转换方式.阳历转阴历));
		}

		[Fact]
		public void EmployeeWithoutDepartmentIsRefused()
		{
			// DEPTID is left unset, so Insert returns false, raises the error and writes no row.
			EmployeeBI bi = ABusinessFactory.BusinessFactory.EmployeeBI;
			string error = null;
			bi.FireBusinessError += (s, e) => error = e.ErrMsg;
			bi.EMPLOYEENO = "TNODEPT";
			bi.EMPLOYEENAME = "无部门";
			Assert.False(bi.Insert());
			Assert.Equal("员工部门不能为空！", error);
			Assert.Null(DBAccessFactory.GetDBAccess().QueryOneRecord("select employeeid from t_employee where employeeno='TNODEPT'"));
		}

		[Fact]
		public void CopiedAccountTakesTheSalaryItemsAndOnlyAuditedAccountsAreCurrent()
		{
			AccountBI account = ABOFactory.BOFactory.GetAccountBI();
			IDBAccess db = DBAccessFactory.GetDBAccess();
			string src = account.NewID;
			string name = "测试帐套" + src;
			// Status '1' is what puts the source account in GetCurrentAccount's result below.
			db.ExecNonQuery("insert into t_account (accountid,accountname,accountstatus) values ('" + src + "','" + name + "','1')");
			// Reserves two keys in one call, one for each salary item.
			string[] ids = db.GetNewIds("t_salaryitem", 2);
			db.ExecNonQuery("insert into t_salaryitem (salaryitemid,accountid,itemname,itemtype,oid) values ('" + ids[0] + "','" + src + "','基本工资','1','1')");
			db.ExecNonQuery("insert into t_salaryitem (salaryitemid,accountid,itemname,itemtype,oid) values ('" + ids[1] + "','" + src + "','奖金','1','2')");
			string dest = null;
			try
			{
				Assert.True(account.CopyAccount(src, name + "副本"));
				// CopyAccount leaves the new account's id in ACCOUNTID.
				dest = account.ACCOUNTID;
				Assert.NotEqual(src, dest);
				DataView items = db.QueryDataView("select itemname from t_salaryitem where accountid='" + dest + "' order by oid", "t_salaryitem");
				Assert.Equal(new[] { "基本工资", "奖金" }, new[] { items[0][0].ToString(), items[1][0].ToString() });

				DataView current = account.GetCurrentAccount();
				Assert.Single(current.Table.Select("accountid='" + src + "'"));
				Assert.Empty(current.Table.Select("accountid='" + dest + "'"));

				// A new account that reuses an existing name must fail Validate.
				account.ACCOUNTID = null;
				account.ACCOUNTNAME = name;
				Assert.False(account.Validate());
			}
			finally
			{
				// If the copy failed, dest is still null and concatenates to an empty string, so
				// this cleanup still runs.
				db.ExecNonQuery("delete from t_salaryitem where accountid in ('" + src + "','" + dest + "')");
				db.ExecNonQuery("delete from t_account where accountid in ('" + src + "','" + dest + "')");
			}
		}
			[Fact]
		public void BalancedMonthIsNotOpenedAgainAndCountsInSalaryHistory()
		{
			IDBAccess db = DBAccessFactory.GetDBAccess();
			string month = "2099-01";
			db.ExecNonQuery("insert into t_salaryhistory (salaryid,employeeid,accountid,salarydate,total) values (999999,'TSALARY','TACCOUNT','" + month + "',1234.5)");
			try
			{
				SalaryBI salary = ABOFactory.BOFactory.GetSalaryBI();
				string error = null;
				salary.FireBusinessError += (s, e) => error = e.ErrMsg;
				// A month that already has salary history cannot be opened again.
				Assert.False(salary.AddMonth(month));
				Assert.Equal("月份" + month + "的工资记录已经存在！", error);

				// Groups the history by salarydate and returns an employee count and a total for
				// each group.
				DataView dv = salary.GetSalaryHistoryStatistics("employeeid='TSALARY'", new string[] { "salarydate" }, new string[] { "工资月份" });
				Assert.True(dv != null, error);
				DataRow row = Assert.Single(dv.Table.Select());
				Assert.Equal(month, row["salarydate"].ToString());
				Assert.Equal(1, Convert.ToInt32(row["employeecount"]));
				Assert.Equal(1234.5m, Convert.ToDecimal(row["total"]));
			}
			finally
			{
				db.ExecNonQuery("delete from t_salaryhistory where salaryid=999999");
			}
		}
	}
}
