/*
 * Runs attendance work end to end against the shared database: it sets up periods, shifts,
 * employees, punches and bills, drives the report, record and clock business objects or the
 * screens themselves, and checks the stored daily and month figures. Each test class opens the
 * program's connection in its constructor. AttendanceJobTests also builds a department, an
 * 08:00-17:00 period and a weekly shift keyed by a tick-based id, hands out employees under that
 * id, and deletes all of it in Dispose. Screens are reached by reflection on their private fields
 * and handlers, with their dialogs answered through Tests.system.Dialogs.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using att.business;
using att.business.bi;
using att.business.function;
using att.util;
using etier.db;
using etier.util.system;
using Xunit;

namespace Tests.att
{
	/// <summary>
	/// Attendance jobs through the business classes the screens call
	/// (att.business.ABOFactory), and the day rules the seeded daily report items compute (db: att_period), against hrdb.
	/// One week: Monday 2024-03-04 .. Sunday 2024-03-10, shift 08:00-17:00 Monday to Friday.
	/// </summary>
	[Collection("attendance")]
	public class AttendanceJobTests : IDisposable
	{
		/// <summary>
		/// Tick-based key of this test's rows: the department id, the prefix of every employee id,
		/// and the machine id or bill number where a test adds one.
		/// </summary>
		private readonly string _id;
		/// <summary>
		/// One connection from DBAccessFactory, used for the raw inserts, the queries and the
		/// clean-up.
		/// </summary>
		private readonly IDBAccess _db;
		/// <summary>
		/// Ids of every employee this instance created (plus any a screen saved by mistake), so
		/// that Dispose can delete their rows from each attendance table.
		/// </summary>
		private readonly ArrayList _emps = new ArrayList();
		/// <summary>
		/// Ids of the 08:00-17:00 period and the weekly shift made in the constructor, both removed
		/// again in Dispose.
		/// </summary>
		private readonly string _classid, _shiftid;

		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own department, period
		/// and shift and its own Dispose.
		/// </summary>
		public AttendanceJobTests()
		{
			// InitConnection relies on the application name, so it has to be set first; the assert
			// stops the test at once when no database is reachable.
			GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
			Assert.True(HumanResource.Program.InitConnection());
			_db = DBAccessFactory.GetDBAccess();
			// The low digits of the tick count differ from run to run, so rows left behind by an
			// earlier run do not collide with this one's keys.
			_id = "J" + DateTime.Now.Ticks.ToString().Substring(9);
			_db.ExecNonQuery("insert into u_department(deptid,deptname) values('" + _id + "','考勤作业部')");
			// Time period and weekly shift as ClassTimeMainForm / ShiftMainForm save them
			AttClassBI cls = ABOFactory.BOFactory.GetAttClassBI();
			// 5 minutes' grace for lateness and none for leaving early; 540 is the 9 hours from
			// 08:00 to 17:00, which is the absence minutes an unworked day gets.
			cls.ATTCLASSNAME = "白班" + _id; cls.CHECKINTIME = "08:00"; cls.CHECKOUTTIME = "17:00"; cls.LATEIGNORE = "5"; cls.LEAVEIGNORE = "0";
			cls.NEEDCHECKIN = "是"; cls.NEEDCHECKOUT = "是"; cls.COUNTDAY = "1"; cls.COUNTMINUTE = "540";
			Assert.True(cls.Insert());
			_classid = cls.IDValue;
			ShiftBI shift = ABOFactory.BOFactory.GetShiftBI();
			// One-week cycle running from 2024 to 2030, so it covers both the 2024 and the 2025
			// weeks the tests use.
			shift.SHIFTNAME = "周班" + _id; shift.STARTDATE = "2024-01-01"; shift.ENDDATE = "2030-12-31"; shift.CYCLEUNIT = "周"; shift.CYCLE = "1"; shift.SHIFTTYPE = ShiftType.SHIFT;
			Assert.True(shift.Insert());
			_shiftid = shift.IDValue;
			// Day indexes 0 to 4 of the cycle get the period, Monday to Friday as the class
			// summary says; days 5 and 6 have no detail and come out as 休息.
			for (int day = 0; day < 5; day++)
			{
				ShiftDetailBI detail = ABOFactory.BOFactory.GetShiftDetailBI();
				detail.SHIFTID = _shiftid; detail.STARTDAY = day.ToString(); detail.ENDDAY = day.ToString(); detail.ATTCLASSID = _classid; detail.COUNTOVERTIME = "0";
				Assert.True(detail.Insert());
			}
		}

		/// <summary>
		/// Employee ids are the test key plus a running count (key+"0", key+"1"...), and enroll
		/// numbers are 900000 plus that count, so the first two employees are the 900000 and 900001
		/// the clock file lines refer to.
		/// </summary>
		private string Employee(string name)
		{
			string emp = _id + _emps.Count;
			_db.ExecNonQuery("insert into t_employee(employeeid,employeeno,employeename,deptid,startdate) values('" + emp + "','" + emp + "','" + name + "','" + _id + "','2020-01-01')");
			AttUserInfoBI user = ABOFactory.BOFactory.GetAttUserInfoBI();
			// An empty card number is given so the clock user carries none.
			user.EMPLOYEEID = emp; user.ENROLLNO = (900000 + _emps.Count).ToString(); user.CARDNO = "";
			Assert.True(user.Insert());
			// The employee follows the fixture's weekly shift over the same 2024-2030 span as the
			// shift itself.
			EmployeeShiftBI es = ABOFactory.BOFactory.GetEmployeeShiftBI();
			es.EMPLOYEEID = emp; es.SHIFTID = _shiftid; es.STARTDATE = "2024-01-01"; es.ENDDATE = "2030-12-31"; es.SHIFTTYPE = ShiftType.SHIFT;
			Assert.True(es.Insert());
			// Added only after every insert has succeeded; a failed assert above leaves the
			// half-made employee out of the clean-up.
			_emps.Add(emp);
			return emp;
		}

		/// <summary>
		/// Runs after every test, passed or failed, and removes the rows in child-first order.
		/// </summary>
		public void Dispose()
		{
			foreach (string emp in _emps)
			{
				// Every table here is keyed by employeeid; t_employee comes last so nothing is
				// left pointing at a deleted employee.
				foreach (string t in new string[] { "t_attdailyreport", "t_attmonthreport", "t_attrecord", "t_tempshift", "t_employeeshift", "t_attuserinfo",
					"t_attfingerprint", "t_attleavebill", "t_attovertimebill", "t_addcheckbill", "t_attchangeemployee", "t_employee" })
				{
					_db.ExecNonQuery("delete from " + t + " where employeeid='" + emp + "'");
				}
			}
			// The shift's details go before the shift, and the period and department after
			// everything that refers to them.
			_db.ExecNonQuery("delete from t_shiftdetail where shiftid='" + _shiftid + "'");
			_db.ExecNonQuery("delete from t_shift where shiftid='" + _shiftid + "'");
			_db.ExecNonQuery("delete from t_attclass where attclassid='" + _classid + "'");
			_db.ExecNonQuery("delete from u_department where deptid='" + _id + "'");
		}

		/// <summary>
		/// Each time becomes its own record row with a fresh id from GetNewId, all with the same
		/// check type; no times means no rows.
		/// </summary>
		private void Punch(string emp, string date, params string[] times)
		{
			foreach (string time in times)
				_db.ExecNonQuery("insert into t_attrecord(attrecordid,employeeid,checkdate,checktime,checktype) values(" + _db.GetNewId("t_attrecord") + ",'" + emp + "','" + date + "','" + time + "','指纹签卡')");
		}

		/// <summary>DailyReportMainForm1's 生成: the records, then every item.</summary>
		private void DailyReport(string emp, string from, string to)
		{
			// A fresh business object per call, with its business error caught so a failing step's
			// reason shows up as the assert message.
			AttDailyReportBI bi = ABOFactory.BOFactory.GetAttDailyReportBI();
			string error = null;
			bi.FireBusinessError += (s, e) => error = e.OperateInfo + ": " + e.ErrMsg;
			// Two steps in the screen's order: the report rows for the range first, then
			// RecalculateItem over those rows with no item list (the null argument).
			Assert.True(bi.GenerateDailyReportRecord(DateTime.Parse(from), DateTime.Parse(to), emp), error);
			Assert.True(bi.RecalculateItem("employeeid='" + emp + "' and reportdate between '" + from + "' and '" + to + "'", null), error);
		}

		/// <summary>
		/// Report items are stored in numbered columns, prefix plus the item's position as two
		/// digits: an item at index 3 of the view is att03, or attstring03 for a text item. An
		/// unknown name throws instead of reading a wrong column.
		/// </summary>
		private static string Column(DataView items, string itemname, string prefix)
		{
			for (int i = 0; i < items.Count; i++)
				if (items[i]["itemname"].ToString() == itemname) return prefix + i.ToString("00");
			throw new Exception("no report item " + itemname);
		}

		/// <summary>
		/// Reads one numeric item of one employee's day; the view is queried again on each call, so
		/// every read follows the current item list.
		/// </summary>
		private decimal Day(string emp, string date, string item)
		{
			string column = Column(ABOFactory.BOFactory.GetDailyReportItemBI().QueryByItemType(AttItemType.NUMBER), item, "att");
			return Convert.ToDecimal(_db.QueryOneRecord("select " + column + " from t_attdailyreport where employeeid='" + emp + "' and reportdate='" + date + "'")[0]);
		}

		/// <summary>
		/// Same lookup for the 考勤状态 text item, kept among the text items and so under the attstring
		/// prefix.
		/// </summary>
		private string DayStatus(string emp, string date)
		{
			string column = Column(ABOFactory.BOFactory.GetDailyReportItemBI().QueryByItemType(AttItemType.TEXT), "考勤状态", "attstring");
			return _db.QueryOneRecord("select " + column + " from t_attdailyreport where employeeid='" + emp + "' and reportdate='" + date + "'")[0].ToString();
		}

		[Fact]
		public void WeekOfTwoEmployeesGivesTheHandCheckedDailyAndMonthFigures()
		{
			// a's week: Mon 07:55-17:05 normal, Tue in 12 minutes late, Wed out 20 minutes early,
			// Thu no punches, Fri 70 minutes early and 45 late, Sat punches on a rest day.
			string a = Employee("甲"), b = Employee("乙");
			Punch(a, "2024-03-04", "07:55", "17:05"); Punch(a, "2024-03-05", "08:12", "17:00"); Punch(a, "2024-03-06", "07:58", "16:40");
			Punch(a, "2024-03-08", "06:50", "17:45"); Punch(a, "2024-03-09", "09:00", "12:00");
			// b's week: Mon 08:03 inside the 5 minutes' grace, Tue 90 minutes late (past the 60
			// that count as absence), Wed one punch, Thu on leave by bill, Sat overtime by bill.
			Punch(b, "2024-03-04", "08:03", "17:00"); Punch(b, "2024-03-05", "09:30", "17:10"); Punch(b, "2024-03-06", "07:50");
			Punch(b, "2024-03-08", "07:59", "17:20");
			// The bills are written straight in as already audited, keyed by the employee id, so
			// Dispose removes them with the employee.
			_db.ExecNonQuery("insert into t_attleavebill(attleavebillid,employeeid,leavetype,starttime,endtime,status) values('" + b + "','" + b + "','事假','2024-03-07 08:00','2024-03-07 17:00','已审核')");
			_db.ExecNonQuery("insert into t_attovertimebill(attovertimebillid,employeeid,starttime,endtime,status) values('" + b + "','" + b + "','2024-03-09 09:00','2024-03-09 12:00','已审核')");

			AttDailyReportBI daily = ABOFactory.BOFactory.GetAttDailyReportBI();
			// Here the report is generated for the whole department through its condition, not
			// employee by employee.
			Assert.True(daily.GenerateDailyReport(new DateTime(2024, 3, 4), new DateTime(2024, 3, 10), "deptid='" + _id + "'"));
			Assert.True(daily.RecalculateItem("deptid='" + _id + "' and reportdate between '2024-03-04' and '2024-03-10'", null));
			Assert.Equal(new[] { "正常", "迟到", "早退", "旷工", "正常", "休息", "休息" }, WeekStatus(a));
			Assert.Equal(new[] { "正常", "旷工", "漏卡", "请假", "正常", "休息", "休息" }, WeekStatus(b));

			// The month report for 2024-03 is made over just this week, so its figures are the
			// sums of the seven days above.
			AttMonthReportBI month = ABOFactory.BOFactory.GetAttMonthReportBI();
			Assert.True(month.GenerateMonthReport("2024-03", "2024-03-04", "2024-03-10", "deptid='" + _id + "'"));
			Assert.True(month.RecalculateItem("deptid='" + _id + "' and workmonth='2024-03'", null));
			DataView items = ABOFactory.BOFactory.GetMonthReportItemBI().QueryByItemType(AttItemType.NUMBER);
			string[] names = { "出勤天数", "迟到次数", "迟到分钟", "早退次数", "早退分钟", "旷工次数", "旷工分钟", "漏卡次数", "请假分钟", "加班分钟" };
			// a: 4 days worked (Mon, Tue, Wed, Fri), Tue's 12 minutes late, Wed's 20 early, Thu's
			// 540 absent, and overtime 70+45 = 115 from Friday alone, as Saturday's punches carry
			// no bill.
			Assert.Equal(new decimal[] { 4, 1, 12, 1, 20, 1, 540, 0, 0, 115 }, Month(a, items, names));
			// b: 3 days worked (Mon, missed-punch Wed, Fri), Tue's 540 absent, Wed's missed punch,
			// Thu's 540 leave, and the 180 minutes of Saturday's 09:00-12:00 overtime bill.
			Assert.Equal(new decimal[] { 3, 0, 0, 0, 0, 1, 540, 1, 540, 180 }, Month(b, items, names));
		}

		/// <summary>
		/// Statuses of the seven days Monday 2024-03-04 to Sunday 2024-03-10, in order.
		/// </summary>
		private string[] WeekStatus(string emp)
		{
			string[] result = new string[7];
			for (int i = 0; i < 7; i++) result[i] = DayStatus(emp, new DateTime(2024, 3, 4).AddDays(i).ToString("yyyy-MM-dd"));
			return result;
		}

		/// <summary>
		/// Exactly one month row is expected per employee and month; each named item is read from
		/// its att column in the order of names.
		/// </summary>
		private decimal[] Month(string emp, DataView items, string[] names, string month = "2024-03")
		{
			DataView dv = ABOFactory.BOFactory.GetAttMonthReportBI().QueryByCondition("employeeid='" + emp + "' and workmonth='" + month + "'");
			Assert.Equal(1, dv.Count);
			decimal[] result = new decimal[names.Length];
			for (int i = 0; i < names.Length; i++) result[i] = Convert.ToDecimal(dv[0][Column(items, names[i], "att")]);
			return result;
		}

		[Fact]
		public void PunchesAtTheClockAreCollectedAndTheMonthReportScreenGivesTheMonthFigures()
		{
			// The screens run under the admin login.
			Assert.True(global::HumanResource.LoginForm.Login("admin", "admin"));
			string a = Employee("甲"), b = Employee("乙");
			// Moved into admin's department so the month screen's department tree covers them.
			_db.ExecNonQuery("update t_employee set deptid='1' where employeeid in ('" + a + "','" + b + "')");   // admin's department
			// A week of punches at the clock through the devices' file (README), collected by 考勤记录采集 with its reports
			string[] punches = { "900000 2025-03-03 07:55", "900000 2025-03-03 17:05", "900000 2025-03-04 08:12", "900000 2025-03-04 17:00", "900000 2025-03-05 07:58",
				"900000 2025-03-05 16:40", "900000 2025-03-07 06:50", "900000 2025-03-07 17:45", "900001 2025-03-03 08:03", "900001 2025-03-03 17:00", "900001 2025-03-04 09:30",
				"900001 2025-03-04 17:10", "900001 2025-03-05 07:50", "900001 2025-03-06 07:59", "900001 2025-03-06 17:20", "900001 2025-03-07 07:57", "900001 2025-03-07 17:01" };
			File.AppendAllText(Path.Combine(Path.GetTempPath(), "hr-devices.txt"), "127.0.0.1:14372 " + string.Join(":00\n127.0.0.1:14372 ", punches) + ":00\n");
			_db.ExecNonQuery("insert into t_attmachine(attmachineid,attmachineno,machinename,connecttype,ipaddress,ipport,sdktype) values('" + _id + "','1','采集考勤机','TCP/IP','127.0.0.1','14372','中控-10')");
			try
			{
				global::att.data.CheckRecordRetrieveForm retrieve = new global::att.data.CheckRecordRetrieveForm();
				retrieve.Show();
				CheckedListBox machines = Field<CheckedListBox>(retrieve, "clbMachine");
				for (int i = 0; i < machines.Items.Count; i++)
					machines.SetItemChecked(i, ((DataRowView)machines.Items[i])["attmachineid"].ToString() == _id);
				Field<CheckBox>(retrieve, "chbCalDaily").Checked = Field<CheckBox>(retrieve, "chbCalMonth").Checked = true;
				// The handler is called with a null sender and empty event arguments, and its
				// confirmations are answered yes.
				Answered(retrieve, "btnRetrieve_Click", null, EventArgs.Empty);
				retrieve.Close();
				// The 17 punches in the file (8 for 900000, 9 for 900001) all land as records of
				// the two employees.
				Assert.Equal(17, ABOFactory.BOFactory.GetAttRecordBI().GetCountByCondition("employeeid in ('" + a + "','" + b + "')"));

				// The month the collection made is in 月报表's list; 生成报表 (yes, again) and 重新计算 (all items) give the month figures
				global::att.data.MonthReportMainForm form = new global::att.data.MonthReportMainForm();
				form.Show();
				ComboBox months = Field<ComboBox>(form, "cmbstartmonth");
				months.SelectedIndex = months.FindStringExact("2025-03");
				Field<ComboBox>(form, "cmbendmonth").SelectedIndex = months.SelectedIndex;
				Field<TreeView>(form, "tvDept").Nodes[0].Checked = true;
				// The first numeric item's column is zeroed first, so the figures below only come
				// out right if the screen recalculates them.
				_db.ExecNonQuery("update t_attmonthreport set att00=0 where employeeid in ('" + a + "','" + b + "')");
				Assert.Contains("重新计算成功", Answered(form, "GenerateReport"));
				form.Close();
				DataView items = ABOFactory.BOFactory.GetMonthReportItemBI().QueryByItemType(AttItemType.NUMBER);
				string[] names = { "出勤天数", "迟到次数", "迟到分钟", "早退次数", "早退分钟", "旷工次数", "旷工分钟", "漏卡次数", "请假分钟", "加班分钟" };
				Assert.Equal(new decimal[] { 4, 1, 12, 1, 20, 1, 540, 0, 0, 115 }, Month(a, items, names, "2025-03"));
				// b in 2025: 4 days (Mon, missed-punch Wed, Thu, Fri), Tue's 540 absent and Wed's
				// missed punch; Thursday's 17:20 out is only 20 minutes past 17:00, under the 30
				// that count as overtime.
				Assert.Equal(new decimal[] { 4, 0, 0, 0, 0, 1, 540, 1, 0, 0 }, Month(b, items, names, "2025-03"));
			}
			finally
			{
				// The raw records, the machine and the month's configuration do not carry an
				// employee id, so Dispose would not reach them.
				_db.ExecNonQuery("delete from t_attrawrecord where attmachineid='" + _id + "'");
				_db.ExecNonQuery("delete from t_attmachine where attmachineid='" + _id + "'");
				_db.ExecNonQuery("delete from t_monthconfig where workmonth='2025-03'");
			}
		}

		/// <summary>
		/// Reads a screen's private instance field by name; a wrong name makes GetField return null
		/// and the GetValue call throws.
		/// </summary>
		private static T Field<T>(Form form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		/// <summary>Runs a screen's step; its message boxes are read and answered yes, its item dialog with 确定.</summary>
		private static string Answered(Form form, string method, params object[] args)
		{
			// With no arguments Invoke gets null, for parameterless steps; the texts of the
			// messages the step raised come back joined by spaces.
			return string.Join(" ", Tests.system.Dialogs.Answer(
				() => form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args.Length == 0 ? null : args),
				f => { if (f is global::att.data.SelectCalItemsForm) Tests.system.Dialogs.Click(f, "btnOK_Click"); },
				DialogResult.Yes));
		}

		/// <summary>
		/// Each case punches Tuesday 2024-03-05 against the 08:00-17:00 period; for example 08:30
		/// in gives 30 minutes late, and 16:15 out gives 45 minutes early.
		/// </summary>
		[Theory]
		[InlineData("07:55", "17:00", "出勤天数", 1)]
		[InlineData("08:05", "17:00", "迟到分钟", 0)]   // within the period's 5 minutes' grace
		[InlineData("08:30", "17:00", "迟到分钟", 30)]
		[InlineData("09:01", "17:00", "旷工次数", 1)]   // later than 迟到多少分钟算旷工 (60)
		[InlineData("09:01", "17:00", "迟到次数", 0)]
		[InlineData("07:55", "16:15", "早退分钟", 45)]
		[InlineData("07:55", "15:59", "旷工分钟", 540)] // earlier than 早退多少分钟算旷工 (60)
		[InlineData("", "", "旷工分钟", 540)]
		[InlineData("07:55", "", "漏卡次数", 1)]
		[InlineData("07:55", "", "旷工次数", 0)]
		[InlineData("07:00", "17:30", "加班分钟", 90)]  // 上班提前多少分钟计加班 60, 下班延后多少分钟计加班 30
		[InlineData("07:01", "17:29", "加班分钟", 0)]
		public void DayRuleOfOnePeriod(string checkin, string checkout, string item, int expected)
		{
			// A new employee for each case, with at most one punch for each given time.
			string emp = Employee("规则");
			if (checkin.Length > 0) Punch(emp, "2024-03-05", checkin);
			if (checkout.Length > 0) Punch(emp, "2024-03-05", checkout);
			DailyReport(emp, "2024-03-05", "2024-03-05");
			Assert.Equal(expected, Day(emp, "2024-03-05", item));
		}

		[Fact]
		public void LeaveAtTheStartOfThePeriodMovesTheTimeDueInAndIsNotAbsence()
		{
			// Works only in the afternoon after a morning leave bill from 08:00 to 12:00.
			string emp = Employee("半天假");
			Punch(emp, "2024-03-05", "12:10", "17:00");
			_db.ExecNonQuery("insert into t_attleavebill(attleavebillid,employeeid,starttime,endtime,status) values('" + emp + "','" + emp + "','2024-03-05 08:00','2024-03-05 12:00','已审核')");
			DailyReport(emp, "2024-03-05", "2024-03-05");
			// 08:00 to 12:00 is 240 minutes of leave, and the 12:10 arrival is 10 minutes late
			// against the 12:00 the leave moves the start to, not an absence.
			Assert.Equal(240m, Day(emp, "2024-03-05", "请假分钟"));
			Assert.Equal(10m, Day(emp, "2024-03-05", "迟到分钟"));
			Assert.Equal(0m, Day(emp, "2024-03-05", "旷工次数"));
		}

		[Fact]
		public void LeaveOvertimeShiftChangeAndMissedPunchBillsChangeTheDailyReport()
		{
			string emp = Employee("单据");
			// Before any bill: Mon no punches (absent), Tue in only (missed punch), Wed
			// 07:55-17:05 (no overtime), Thu no punches (absent).
			Punch(emp, "2024-03-05", "07:55");
			Punch(emp, "2024-03-06", "07:55", "17:05");
			DailyReport(emp, "2024-03-04", "2024-03-07");
			Assert.Equal(new decimal[] { 1, 0, 1, 0, 1 }, new[] { Day(emp, "2024-03-04", "旷工次数"), Day(emp, "2024-03-04", "请假分钟"),
				Day(emp, "2024-03-05", "漏卡次数"), Day(emp, "2024-03-06", "加班分钟"), Day(emp, "2024-03-07", "旷工次数") });

			// Unlike the raw inserts elsewhere, each bill goes in with the initial status and is
			// then audited by admin, as the screens do.
			AttLeaveBillBI leave = ABOFactory.BOFactory.GetAttLeaveBillBI();
			leave.EMPLOYEEID = emp; leave.LEAVETYPE = "事假"; leave.STARTTIME = "2024-03-04 08:00"; leave.ENDTIME = "2024-03-04 17:00"; leave.STATUS = "初始状态";
			Assert.True(leave.Insert());
			Assert.True(leave.Audit("admin"));
			AddCheckBillBI addcheck = ABOFactory.BOFactory.GetAddCheckBillBI();
			addcheck.EMPLOYEEID = emp; addcheck.CHECKDATE = "2024-03-05"; addcheck.CHECKTIME1 = "17:02"; addcheck.CHECKTIME2 = ""; addcheck.CHECKTIME3 = "";
			addcheck.CHECKTIME4 = ""; addcheck.CHECKTIME5 = ""; addcheck.CHECKTIME6 = ""; addcheck.STATUS = "初始状态";
			Assert.True(addcheck.Insert());
			Assert.True(addcheck.Audit("admin"));
			AttOvertimeBillBI overtime = ABOFactory.BOFactory.GetAttOvertimeBillBI();
			// A 120-minute overtime bill on Wednesday evening, after the period's end.
			overtime.EMPLOYEEID = emp; overtime.STARTTIME = "2024-03-06 18:00"; overtime.ENDTIME = "2024-03-06 20:00"; overtime.COUNTMINUTE = "120"; overtime.STATUS = "初始状态";
			Assert.True(overtime.Insert());
			Assert.True(overtime.Audit("admin"));
			AttChangeBillBI change = ABOFactory.BOFactory.GetAttChangeBillBI();
			change.CHANGEBILLNO = _id; change.CHANGETYPE = "调班"; change.STATUS = "初始状态";
			Assert.True(change.Insert());
			ChangeAfterDetailBI after = ABOFactory.BOFactory.GetChangeAfterDetailBI();
			// The shift change moves Thursday to period -1, which the report shows as the rest day
			// 休息.
			after.ATTCHANGEBILLID = change.IDValue; after.STARTDATE = "2024-03-07"; after.ENDDATE = "2024-03-07"; after.ATTCLASSID = "-1"; after.COUNTOVERTIME = "0";
			Assert.True(after.Insert());
			AttChangeEmployeeBI changeemp = ABOFactory.BOFactory.GetAttChangeEmployeeBI();
			changeemp.ATTCHANGEBILLID = change.IDValue; changeemp.EMPLOYEEID = emp;
			Assert.True(changeemp.Insert());
			Assert.True(change.Audit("admin"));

			DailyReport(emp, "2024-03-04", "2024-03-07");
			// After the bills: Mon's absence becomes 540 minutes of leave, Tue's 17:02 out fills
			// the missed punch, Wed gets the bill's 120 minutes, and Thu, now a rest day, is no
			// absence.
			Assert.Equal(new decimal[] { 0, 540, 0, 120, 0 }, new[] { Day(emp, "2024-03-04", "旷工次数"), Day(emp, "2024-03-04", "请假分钟"),
				Day(emp, "2024-03-05", "漏卡次数"), Day(emp, "2024-03-06", "加班分钟"), Day(emp, "2024-03-07", "旷工次数") });
			Assert.Equal("休息", _db.QueryOneRecord("select shiftname from t_attdailyreport where employeeid='" + emp + "' and reportdate='2024-03-07'")[0].ToString());
			Assert.Equal("17:02", _db.QueryOneRecord("select out1 from t_attdailyreport where employeeid='" + emp + "' and reportdate='2024-03-05'")[0].ToString());
			// The change bill and its detail are keyed by the bill, not the employee, so they are
			// deleted here rather than in Dispose.
			_db.ExecNonQuery("delete from t_changeafterdetail where attchangebillid='" + change.IDValue + "'");
			_db.ExecNonQuery("delete from t_attchangebill where attchangebillid='" + change.IDValue + "'");
		}

		/// <summary>In 日报表管理 ctrl+click adds a day to the days chosen (a second one takes it out), and 当前选择的记录 recalculates just those.</summary>
		[Fact]
		public void DaysChosenWithCtrlClickAreTheOnesRecalculated()
		{
			Assert.True(global::HumanResource.LoginForm.Login("admin", "admin"));
			string emp = Employee("多选");
			DailyReport(emp, "2024-03-04", "2024-03-07");
			// 99 marks every day as not yet recalculated; a recalculated day loses it.
			_db.ExecNonQuery("update t_attdailyreport set att00=99 where employeeid='" + emp + "'");
			global::att.data.DailyReportMainForm1 form = new global::att.data.DailyReportMainForm1();
			form.Show();
			Field<DateTimePicker>(form, "dtpstartdate").Value = new DateTime(2024, 3, 4);
			Field<DateTimePicker>(form, "dtpenddate").Value = new DateTime(2024, 3, 7);
			Field<global::HumanResource.common.SelectEmployeeUC>(form, "selectEmployeeUC1").EmployeeID = emp;
			Tests.system.Dialogs.Click(form, "btnQuery_Click");
			// Rows 0, 2, 3, 3: a click on 03-04, ctrl+clicks adding 03-06 and 03-07, and a second
			// ctrl+click taking 03-07 out again, leaving 03-04 and 03-06.
			ClickThenCtrlClick(Field<DataGridView>(form, "dgMain"), "reportdate", 0, 2, 3, 3);
			// Recalculate opens a dialog; the handler picks its rbSelected choice and confirms, so
			// only the days chosen are recalculated.
			Tests.system.Dialogs.Answer(() => typeof(global::att.data.DailyReportMainForm1).GetMethod("Recalculate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null),
				f => { Field<RadioButton>(f, "rbSelected").Checked = true; Tests.system.Dialogs.Click(f, "btnOK_Click"); });
			form.Close();
			DataView recalculated = ABOFactory.BOFactory.GetAttDailyReportBI().QueryByCondition("employeeid='" + emp + "' and att00<>99");
			// Only the two days chosen lost the 99 marker.
			Assert.Equal(new object[] { "2024-03-04", "2024-03-06" }, Array.ConvertAll(recalculated.Table.Select("", "reportdate"), r => r["reportdate"]));
		}

		/// <summary>A click on the cell of the first row given, then ctrl (held down as the X server reports it) and a click on the others'.</summary>
		private static void ClickThenCtrlClick(DataGridView grid, string column, params int[] rows)
		{
			// Reaches the keyboard state table the Mono X11 driver keeps, where the grid looks up
			// whether ctrl is down during a click.
			byte[] keys = (byte[])typeof(Control).Assembly.GetType("System.Windows.Forms.X11Keyboard").GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic)
				.GetValue(typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
			try
			{
				for (int i = 0; i < rows.Length; i++)
				{
					System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns[column].Index, rows[i], false);
					// The first click sees the ctrl entry at 0, each later click at 0x80, so only
					// the clicks after the first are ctrl-clicks.
					keys[0x11] = (byte)(i == 0 ? 0 : 0x80);
					// Down then up at 5 pixels inside the cell, with the handlers called directly
					// rather than through real mouse input.
					foreach (string handler in new string[] { "OnMouseDown", "OnMouseUp" })
						typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0) });
				}
			}
			finally { keys[0x11] = 0; }
		}

		/// <summary>The people picker of 登记用户 (AttUserInfoUploadForm) hands on every user ctrl+clicked on the name (a second ctrl+click takes one out).</summary>
		[Fact]
		public void UsersCtrlClickedInThePickerAreTheOnesListedForUpload()
		{
			Assert.True(global::HumanResource.LoginForm.Login("admin", "admin"));
			string[] emps = { Employee("张三"), Employee("李四"), Employee("赵二") };
			// Ties the 'ra1' position to the test's department so the picker's search lists the
			// test's employees; removed in the finally.
			_db.ExecNonQuery("insert into t_privilege(privilegeid,deptpositionid,deptid) values('" + _id + "','ra1','" + _id + "')");
			global::att.data.AttUserInfoUploadForm form = new global::att.data.AttUserInfoUploadForm();
			try
			{
				// Showing the form opens the picker first; the handler drives it and closes it,
				// after which the upload form holds the users handed on.
				Tests.system.Dialogs.Answer(() => form.Show(), f =>   // the form opens on the picker
				{
					try
					{
						Field<TextBox>(f, "txtSearch").Text = _id;
						Tests.system.Dialogs.Click(f, "btnSearch_Click");
						DataView listed = (DataView)Field<DataGridView>(f, "dataGrid").DataSource;
						// The grid's order may differ from creation order, so each wanted employee
						// (indexes 0, 2, 1, 1) is looked up by id; the last two picks add then
						// take out 李四, leaving 张三 and 赵二.
						int[] rows = Array.ConvertAll(new[] { 0, 2, 1, 1 }, k => { int i = 0; while (!listed[i]["employeeid"].Equals(emps[k])) i++; return i; });
						ClickThenCtrlClick(Field<DataGridView>(f, "dataGrid"), "employeename", rows);
						Tests.system.Dialogs.Click(f, "btnSelect_Click");
					}
					finally { f.Close(); }
				});
			}
			finally { _db.ExecNonQuery("delete from t_privilege where privilegeid='" + _id + "'"); }
			DataView upload = (DataView)Field<CheckedListBox>(form, "clbUserInfos").DataSource;
			form.Close();
			// The upload list holds just the two users left chosen.
			Assert.Equal(new object[] { emps[0], emps[2] }, Array.ConvertAll(upload.Table.Select("", "employeeid"), r => r["employeeid"]));
		}

		/// <summary>新增 on 登记用户 (AttUserInfoModifyForm): a new employee given another user's registration number, then card number, is not saved.</summary>
		[Fact]
		public void ANewUserWithAnotherUsersRegistrationOrCardNumberIsRefused()
		{
			Assert.True(global::HumanResource.LoginForm.Login("admin", "admin"));
			string emp = Employee("钱登");
			// Gives the existing employee a card number the new user's second attempt will reuse.
			_db.ExecNonQuery("update t_attuserinfo set cardno='C" + _id + "' where employeeid='" + emp + "'");
			string enrollno = ABOFactory.BOFactory.GetAttUserInfoBI().QueryByCondition("employeeid='" + emp + "'")[0]["enrollno"].ToString();
			global::att.data.AttUserInfoModifyForm form = new global::att.data.AttUserInfoModifyForm();
			form.Show();
			Field<TextBox>(form, "txtemployeeno").Text = "N" + _id;
			Field<TextBox>(form, "txtemployeename").Text = "孙新";
			// Unticked so the card number is not taken from the registration number and can be set
			// on its own below.
			Field<CheckBox>(form, "chbEqualCardno").Checked = false;
			// First attempt: the registration number the existing employee already holds.
			Field<TextBox>(form, "txtenrollno").Text = enrollno;
			string[] first = Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray();
			// Second attempt: a registration number no one has, derived from the test key, but the
			// existing employee's card number.
			Field<TextBox>(form, "txtenrollno").Text = _id.Substring(1);
			Field<TextBox>(form, "txtcardno").Text = "C" + _id;
			string[] second = Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray();
			form.Close();
			DataView saved = DBAccessFactory.GetDBAccess().QueryDataView("select employeeid from t_employee where employeeno='N" + _id + "'", "t");
			// Anything the screen did save is handed to Dispose, so a failing assert leaves no
			// stray employee.
			foreach (DataRowView r in saved) _emps.Add(r["employeeid"].ToString());
			Assert.Equal(new string[] { "登记号'" + enrollno + "'已经存在！" }, first);
			Assert.Equal(new string[] { "卡号'C" + _id + "'已经存在！" }, second);
			// Each save is refused with its own message and no employee with the new number is
			// stored.
			Assert.Equal(0, saved.Count);
		}

		[Fact]
		public void OvertimeBillEndTimeMovedWithThePickersUpButtonIsSavedWithItsMinutes()
		{
			string emp = Employee("加班");
			// An overtime type of the test's own, so the form has one to offer; removed in the
			// finally.
			_db.ExecNonQuery("insert into t_overtimetype(overtimetypeid,overtimetype,timeratio) values('" + _id + "','平时" + _id + "','1.5')");
			try
			{
				Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
				global::att.apply.OvertimeBillDetailForm form = new global::att.apply.OvertimeBillDetailForm();
				form.EmployeeID = emp;
				form.Show();	// 新增加班: start and end at the minute the dialog opened
				// The form opens with start and end at the same minute, so the first save is
				// refused.
				Assert.Contains("结束时间必须晚于开始时间!", Answered(form, "btnSave_Click", null, EventArgs.Empty));
				DateTimePicker end = (DateTimePicker)typeof(global::att.apply.OvertimeBillDetailForm).GetField("dtpendtime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				end.Focus();
				// Right to the year, then a click on the upper half of the picker's button
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(end, new object[] { new KeyEventArgs(Keys.Right) });
				foreach (string handler in new string[] { "OnMouseDown", "OnMouseUp" })
					typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(end, new object[] { new MouseEventArgs(MouseButtons.Left, 1, end.Width - 6, 3, 0) });
				Tests.system.Dialogs.Click(form, "btnSave_Click");
				form.Close();
				object[] bill = _db.QueryOneRecord("select starttime,endtime,countminute from t_attovertimebill where employeeid='" + emp + "'");
				// The saved end is the start plus one year, and its count of minutes is the
				// difference between the saved times, compared as one "end|minutes" string.
				Assert.Equal(DateTime.Parse((string)bill[0]).AddYears(1).ToString("yyyy-MM-dd HH:mm") + "|" + (int)(DateTime.Parse((string)bill[1]) - DateTime.Parse((string)bill[0])).TotalMinutes, bill[1] + "|" + bill[2]);
			}
			finally
			{
				_db.ExecNonQuery("delete from t_overtimetype where overtimetypeid='" + _id + "'");
			}
		}

		[Fact]
		public void GeneratedPunchesMakeAnOnTimeWeekAndImportedAndDeletedRecordsGoThroughTheRecordBO()
		{
			string emp = Employee("产生");
			// A temporary shift puts Wednesday on period -1, a rest day for this employee only.
			_db.ExecNonQuery("insert into t_tempshift(tempshiftid,employeeid,startdate,enddate,attclassid,countovertime) values('" + emp + "','" + emp + "','2024-03-06','2024-03-06','-1',0)");
			AttRecordBI records = ABOFactory.BOFactory.GetAttRecordBI();
			// Generated punches for Monday 2024-03-04 to Sunday 2024-03-10.
			Assert.True(records.GenerateAttRecord(new DateTime(2024, 3, 4), new DateTime(2024, 3, 10), emp, 5, 5, 1, 0, 0, 0, 0, 0));
			Assert.Equal(8, records.GetCountByCondition("employeeid='" + emp + "'")); // Monday to Friday, in and out, but the temporary rest day
			DailyReport(emp, "2024-03-04", "2024-03-10");
			// The four working days the punches cover are each counted as a full day.
			Assert.Equal(4m, Convert.ToDecimal(_db.QueryOneRecord("select sum(" + Column(ABOFactory.BOFactory.GetDailyReportItemBI().QueryByItemType(AttItemType.NUMBER), "出勤天数", "att") + ") from t_attdailyreport where employeeid='" + emp + "'")[0]));

			// AttRecordImportForm: the rows read from the file go in through InsertRows; AttRecordDeleteForm deletes by condition
			DataView imported = records.QueryByCondition("1=2");
			DataRowView row = imported.AddNew();
			row["employeeid"] = emp; row["checkdate"] = "2024-03-09"; row["checktime"] = "10:00"; row["checktype"] = CheckType.FINGERPRINT;
			row.EndEdit();
			Assert.True(records.InsertRows(imported));
			Assert.Equal(1, records.GetCountByCondition("employeeid='" + emp + "' and checkdate='2024-03-09'"));
			// The delete by condition takes out the generated punches and the imported Saturday
			// punch alike.
			Assert.True(records.DeleteByCondition("employeeid='" + emp + "' and checkdate>='2024-03-04' and checkdate<='2024-03-10'"));
			Assert.Equal(0, records.GetCountByCondition("employeeid='" + emp + "'"));
		}

		[Fact]
		public void AnExcelImportOfPunchesMatchesTheEmployeeColumnWhoseHeaderHasASpace()
		{
			string emp = Employee("导入");
			string path = Path.Combine(Path.GetTempPath(), _id + "p.xls");
			NPOI.HSSF.UserModel.HSSFWorkbook wb = new NPOI.HSSF.UserModel.HSSFWorkbook();
			NPOI.SS.UserModel.ISheet sheet = wb.CreateSheet("Sheet1");
			// The header row has the space in the employee column's name; the second row is one
			// punch for the test's employee.
			string[][] cells = { new string[] { "员工 工号", "日期", "时间" }, new string[] { emp, "2024-03-11", "07:58" } };
			for (int i = 0; i < cells.Length; i++)
			{
				NPOI.SS.UserModel.IRow row = sheet.CreateRow(i);
				for (int j = 0; j < 3; j++)
					row.CreateCell(j).SetCellValue(cells[i][j]);
			}
			using (FileStream fs = File.Create(path)) wb.Write(fs);
			// 导入考勤记录: the file and its sheet chosen, the columns mapped by hand, 员工对应列: 工号
			global::att.data.AttRecordImportForm import = new global::att.data.AttRecordImportForm();
			import.Show();
			Field<TextBox>(import, "txtReportPath").Text = path;
			ComboBox sheets = Field<ComboBox>(import, "cmbTable");
			// The sheet is put into the list by hand under the "Sheet1$" name, so choosing it
			// loads the file's columns.
			sheets.Items.Add("Sheet1$");
			// Choosing the sheet must raise no message at all.
			Assert.Equal("", string.Join(" ", Tests.system.Dialogs.Answer(() => sheets.SelectedIndex = 0, f => { }, DialogResult.Yes)));
			DataView mapping = Field<DataView>(import, "_importFieldDV");
			foreach (string[] map in new string[][] { new string[] { "员工 工号", "employeeid" }, new string[] { "日期", "checkdate" }, new string[] { "时间", "checktime" } })
			{
				// Each mapping row is found by its Excel column name and given the system column
				// it goes to.
				mapping.RowFilter = "导入的Excel属性='" + map[0] + "'";
				mapping[0]["对应的系统属性"] = map[1];
				mapping[0].EndEdit();
			}
			mapping.RowFilter = "";
			// The employee column is matched against the employee number.
			Field<RadioButton>(import, "rbnumber").Checked = true;
			// Any dialog the import opens is closed with OK and its messages answered yes.
			Assert.Contains("导入成功", string.Join(" ", Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(import, "btnOK_Click"), f => f.DialogResult = DialogResult.OK, DialogResult.Yes)));
			import.Close();
			File.Delete(path);
			// The one punch went in under the employee's id with its date and time.
			Assert.Equal(1, ABOFactory.BOFactory.GetAttRecordBI().GetCountByCondition("employeeid='" + emp + "' and checkdate='2024-03-11' and checktime='07:58'"));
		}

		[Fact]
		public void PunchesGeneratedForOneDayWithALateArrivalAreLate()
		{
			string emp = Employee("一天");
			AttRecordBI records = ABOFactory.BOFactory.GetAttRecordBI();
			// A single Monday with a lateness setting given, so its in punch is generated at or
			// after 08:00.
			Assert.True(records.GenerateAttRecord(new DateTime(2024, 3, 4), new DateTime(2024, 3, 4), emp, 5, 5, 1, 1, 10, 0, 0, 0));
			Assert.Equal(2, records.GetCountByCondition("employeeid='" + emp + "'"));
			// Of the two punches, the in punch is at or after the start of the period.
			Assert.Equal(1, records.GetCountByCondition("employeeid='" + emp + "' and checktype='上班签卡' and checktime>='08:00'"));
		}

		[Fact]
		public void PunchesGeneratedForAMonthlyShiftCountItsMonthsAcrossTheYearEnd()
		{
			string emp = Employee("月班");
			ShiftBI shift = ABOFactory.BOFactory.GetShiftBI();
			// A two-month cycle from 2024-12-01, so January 2025 is the cycle's second month.
			shift.SHIFTNAME = "月班" + _id; shift.STARTDATE = "2024-12-01"; shift.ENDDATE = "2030-12-31"; shift.CYCLEUNIT = "月"; shift.CYCLE = "2"; shift.SHIFTTYPE = ShiftType.SHIFT;
			Assert.True(shift.Insert());
			try
			{
				// 2025-01-06 is day 6 of the second month of a two-month cycle begun in December 2024: day number 1*31+6-1
				ShiftDetailBI detail = ABOFactory.BOFactory.GetShiftDetailBI();
				detail.SHIFTID = shift.IDValue; detail.STARTDAY = "36"; detail.ENDDAY = "36"; detail.ATTCLASSID = _classid; detail.COUNTOVERTIME = "0";
				Assert.True(detail.Insert());
				// The employee is moved from the fixture's weekly shift to this monthly one, with
				// the same start date as the cycle.
				_db.ExecNonQuery("update t_employeeshift set shiftid='" + shift.IDValue + "',startdate='2024-12-01' where employeeid='" + emp + "'");
				AttRecordBI records = ABOFactory.BOFactory.GetAttRecordBI();
				Assert.True(records.GenerateAttRecord(new DateTime(2025, 1, 6), new DateTime(2025, 1, 6), emp, 5, 5, 1, 0, 0, 0, 0, 0));
				// In and out for the one day the detail covers.
				Assert.Equal(2, records.GetCountByCondition("employeeid='" + emp + "'"));
			}
			finally
			{
				// This shift is not the fixture's, so Dispose would not delete it.
				_db.ExecNonQuery("delete from t_shiftdetail where shiftid='" + shift.IDValue + "'");
				_db.ExecNonQuery("delete from t_shift where shiftid='" + shift.IDValue + "'");
			}
		}

		[Fact]
		public void RegisterCheckRefusesAWrongCodeForTheClocksSerial()
		{
			// Reads the serial number of the clock listening on port 4370.
			IMachineControl clock = ABOFactory.BOFactory.GetMachineControl("", SDKType.ZKNEW, MachineConnType.TCPIP, "127.0.0.1", 1, "4370", "", "");
			Assert.True(clock.Connect());
			string serial = clock.GetSerialNumber();
			clock.Disconnect();
			AttMachineBI machine = ABOFactory.BOFactory.GetAttMachineBI();
			// A fixed string, the serial in Base64 and an empty code are all turned down.
			Assert.False(machine.Vefify(serial, "ABCDEFGHIJKL"));
			Assert.False(machine.Vefify(serial, Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(serial))));
			Assert.False(machine.Vefify(serial, ""));
		}

		[Fact]
		public void AClockUserIsNewWhenOnlyAStoredEnrollnoWithALetterHoldsItsDigits()
		{
			// a stored enrollno with a letter after the clock user's digits (12345A against 12345)
			string emp = Employee("登记号");
			// A number from 700000 to 799999 taken from the clock, so a run does not meet a user
			// left on the clock by an earlier one.
			string digits = (700000 + DateTime.Now.Ticks / 10000 % 100000).ToString();
			// The stored enrollno is the digits with a letter after them, so it holds those digits
			// without being equal to them.
			_db.ExecNonQuery("update t_attuserinfo set enrollno='" + digits + "A' where employeeid='" + emp + "'");
			_db.ExecNonQuery("insert into t_attmachine(attmachineid,attmachineno,machinename,connecttype,ipaddress,ipport,sdktype) values('" + _id + "','1','登记号机" + _id + "','TCP/IP','127.0.0.1','14384','" + SDKType.ZKOLD + "')");
			IMachineControl clock = ABOFactory.BOFactory.GetMachineControl(_id);
			try
			{
				DataView users = new global::att.business.dataset.DSAttUserInfo().t_attuserinfo.DefaultView;
				DataRowView user = users.AddNew();
				user["enrollno"] = digits; user["employeename"] = "新机"; user["privilege"] = "普通用户";
				user.EndEdit();
				Assert.True(clock.Connect());
				// The user is put straight on the clock, with no employee behind it in the
				// database.
				Assert.True(clock.UploadUserInfo(users));
				clock.Disconnect();
				// AttUserInfoDownloadForm: the clock chosen, 下载
				Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
				global::att.data.AttUserInfoDownloadForm form = new global::att.data.AttUserInfoDownloadForm();
				form.Show();
				Janus.Windows.GridEX.GridEX machines = Field<Janus.Windows.GridEX.GridEX>(form, "dgMachine");
				// The test's machine is made the current row of the machine grid, so 下载 reads that
				// clock.
				for (int i = 0; i < machines.RowCount; i++)
					if (_id.Equals(machines.GetRow(i).Cells["attmachineid"].Value))
						machines.Row = i;
				Answered(form, "btndownload_Click", null, EventArgs.Empty);
				DataView fresh = (DataView)Field<Janus.Windows.GridEX.GridEX>(form, "dgNewUserinfo").DataSource;
				form.Close();
				// The clock's user turns up once among the current rows of the new users, not
				// matched to the stored enrollno with the letter.
				Assert.Single(fresh.Table.Select("enrollno='" + digits + "'", "", DataViewRowState.CurrentRows));
			}
			finally
			{
				// The clock user is removed even when the test fails, if the clock can still be
				// reached.
				if (clock.Connect())
				{
					clock.DeleteUserInfo(digits);
					clock.Disconnect();
				}
				_db.ExecNonQuery("delete from t_attmachine where attmachineid='" + _id + "'");
			}
		}

		[Fact]
		public void UsersAndFingerprintsUploadedToTheClockComeBackAndAreDeleted()
		{
			string emp = Employee("指纹");
			string enrollno = ABOFactory.BOFactory.GetAttUserInfoBI().QueryByCondition("employeeid='" + emp + "'")[0]["enrollno"].ToString();
			// Fingerprint 3 with a text carrying the test key, so the one read back from the clock
			// can be told apart.
			_db.ExecNonQuery("insert into t_attfingerprint(attfingerprintid,employeeid,fingerindex,textprint) values('" + _id + "','" + emp + "',3,'FINGER-" + _id + "')");
			IMachineControl clock = ABOFactory.BOFactory.GetMachineControl("", SDKType.ZKNEW, MachineConnType.TCPIP, "127.0.0.1", 1, "4371", "", "");
			Assert.True(clock.Connect());
			try
			{
				Assert.True(clock.UploadUserInfo(ABOFactory.BOFactory.GetAttUserInfoBI().QueryByCondition("employeeid='" + emp + "'"),
					ABOFactory.BOFactory.GetAttFingerPrintBI().QueryByCondition("employeeid='" + emp + "'")));
				// After the upload the clock's user list holds the employee's enroll number
				// exactly once.
				Assert.Single(clock.DownloadUserInfo().Table.Select("enrollno='" + enrollno + "'"));
				DataView fingers = clock.DownloadFingerStr(enrollno, emp);
				Assert.Equal("FINGER-" + _id, fingers[0]["textprint"].ToString());
				Assert.True(clock.DeleteUserInfo(enrollno));
				Assert.Empty(clock.DownloadUserInfo().Table.Select("enrollno='" + enrollno + "'"));
				DataView left = clock.DownloadFingerStr(enrollno, emp);
				// After the user is deleted the clock gives back either no view or an empty one
				// for its fingerprints.
				Assert.True(left == null || left.Count == 0);
			}
			finally
			{
				clock.Disconnect();
			}
		}

		[Fact]
		public void LoginAndRegisterCompanyAreSentToTheUsageService()
		{
			Assert.True(global::att.web.WebService.Login("考勤测试公司" + _id, "代理", "010-7654321", "1.0", "HumanResource", "0", "登录"));
			// The kept call is its method name, then its values in the order the wrapper was given
			// them.
			Assert.Equal(new[] { "Login", "考勤测试公司" + _id, "代理", "010-7654321", "1.0", "HumanResource", "0", "登录" }, LastReceived());
			Assert.True(global::att.web.WebService.RegisterCompany("考勤测试公司" + _id, "张三", "010-1234567", "a@b.c"));
			Assert.Equal(new[] { "RegisterCompany", "考勤测试公司" + _id, "张三", "010-1234567", "a@b.c" }, LastReceived());
		}

		/// <summary>The last call the usage service stand-in received: its name, then its values.</summary>
		private static string[] LastReceived()
		{
			// The last item of the static list, which holds every call kept in this run; the tests
			// run one after another, so this is the call just made.
			global::att.LogService.ReceivedCall call = (global::att.LogService.ReceivedCall)global::att.LogService.CustomerLogService.Received[global::att.LogService.CustomerLogService.Received.Count - 1];
			ArrayList values = new ArrayList { call.Method };
			values.AddRange(call.Values);
			return (string[])values.ToArray(typeof(string));
		}
	}
	/// <summary>
	/// 请假类型 of LeaveBillMainForm (eTierUpdateForm over t_attleavetype): types typed into the new row are saved.
	/// </summary>
	[Collection("attendance")]
	public class LeaveTypeTests
	{
		/// <summary>
		/// Only the connection is opened; the test makes and deletes its own rows.
		/// </summary>
		public LeaveTypeTests()
		{
			GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
			Assert.True(HumanResource.Program.InitConnection());
		}

		[Fact]
		public void LeaveTypesTypedIntoTheNewRowAreSaved()
		{
			// The low tick digits tag this run's leave types, so only they are read back and
			// deleted.
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			// as ConfigLeaveType opens it
			etier.windows.ui.eTierUpdateForm form = new etier.windows.ui.eTierUpdateForm();
			// The form edits the rows of whatever business object it is given, here the leave
			// types.
			form.BusinessInterface = ABOFactory.BOFactory.GetAttLeaveTypeBI();
			form.Show();
			// The form's first control is its grid.
			Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)form.Controls[0];
			grid.Focus();
			foreach (string[] type in new string[][] { new string[] { "病假" + tag, "0.5" }, new string[] { "婚假" + tag, "1" }, new string[] { "错假" + tag, "2" } })
			{
				// The name is typed into the row for new entries; moving on to the ratio cell
				// commits it, and DoEvents lets the grid add the row.
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["attleavetype"];
				grid.BeginEdit(true);
				grid.EditingControl.Text = type[0];
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["timeratio"];
				System.Windows.Forms.Application.DoEvents();
				// The typed row now sits just above the new row, at NewRowIndex - 1, so its ratio
				// is typed there.
				grid.CurrentCell = grid.Rows[grid.NewRowIndex - 1].Cells["timeratio"];
				grid.BeginEdit(true);
				grid.EditingControl.Text = type[1];
				// Leaving the ratio cell ends the edit so the value is kept before the next type
				// is typed.
				grid.CurrentCell = grid.Rows[grid.NewRowIndex - 1].Cells["attleavetype"];
			}
			// the mistaken last one is taken out again (删除 on its row)
			grid.ClearSelection();
			// The last typed type, the one with ratio 2, is the row just above the new row.
			grid.Rows[grid.NewRowIndex - 1].Selected = true;
			Tests.system.Dialogs.Click(form, "btnDelete_Click");
			Assert.Equal(new string[] { "保存成功！" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray());
			form.Close();
			try
			{
				DataView saved = DBAccessFactory.GetDBAccess().QueryDataView("select attleavetype,timeratio from t_attleavetype where attleavetype like '%" + tag + "' order by timeratio", "t");
				// Read back ordered by ratio: the two kept types with 0.5 and 1, and the deleted
				// one missing.
				Assert.Equal(new string[] { "病假" + tag + "=0.5", "婚假" + tag + "=1" }, Array.ConvertAll(saved.Table.Select(), r => r[0] + "=" + r[1]));
			}
			finally
			{
				// Removes this run's types even when an assert fails.
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_attleavetype where attleavetype like '%" + tag + "'");
			}
		}
	}
	/// <summary>
	/// 发送考勤机信息 (AttMessageUploadForm): the message typed into the grid is sent to the clock ticked.
	/// </summary>
	[Collection("attendance")]
	public class MessageUploadTests
	{
		public MessageUploadTests()
		{
			GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
			Assert.True(HumanResource.Program.InitConnection());
		}

		[Fact]
		public void MessageTypedIntoTheGridIsSentToTheClockTicked()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			// Deleting msg.xml in the working folder makes the form start with just the empty row
			// for the new message.
			System.IO.File.Delete("msg.xml");
			// The machine's tagged name lets the test tick it alone; port 14373 is the one the
			// clock is read on below.
			DBAccessFactory.GetDBAccess().ExecNonQuery("insert into t_attmachine(attmachineid,attmachineno,machinename,connecttype,ipaddress,ipport,sdktype,spec) values('a3" + tag + "','1','信息机" + tag + "','TCP/IP','127.0.0.1','14373','中控-10','1')");
			try
			{
				global::att.config.AttMessageUploadForm form = new global::att.config.AttMessageUploadForm();
				form.Show();
				System.Windows.Forms.CheckedListBox machines = (System.Windows.Forms.CheckedListBox)form.Controls.Find("clbMachines", true)[0];
				for (int i = 0; i < machines.Items.Count; i++)
					if (((DataRowView)machines.Items[i])["machinename"].ToString() == "信息机" + tag) machines.SetItemChecked(i, true);
				System.Windows.Forms.DataGrid grid = (System.Windows.Forms.DataGrid)form.Controls.Find("dgMsg", true)[0];
				// the new message has its row to type into
				Assert.Equal(1, ((DataTable)grid.DataSource).Rows.Count);
				grid.Focus();
				// Selects the first cell so the grid shows its edit box.
				grid.CurrentCell = new System.Windows.Forms.DataGridCell(0, 0);
				foreach (System.Windows.Forms.Control c in grid.Controls)
					if (c is System.Windows.Forms.TextBox && c.Visible) c.Text = "请按时打卡" + tag;
				// Moving the focus away ends the cell edit so the text is in the table before the
				// save.
				form.Controls.Find("btnSave", true)[0].Focus();
				Assert.Equal(new string[] { "所有考勤机上传完成！" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray());
				form.Close();
				IMachineControl clock = ABOFactory.BOFactory.GetMachineControl("", SDKType.ZKNEW, MachineConnType.TCPIP, "127.0.0.1", 1, "14373", "", "");
				Assert.True(clock.Connect());
				// The clock holds the text as typed, a dash, then today's date.
				Assert.Equal("请按时打卡" + tag + "-" + DateTime.Now.ToString("yyyy-MM-dd"), clock.GetMSG());
				clock.Disconnect();
			}
			finally
			{
				// The machine row is removed even when an assert fails.
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_attmachine where attmachineid='a3" + tag + "'");
			}
		}
	}
}
