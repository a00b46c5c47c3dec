using System;
using System.Collections;
using System.Data;
using att.business;
using att.business.bi;
using att.util;
using etier.db;
using etier.util.system;
using Xunit;

namespace Tests.att
{
	/// <summary>
	/// Rules the attendance jobs rest on, through the factory the program uses (att.business.ABOFactory),
	/// against MariaDB hrdb as the program's App.config sets it.
	/// </summary>
	[Collection("attendance")]
	public class AttendanceTests : IDisposable
	{
		/// <summary>
		/// Ticks.ToString() drops its first 8 digits, so an 18-digit tick count leaves 10. That
		/// value is the key of every inserted row, the enroll number and the test item's name.
		/// </summary>
		private readonly string _id;
		private readonly IDBAccess _db;

		public AttendanceTests()
		{
			// The application name is set before InitConnection, and a failed connection fails the
			// constructor, so no test runs without a database.
			GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
			Assert.True(HumanResource.Program.InitConnection());
			_db = DBAccessFactory.GetDBAccess();
			// One employee on a regular one-day shift 08:00-17:00 (check-in window 06:00-10:00, check-out window 15:00-23:00).
			_id = DateTime.Now.Ticks.ToString().Substring(8);
			// The department goes in only if no row with this id exists; the other inserts are
			// unguarded.
			_db.ExecNonQuery("insert into u_department(deptid,deptname) select '" + _id + "','考勤测试部' from dual where not exists(select 1 from u_department where deptid='" + _id + "')");
			_db.ExecNonQuery("insert into t_employee(employeeid,employeeno,employeename,deptid,startdate) values('" + _id + "','" + _id + "','考勤测试','" + _id + "','2020-01-01')");
			_db.ExecNonQuery("insert into t_attuserinfo(attuserinfoid,employeeid,enrollno) values('" + _id + "','" + _id + "','" + _id + "')");
			_db.ExecNonQuery("insert into t_attclass(attclassid,attclassname,checkintime,checkouttime,startcheckin,endcheckin,startcheckout,endcheckout,needcheckin,needcheckout) values('" + _id + "','白班','08:00','17:00','06:00','10:00','15:00','23:00','是','是')");
			_db.ExecNonQuery("insert into t_shift(shiftid,shiftname,startdate,enddate,cycleunit,cycle,shifttype) values('" + _id + "','测试班次','2020-01-01','2030-12-31','天','1','规律班次')");
			// Day 0 to 0 of a one-day cycle maps every date from 2020 to 2030 onto the class _id.
			_db.ExecNonQuery("insert into t_shiftdetail(shiftdetailid,shiftid,startday,endday,attclassid,countovertime) values('" + _id + "','" + _id + "','0','0','" + _id + "',0)");
			_db.ExecNonQuery("insert into t_employeeshift(employeeshiftid,employeeid,shiftid,startdate,enddate,shifttype) values('" + _id + "','" + _id + "','" + _id + "','2020-01-01','2030-12-31','规律班次')");
		}

		public void Dispose()
		{
			// Children are deleted before their parents: reports, bills, punches and shifts go
			// before the employee and the department. The item row is matched by itemname, because
			// the item test names its item _id.
			foreach (string sql in new string[] {
				"delete from t_attdailyreport where employeeid='{0}'", "delete from t_attleavebill where employeeid='{0}'", "delete from t_attrecord where employeeid='{0}'",
				"delete from t_tempshift where employeeid='{0}'", "delete from t_employeeshift where employeeid='{0}'",
				"delete from t_shiftdetail where shiftid='{0}'", "delete from t_shift where shiftid='{0}'",
				"delete from t_attclass where attclassid='{0}'", "delete from t_attuserinfo where employeeid='{0}'",
				"delete from t_dailyreportitem where itemname='{0}'",
				"delete from t_employee where employeeid='{0}'", "delete from u_department where deptid='{0}'" })
			{
				_db.ExecNonQuery(string.Format(sql, _id));
			}
		}

		private void Punch(string date, string time)
		{
			// The id comes from GetNewId and is inserted unquoted, unlike the quoted text columns.
			_db.ExecNonQuery("insert into t_attrecord(attrecordid,employeeid,checkdate,checktime,checktype) values(" + _db.GetNewId("t_attrecord") + ",'" + _id + "','" + date + "','" + time + "','指纹签卡')");
		}

		private DataRow DailyReport(string date)
		{
			DataView dv = _db.QueryDataView("select * from t_attdailyreport where employeeid='" + _id + "' and reportdate='" + date + "'", "t_attdailyreport");
			// Assert.Single fails if generation left no row or more than one for the date.
			return Assert.Single(dv.Table.Select());
		}

		[Fact]
		public void DailyReportOfOneShiftAndTwoPunchesTakesTheFirstPunchInAndTheLastOut()
		{
			// 07:52 falls in the check-in window and 17:08 in the check-out window. 12:01 falls in
			// neither, so in1 and out1 should skip it.
			Punch("2024-03-04", "07:52");
			Punch("2024-03-04", "12:01");
			Punch("2024-03-04", "17:08");
			AttDailyReportBI bi = ABOFactory.BOFactory.GetAttDailyReportBI();
			string error = null;
			// The handler keeps the last business error so that a failing assert shows it.
			bi.FireBusinessError += (s, e) => error = e.OperateInfo + ": " + e.ErrMsg;

			Assert.True(bi.GenerateDailyReportRecord(new DateTime(2024, 3, 4), new DateTime(2024, 3, 4), _id), error);

			DataRow row = DailyReport("2024-03-04");
			Assert.Equal("测试班次", row["shiftname"].ToString());
			// 2024-03-04 is a Monday.
			Assert.Equal("星期一", row["dayofweek"].ToString());
			// attclass1 holds the class id, not its name.
			Assert.Equal(_id, row["attclass1"].ToString());
			Assert.Equal("07:52", row["in1"].ToString());
			Assert.Equal("17:08", row["out1"].ToString());
			Assert.Equal("", row["in2"].ToString());
		}

		[Fact]
		public void TemporaryRestDayOverridesTheShiftAndAMissingCheckOutStaysEmpty()
		{
			Punch("2024-03-05", "07:58");
			// The temporary shift for 03-06 uses class id '-1'. The asserts below expect it to
			// turn that day into a rest day with no class.
			_db.ExecNonQuery("insert into t_tempshift(tempshiftid,employeeid,startdate,enddate,attclassid,countovertime) values('" + _id + "','" + _id + "','2024-03-06','2024-03-06','-1',0)");
			AttDailyReportBI bi = ABOFactory.BOFactory.GetAttDailyReportBI();

			// One call over 03-05 to 03-06 must write a row for each day.
			Assert.True(bi.GenerateDailyReportRecord(new DateTime(2024, 3, 5), new DateTime(2024, 3, 6), _id));

			DataRow workday = DailyReport("2024-03-05");
			Assert.Equal("07:58", workday["in1"].ToString());
			// With no punch in the check-out window, out1 is left empty rather than filled from
			// the check-in.
			Assert.Equal("", workday["out1"].ToString());
			DataRow rest = DailyReport("2024-03-06");
			Assert.Equal("休息", rest["shiftname"].ToString());
			Assert.Equal("", rest["attclass1"].ToString());
		}

		[Fact]
		public void LateArrivalIsCountedByTheDailyItemFormula()
		{
			// 08:21 is later than the class's 08:00 start, so the formula below should yield 1.
			Punch("2024-03-07", "08:21");
			Punch("2024-03-07", "17:30");
			DailyReportItemBI item = ABOFactory.BOFactory.GetDailyReportItemBI();
			item.ITEMNAME = _id;
			item.ITEMTYPE = AttItemType.NUMBER;
			// The formula compares in1 as text. This works because both times are zero-padded
			// "HH:mm", so "08:21" sorts after "08:00".
			item.DBFORMULAR = "case when in1>'08:00' then 1 else 0 end";
			item.ORDERID = "9999";
			Assert.True(item.Insert());
			AttDailyReportBI bi = ABOFactory.BOFactory.GetAttDailyReportBI();
			string error = null;
			bi.FireBusinessError += (s, e) => error = e.OperateInfo + ": " + e.ErrMsg;
			Assert.True(bi.GenerateDailyReportRecord(new DateTime(2024, 3, 7), new DateTime(2024, 3, 7), _id), error);

			// RecalculateItem gets a row filter for this employee and the list of item names to
			// recompute.
			Assert.True(bi.RecalculateItem("employeeid='" + _id + "'", new ArrayList(new string[] { _id })), error);

			DataView items = ABOFactory.BOFactory.GetDailyReportItemBI().QueryByItemType(AttItemType.NUMBER);
			int index = 0;
			while (items[index]["itemname"].ToString() != _id) index++;
			Assert.Equal(1m, Convert.ToDecimal(DailyReport("2024-03-07")["att" + index.ToString("00")]));
		}

		[Fact]
		public void AMachineIdWithNoRecordGetsNoDriverRatherThanTheClockAskedForBefore()
		{
			// CheckRetrieveHelper / AttRetrieve: the saved machine ids are asked for one after another
			_db.ExecNonQuery("insert into t_attmachine(attmachineid,attmachineno,machinename,connecttype,ipaddress,ipport,sdktype) values('" + _id + "','1','考勤测试机','TCP/IP','127.0.0.1','14382','中控-10')");
			try
			{
				// A saved id must give a driver. The id with "x" in front matches no row and must
				// give null, not the driver built for the previous id.
				Assert.NotNull(ABOFactory.BOFactory.GetMachineControl(_id));
				Assert.Null(ABOFactory.BOFactory.GetMachineControl("x" + _id));
			}
			finally
			{
				// Dispose does not touch t_attmachine, so the machine row is removed here even
				// when an assert fails.
				_db.ExecNonQuery("delete from t_attmachine where attmachineid='" + _id + "'");
			}
		}

		[Fact]
		public void ALostCardAtTheGardeRenTerminalClearsOnlyTheCardAndKeepsTheHoldersNameAndRights()
		{
			// LostRegisterForm: the holder is on the terminal as uploaded, then the card is reported lost
			global::att.business.function.IConsumeControl terminal = new global::att.business.function.GardeRenConsumeControl();
			// Port 14383 keeps this terminal apart from the 14382 machine of the previous test.
			terminal.ConnectType = MachineConnType.TCPIP; terminal.IPAddress = "127.0.0.1"; terminal.IPPort = 14383; terminal.MachineNumber = 1;
			Assert.True(terminal.Connect());
			try
			{
				DataView users = new global::att.business.dataset.DSAttUserInfo().t_attuserinfo.DefaultView;
				DataRowView user = users.AddNew();
				// Privilege is passed as display text, and the download must return the same text.
				user["enrollno"] = "1801"; user["cardno"] = "70001801"; user["employeename"] = "考勤测试"; user["password"] = "1234"; user["privilege"] = "管理员";
				user.EndEdit();
				Assert.True(terminal.UploadUserInfo(users));

				// Reporting the card lost must clear only cardno and leave name, password and
				// privilege as uploaded.
				Assert.True(terminal.SetLostUserInfo("1801", "70001801"));

				DataRow back = Assert.Single(terminal.DownloadUserInfo().Table.Select("enrollno='1801'"));
				Assert.Equal("", back["cardno"].ToString());
				Assert.Equal("考勤测试", back["employeename"]);
				Assert.Equal("1234", back["password"]);
				Assert.Equal("管理员", back["privilege"]);
			}
			finally
			{
				// The holder is removed before disconnecting, whether or not the asserts passed.
				terminal.DeleteUserInfo("1801", "70001801");
				terminal.Disconnect();
			}
		}

		[Fact]
		public void NewLeaveAroundAnExistingLeaveOfTheEmployeeIsRefused()
		{
			// An approved leave on 03-12 lies entirely inside the 03-11 to 03-13 range the form is
			// given below.
			_db.ExecNonQuery("insert into t_attleavebill(attleavebillid,employeeid,leavetype,starttime,endtime,status) values('" + _id + "','" + _id + "','事假','2024-03-12 08:00','2024-03-12 17:00','已审核')");
			// The form runs under a logged-in user, so the test logs in before opening it.
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			global::att.apply.LeaveBillDetailForm form = new global::att.apply.LeaveBillDetailForm();
			form.EmployeeID = _id;
			form.Show();
			((System.Windows.Forms.DateTimePicker)form.Controls.Find("dtpstartdate", true)[0]).Value = new DateTime(2024, 3, 11);
			((System.Windows.Forms.DateTimePicker)form.Controls.Find("dtpenddate", true)[0]).Value = new DateTime(2024, 3, 13);

			// The texts of the dialogs shown while btnSave_Click runs are collected so that the
			// refusal message can be searched for.
			System.Collections.Generic.List<string> texts = Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click"));
			form.Close();

			Assert.Contains("有请假记录！", string.Join(" ", texts));
			// The count stays at 1, showing that the refused leave was not saved next to the
			// existing one.
			Assert.Equal(1L, Convert.ToInt64(_db.QueryOneRecord("select count(*) from t_attleavebill where employeeid='" + _id + "'")[0]));
		}
	}
}
