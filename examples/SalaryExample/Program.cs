/*
 * Runs the salary business end to end against a live database as a console program, and returns 1
 * if any business object reported an error, otherwise 0. Every business object is passed through
 * W, which hooks its error event to count and print failures, so the run continues past them. Main
 * creates two employees, then builds an account with five salary items and a tax function. It
 * opens a salary month, fills it, calculates it, pays it and balances it, then adds insurance
 * records, a piece-pay card and a performance evaluation. At the end it deletes what it made.
 * Later steps read ids that earlier Insert calls left on the objects, so the sections depend on
 * their order.
 */
using System;
using System.Data;
using etier.business.common;
using etier.db;
using etier.util.system;
using humanresource.business.bi;
using salary.business;
using salary.business.bi;
using salary.util;

namespace SalaryExample
{
	/// <summary>
	/// The salary business (014) through the calls its factory hands out, as the program would make them:
	/// an account with items and a formula, a salary month opened, calculated, paid, balanced and read back,
	/// then insurance, piece pay and performance. Run against the database App.config names.
	/// </summary>
	public class Program
	{
		const string MONTH = "2025-12";
		/// <summary>
		/// Counts business errors from every wrapped object, and decides Main's exit code.
		/// </summary>
		static int errors;

		static T W<T>(T bi) where T : BaseBI
		{
			// Each call adds another handler, so wrapping the same object twice would count each
			// of its errors twice.
			bi.FireBusinessError += (s, e) => { errors++; Console.WriteLine("  ! " + e.OperateInfo + ": " + e.ErrMsg); };
			return bi;
		}

		static void Print(string title, DataView dv, params string[] cols)
		{
			Console.WriteLine(title);
			// A null view prints only the title.
			for (int i = 0; dv != null && i < dv.Count; i++)
			{
				string line = " ";
				// Columns print in the order of cols; a wanted name that matches no column name or
				// caption is skipped without notice.
				foreach (string c in cols)
					foreach (DataColumn col in dv.Table.Columns)
						if (col.ColumnName == c || col.Caption == c)	// by name, or by the caption the business gives it
						{
							line += " " + col.Caption + "=" + dv[i][col.ColumnName];
							break;
						}
				Console.WriteLine(line);
			}
		}

		static string Employee(string no, string name)
		{
			EmployeeBI bi = W(humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI);
			bi.DEPTID = "1"; bi.EMPLOYEENO = no; bi.EMPLOYEENAME = name; bi.STARTDATE = "2025-01-02";
			bi.Insert();
			// Returns EMPLOYEEID as it reads after Insert; Main uses it to link and later delete
			// the employee.
			return bi.EMPLOYEEID;
		}

		static string Item(string accountid, int oid, string name, string type, string display, string db)
		{
			SalaryItemBI item = W(ABOFactory.BOFactory.GetSalaryItemBI());
			// The DB formulas below use col00 for OID 0, col01 for OID 1 and so on, so the OIDs
			// and those column names must stay in step.
			item.ACCOUNTID = accountid; item.OID = oid.ToString(); item.ITEMNAME = name; item.ITEMTYPE = type;
			item.DISPLAYFORMULAR = display; item.DBFORMULAR = db;
			item.Insert();
			return item.SALARYITEMID;
		}

		public static int Main()
		{
			// the connection, as the program sets it from its own settings
			GlobalParams.applicationName = "SalaryExample";
			GlobalParams.dbConnectionString = ConnectInfo.GetConnectInfo(GlobalParams.applicationName);
			GlobalParams.dbType = ConnectInfo.GetDBType(GlobalParams.applicationName);
			DBAccessFactory.Reset();

			string e1 = Employee("SAL001", "张三"), e2 = Employee("SAL002", "李四");

			// P2: account, items, a function and formulas, employees to the account
			AccountBI account = W(ABOFactory.BOFactory.GetAccountBI());
			account.ACCOUNTNAME = "示例帐套"; account.ACCOUNTSTATUS = AccountStatus.AUDITED;
			// The account is inserted only if it validates; otherwise acc is whatever ACCOUNTID
			// already held.
			if (account.Validate()) account.Insert();
			string acc = account.ACCOUNTID;
			FunctionBI function = W(ABOFactory.BOFactory.GetFunctionBI());
			function.FUNCTIONNAME = "个税(收入)"; function.FUNCTIONFORMULA = "case when 收入>5000 then (收入-5000)*0.03 else 0 end";
			function.Insert();
			// Asks for the function's DB formula applied to col02 (应发工资), which becomes the DB
			// formula of the tax item.
			string tax = W(ABOFactory.BOFactory.GetFunctionBI()).GetFormularByFunction(function.FUNCTIONID, "个税(col02)");
			Item(acc, 0, "基本工资", SalaryItemType.BASICTYPE, "", "");
			Item(acc, 1, "奖金", SalaryItemType.BASICTYPE, "", "");
			Item(acc, 2, "应发工资", SalaryItemType.CALCULATIONTYPE, "[基本工资]+[奖金]", "col00+col01");
			// Worked case: the first employee's gross is 6000+800=6800, tax (6800-5000)*0.03=54
			// and net 6746; the second's 4500 is not over 5000, so tax is 0 and net 4500.
			Item(acc, 3, "个人所得税", SalaryItemType.CALCULATIONTYPE, "个税([应发工资])", tax);
			Item(acc, 4, "实发工资", SalaryItemType.CALCULATIONTYPE, "[应发工资]-[个人所得税]", "col02-col03");
			Print("Account " + acc + " items:", W(ABOFactory.BOFactory.GetSalaryItemBI()).QueryByAccountID(acc), "itemname", "itemtype", "dbformular");
			W(ABOFactory.BOFactory.GetEmployeeAccountBI()).SetEmployeeAccount(new string[] { e1, e2 }, acc);

			// P1: open the month, enter the basic items, calculate, pay, balance, read the history
			SalaryBI salary = W(ABOFactory.BOFactory.GetSalaryBI());
			Console.WriteLine("AddMonth " + MONTH + ": " + salary.AddMonth(MONTH));
			DataView detail = salary.GetSalaryDetail(MONTH, acc, null);
			for (int i = 0; detail != null && i < detail.Count; i++)
			{
				// Any row that is not the first employee gets the second set of amounts.
				bool first = detail[i]["employeeid"].ToString() == e1;
				detail[i]["col00"] = first ? 6000 : 4000;
				detail[i]["col01"] = first ? 800 : 500;
				// EndEdit commits each row's changes before UpdateRows saves the view.
				detail[i].EndEdit();
			}
			Console.WriteLine("Basic items saved: " + salary.UpdateRows(detail));
			Console.WriteLine("CalculateSalary: " + salary.CalculateSalary(MONTH, acc, null));
			Console.WriteLine("PaySalaryByItemName 实发工资: " + salary.PaySalaryByItemName(MONTH, acc, "实发工资"));
			Console.WriteLine("BalanceMonth: " + salary.BalanceMonth(MONTH));
			Print("History " + MONTH + ":", salary.GetHistorySalaryDetail(MONTH, acc, null), "employeename", "col00", "col01", "col02", "col03", "col04", "total");
			// The filter is built by string concatenation, and the result is grouped by salarydate
			// under the caption 工资月份.
			Print("History statistics:", salary.GetSalaryHistoryStatistics("accountid='" + acc + "'", new string[] { "salarydate" }, new string[] { "工资月份" }), "salarydate", "employeecount", "total");

			// P3: an insurance, its registration for one employee, and its effect in the month
			InsuranceBI insurance = W(ABOFactory.BOFactory.GetInsuranceBI());
			insurance.INSURANCENAME = "养老保险"; insurance.DEFAULTAMOUNT = "3000"; insurance.PERSONALRATE = "0.08"; insurance.COMPANYRATE = "0.2";
			insurance.Insert();
			InsuranceRegisterBI register = W(ABOFactory.BOFactory.GetInsuranceRegisterBI());
			register.REGISTERDATE = MONTH + "-01"; register.EMPLOYEEID = e1; register.INSURANCENAME = "养老保险"; register.INSURANCENO = "YL-001";
			// The amounts match the insurance's rates: 3000*0.08=240 personal and 3000*0.2=600
			// company.
			register.DEFAULTAMOUNT = "3000"; register.PERSONALAMOUNT = "240"; register.COMPANYAMOUNT = "600";
			register.Insert();
			InsuranceEffectBI effect = W(ABOFactory.BOFactory.GetInsuranceEffectBI());
			effect.INSURANCEREGISTERID = register.INSURANCEREGISTERID; effect.EFFECTDATE = MONTH + "-01"; effect.SALARYMONTH = MONTH;
			effect.AMOUNT = "3000"; effect.PERSONALAMOUNT = "240"; effect.COMPANYAMOUNT = "600";
			effect.Insert();
			Print("Insurance registration:", register.QueryByCondition("employeeid='" + e1 + "'"), "employeename", "insurancename", "insuranceno", "personalamount", "companyamount");
			Print("Insurance effect:", effect.QueryByCondition("insuranceregisterid='" + register.INSURANCEREGISTERID + "'"), "employeename", "salarymonth", "amount", "personalamount");

			// P4: a product procedure, a piece-pay card with two details, the card total
			salary.business.bi.ProductProcedureBI procedure = W(ABOFactory.BOFactory.GetProductProcedureBI());
			procedure.PRODUCTPROCEDURECODE = "P-01"; procedure.PRODUCTPROCEDURENAME = "缝制"; procedure.UNITPRICE = "1.5";
			procedure.Insert();
			PiecepayCardBI card = W(ABOFactory.BOFactory.GetPiecepayCardBI());
			card.EMPLOYEEID = e2; card.PIECEPAYCARDNO = "JJ-001"; card.PIECEPAYDATE = MONTH;
			card.Insert();
			DataView details = card.GetDetails();
			foreach (int quantity in new int[] { 200, 120 })
			{
				DataRowView row = details.AddNew();
				// The total is set explicitly as unit price times quantity: 1.5*200=300 and
				// 1.5*120=180, for 480 on the card.
				row["productprocedureid"] = procedure.PRODUCTPROCEDUREID; row["unitprice"] = 1.5; row["quantity"] = quantity; row["total"] = 1.5 * quantity;
				row.EndEdit();
			}
			// Left-to-right evaluation makes UpdateDetails run before UpdateTotals.
			Console.WriteLine("Card details saved: " + card.UpdateDetails(details) + ", totals: " + card.UpdateTotals(new string[] { card.PIECEPAYCARDID }));
			Print("Piece-pay card:", card.QueryByDateEmployeeID(MONTH, e2), "employeename", "piecepaycardno", "piecepaydate", "piecepaytotal");
			// The details are read again after saving and sorted, so the 200-piece row prints
			// first.
			details = card.GetDetails();
			details.Sort = "quantity desc";
			Print("Card details:", details, "productprocedurename", "quantity", "unitprice", "total");

			// P5: evaluation items (two scored, one calculated), a month of evaluation, scores, the result
			PEItemBI peitem = W(ABOFactory.BOFactory.GetPEItemBI());
			string[,] peitems = { { "硬考核项目", "出勤", "" }, { "软考核项目", "态度", "" }, { "计算项目", "总分", "[出勤]*0.6+[态度]*0.4" } };
			string[] peitemids = new string[3];
			for (int i = 0; i < 3; i++)
			{
				// The id is cleared on each pass so the reused object does not carry the previous
				// item's id into the next Insert, and the code is taken per item class.
				peitem.PEITEMID = null; peitem.ITEMCLASS = peitems[i, 0]; peitem.ITEMCODE = peitem.GetNextOrder(peitems[i, 0]);
				peitem.ITEMNAME = peitems[i, 1]; peitem.DISPLAYFORMULAR = peitems[i, 2]; peitem.DBFORMULAR = "";
				peitem.Insert();
				peitemids[i] = peitem.PEITEMID;
			}
			// UpdateFormular is called only once all three items exist, because 总分's display
			// formula names the other two.
			peitem.UpdateFormular();
			PerformanceBI performance = W(ABOFactory.BOFactory.GetPerformanceBI());
			Console.WriteLine("Performance AddEmployee: " + performance.AddEmployee(e1, MONTH) + " " + performance.AddEmployee(e2, MONTH));
			// With weights 0.6 and 0.4, the first employee scores 90*0.6+80*0.4=86 and the second
			// 70*0.6+100*0.4=82.
			performance.UpdatePerformanceItem(MONTH, e1, peitemids[0], 90); performance.UpdatePerformanceItem(MONTH, e1, peitemids[1], 80);
			performance.UpdatePerformanceItem(MONTH, e2, peitemids[0], 70); performance.UpdatePerformanceItem(MONTH, e2, peitemids[1], 100);
			Console.WriteLine("CalculatePerformance: " + performance.CalculatePerformance(MONTH, null));
			Print("Performance " + MONTH + ":", performance.QueryPerformance(MONTH, MONTH, "employeeid in ('" + e1 + "','" + e2 + "')"), "employeename", "出勤", "态度", "总分");

			// take it all away again (the month is reopened, then deleted), so that the example can run again
			Console.WriteLine("UnbalanceMonth: " + salary.UnbalanceMonth(MONTH) + ", DeleteMonth: " + salary.DeleteMonth(MONTH));
			performance.DeleteMonth(MONTH);
			peitem.DeleteByCondition("peitemid in ('" + string.Join("','", peitemids) + "')");
			// Piece-pay details are deleted before their card, and employee links and items before
			// their account.
			W(ABOFactory.BOFactory.GetPiecepayDetailBI()).DeleteByCondition("piecepaycardid='" + card.PIECEPAYCARDID + "'");
			card.Delete(); procedure.Delete(); effect.Delete(); register.Delete(); insurance.Delete();
			W(ABOFactory.BOFactory.GetEmployeeAccountBI()).DeleteByCondition("accountid='" + acc + "'");
			W(ABOFactory.BOFactory.GetSalaryItemBI()).DeleteByCondition("accountid='" + acc + "'");
			account.Delete(); function.Delete();
			foreach (string id in new string[] { e1, e2 })
			{
				EmployeeBI employee = W(humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI);
				// A fresh object is given only the id and deleted by it.
				employee.IDValue = id;
				employee.Delete();
			}
			// Exit code 0 only if no business error fired during the whole run.
			return errors == 0 ? 0 : 1;
		}
	}
}
