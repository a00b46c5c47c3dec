/*
 * Integration tests that drive the salary, insurance, piece-pay, performance and attendance
 * business objects against a live database and check the stored results. The constructor opens the
 * connection, and each test builds its own employees and accounts through Employee and Account.
 * Every business object passes through W, so the last business error lands in the shared error
 * field, which assertions print or compare. Enter and Value write and read single salary cells.
 * Dispose removes every row tied to the employees and accounts that were recorded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using etier.business.common;
using etier.db;
using etier.util.system;
using humanresource.business;
using humanresource.business.bi;
using salary.business;
using salary.business.bi;
using salary.util;
using Xunit;

namespace Tests.salaryjobs
{
	/// <summary>
	/// The salary business (014) through the calls its factory hands out, against MariaDB hrdb
	/// as the program's App.config sets it; then the rules the salary calculation rests on.
	/// </summary>
	public class SalaryTests : IDisposable
	{
		/// <summary>
		/// Used for direct SQL reads in the assertions and for the cleanup in Dispose.
		/// </summary>
		readonly IDBAccess db;
		/// <summary>
		/// Every employee and account a test creates is recorded here so that Dispose can delete
		/// it. xUnit builds a new instance for each test, so these lists start empty every time.
		/// </summary>
		readonly List<string> employees = new List<string>();
		readonly List<string> accounts = new List<string>();
		/// <summary>
		/// Holds the message of the most recent business error from any wrapped object. Each new
		/// failure overwrites it, so a comparison only makes sense right after the call that
		/// failed.
		/// </summary>
		string error;

		public SalaryTests()
		{
			// The application name is set before InitConnection runs. A failed connection then
			// fails the test during construction, before any test body runs.
			GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
			Assert.True(HumanResource.Program.InitConnection());
			db = DBAccessFactory.GetDBAccess();
		}

		/// <summary>
		/// Hooks the object's error event to the error field and returns the same object, so it can
		/// wrap a factory call inline.
		/// </summary>
		T W<T>(T bi) where T : BaseBI
		{
			bi.FireBusinessError += (s, e) => error = e.ErrMsg;
			return bi;
		}

		string Employee(string name)
		{
			EmployeeBI bi = W(ABusinessFactory.BusinessFactory.EmployeeBI);
			// The employee number adds the tick digits after the eighth to a prefix, so calls made
			// at different ticks get different numbers.
			bi.DEPTID = "1"; bi.EMPLOYEENO = "ST" + DateTime.Now.Ticks.ToString().Substring(8); bi.EMPLOYEENAME = name; bi.STARTDATE = "2020-01-01";
			Assert.True(bi.Insert(), error);
			employees.Add(bi.EMPLOYEEID);
			return bi.EMPLOYEEID;
		}

		/// <summary>An audited account with items {name, type, dbformular} in this order, and the employees in it.</summary>
		string Account(string[,] items, params string[] emps)
		{
			AccountBI account = W(ABOFactory.BOFactory.GetAccountBI());
			// A timestamped name keeps accounts from separate runs apart. The account is created
			// already audited.
			account.ACCOUNTNAME = "测试帐套" + DateTime.Now.Ticks; account.ACCOUNTSTATUS = AccountStatus.AUDITED;
			Assert.True(account.Insert(), error);
			accounts.Add(account.ACCOUNTID);
			// The row index becomes the item's OID. The tests therefore address item 0, 1 and 2 as
			// col00, col01 and col02, and formulas refer to those names.
			for (int i = 0; i < items.GetLength(0); i++)
			{
				SalaryItemBI item = W(ABOFactory.BOFactory.GetSalaryItemBI());
				item.ACCOUNTID = account.ACCOUNTID; item.OID = i.ToString(); item.ITEMNAME = items[i, 0]; item.ITEMTYPE = items[i, 1]; item.DBFORMULAR = items[i, 2];
				Assert.True(item.Insert(), error);
			}
			// Employees are attached to the account only after all items exist.
			Assert.True(W(ABOFactory.BOFactory.GetEmployeeAccountBI()).SetEmployeeAccount(emps, account.ACCOUNTID), error);
			return account.ACCOUNTID;
		}

		/// <summary>Enters the basic items of one employee as the salary grid does: GetSalaryDetail, edit, UpdateRows.</summary>
		void Enter(SalaryBI salary, string month, string acc, string emp, string col, decimal value)
		{
			// The month must already be open (AddMonth), or the filtered view has no row and dv[0]
			// fails.
			DataView dv = salary.GetSalaryDetail(month, acc, "employeeid='" + emp + "'");
			Assert.True(dv != null, error);
			dv[0][col] = value;
			// EndEdit commits the pending change to the row, so UpdateRows sees it as modified.
			dv[0].EndEdit();
			Assert.True(salary.UpdateRows(dv), error);
		}

		decimal Value(string table, string month, string emp, string col)
		{
			// Reads the first column of the single matching record. The assertion fails the test
			// when the month has no row for the employee.
			object[] r = db.QueryOneRecord("select " + col + " from " + table + " where salarydate='" + month + "' and employeeid='" + emp + "'");
			Assert.NotNull(r);
			return Convert.ToDecimal(r[0]);
		}

		public void Dispose()
		{
			string emps = "'" + string.Join("','", employees) + "'", accs = "'" + string.Join("','", accounts) + "'";
			// Rows that point to the employees are deleted first, then the employees, then the
			// salary items, and last the accounts. No row is left referring to a removed employee
			// or account.
			foreach (string t in new[] { "t_salary", "t_salaryhistory", "t_tempsalary", "t_employeeaccount", "t_performance", "t_insuranceregister", "t_piecepaycard" })
				db.ExecNonQuery("delete from " + t + " where employeeid in (" + emps + ")");
			db.ExecNonQuery("delete from t_customercolumn where empid in (" + emps + ")");
			db.ExecNonQuery("delete from t_employee where employeeid in (" + emps + ")");
			db.ExecNonQuery("delete from t_salaryitem where accountid in (" + accs + ")");
			db.ExecNonQuery("delete from t_account where accountid in (" + accs + ")");
		}

		/// <summary>
		/// Two basic items and one calculated item. Row 2 sums columns 0 and 1, so entering 6000
		/// and 800 gives col02 = 6800.
		/// </summary>
		static readonly string[,] Items = { { "基本工资", SalaryItemType.BASICTYPE, "" }, { "奖金", SalaryItemType.BASICTYPE, "" }, { "应发工资", SalaryItemType.CALCULATIONTYPE, "col00+col01" } };

		[Fact]
		public void MonthIsOpenedCalculatedPaidBalancedAndReadFromHistory()
		{
			string month = "2097-01", e1 = Employee("工资甲"), e2 = Employee("工资乙");
			string acc = Account(Items, e1, e2);
			SalaryBI salary = W(ABOFactory.BOFactory.GetSalaryBI());
			Assert.True(salary.AddMonth(month), error);
			Enter(salary, month, acc, e1, "col00", 6000); Enter(salary, month, acc, e1, "col01", 800);
			Enter(salary, month, acc, e2, "col00", 4000);
			// After calculation, col02 holds 6800 for e1 and 4000 for e2, because e2 has no bonus.
			// Paying 应发工资 then adds col02 to total, which is the 6800 read back from history.
			Assert.True(salary.CalculateSalary(month, acc, null), error);
			Assert.True(salary.PaySalaryByItemName(month, acc, "应发工资"), error);
			Assert.True(salary.BalanceMonth(month), error);

			// Once the month is balanced it is no longer an open month, and its rows are read
			// through the history calls.
			Assert.False(salary.IsExistingOpenedMonth(month));
			DataView history = salary.GetHistorySalaryDetail(month, acc, null);
			Assert.True(history != null, error);
			Assert.Equal(6800m, Convert.ToDecimal(history.Table.Select("employeeid='" + e1 + "'")[0]["total"]));
			Assert.Equal(4000m, Convert.ToDecimal(history.Table.Select("employeeid='" + e2 + "'")[0]["col02"]));
			// History columns carry the item name as their caption.
			Assert.Equal("应发工资", history.Table.Columns["col02"].Caption);
		}

		[Fact]
		public void FunctionFormulaIsFilledInAndKeptWhenItemsAreReordered()
		{
			FunctionBI function = W(ABOFactory.BOFactory.GetFunctionBI());
			function.FUNCTIONNAME = "扣税(收入,起征)"; function.FUNCTIONFORMULA = "case when 收入>起征 then (收入-起征)*0.1 else 0 end";
			Assert.True(function.Insert(), error);
			try
			{
				// The parameters 收入 and 起征 are replaced by col00 and 3000. Testing with col00 =
				// 5000 gives (5000-3000)*0.1 = 200.
				string formula = function.GetFormularByFunction(function.FUNCTIONID, "扣税(col00,3000)");
				Assert.Equal("case when col00>3000 then (col00-3000)*0.1 else 0 end", formula);
				SalaryItemBI itembi = W(ABOFactory.BOFactory.GetSalaryItemBI());
				Assert.Equal(200.0, itembi.TestFormular(formula, "5000 as col00"));

				string acc = Account(new string[,] { { "基本工资", SalaryItemType.BASICTYPE, "" }, { "个税", SalaryItemType.CALCULATIONTYPE, formula } }, Employee("公式"));
				DataView items = itembi.QueryByAccountID(acc);
				DataTable moved = items.Table.Clone();	// the screen moves 个税 up: the rows keep their old oid until saved
				moved.ImportRow(items[1].Row); moved.ImportRow(items[0].Row);
				// Saving the swapped order moves 基本工资 to OID 1. Its column becomes col01, and the
				// tax formula that used col00 is rewritten to col01.
				Assert.True(itembi.SaveOrderByDataView(moved.DefaultView), error);
				Assert.Equal("col01", itembi.GetColumnNameByItemName(acc, "基本工资"));
				Assert.Equal("case when col01>3000 then (col01-3000)*0.1 else 0 end", itembi.QueryByAccountID(acc)[0]["dbformular"].ToString());
			}
			finally
			{
				// The function is tied to no employee or account, so Dispose would not remove it.
				function.Delete();
			}
		}

		[Fact]
		public void InsuranceRegistrationWithACustomColumnAndItsEffectAreReadBack()
		{
			string emp = Employee("保险");
			InsuranceBI insurance = W(ABOFactory.BOFactory.GetInsuranceBI());
			insurance.INSURANCENAME = "测试保险" + DateTime.Now.Ticks; insurance.PERSONALRATE = "0.08";
			Assert.True(insurance.Insert(), error);
			InsuranceEffectBI effect = W(ABOFactory.BOFactory.GetInsuranceEffectBI());
			humanresource.business.bi.CustomerColumnBI columns = W(ABOFactory.BOFactory.GetInsuranceCustomerColumnBI());
			try
			{
				// The third argument is the default value. Reading the register back shows 100 in
				// the new column.
				Assert.True(columns.ADDColumn("测试基数", "数字类型", "100"), error);
				Assert.True(columns.UpdateSalaryView(), error);
				// A fresh object retrieves the insurance by name, which the register refers to
				// through INSURANCENAME.
				Assert.True(W(ABOFactory.BOFactory.GetInsuranceBI()).RetrieveByName(insurance.INSURANCENAME), error);
				InsuranceRegisterBI register = W(ABOFactory.BOFactory.GetInsuranceRegisterBI());
				register.REGISTERDATE = "2097-01-01"; register.EMPLOYEEID = emp; register.INSURANCENAME = insurance.INSURANCENAME; register.PERSONALAMOUNT = "240";
				Assert.True(register.Insert(), error);
				effect.INSURANCEREGISTERID = register.INSURANCEREGISTERID; effect.SALARYMONTH = "2097-01"; effect.PERSONALAMOUNT = "240";
				Assert.True(effect.Insert(), error);

				columns.FillCustomColumn();
				DataRow row = Assert.Single(register.QueryByCondition("employeeid='" + emp + "'").Table.Select());
				Assert.Equal("240", row["personalamount"].ToString());
				Assert.Equal(100m, Convert.ToDecimal(row["测试基数"]));
				// The effect query joins in the employee's name through the register id.
				row = Assert.Single(effect.QueryByCondition("insuranceregisterid='" + register.INSURANCEREGISTERID + "'").Table.Select());
				Assert.Equal("保险", row["employeename"].ToString());
			}
			finally
			{
				// The custom-column rows are keyed by the register id. They are removed before the
				// column itself is dropped.
				db.ExecNonQuery("delete from t_customercolumn_insurance where customercolumn_insuranceid in (select insuranceregisterid from t_insuranceregister where employeeid='" + emp + "')");
				columns.DeleteColumn("测试基数");
				effect.Delete();
				insurance.Delete();
			}
		}

		[Fact]
		public void PiecePayCardTotalsItsDetails()
		{
			string emp = Employee("计件");
			salary.business.bi.ProductProcedureBI procedure = W(ABOFactory.BOFactory.GetProductProcedureBI());
			procedure.PRODUCTPROCEDURECODE = "T" + DateTime.Now.Ticks; procedure.PRODUCTPROCEDURENAME = "测试工序"; procedure.UNITPRICE = "1.5";
			Assert.True(procedure.Insert(), error);
			PiecepayCardBI card = W(ABOFactory.BOFactory.GetPiecepayCardBI());
			try
			{
				Assert.True(W(ABOFactory.BOFactory.GetProductProcedureBI()).RetrieveByCode(procedure.PRODUCTPROCEDURECODE), error);
				card.EMPLOYEEID = emp; card.PIECEPAYDATE = "2097-01";
				Assert.True(card.Insert(), error);
				DataView details = card.GetDetails();
				foreach (int quantity in new[] { 200, 120 })
				{
					DataRowView row = details.AddNew();
					// Each detail stores its own total: 1.5*200 = 300 and 1.5*120 = 180.
					row["productprocedureid"] = procedure.PRODUCTPROCEDUREID; row["quantity"] = quantity; row["unitprice"] = 1.5; row["total"] = 1.5 * quantity;
					row.EndEdit();
				}
				Assert.True(card.UpdateDetails(details), error);
				// UpdateTotals sums the details of the listed cards, so the card holds 300 + 180 =
				// 480.
				Assert.True(card.UpdateTotals(new[] { card.PIECEPAYCARDID }), error);

				DataRow c = Assert.Single(card.QueryByDateEmployeeID("2097-01", emp).Table.Select());
				Assert.Equal(480m, Convert.ToDecimal(c["piecepaytotal"]));
				Assert.Equal(2, card.GetDetails().Count);
			}
			finally
			{
				// Details are removed by card id. The card itself goes through Dispose, because
				// t_piecepaycard is cleared by employee id.
				W(ABOFactory.BOFactory.GetPiecepayDetailBI()).DeleteByCondition("piecepaycardid='" + card.PIECEPAYCARDID + "'");
				procedure.Delete();
			}
		}

		[Fact]
		public void PerformanceTotalFollowsTheItemFormula()
		{
			string emp = Employee("考核"), month = "2097-01";
			PEItemBI peitem = W(ABOFactory.BOFactory.GetPEItemBI());
			string[,] items = { { "硬考核项目", "测试出勤" }, { "软考核项目", "测试态度" }, { "计算项目", "测试总分" } };
			string[] ids = new string[3];
			PerformanceBI performance = W(ABOFactory.BOFactory.GetPerformanceBI());
			try
			{
				for (int i = 0; i < 3; i++)
				{
					// The id is cleared so that each pass inserts a new item on the reused object
					// and reads back that item's own id.
					peitem.PEITEMID = null; peitem.ITEMCLASS = items[i, 0]; peitem.ITEMCODE = peitem.GetNextOrder(items[i, 0]); peitem.ITEMNAME = items[i, 1];
					// Only the calculated item gets a formula, built from the other two items'
					// names in brackets.
					peitem.DISPLAYFORMULAR = i == 2 ? "[测试出勤]*0.6+[测试态度]*0.4" : "";
					Assert.True(peitem.Insert(), error);
					ids[i] = peitem.PEITEMID;
				}
				// Called once, after all three items exist and before any score is entered.
				Assert.True(peitem.UpdateFormular(), error);
				Assert.True(performance.UpdatePerformanceItem(month, emp, ids[0], 90), error);	// opens the employee's month
				Assert.True(performance.UpdatePerformanceItem(month, emp, ids[1], 80), error);
				Assert.True(performance.CalculatePerformance(month, "employeeid='" + emp + "'"), error);

				// The result column's name is not known in advance, so the code finds it by its
				// caption. With 90 and 80 the total is 90*0.6 + 80*0.4 = 54 + 32 = 86.
				DataView dv = performance.QueryPerformance(month, month, "employeeid='" + emp + "'");
				Assert.True(dv != null, error);
				DataColumn total = null;
				foreach (DataColumn col in dv.Table.Columns)
					if (col.Caption == "测试总分") total = col;
				Assert.Equal(86m, Convert.ToDecimal(dv[0][total.ColumnName]));
				// The employee's month was already opened by the first item update, so adding the
				// employee again is refused.
				Assert.False(performance.AddEmployee(emp, month));
			}
			finally
			{
				peitem.DeleteByCondition("peitemid in ('" + string.Join("','", ids) + "')");
			}
		}

		[Fact]
		public void ItemTypes_BasicStaysComputedFollowsCopyTakesLastBalancedMonth()
		{
			string e1 = Employee("继承");
			// The item types are copy-latest, basic and calculated, which lets one month check all
			// three behaviours.
			string acc = Account(new string[,] { { "岗位工资", SalaryItemType.COPYLATEST, "" }, { "奖金", SalaryItemType.BASICTYPE, "" }, { "应发工资", SalaryItemType.CALCULATIONTYPE, "col00+col01" } }, e1);
			SalaryBI salary = W(ABOFactory.BOFactory.GetSalaryBI());
			Assert.True(salary.AddMonth("2097-02"), error);
			Enter(salary, "2097-02", acc, e1, "col00", 3000); Enter(salary, "2097-02", acc, e1, "col01", 500);
			Assert.True(salary.BalanceMonth("2097-02"), error);

			Assert.True(salary.AddMonth("2097-03"), error);
			Assert.Equal(3000m, Value("t_salary", "2097-03", e1, "col00"));	// copied from the balanced month
			Assert.Equal(0m, Value("t_salary", "2097-03", e1, "col01"));	// a basic item starts at 0
			Assert.Equal(0m, Value("t_salary", "2097-03", e1, "col02"));	// computed before the copy on opening
			// Calculation fills col02 with 3000 + 0 = 3000 from the copied col00 and the zeroed
			// bonus.
			Assert.True(salary.CalculateSalary("2097-03", acc, null), error);
			Assert.Equal(3000m, Value("t_salary", "2097-03", e1, "col02"));
		}

		[Fact]
		public void BalanceAndUnbalance_OpenMonthIsNotOpenedAgainClosedMonthIsNotDeleted()
		{
			string month = "2097-04", e1 = Employee("结算");
			string acc = Account(Items, e1);
			SalaryBI salary = W(ABOFactory.BOFactory.GetSalaryBI());
			Assert.True(salary.AddMonth(month), error);
			Enter(salary, month, acc, e1, "col00", 5000);
			// Opening a month that is already open is refused, and the exact message is checked.
			Assert.False(salary.AddMonth(month));
			Assert.Equal("月份" + month + "的工资记录已经存在！", error);

			Assert.True(salary.BalanceMonth(month), error);
			// After balancing, the month is no longer open, so deleting it is refused as if it did
			// not exist.
			Assert.False(salary.DeleteMonth(month));
			Assert.Equal("月份" + month + "的工资记录不存在！", error);
			// Reopening a single department inside a balanced month is refused as well.
			Assert.False(salary.AddMonth(month, "deptid='1'"));
			Assert.Equal("月份" + month + "的已经结算的部门工资记录不能新开！", error);
			// The balanced month now appears in the account's history list.
			Assert.Equal(new System.Collections.ArrayList { month }, salary.GetHistoryMonthByAccountID(acc));

			Assert.True(salary.UnbalanceMonth(month), error);
			Assert.Equal(5000m, Value("t_salary", month, e1, "col00"));
			// After unbalancing, the call returns null rather than an empty list, and the entered
			// 5000 is back in t_salary.
			Assert.Null(salary.GetHistoryMonthByAccountID(acc));
			Assert.True(salary.DeleteMonth(month), error);
			Assert.False(salary.IsExistingOpenedMonth(month));
		}

		[Fact]
		public void PayAddsTheItemToThePaidTotalCancelTakesItBackUnknownItemIsRefused()
		{
			string month = "2097-05", e1 = Employee("发放");
			string acc = Account(Items, e1);
			SalaryBI salary = W(ABOFactory.BOFactory.GetSalaryBI());
			Assert.True(salary.AddMonth(month), error);
			Enter(salary, month, acc, e1, "col00", 1000); Enter(salary, month, acc, e1, "col01", 200);
			Assert.True(salary.PaySalaryByItemName(month, acc, "基本工资"), error);
			Assert.True(salary.PaySalaryByItemName(month, acc, "奖金"), error);
			// Paying 基本工资 and then 奖金 adds 1000 + 200 to total. Cancelling 奖金 subtracts its 200
			// again, leaving 1000.
			Assert.Equal(1200m, Value("t_salary", month, e1, "total"));
			Assert.True(salary.CancelPaySalaryByItemName(month, acc, "奖金"), error);
			Assert.Equal(1000m, Value("t_salary", month, e1, "total"));
			// An item name the account does not have is refused with a message that names the
			// item.
			Assert.False(salary.PaySalaryByItemName(month, acc, "加班费"));
			Assert.Equal("此帐套当中找不到项目'加班费'！", error);
		}

		[Fact]
		public void UnpaidSalaryWithAFormulaThatCannotRunIsNotReportedAsCalculated()
		{
			string e1 = Employee("公式错");
			Account(new string[,] { { "基本工资", SalaryItemType.BASICTYPE, "" }, { "补贴", SalaryItemType.CALCULATIONTYPE, "col00*" } }, e1);
			// The calculated item's formula col00* cannot be evaluated, so adding the
			// unpaid-salary record reports failure.
			Assert.False(W(ABOFactory.BOFactory.GetTempSalaryBI()).AddEmployee(e1, "2097-07", "离职未发"));
		}

		[Fact]
		public void UnpaidSalaryAddedBeforeTheMonthIsCarriedIntoIt()
		{
			string month = "2097-06", e1 = Employee("未发");
			// With no basic value entered, 补贴 is the constant 200, so col02 = 0 + 200 = 200. A
			// second employee is put in the account with e1.
			Account(new string[,] { { "基本工资", SalaryItemType.BASICTYPE, "" }, { "补贴", SalaryItemType.CALCULATIONTYPE, "200" }, { "应发工资", SalaryItemType.CALCULATIONTYPE, "col00+col01" } }, e1, Employee("在职"));
			TempSalaryBI temp = W(ABOFactory.BOFactory.GetTempSalaryBI());
			Assert.True(temp.AddEmployee(e1, month, "离职未发"), error);
			Assert.Equal(200m, Value("t_tempsalary", month, e1, "col02"));

			SalaryBI salary = W(ABOFactory.BOFactory.GetSalaryBI());
			Assert.True(salary.AddMonth(month), error);
			// Opening the month carries e1's unpaid record into t_salary, keeping both its
			// description and its col02.
			DataRow row = Assert.Single(db.QueryDataView("select description,col02 from t_salary where salarydate='" + month + "' and employeeid='" + e1 + "'", "t_salary").Table.Select());
			Assert.Equal("离职未发", row["description"].ToString());
			Assert.Equal(200m, Convert.ToDecimal(row["col02"]));
		}

		[Fact]
		public void AttendanceValuesAreSavedAsValuesNotAsSql()
		{
			AttendanceBI att = W(ABOFactory.BOFactory.GetAttendanceBI());
			// ATT00 holds a single quote. Both update calls must still succeed with that value.
			att.WORKMONTH = "2097-08"; att.EMPLOYEEID = Employee("考勤值"); att.ATT00 = "8'"; att.ATT01 = "2";
			try
			{
				Assert.True(att.Update(), error);	// no id yet: inserted
				att.ATT00 = "9'"; att.ATT01 = "3";
				Assert.True(att.Update(), error);
				// The second Update reuses the id set by the first, so it changes the same row,
				// and att01 reads back as 3.
				Assert.Equal(3m, Convert.ToDecimal(db.QueryOneRecord("select att01 from t_attendance where attendanceid='" + att.ATTENDANCEID + "'")[0]));
			}
			finally
			{
				att.Delete();
			}
		}
	}
}
