/*
 * Tests the human-resource program's business objects and screens against a live database. Each
 * test makes rows whose names carry a tag taken from the tick count, then either drives a business
 * object or opens a form. It presses the form's handlers through the Tests.system.Dialogs helper,
 * which also collects the message boxes shown, and then checks what the screen shows or what raw
 * SQL reads back. The constructor opens the connection that the static Db property hands out for
 * seeding and reading back. Sheet and NewEmployee build a temporary workbook and an inserted
 * employee for several tests. Cleanup deletes sit in finally blocks, so a failing assert still
 * runs them.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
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
	/// Personnel jobs through the business classes (and screens) the program joins, against hrdb.
	/// </summary>
	public class PersonnelJobsTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so this runs before each one. The assert
		/// makes the test fail at construction when InitConnection returns false, before any SQL is
		/// sent.
		/// </summary>
		public PersonnelJobsTests()
		{
			// The application name is set before the connection is opened.
			GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
			Assert.True(HumanResource.Program.InitConnection());
		}

		/// <summary>
		/// Each read asks DBAccessFactory for its access object. Tests use it to seed rows the
		/// screens must meet, to read back what a save stored, and to delete in finally blocks.
		/// </summary>
		private static IDBAccess Db { get { return DBAccessFactory.GetDBAccess(); } }

		/// <summary>
		/// Builds an .xls workbook whose cells hold the given rows and returns its path; the caller
		/// deletes the file. Arrays map 1-based: rows[r][c] goes to row r+1, column c+1. Example:
		/// Sheet("edu", header, row) puts the header in A1..C1 and the data row in A2..C2, and the
		/// queries then use that first row as column names.
		/// </summary>
		private static string Sheet(string name, params string[][] rows)
		{
			// The tick count in the name keeps files from repeated calls and runs from colliding
			// in the temp folder.
			string file = Path.Combine(Path.GetTempPath(), name + DateTime.Now.Ticks + ".xls");
			Excel.Application app = new Excel.ApplicationClass();
			Excel.Workbook wb = app.Workbooks.Add();
			Excel.Worksheet ws = (Excel.Worksheet)wb.ActiveSheet;
			// Rows may have different lengths, since each inner loop runs to its own row's length.
			for (int r = 0; r < rows.Length; r++)
				for (int c = 0; c < rows[r].Length; c++)
					ws.Cells[r + 1, c + 1] = rows[r][c];
			// The workbook is written once here. Close(false) then closes it without saving again.
			wb.SaveAs(file);
			wb.Close(false);
			return file;
		}

		/// <summary>
		/// Inserts an employee in the given department through the business layer and returns the
		/// key the insert produced. The name is built from the number, so NewEmployee("H4123", "1")
		/// stores 职员H4123. Tests clean up by that key or by a LIKE on the number.
		/// </summary>
		private static string NewEmployee(string no, string deptid)
		{
			EmployeeBI bi = ABusinessFactory.BusinessFactory.EmployeeBI;
			string error = null;
			// The handler keeps the last business error message, so a failed Insert reports its
			// reason as the assert's message instead of a bare false.
			bi.FireBusinessError += (s, e) => error = e.ErrMsg;
			bi.DEPTID = deptid;
			bi.EMPLOYEENO = no;
			bi.EMPLOYEENAME = "职员" + no;
			Assert.True(bi.Insert(), error);
			// EMPLOYEEID is read after Insert, which is expected to fill it in.
			return bi.EMPLOYEEID;
		}

		/// <summary>
		/// 企业职务管理 (PositionConfigForm): a position another user saved meanwhile is refused by TypeBO and does not
		/// stay in the list; a new one is saved; the list is filtered and the screen closed.
		/// </summary>
		[Fact]
		public void PositionRefusedAsDuplicateLeavesTheListAndANewOneIsSaved()
		{
			// The trailing digits of the tick count change from run to run. They keep these
			// position names apart from rows left by earlier runs, and the cleanup LIKE patterns
			// match on them.
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			HumanResource.PositionConfigForm form = new HumanResource.PositionConfigForm();
			form.Show();
			// The DataView bound to the grid is kept, so its Count shows what the list holds after
			// each action without going through the screen.
			DataView listed = (DataView)((System.Windows.Forms.DataGrid)form.Controls.Find("dgDetails", true)[0]).DataSource;
			// The list size before anything is added is the baseline for the count checks below.
			int rows = listed.Count;
			// The row is written straight to u_type after the form has loaded its list, the way
			// another user's save would arrive. The screen's own name check, which looks at its
			// list, cannot see it, so only the business layer's duplicate check can refuse the
			// save. Its kind comes from the u_kind row named 职务类型, with parent '-1'.
			Db.ExecNonQuery("insert into u_type(typeid,typename,kindid,parenttypeid) select 'h13" + tag + "','h13a" + tag + "',kindid,'-1' from u_kind where kindname='职务类型'");
			try
			{
				Tests.system.Dialogs.Click(form, "butnewadd_Click");
				form.Controls.Find("txtTypeName", true)[0].Text = "h13a" + tag;
				// Answer runs the click and returns the texts of the message boxes raised during
				// it. Exactly one message, the business layer's duplicate text, is expected.
				Assert.Equal(new string[] { "同名的类型已经存在！" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butSave_Click")).ToArray());
				// the refused one is still being edited: 取消 takes it out of the list
				Assert.True(form.Controls.Find("butCancel", true)[0].Enabled);
				Tests.system.Dialogs.Click(form, "butCancel_Click");
				// After cancelling, the list is back to the baseline, so the refused row did not
				// stay in it.
				Assert.Equal(rows, listed.Count);
				Tests.system.Dialogs.Click(form, "butnewadd_Click");
				form.Controls.Find("txtTypeName", true)[0].Text = "h13b" + tag;
				Assert.Empty(Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butSave_Click")));
				// The second name is new, so the save shows no message and the list grows by
				// exactly one.
				Assert.Equal(rows + 1, listed.Count);
				// a filter that matches nothing, cleared: the row clicked is the row shown
				form.Controls.Find("txtQuery", true)[0].Text = "h13z" + tag;
				form.Controls.Find("txtQuery", true)[0].Text = "";
				// With the filter cleared, grid row index rows (the old count) is the row just
				// saved at the end of the list. Clicking it must load that same row into the edit
				// box, which fails if the filter left the view and the grid out of step.
				Tests.system.Dialogs.ClickGrid((System.Windows.Forms.DataGrid)form.Controls.Find("dgDetails", true)[0], rows, 0);
				Assert.Equal("h13b" + tag, form.Controls.Find("txtTypeName", true)[0].Text);
				// typed from that row, the filter keeps the focus in the query box
				form.Controls.Find("txtQuery", true)[0].Focus();
				// Typing into the query box runs the filter while the focus is already there. The
				// next assert requires the filter not to move the focus away.
				form.Controls.Find("txtQuery", true)[0].Text = "h13";
				Assert.True(form.Controls.Find("txtQuery", true)[0].Focused);
				// The exit handler must dispose the form, so no Close is needed here.
				Tests.system.Dialogs.Click(form, "butEixt_Click");
				Assert.True(form.IsDisposed);
				// A count of exactly one shows the name was stored once, though the form has
				// closed.
				Assert.Equal(1L, Convert.ToInt64(Db.QueryOneRecord("select count(*) from u_type where typename='h13b" + tag + "'")[0]));
			}
			finally
			{
				// The pattern 'h13_' plus the tag matches one character in the gap. It covers h13a
				// and h13b, including the seeded row, whatever the form left behind.
				Db.ExecNonQuery("delete from u_type where typename like 'h13_" + tag + "'");
			}
		}

		/// <summary>
		/// 企业职务管理: a position added after another was modified is a new one; the modified one keeps its name.
		/// </summary>
		[Fact]
		public void PositionAddedAfterAModifiedOneIsNew()
		{
			// The same tag scheme as the first position test keeps the three names unique to this
			// run.
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			HumanResource.PositionConfigForm form = new HumanResource.PositionConfigForm();
			form.Show();
			try
			{
				// h13a and h13c go through 新增, and h13b through 修改. The 修改 in the middle edits the
				// row just saved, which is the h13a row.
				foreach (string name in new string[] { "h13a", "h13b", "h13c" })
				{
					// Choosing the handler by name gives the order new, modify, new.
					Tests.system.Dialogs.Click(form, name == "h13b" ? "butmodify_Click" : "butnewadd_Click");
					form.Controls.Find("txtTypeName", true)[0].Text = name + tag;
					// Every save in the sequence must pass without a message.
					Assert.Empty(Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butSave_Click")));
				}
				// The tagged names read back in order must be exactly h13b and h13c. h13a was
				// renamed rather than kept, and the 新增 after the 修改 made a third row rather than
				// overwriting the modified one.
				Assert.Equal(new object[] { "h13b" + tag, "h13c" + tag }, Array.ConvertAll(Db.QueryDataView("select typename from u_type where typename like 'h13_" + tag + "' order by typename", "t").Table.Select(), r => r[0]));
			}
			finally
			{
				// The form is closed before the delete, so nothing on screen still holds the rows
				// being removed.
				form.Close();
				Db.ExecNonQuery("delete from u_type where typename like 'h13_" + tag + "'");
			}
		}

		/// <summary>
		/// 企业职务管理: a position saved, then 修改 and 取消 with nothing changed, stays in the list and the filter finds it.
		/// </summary>
		[Fact]
		public void PositionSavedThenModifiedAndCancelledStaysListed()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			HumanResource.PositionConfigForm form = new HumanResource.PositionConfigForm();
			form.Show();
			DataView listed = (DataView)((System.Windows.Forms.DataGrid)form.Controls.Find("dgDetails", true)[0]).DataSource;
			try
			{
				Tests.system.Dialogs.Click(form, "butnewadd_Click");
				form.Controls.Find("txtTypeName", true)[0].Text = "h13a" + tag;
				Assert.Empty(Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butSave_Click")));
				// The count is taken after the save, so the check below compares against a list
				// that already holds the new row.
				int rows = listed.Count;
				Tests.system.Dialogs.Click(form, "butmodify_Click");
				// 修改 followed by 取消 with nothing typed must leave the list as it was. Without
				// this, the saved row could be treated as unsaved and taken out on cancel.
				Tests.system.Dialogs.Click(form, "butCancel_Click");
				Assert.Equal(rows, listed.Count);
				// Filtering on the full tagged name must leave exactly one row, the one saved
				// above.
				form.Controls.Find("txtQuery", true)[0].Text = "h13a" + tag;
				// The typename column of the filtered view is read row by row; a single-element
				// array means no duplicate or leftover row matched.
				Assert.Equal(new object[] { "h13a" + tag }, listed.Cast<DataRowView>().Select(r => r["typename"]).ToArray());
			}
			finally
			{
				form.Close();
				Db.ExecNonQuery("delete from u_type where typename like 'h13_" + tag + "'");
			}
		}

		/// <summary>
		/// 企业职务管理: a new position named as one in the list is refused by the screen's own check; one stays saved.
		/// </summary>
		[Fact]
		public void NewPositionNamedAsOneListedIsRefused()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			HumanResource.PositionConfigForm form = new HumanResource.PositionConfigForm();
			form.Show();
			try
			{
				// The first save of the name goes through with no message.
				Tests.system.Dialogs.Click(form, "butnewadd_Click");
				form.Controls.Find("txtTypeName", true)[0].Text = "h13a" + tag;
				Assert.Empty(Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butSave_Click")));
				// A second 新增 with the same name must be stopped by the form's own check, which
				// finds the name already in its list.
				Tests.system.Dialogs.Click(form, "butnewadd_Click");
				form.Controls.Find("txtTypeName", true)[0].Text = "h13a" + tag;
				// The expected message embeds the tagged name inside the screen's own wording.
				// That tells it apart from the business layer's duplicate text checked in the
				// first test.
				Assert.Equal(new string[] { "职务名称[h13a" + tag + "]已存在,请确认!" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butSave_Click")).ToArray());
				// The refusal must leave the database with exactly one row of that name.
				Assert.Equal(1L, Convert.ToInt64(Db.QueryOneRecord("select count(*) from u_type where typename='h13a" + tag + "'")[0]));
			}
			finally
			{
				form.Close();
				Db.ExecNonQuery("delete from u_type where typename like 'h13_" + tag + "'");
			}
		}

		/// <summary>
		/// 部门结构信息 (DeptPositionModifyForm): two positions added to a department without any are listed as chosen.
		/// </summary>
		[Fact]
		public void TwoPositionsAddedToADepartmentAreListedAsChosen()
		{
			// A fresh department under parent "1" has no positions, so the grid starts empty and
			// lists only what this test adds.
			etier.business.bi.DepartmentBI dept = ABusinessFactory.BusinessFactory.DepartmentBI;
			dept.DEPTNAME = "H13部门" + DateTime.Now.Ticks.ToString().Substring(10);
			dept.PARENTDEPTID = "1";
			Assert.True(dept.Insert());
			HumanResource.DeptPositionModifyForm form = new HumanResource.DeptPositionModifyForm();
			// DeptID must be set before Show, so the form loads the positions of this department.
			form.DeptID = dept.DEPTID;
			form.Show();
			try
			{
				System.Windows.Forms.ComboBox post = (System.Windows.Forms.ComboBox)form.Controls.Find("cboPost", true)[0];
				// The texts of the two positions picked are recorded so the grid can be checked
				// against them in order.
				string[] chosen = new string[2];
				for (int i = 0; i < 2; i++)
				{
					Tests.system.Dialogs.Click(form, "butnewadd_Click");
					// Positions 0 and 1 of the combo are picked, two distinct entries from
					// whatever the position list holds.
					post.SelectedIndex = i;
					chosen[i] = post.Text;
					// Each save must raise exactly the success message; any other box, such as a
					// duplicate warning, fails the test.
					Assert.Equal(new string[] { "更新成功!" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butSave_Click")).ToArray());
				}
				System.Windows.Forms.DataGrid grid = (System.Windows.Forms.DataGrid)form.Controls.Find("DgDeptDetails", true)[0];
				// The grid's table must list the two picked names in the order they were saved.
				Assert.Equal(chosen, Array.ConvertAll(((DataView)grid.DataSource).Table.Select(), r => (string)r["positionname"]));
				// Clicking the first grid row must load that position back into the combo.
				Tests.system.Dialogs.ClickGrid(grid, 0, 0);
				Assert.Equal(chosen[0], post.Text);
			}
			finally
			{
				form.Close();
				// Positions go first, then the department and its u_parentdepts rows, all keyed by
				// the new department id.
				Db.ExecNonQuery("delete from t_deptposition where deptid='" + dept.DEPTID + "'");
				Db.ExecNonQuery("delete from u_department where deptid='" + dept.DEPTID + "'");
				Db.ExecNonQuery("delete from u_parentdepts where deptid='" + dept.DEPTID + "'");
			}
		}

		/// <summary>
		/// Education rows from a sheet, matched to employees by their number (EducationImportForm's steps).
		/// </summary>
		[Fact]
		public void EducationRowsAreImportedFromASheetForTheEmployeeOfEachNumber()
		{
			// The employee number carries the run's tag, so the sheet's first data row matches
			// only this employee.
			string no = "H8" + DateTime.Now.Ticks.ToString().Substring(10);
			string empid = NewEmployee(no, "1");
			// The sheet has a header row and two data rows. The first row's number is the employee
			// just inserted, and the second row's number, NOBODY, belongs to no one and must be
			// dropped.
			string file = Sheet("edu", new[] { "工号", "学历", "专业" }, new[] { no, "本科", "机械" }, new[] { "NOBODY", "大专", "电气" });
			try
			{
				IExcelAccess excel = DBAccessFactory.GetExcelAccess(file);
				// The first row of the table list must name the worksheet Sheet1$, which the
				// selects below use as their table.
				Assert.Equal("Sheet1$", excel.QueryTables().Table.Rows[0][2]);
				// The bracketed columns are those the education import reads. The view gets the
				// name 导入信息.
				DataView dv = excel.QueryDataView("select 工号,[学历],[专业] from [Sheet1$]", "导入信息");
				// The columns are renamed to the t_education field names, so InsertRows can map
				// them. The two added columns start empty, and employeeid is filled below.
				dv.Table.Columns["学历"].ColumnName = "degree";
				dv.Table.Columns["专业"].ColumnName = "major";
				dv.Table.Columns.Add("educationid");
				dv.Table.Columns.Add("employeeid");
				EmployeeBI bi = ABusinessFactory.BusinessFactory.EmployeeBI;
				// Each sheet number is looked up in turn. The loop changes values only, not the
				// row count, so every index stays valid.
				for (int i = dv.Count - 1; i >= 0; i--)
				{
					((DefaultEmployeeBI)bi).EMPLOYEENO = dv[i]["工号"].ToString();
					// IDValue is copied only when the number is found. The NOBODY row keeps a null
					// employeeid.
					if (bi.RetrieveByEmployeeNo()) dv[i]["employeeid"] = bi.IDValue;
				}
				// Rows whose employeeid is still null do not satisfy the comparison, so the filter
				// keeps only matched rows: one of the two here.
				dv.RowFilter = "employeeid <>''";
				Assert.Equal(1, dv.Count);
				EducationBI edu = ABusinessFactory.BusinessFactory.EducationBI;
				string error = null;
				edu.FireBusinessError += (s, e) => error = e.ErrMsg;
				// InsertRows is given the filtered view, so only the row with a found employee is
				// written.
				Assert.True(edu.InsertRows(dv), error);
				object[] row = Db.QueryOneRecord("select degree,major from t_education where employeeid='" + empid + "'");
				// The degree and major stored for the employee must be the sheet's values for that
				// number.
				Assert.Equal(new object[] { "本科", "机械" }, row);
			}
			finally
			{
				Db.ExecNonQuery("delete from t_education where employeeid='" + empid + "'");
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
				// The temporary workbook is removed along with the rows made from it.
				File.Delete(file);
			}
		}

		/// <summary>
		/// The import reads the sheet's columns and the mapped ones through etier's ExcelAccess
		/// (EmployeeImportForm's selects), rows with an ID number already present filtered by its where clause.
		/// </summary>
		[Fact]
		public void ImportReadsTheSheetColumnsAndTheMappedColumnsOfEachRow()
		{
			// Three header columns and two data rows. The number column X2 is used later as the
			// filter value.
			string file = Sheet("emp", new[] { "员工工号", "员工姓名", "部门名称" }, new[] { "X1", "甲", "生产部" }, new[] { "X2", "乙", "行政部" });
			try
			{
				IExcelAccess excel = DBAccessFactory.GetExcelAccess(file);
				// The field view must list the sheet's header texts in sheet order, each under
				// ColumnName.
				DataView columns = excel.QueryFieldDataView("Sheet1$");
				Assert.Equal(new[] { "员工工号", "员工姓名", "部门名称" }, new[] { columns[0]["ColumnName"], columns[1]["ColumnName"], columns[2]["ColumnName"] });
				// A select of two mapped columns must return both data rows, in sheet order, with
				// the second row's department.
				DataView dv = excel.QueryDataView("select [员工姓名],[部门名称] from [Sheet1$]", "员工信息");
				Assert.Equal(2, dv.Count);
				Assert.Equal("行政部", dv[1]["部门名称"]);
				// A where clause on a bracketed column narrows the read to the single row with
				// that number.
				dv = excel.QueryDataView("select * from [Sheet1$] where [员工工号]='X2'", "Sheet1$");
				Assert.Equal("乙", Assert.Single(dv.Table.Select())["员工姓名"]);
				// A column missing from the sheet must fail with DBException rather than return an
				// empty result.
				Assert.Throws<DBException>(() => excel.QueryDataView("select [职务] from [Sheet1$]", "x"));
			}
			finally
			{
				File.Delete(file);
			}
		}

		/// <summary>
		/// A departure (离职处理 -> EmployeeBI.Dismiss) moves the employee from v_employee to v_dissemployee.
		/// </summary>
		[Fact]
		public void DismissedEmployeeMovesToTheDepartedList()
		{
			// The tagged number keeps the inserted employee apart from others in both views.
			string no = "H4" + DateTime.Now.Ticks.ToString().Substring(10);
			string empid = NewEmployee(no, "1");
			try
			{
				EmployeeBI bi = ABusinessFactory.BusinessFactory.EmployeeBI;
				string error = null;
				bi.FireBusinessError += (s, e) => error = e.ErrMsg;
				// The record is loaded by key before Dismiss, so the departure acts on this
				// employee's data.
				bi.IDValue = empid;
				Assert.True(bi.Retrieve(), error);
				// Dismiss receives the leave date, the kind of departure and a free-text reason.
				// The first argument is passed as true.
				Assert.True(bi.Dismiss(true, "2026-12-01", "辞职", "moved"), error);
				// QueryOneRecord gives null when no row matches. The employee must therefore be
				// gone from the serving list.
				Assert.Null(Db.QueryOneRecord("select employeeid from v_employee where employeeid='" + empid + "'"));
				object[] row = Db.QueryOneRecord("select status,outdate,leavetype from v_dissemployee where employeeid='" + empid + "'");
				// The departed view must show the status 离职 and the same date and kind that were
				// passed to Dismiss.
				Assert.Equal(new object[] { "离职", "2026-12-01", "辞职" }, row);
			}
			finally
			{
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
			}
		}

		/// <summary>
		/// With the 依时利 clock (E2EmployeeBO): an address longer than the device keeps is cut for the device only;
		/// the employee's record keeps it whole.
		/// </summary>
		[Fact]
		public void LongAddressIsKeptWholeWhenTheClockCutsIt()
		{
			string no = "H2" + DateTime.Now.Ticks.ToString().Substring(10);
			string empid = NewEmployee(no, "1");
			// The device's access object is saved, and the current database is put in its place
			// for the duration. That way the clock-side write lands where this test can run it,
			// and the finally block puts the original back for later tests.
			IDBAccess device = ABusinessParams.BusinessParams.BeldeViaDBAccess;
			ABusinessParams.BusinessParams.BeldeViaDBAccess = Db;
			try
			{
				E2EmployeeBO bi = new E2EmployeeBO();
				string error = null;
				bi.FireBusinessError += (s, e) => error = e.ErrMsg;
				bi.IDValue = empid;
				Assert.True(bi.Retrieve(), error);
				// Sixty copies of one character give a string that is longer than the device
				// keeps.
				bi.ADDRESS = new string('路', 60);
				// Update must succeed even though the device side shortens the address.
				Assert.True(bi.Update(), error);
				// The employee table must still hold all sixty characters, so only the device copy
				// is cut.
				Assert.Equal(new string('路', 60), Db.QueryOneRecord("select address from t_employee where employeeid='" + empid + "'")[0]);
			}
			finally
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess = device;
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
			}
		}

		/// <summary>
		/// With the 金蝶 ERP (Jindie2EmployeeBO): an employee edited is written to his own ERP item (class 3); an ERP
		/// item of another class with the same number (a customer) is left as it is.
		/// </summary>
		[Fact]
		public void EditedEmployeeLeavesTheErpCustomerOfTheSameNumber()
		{
			string no = "H2J" + DateTime.Now.Ticks.ToString().Substring(10);
			// The ERP writes are routed to the test database the same way as in the clock test,
			// and restored in finally.
			IDBAccess device = ABusinessParams.BusinessParams.BeldeViaDBAccess;
			ABusinessParams.BusinessParams.BeldeViaDBAccess = Db;
			// A class-1 item with the same fnumber as the new employee stands in the way. It must
			// come out of the test untouched.
			Db.ExecNonQuery("insert into t_item(fitemid,fitemclassid,fnumber,fname) values ('500','1','" + no + "','客户甲')");
			// empid stays null until Insert succeeds, so the finally block deletes the employee
			// only when one was made.
			string empid = null;
			try
			{
				Jindie2EmployeeBO bi = new Jindie2EmployeeBO();
				string error = null;
				bi.FireBusinessError += (s, e) => error = e.ErrMsg;
				bi.DEPTID = "1";
				bi.EMPLOYEENO = no;
				bi.EMPLOYEENAME = "职员" + no;
				Assert.True(bi.Insert(), error);
				empid = bi.EMPLOYEEID;
				// A second object loaded by key does the edit, so the update path is tested on a
				// retrieved record rather than on the one that inserted it.
				Jindie2EmployeeBO edit = new Jindie2EmployeeBO();
				edit.FireBusinessError += (s, e) => error = e.ErrMsg;
				edit.IDValue = empid;
				Assert.True(edit.Retrieve(), error);
				edit.EMPLOYEENAME = "改名" + no;
				Assert.True(edit.Update(), error);
				// concat joins class and name in one value. 1|客户甲 shows that both the class and
				// the name of the seeded item survived the update.
				Assert.Equal("1|客户甲", Db.QueryOneRecord("select concat(fitemclassid,'|',fname) from t_item where fitemid='500'")[0]);
				// The class-3 item with this number is the employee's own ERP item, and it must
				// carry the new name.
				Assert.Equal("改名" + no, Db.QueryOneRecord("select fname from t_item where fitemclassid='3' and fnumber='" + no + "'")[0]);
				// The ERP employee table must carry the new name as well.
				Assert.Equal("改名" + no, Db.QueryOneRecord("select fname from t_emp where fnumber='" + no + "'")[0]);
			}
			finally
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess = device;
				// Deleting by fnumber removes both the seeded class-1 item and the employee's
				// class-3 item.
				Db.ExecNonQuery("delete from t_item where fnumber='" + no + "'");
				Db.ExecNonQuery("delete from t_emp where fnumber='" + no + "'");
				if (empid != null) Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
			}
		}

		/// <summary>
		/// The org chart draws a box for each department of the database, children laid out below the root.
		/// </summary>
		[Fact]
		public void OrgChartDrawsTheDepartmentsUnderTheRoot()
		{
			// The two departments guarantee the root has children to draw below it.
			string[] ids = new string[2];
			for (int i = 0; i < 2; i++)
			{
				etier.business.bi.DepartmentBI dept = ABusinessFactory.BusinessFactory.DepartmentBI;
				dept.DEPTNAME = "H14部门" + i;
				dept.PARENTDEPTID = "1";
				Assert.True(dept.Insert());
				ids[i] = dept.DEPTID;
			}
			HumanResource.OrgChartForm form = new HumanResource.OrgChartForm();
			form.Show();
			try
			{
				// The chart is a private field of the form, read by reflection since the form does
				// not expose it.
				MindFusion.FlowChartX.FlowChart chart = (MindFusion.FlowChartX.FlowChart)typeof(HumanResource.OrgChartForm)
					.GetField("fcMain", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				// The count covers the root department and its direct children. The assert after
				// it makes sure there is more than the root to compare.
				int depts = Convert.ToInt32(Db.QueryOneRecord("select count(*) from u_department where deptid='1' or parentdeptid='1'")[0]);
				Assert.True(depts > 1);
				// The chart must hold at least one box per counted department, since it may draw
				// deeper levels too.
				Assert.True(chart.Boxes.Count >= depts);
				MindFusion.FlowChartX.Box root = (MindFusion.FlowChartX.Box)chart.Boxes[0];
				// The first box is the root, labelled 公司.
				Assert.Equal("公司", root.Text);
				foreach (MindFusion.FlowChartX.Box box in chart.Boxes)
				{
					// Every other box must start lower than the root box ends. The box text is
					// passed as the message, so a failure names the box out of place.
					if (box != root) Assert.True(box.BoundingRect.Top > root.BoundingRect.Bottom, box.Text);
				}
			}
			finally
			{
				form.Close();
				// The departments are removed by the ids kept at creation, since their names carry
				// no tag.
				Db.ExecNonQuery("delete from u_department where deptid in ('" + ids[0] + "','" + ids[1] + "')");
				Db.ExecNonQuery("delete from u_parentdepts where deptid in ('" + ids[0] + "','" + ids[1] + "')");
			}
		}

		/// <summary>
		/// A transfer leaves its history row (listed for the employee with the new department's name) and is
		/// the last transfer date the next transfer starts from.
		/// </summary>
		[Fact]
		public void TransferLeavesAHistoryRowThatTheNextTransferStartsFrom()
		{
			string no = "H5" + DateTime.Now.Ticks.ToString().Substring(10);
			string empid = NewEmployee(no, "1");
			try
			{
				TransferBI transfer = ABusinessFactory.BusinessFactory.TransferBI;
				// The new employee has no transfer yet, so the single row checked below comes from
				// this insert.
				Assert.Null(Db.QueryOneRecord("select transferid from t_transfer where employeeid='" + empid + "'"));
				// The transfer fields are set through the default implementation type, while
				// Insert and the queries are called through the interface.
				DefaultTransferBI t = (DefaultTransferBI)transfer;
				t.EMPLOYEEID = empid;
				t.TRANSFERDATE = "2026-11-20";
				t.TRANSFERTYPE = "平调";
				// The old and new departments are both the root, so the transfer changes only the
				// position.
				t.OLDDEPTID = "1";
				t.OLDDEPTNAME = "公司";
				t.NEWDEPTID = "1";
				t.NEWDEPTNAME = "公司";
				t.NEWPOSITION = "文员";
				string error = null;
				transfer.FireBusinessError += (s, e) => error = e.ErrMsg;
				Assert.True(transfer.Insert(), error);
				// A null view means the query failed. The captured business error is shown as the
				// message.
				DataView dv = transfer.QueryByEmployeeID(empid);
				Assert.True(dv != null, error);
				// Exactly one history row must exist, with the new position that was entered.
				Assert.Equal("文员", Assert.Single(dv.Table.Select())["newposition"]);
				// The date just inserted must come back as the last transfer date, the start for
				// the next transfer.
				Assert.Equal("2026-11-20", ((TransferBO)transfer).GetLastTransferDate(empid));
			}
			finally
			{
				Db.ExecNonQuery("delete from t_transfer where employeeid='" + empid + "'");
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
			}
		}

		/// <summary>
		/// The employee picker of the transfer and contract dialogs (SelectEmployeeForm) shows each employee's
		/// department, and 查找 by the department's name lists its employees.
		/// </summary>
		[Fact]
		public void EmployeePickerShowsAndFindsByTheDepartment()
		{
			// The picker lists employees for the logged-in user, so the admin login comes first.
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			string no = "H5" + DateTime.Now.Ticks.ToString().Substring(10);
			etier.business.bi.DepartmentBI dept = ABusinessFactory.BusinessFactory.DepartmentBI;
			dept.DEPTNAME = "H5部门" + no;
			dept.PARENTDEPTID = "1";
			Assert.True(dept.Insert());
			string deptid = dept.DEPTID;
			// A t_privilege row links deptpositionid 'ra1' to the new department, keyed by the
			// employee number so the cleanup can find it.
			Db.ExecNonQuery("insert into t_privilege(privilegeid,deptpositionid,deptid) values ('" + no + "','ra1','" + deptid + "')");
			NewEmployee(no, deptid);
			HumanResource.SelectEmployeeForm form = new HumanResource.SelectEmployeeForm();
			try
			{
				form.Show();
				DataView rows = (DataView)((System.Windows.Forms.DataGridView)form.Controls.Find("dgEmployee", true)[0]).DataSource;
				// The row for the new employee's 工号 must carry the department's name in the 部门
				// column.
				Assert.Equal(dept.DEPTNAME, Assert.Single(rows.Table.Select("工号='" + no + "'"))["部门"]);
				// The search text is the department's tagged name, which no other department
				// shares.
				form.Controls.Find("txtSearch", true)[0].Text = dept.DEPTNAME;
				((System.Windows.Forms.Button)form.Controls.Find("btnSearch", true)[0]).PerformClick();
				// The search must narrow the same view to a single row, the new employee.
				Assert.Equal(new object[] { no }, new[] { Assert.Single(rows.Cast<DataRowView>())["工号"] });
			}
			finally
			{
				form.Close();
				// The employee is removed by number because NewEmployee's key was not kept here.
				Db.ExecNonQuery("delete from t_employee where employeeno='" + no + "'");
				Db.ExecNonQuery("delete from t_privilege where privilegeid='" + no + "'");
				Db.ExecNonQuery("delete from u_department where deptid='" + deptid + "'");
				Db.ExecNonQuery("delete from u_parentdepts where deptid='" + deptid + "'");
			}
		}

		/// <summary>
		/// A custom column (自定义属性配置 saves through CustomerColumnBI.ADDColumn) keeps the value the employee screen writes (UpdateValue).
		/// </summary>
		[Fact]
		public void CustomColumnDefinedOnTheConfigScreenKeepsTheEmployeesValue()
		{
			// Substring(12) gives a shorter tag than elsewhere, which keeps the column name short.
			string name = "H11列" + DateTime.Now.Ticks.ToString().Substring(12);
			string empid = NewEmployee("H11" + DateTime.Now.Ticks.ToString().Substring(10), "1");
			CustomerColumnBI cust = ABusinessFactory.BusinessFactory.CreateEmployeeCustomerColumnBI();
			try
			{
				// The third argument, the default value, is passed as null, so the column is added
				// with no default.
				Assert.True(cust.ADDColumn(name, "字符串类型", null));
				// The field list of t_customercolumn must contain the new column exactly once.
				Assert.Equal(1, Db.QueryFieldDataView("t_customercolumn").Table.Select("ColumnName='" + name + "'").Length);
				// GetTableValue gives the custom-column row for the employee. Its first row is
				// edited as the employee screen would.
				DataView values = cust.GetTableValue(empid);
				values[0][name] = "42码";
				// EndEdit commits the change to the row, so UpdateValue sees it.
				values[0].EndEdit();
				Assert.True(cust.UpdateValue(values));
				// The column name is bracketed in the read-back select, as in the other
				// custom-column tests.
				Assert.Equal("42码", Db.QueryOneRecord("select [" + name + "] from t_customercolumn where empid='" + empid + "'")[0]);
			}
			finally
			{
				// The column is dropped before its rows are deleted.
				cust.DeleteColumn(name);
				Db.ExecNonQuery("delete from t_customercolumn where empid='" + empid + "'");
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
			}
			// This check follows the finally block, so it runs only when the try passed and after
			// the column was dropped. It proves DeleteColumn removed the column from the table.
			Assert.Equal(0, Db.QueryFieldDataView("t_customercolumn").Table.Select("ColumnName='" + name + "'").Length);
		}

		/// <summary>
		/// In 员工合同's 自定义属性配置 a click on the second kind's row header makes it current, and 配置小类 opens that kind.
		/// </summary>
		[Fact]
		public void RowHeaderClickOnTheConfigScreenChoosesTheKindConfigured()
		{
			// The short tag keeps the two kind names unique to this run. The Kind_ pattern in the
			// cleanup matches both.
			string tag = DateTime.Now.Ticks.ToString().Substring(12);
			ContractCustomerColumnBO cust = new ContractCustomerColumnBO();
			HumanResource.CustomerColumnConfigForm form = new HumanResource.CustomerColumnConfigForm();
			try
			{
				// Two columns of type 小类类型 make two kind rows. The second one, KindB, is the row
				// to be chosen.
				Assert.True(cust.ADDColumn("KindA" + tag, "小类类型", null) && cust.ADDColumn("KindB" + tag, "小类类型", null));
				form.CustomerColumnBI = cust;
				form.Show();
				System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)form.Controls.Find("dgMain", true)[0];
				// Column index -1 gives the row-header cell of row 1, the second kind.
				System.Drawing.Rectangle header = grid.GetCellDisplayRectangle(-1, 1, false);
				grid.Focus();
				// The protected mouse handlers are called by reflection with the header's centre
				// point, as a real click would deliver them. Down comes before up.
				foreach (string handler in new string[] { "OnMouseDown", "OnMouseUp" })
					typeof(System.Windows.Forms.Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(grid, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0) });
				string opened = null;
				// The dialog that 配置小类 opens has its title captured and is closed at once, so the
				// click returns.
				Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnCongfigKind_Click"), delegate (System.Windows.Forms.Form f) { opened = f.Text; f.Close(); });
				// The title names KindB, the row whose header was clicked, so the click changed
				// the current row.
				Assert.Equal("KindB" + tag + "配置", opened);
			}
			finally
			{
				form.Close();
				cust.DeleteColumn("KindA" + tag);
				cust.DeleteColumn("KindB" + tag);
				// The definition rows for both kinds are removed along with the columns.
				Db.ExecNonQuery("delete from t_columndefinition where dbobjectname='t_customercolumn_contract' and dbcolumnname like 'Kind_" + tag + "'");
			}
		}

		/// <summary>
		/// 自定义属性配置: a save that fails (a new column named as one there) leaves every row shown, to be corrected.
		/// </summary>
		[Fact]
		public void FailedSaveOnTheConfigScreenShowsEveryRow()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(12);
			ContractCustomerColumnBO cust = new ContractCustomerColumnBO();
			HumanResource.CustomerColumnConfigForm form = new HumanResource.CustomerColumnConfigForm();
			try
			{
				// An existing column named KindA plus the tag makes the row added below a
				// duplicate.
				Assert.True(cust.ADDColumn("KindA" + tag, "字符串类型", null));
				form.CustomerColumnBI = cust;
				form.Show();
				// The view behind the grid shows whether the save left every row in place.
				DataView shown = (DataView)((System.Windows.Forms.DataGridView)form.Controls.Find("dgMain", true)[0]).DataSource;
				int rows = shown.Count;
				// The row is added through the view, as typing into the grid's new row would add
				// it.
				DataRowView added = shown.AddNew();
				added["chinesename"] = "KindA" + tag;
				added["datatype"] = "字符串类型";
				added.EndEdit();
				// A failing save must raise at least one message. Its wording is not checked.
				Assert.NotEmpty(Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")));
				Assert.True(form.Visible);
				// The duplicate row stays in the list next to the others, so it can be corrected
				// rather than lost.
				Assert.Equal(rows + 1, shown.Count);
			}
			finally
			{
				form.Close();
				cust.DeleteColumn("KindA" + tag);
				Db.ExecNonQuery("delete from t_columndefinition where dbobjectname='t_customercolumn_contract' and dbcolumnname like 'Kind_" + tag + "'");
			}
		}

		/// <summary>
		/// A contract's custom column whose name has a space keeps the value the contract screen writes (UpdateValue).
		/// </summary>
		[Fact]
		public void ContractCustomColumnWithASpaceInItsNameKeepsItsValue()
		{
			// The space in the name makes every SQL that uses it need brackets. The read-back
			// below brackets it.
			string name = "备 注" + DateTime.Now.Ticks.ToString().Substring(12);
			string id = "H6" + DateTime.Now.Ticks.ToString().Substring(10);
			ContractCustomerColumnBO cust = new ContractCustomerColumnBO();
			try
			{
				// This two-argument ADDColumn takes a name and a default, and here the default is
				// null.
				Assert.True(cust.ADDColumn(name, null));
				// No row exists yet for this id. The test expects GetTableValue still to give a
				// first row to edit, and UpdateValue to store it under that id.
				DataView values = cust.GetTableValue(id);
				values[0][name] = "续签";
				values[0].EndEdit();
				Assert.True(cust.UpdateValue(values));
				Assert.Equal("续签", Db.QueryOneRecord("select [" + name + "] from t_customercolumn_contract where customercolumn_contractid='" + id + "'")[0]);
			}
			finally
			{
				cust.DeleteColumn(name);
				Db.ExecNonQuery("delete from t_customercolumn_contract where customercolumn_contractid='" + id + "'");
			}
		}

		/// <summary>
		/// A custom column (自定义属性配置) whose name has a space, added with a text default value, gives that
		/// default to a new row, keeps the value written (UpdateValue) and is deleted, for each kind of record.
		/// </summary>
		[Theory]
		[InlineData(typeof(CustomerColumnBO), "t_customercolumn", "empid")]
		[InlineData(typeof(EmprecruitCustomerColumnBO), "t_customercolumn_emprecruit", "customercolumn_emprecruitid")]
		[InlineData(typeof(RewardCustomerColumnBO), "t_customercolumn_reward", "customercolumn_rewardid")]
		[InlineData(typeof(TrainingCustomerColumnBO), "t_customercolumn_training", "customercolumn_trainingid")]
		[InlineData(typeof(WorkexperienceCustomerColumnBO), "t_customercolumn_workexperience", "customercolumn_workexperienceid")]
		[InlineData(typeof(EducationCustomerColumnBO), "t_customercolumn_education", "customercolumn_educationid")]
		[InlineData(typeof(salary.business.bo.InsuranceCustomerColumnBO), "t_customercolumn_insurance", "customercolumn_insuranceid")]
		[InlineData(typeof(salary.business.bo.InsuranceEffectCustomerColumnBO), "t_customercolumn_insuranceeffect", "customercolumn_insuranceeffectid")]
		[InlineData(typeof(salary.business.bo.PiecepayCardCustomerColumnBO), "t_customercolumn_piecepaycard", "customercolumn_piecepaycardid")]
		[InlineData(typeof(salary.business.bo.PiecepayDetailCustomerColumnBO), "t_customercolumn_piecepaydetail", "customercolumn_piecepaydetailid")]
		public void CustomColumnWithASpaceAndATextDefaultKeepsItsValuesAndIsDeleted(Type type, string table, string key)
		{
			// The space in the column name tests bracketed names on every table type below.
			string name = "备 注" + DateTime.Now.Ticks.ToString().Substring(12);
			string id = "C" + DateTime.Now.Ticks.ToString().Substring(10);
			// The read-back select is built once, with the column bracketed, and reused before and
			// after the update.
			string read = "select [" + name + "] from " + table + " where " + key + "='" + id + "'";
			// Each InlineData row names a custom-column business type, its table and its key
			// column. The instance is made from the type, so all ten run the same steps.
			CustomerColumnBI cust = (CustomerColumnBI)Activator.CreateInstance(type);
			try
			{
				// 待定 is the column's default, given at the time the column is added.
				Assert.True(cust.ADDColumn(name, "待定"));
				// Only the key is inserted, so the column's value comes from its default alone.
				Db.ExecNonQuery("insert into " + table + " (" + key + ") values ('" + id + "')");
				// Reading 待定 back proves the column was created with the text default.
				Assert.Equal("待定", Db.QueryOneRecord(read)[0]);
				DataView values = cust.GetTableValue(id);
				values[0][name] = "面试通过";
				values[0].EndEdit();
				// The value written through UpdateValue replaces the default on the same row.
				Assert.True(cust.UpdateValue(values));
				Assert.Equal("面试通过", Db.QueryOneRecord(read)[0]);
				// DeleteColumn must report success here. The finally block calls it again and
				// ignores the result, since the column may already be gone.
				Assert.True(cust.DeleteColumn(name));
			}
			finally
			{
				// The data row is deleted before the column is dropped.
				Db.ExecNonQuery("delete from " + table + " where " + key + "='" + id + "'");
				cust.DeleteColumn(name);
			}
		}

		/// <summary>
		/// A recruitment plan's custom column (CustomerColumnTableConfigForm) whose name has a space, added with a text
		/// default value, gives that default to a new row, keeps the value written and is deleted.
		/// </summary>
		[Fact]
		public void PlanCustomColumnWithASpaceAndATextDefaultKeepsItsValuesAndIsDeleted()
		{
			string name = "备 注" + DateTime.Now.Ticks.ToString().Substring(12);
			string id = "C" + DateTime.Now.Ticks.ToString().Substring(10);
			string read = "select [" + name + "] from t_customercolumn_recruitlist where customercolumn_recruitlistid='" + id + "'";
			// The constructor argument recruitlist selects t_customercolumn_recruitlist, the table
			// the select above reads.
			CustomColumnTableBO cust = new CustomColumnTableBO("recruitlist");
			try
			{
				// This class names the method AddColumn, and it takes the name and the text
				// default.
				Assert.True(cust.AddColumn(name, "待定"));
				Db.ExecNonQuery("insert into t_customercolumn_recruitlist (customercolumn_recruitlistid) values ('" + id + "')");
				// A row inserted with only its key must pick up the default, as in the theory
				// above.
				Assert.Equal("待定", Db.QueryOneRecord(read)[0]);
				DataView values = cust.GetTableValue(id);
				values[0][name] = "面试通过";
				values[0].EndEdit();
				Assert.True(cust.UpdateValue(values));
				Assert.Equal("面试通过", Db.QueryOneRecord(read)[0]);
				// Dropping the column must succeed. The finally block repeats it and ignores the
				// result.
				Assert.True(cust.DeleteColumn(name));
			}
			finally
			{
				Db.ExecNonQuery("delete from t_customercolumn_recruitlist where customercolumn_recruitlistid='" + id + "'");
				cust.DeleteColumn(name);
			}
		}

		/// <summary>
		/// A column of 自定义功能2 (CustomTableBO) whose name has a space, added with a text default value, keeps the
		/// rows saved (UpdateRows), gives the default to a row saved without it, and is deleted.
		/// </summary>
		[Fact]
		public void CustomFunctionTableColumnWithASpaceKeepsTheRowsSavedAndIsDeleted()
		{
			string column = "H10 项" + DateTime.Now.Ticks.ToString().Substring(12);
			// The business object is pointed at the second custom function table, t_custometable2
			// in the selects below.
			CustomTableBI bi = ABusinessFactory.BusinessFactory.CreateCustomTableBI();
			string error = null;
			bi.FireBusinessError += (s, e) => error = e.ErrMsg;
			bi.TableName = HumanResource.Util.ParamName.CUSTOMTABLE2;
			string ids = "";
			try
			{
				// The column is added with type 字符串类型 and default 待定. The space in the name tests
				// bracketed handling.
				Assert.True(bi.ADDColumn(column, "字符串类型", "待定"), error);
				// The 1=2 condition matches no row, so the query returns an empty view with the
				// table's columns, used as a template for new rows.
				DataView dv = bi.QueryByCondition("1=2");
				DataRowView row = dv.AddNew();
				row[column] = "甲";
				row.EndEdit();
				Assert.True(bi.UpdateRows(dv), error);
				// The key is read from the row after UpdateRows, which the test expects to have
				// filled it in. ids collects quoted keys for the IN lists.
				ids = "'" + row[bi.KeyName] + "'";
				// A second row with the same key prefixed by '-' is inserted with only its key, so
				// its column value must come from the default.
				Db.ExecNonQuery("insert into t_custometable2 (" + bi.KeyName + ") values ('-" + row[bi.KeyName] + "')");
				// For a key K, ids becomes 'K','-K', and both the read-back and the cleanup use
				// that list.
				ids += ",'-" + row[bi.KeyName] + "'";
				DataView saved = Db.QueryDataView("select [" + column + "] from t_custometable2 where " + bi.KeyName + " in (" + ids + ") order by 1", "t");
				// Ordered by the column, the defaulted row comes first with 待定, and the row saved
				// with 甲 comes second.
				Assert.Equal(new object[] { "待定", "甲" }, new[] { saved[0][0], saved[1][0] });
				Assert.True(bi.DeleteColumn(column), error);
			}
			finally
			{
				// ids is empty only if the save never produced a key, and then there are no rows
				// to delete.
				if (ids.Length > 0) Db.ExecNonQuery("delete from t_custometable2 where " + bi.KeyName + " in (" + ids + ")");
				bi.DeleteColumn(column);
			}
		}

		/// <summary>
		/// A column of a custom employee sub-table whose name has a space keeps the rows entered, changes its type
		/// and is deleted.
		/// </summary>
		[Fact]
		public void CustomSubTableColumnWithASpaceInItsNameIsKeptRetypedAndDeleted()
		{
			// Substring(11) leaves a few trailing tick digits, giving a fresh table name per run.
			// It is dropped in finally.
			string table = "t_employeetable" + DateTime.Now.Ticks.ToString().Substring(11);
			string name = "证 书";
			EmployeeCustomTableBI bi = ABusinessFactory.BusinessFactory.CreateEmployeeCustomTableBI();
			string error = null;
			bi.FireBusinessError += (s, e) => error = e.ErrMsg;
			try
			{
				// The table name is set before any column is added, so the column goes into that
				// table.
				bi.TableName = table;
				Assert.True(bi.ADDColumn(name, "字符串类型", null), error);
				// An empty view with the table's columns serves as the template for the row
				// entered.
				DataView rows = bi.QueryByCondition("1=2");
				DataRowView r = rows.AddNew();
				// The row is attached to employee id 1. Its certificate value goes into the column
				// with the space.
				r["employeeid"] = "1";
				r[name] = "电工证";
				r.EndEdit();
				Assert.True(bi.InsertRows(rows), error);
				// The select takes the first row of the table, the only one inserted.
				Assert.Equal("电工证", Db.QueryOneRecord("select [" + name + "] from " + table)[0]);
				// 长文本 switches the column to the long-text type.
				Assert.True(bi.ChangeColumnType(name, "长文本"), error);
				// The schema must show a maximum length of 5000 for the column after the change.
				// The table_schema filter limits the lookup to the current database.
				Assert.Equal("5000", Db.QueryOneRecord("select character_maximum_length from information_schema.columns where table_schema=database() and table_name='" + table + "' and column_name='" + name + "'")[0].ToString());
				// The column is dropped before the finally block drops the whole table.
				Assert.True(bi.DeleteColumn(name), error);
			}
			finally
			{
				Db.ExecNonQuery("drop table if exists " + table);
			}
		}

		/// <summary>
		/// A custom employee sub-table (its table made when the name is set, a column added) keeps the rows
		/// entered for an employee, and the employee screen's sub-table page (EmployeeCustomTableDetailUC) lists them.
		/// </summary>
		[Fact]
		public void CustomSubTableKeepsRowsShownOnTheEmployeesPage()
		{
			// Each run gets its own table and employee, so the page lists only the rows entered
			// here.
			string table = "t_employeetable" + DateTime.Now.Ticks.ToString().Substring(11);
			string empid = NewEmployee("H10" + DateTime.Now.Ticks.ToString().Substring(10), "1");
			try
			{
				EmployeeCustomTableBI bi = ABusinessFactory.BusinessFactory.CreateEmployeeCustomTableBI();
				string error = null;
				bi.FireBusinessError += (s, e) => error = e.ErrMsg;
				bi.TableName = table;
				Assert.True(bi.ADDColumn("证书", "字符串类型", null), error);
				// A null view would mean the table or the column was not made. The captured error
				// explains the failure.
				DataView rows = bi.QueryByCondition("1=2");
				Assert.True(rows != null, error);
				// Two certificate rows are entered for the same employee, then inserted in one
				// call.
				foreach (string cert in new[] { "电工证", "叉车证" })
				{
					DataRowView r = rows.AddNew();
					r["employeeid"] = empid;
					r["证书"] = cert;
					r.EndEdit();
				}
				Assert.True(bi.InsertRows(rows), error);

				HumanResource.common.EmployeeCustomTableDetailUC page = new HumanResource.common.EmployeeCustomTableDetailUC();
				page.TableName = table;
				// The page shows only the rows matched by its condition, here the rows of this
				// employee.
				page.Condition = "employeeid='" + empid + "'";
				// ResetDataSource must run after TableName and Condition are set, so it loads with
				// both.
				page.ResetDataSource();
				// The page's grid is private and is read by reflection.
				Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)typeof(HumanResource.common.EmployeeCustomTableDetailUC)
					.GetField("dgMain", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
				DataView shown = (DataView)grid.DataSource;
				// Sorting by certificate fixes the order, so the two values can be compared by
				// position.
				shown.Sort = "证书";
				Assert.Equal(new object[] { "叉车证", "电工证" }, new[] { shown[0]["证书"], shown[1]["证书"] });
			}
			finally
			{
				// Dropping the table removes its rows too, so only the employee needs a separate
				// delete.
				Db.ExecNonQuery("drop table if exists " + table);
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
			}
		}

		/// <summary>
		/// 基础信息设置 > 自定义功能2 (CustomTableMainUI on t_custometable2) lists its table, and rows typed
		/// in a column added to it are kept by 保存修改.
		/// </summary>
		[Fact]
		public void CustomFunctionTableKeepsTheRowsSaved()
		{
			string column = "H10项" + DateTime.Now.Ticks.ToString().Substring(12);
			HumanResource.CustomTableMainUI form = new HumanResource.CustomTableMainUI();
			form.ModuleName = HumanResource.Util.ModuleNames.CUSTOMTABLE2;
			form.TableName = HumanResource.Util.ParamName.CUSTOMTABLE2;
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			// The form's own business object is read from its private field before the form shows.
			// The column is added through that same object, and the error handler listens to the
			// object the form will save with.
			CustomTableBI bi = (CustomTableBI)typeof(HumanResource.CustomTableMainUI).GetField("_custombi", flags).GetValue(form);
			string error = null;
			bi.FireBusinessError += (s, e) => error = e.ErrMsg;
			try
			{
				// The column is added before Show, so the form's grid is built with it.
				Assert.True(bi.ADDColumn(column, "字符串类型", null), error);
				form.Show();
				// The query handler is invoked by reflection with a null sender, which loads the
				// table into the grid.
				typeof(HumanResource.CustomTableMainUI).GetMethod("btnQuery_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
				Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)typeof(HumanResource.CustomTableMainUI).GetField("dgMain", flags).GetValue(form);
				DataView dv = (DataView)grid.DataSource;
				// A null data source means the query failed.
				Assert.True(dv != null, error);
				foreach (string value in new[] { "甲", "乙" })
				{
					DataRowView row = dv.AddNew();
					row[column] = value;
					row.EndEdit();
				}
				// Save is private and invoked by reflection. It must raise exactly one message,
				// the success text with its full-width mark.
				Assert.Equal(new[] { "更新成功！" }, Tests.system.Dialogs.Answer(() => typeof(HumanResource.CustomTableMainUI).GetMethod("Save", flags).Invoke(form, null)));
				// The select reads only rows where the new column has a value, so rows that
				// existed before are not counted.
				DataView saved = Db.QueryDataView("select custometable2id,[" + column + "] from t_custometable2 where [" + column + "] is not null order by [" + column + "]", "t");
				// Ordered by the column, 乙 sorts before 甲. Both typed rows must be stored.
				Assert.Equal(new object[] { "乙", "甲" }, new[] { saved[0][column], saved[1][column] });
				// The two rows must get different keys, so the save generated a key for each.
				Assert.NotEqual(saved[0]["custometable2id"], saved[1]["custometable2id"]);
			}
			finally
			{
				form.Close();
				// The rows are deleted by the new column being non-null, and only after that is
				// the column dropped.
				Db.ExecNonQuery("delete from t_custometable2 where [" + column + "] is not null");
				bi.DeleteColumn(column);
			}
		}

		/// <summary>
		/// In 自定义功能3's 属性配置 (CustomTableConfigForm) a new row left without a name is dropped on 保存,
		/// and the named row after it still gets its column in t_custometable3.
		/// </summary>
		[Fact]
		public void CustomTableConfigAddsTheColumnOfTheRowAfterABlankOne()
		{
			string column = "H10列" + DateTime.Now.Ticks.ToString().Substring(12);
			CustomTableBI bi = ABusinessFactory.BusinessFactory.CreateCustomTableBI();
			// The object is pointed at the third custom function table, and the form is given it
			// before Show.
			bi.TableName = HumanResource.Util.ParamName.CUSTOMTABLE3;
			HumanResource.CustomTableConfigForm form = new HumanResource.CustomTableConfigForm();
			form.CustomTableBI = bi;
			try
			{
				form.Show();
				Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)typeof(HumanResource.CustomTableConfigForm)
					.GetField("dgMain", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				DataView dv = (DataView)grid.DataSource;
				// The first added row has a type but no name, so the save must drop it rather than
				// fail on it.
				DataRowView blank = dv.AddNew();
				blank["datatype"] = "字符串类型";
				blank.EndEdit();
				DataRowView row = dv.AddNew();
				row["chinesename"] = column;
				row["datatype"] = "字符串类型";
				row.EndEdit();
				// The save must raise no message at all. The named row after the blank one must
				// still be handled.
				Assert.Empty(Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")));
				// The named row must produce a column in t_custometable3's field list.
				Assert.Equal(1, Db.QueryFieldDataView("t_custometable3").Table.Select("ColumnName='" + column + "'").Length);
			}
			finally
			{
				form.Close();
				// Any dialog raised while dropping the column is answered, so the cleanup cannot
				// hang on one.
				Tests.system.Dialogs.Answer(() => bi.DeleteColumn(column));
				// Every definition row for t_custometable3 is removed, not only this column's.
				Db.ExecNonQuery("delete from t_columndefinition where dbobjectname='t_custometable3'");
			}
		}

		/// <summary>
		/// 自定义功能3's 属性配置 (CustomTableConfigForm) opened on a table whose columns have no definitions yet
		/// lists every column after the key and stores their definitions.
		/// </summary>
		[Fact]
		public void CustomTableConfigListsEveryColumnOfTheTable()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(12);
			CustomTableBI bi = ABusinessFactory.BusinessFactory.CreateCustomTableBI();
			bi.TableName = HumanResource.Util.ParamName.CUSTOMTABLE3;
			string error = null;
			bi.FireBusinessError += (s, e) => error = e.ErrMsg;
			HumanResource.CustomTableConfigForm form = new HumanResource.CustomTableConfigForm();
			form.CustomTableBI = bi;
			try
			{
				// Both columns are added through the business object, so the table has columns but
				// no definition rows before the form opens.
				Assert.True(bi.ADDColumn("甲" + tag, "字符串类型", null) && bi.ADDColumn("乙" + tag, "字符串类型", null), error);
				form.Show();
				Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)typeof(HumanResource.CustomTableConfigForm)
					.GetField("dgMain", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				DataView dv = (DataView)grid.DataSource;
				// The grid must list the two columns' names in the order they were added, after
				// the key column.
				Assert.Equal(new object[] { "甲" + tag, "乙" + tag }, dv.Cast<DataRowView>().Select(r => r["chinesename"]).ToArray());
				// The count of two holds only when t_custometable3 had no other definition rows.
				// The finally blocks here and in the previous test delete all of them.
				Assert.Equal(2, Db.QueryDataView("select chinesename from t_columndefinition where dbobjectname='t_custometable3'", "t").Count);
			}
			finally
			{
				form.Close();
				// Columns are dropped first, then every definition row for the table.
				bi.DeleteColumn("甲" + tag);
				bi.DeleteColumn("乙" + tag);
				Db.ExecNonQuery("delete from t_columndefinition where dbobjectname='t_custometable3'");
			}
		}

		/// <summary>
		/// 员工基本信息's query tree (EmployeeInfoUI, 员工信息查询) opens DeptQueryForm from 按部门 and EmployeeQueryForm
		/// (with the employee picker) from 按员工, and 查询 lists the employees of the department or the employee chosen.
		/// </summary>
		[Fact]
		public void QueryTreeFiltersTheEmployeeListByTheDepartmentOrEmployeeChosen()
		{
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			string no = "H13" + DateTime.Now.Ticks.ToString().Substring(10);
			etier.business.bi.DepartmentBI dept = ABusinessFactory.BusinessFactory.DepartmentBI;
			dept.DEPTNAME = "H13部门" + no;
			dept.PARENTDEPTID = "1";
			Assert.True(dept.Insert());
			string deptid = dept.DEPTID;
			// The t_privilege row links deptpositionid 'ra1' to the new department, with the run's
			// number as its own key.
			Db.ExecNonQuery("insert into t_privilege(privilegeid,deptpositionid,deptid) values ('" + no + "','ra1','" + deptid + "')");
			// Employee a is in the new department and employee b is in the root. The two queries
			// must each pick out exactly one of them.
			string[] ids = { NewEmployee(no + "a", deptid), NewEmployee(no + "b", "1") };
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			HumanResource.EmployeeInfoUI form = new HumanResource.EmployeeInfoUI();
			try
			{
				form.Show();
				// Both the query tree and the grid are private fields of the screen, read by
				// reflection.
				HumanResource.common.QueryTreeView tree = (HumanResource.common.QueryTreeView)typeof(HumanResource.EmployeeInfoUI).GetField("treeQuery", flags).GetValue(form);
				Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)typeof(HumanResource.EmployeeInfoUI).GetField("dgMain", flags).GetValue(form);
				etier.windows.ui.eTierQueryTreeNode byDept = null, byEmployee = null;
				// The two query kinds are found by their text among the children of the tree's
				// first node.
				foreach (etier.windows.ui.eTierQueryTreeNode n in tree.Nodes[0].Nodes)
				{
					if (n.Text == "按部门") byDept = n;
					if (n.Text == "按员工") byEmployee = n;
				}
				((System.Windows.Forms.TreeView)typeof(HumanResource.EmployeeInfoUI).GetField("treeDept", flags).GetValue(form)).Nodes[0].Checked = true;
				Assert.NotNull(byDept);
				Assert.NotNull(byEmployee);
				Type opened = null;
				// Adding the 按部门 node opens a dialog. The handler records its type, selects the
				// new department among the root's children, and confirms with button1.
				Tests.system.Dialogs.Answer(() => tree.AddQueryNode(byDept), delegate (System.Windows.Forms.Form f)
				{
					opened = f.GetType();
					HumanResource.common.PrivilegeDeptTreeView depts = (HumanResource.common.PrivilegeDeptTreeView)f.Controls.Find("treeView1", true)[0];
					foreach (System.Windows.Forms.TreeNode n in depts.Nodes[0].Nodes)
						if (n.Text == "H13部门" + no) depts.SelectedNode = n;
					((System.Windows.Forms.Button)f.Controls.Find("button1", true)[0]).PerformClick();
				});
				Assert.Equal(typeof(HumanResource.DeptQueryForm), opened);
				// The screen's query handler is invoked with a null sender, as in the other
				// screens.
				typeof(HumanResource.EmployeeInfoUI).GetMethod("btnQuery_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
				DataView shown = (DataView)grid.DataSource;
				// Only employee a is in the chosen department, so its number must be the only one
				// listed.
				Assert.Equal(new object[] { no + "a" }, Array.ConvertAll(shown.Table.Select(), r => r["employeeno"]));

				// The department condition added above is unchecked, so the employee query below
				// is the only one in force.
				byDept.Nodes[0].Checked = false;
				// The picker is looked up among the open forms instead of taken from the handler's
				// argument. The handler returns without choosing when no picker is open.
				Tests.system.Dialogs.Answer(() => tree.AddQueryNode(byEmployee), delegate (System.Windows.Forms.Form dialog)
				{
					System.Windows.Forms.Form f = null;
					foreach (System.Windows.Forms.Form open in System.Windows.Forms.Application.OpenForms)
						if (open is HumanResource.SelectEmployeeForm) f = open;
					if (f == null) return;
					((System.Windows.Forms.CheckBox)f.Controls.Find("chbSelectAll", true)[0]).Checked = false;
					DataView rows = (DataView)((System.Windows.Forms.DataGridView)f.Controls.Find("dgEmployee", true)[0]).DataSource;
					// The filter leaves the row of employee b first in the view. That row is
					// ticked in 选择 and confirmed with OK.
					rows.RowFilter = "工号='" + no + "b'";
					rows[0]["选择"] = true;
					((System.Windows.Forms.Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
				});
				typeof(HumanResource.EmployeeInfoUI).GetMethod("btnQuery_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
				shown = (DataView)grid.DataSource;
				// Only employee b must be listed after the second query.
				Assert.Equal(new object[] { no + "b" }, Array.ConvertAll(shown.Table.Select(), r => r["employeeno"]));
			}
			finally
			{
				form.Close();
				// The LIKE on the run's number removes both employees, whose numbers end in a and
				// b.
				Db.ExecNonQuery("delete from t_employee where employeeno like '" + no + "%'");
				Db.ExecNonQuery("delete from t_privilege where privilegeid='" + no + "'");
				Db.ExecNonQuery("delete from u_department where deptid='" + deptid + "'");
				Db.ExecNonQuery("delete from u_parentdepts where deptid='" + deptid + "'");
			}
		}

		/// <summary>
		/// 组织结构管理 > 部门结构信息 asks for the department first (SelectDepartmentForm) and opens
		/// DeptPositionModifyForm for the one chosen; cancelled, it opens nothing.
		/// </summary>
		[Fact]
		public void DepartmentPositionsOpenForTheDepartmentChosen()
		{
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			etier.business.bi.DepartmentBI dept = ABusinessFactory.BusinessFactory.DepartmentBI;
			dept.DEPTNAME = "H13部门" + DateTime.Now.Ticks.ToString().Substring(10);
			dept.PARENTDEPTID = "1";
			Assert.True(dept.Insert());
			string deptid = dept.DEPTID;
			HumanResource.MainForm main = new HumanResource.MainForm();
			try
			{
				main.Show();
				// The screen for the DeptInfo module is found among the main form's screens. The
				// last match wins if there are several.
				HumanResource.MainForm.Screen screen = null;
				foreach (HumanResource.MainForm.Screen s in main.Screens)
					if (s.Module == HumanResource.Util.ModuleNames.DeptInfo) screen = s;
				string[] shown = null;
				// The handler sees the forms in turn. It answers the department picker by
				// selecting the new department and pressing OK, and it records any other form's
				// type and department fields before closing it.
				Tests.system.Dialogs.Answer(() => main.OpenScreen(screen), delegate (System.Windows.Forms.Form f)
				{
					if (f is HumanResource.SelectDepartmentForm)
					{
						((HumanResource.common.PrivilegeDeptTreeView)f.Controls.Find("treeDept", true)[0]).SelectedID = deptid;
						((System.Windows.Forms.Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
					}
					else
					{
						// The form's type name and its department id and name boxes are kept, to
						// show which form opened and for which department.
						shown = new[] { f.GetType().Name, f.Controls.Find("txtDeptID", true)[0].Text, f.Controls.Find("txtDeptName", true)[0].Text };
						f.Close();
					}
				});
				// The form that opened must be DeptPositionModifyForm, filled with the department
				// that was chosen.
				Assert.Equal(new[] { "DeptPositionModifyForm", deptid, dept.DEPTNAME }, shown);

				System.Windows.Forms.Form opened = null;
				// This time every form is closed on sight, so the department picker is cancelled.
				Tests.system.Dialogs.Answer(() => opened = main.OpenScreen(screen), f => f.Close());
				// OpenScreen must return null when the picker is cancelled, meaning no screen was
				// opened.
				Assert.Null(opened);
			}
			finally
			{
				main.Close();
				Db.ExecNonQuery("delete from u_department where deptid='" + deptid + "'");
				Db.ExecNonQuery("delete from u_parentdepts where deptid='" + deptid + "'");
			}
		}

		/// <summary>
		/// 职员工名册报表 (EmpBeadrollForm) loads its three layouts from the report folder beside hr.exe
		/// (Application.StartupPath + "/report"), which every output referencing HumanResourceUI gets, this one's too.
		/// </summary>
		[Fact]
		public void EmployeeRosterLayoutsShipInTheProgramsReportFolder()
		{
			// The report folder is looked up beside the test's own output, which must receive the
			// same files as the program.
			string report = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "report");
			// Each assert carries the path or the layout name as its message, so a failure names
			// the missing file.
			Assert.True(File.Exists(Path.Combine(report, "EmployeeInfo.rpt")), report);
			foreach (string layout in new[] { "EmployeeBeadroll.rpt", "EmployeeBeadroll3.rpt", "EmployeeBeadroll4.rpt" })
				Assert.True(File.Exists(Path.Combine(report, layout)), layout);
		}

		/// <summary>
		/// 人事统计分析 (EmployeeAnalyseForm): 分组二 chosen with the keyboard (list opened, Down, Return) is counted by 重新统计.
		/// </summary>
		[Fact]
		public void SecondGroupingChosenWithTheKeyboardIsCounted()
		{
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			HumanResource.EmployeeAnalyseForm form = new HumanResource.EmployeeAnalyseForm();
			// StaticsticsName is set before Show, so the form opens on the employee statistics.
			form.StaticsticsName = "员工信息统计";
			form.Show();
			try
			{
				((System.Windows.Forms.TreeView)form.Controls.Find("treeDept", true)[0]).Nodes[0].Checked = true;
				((System.Windows.Forms.CheckBox)form.Controls.Find("chbItem2", true)[0]).Checked = true;
				System.Windows.Forms.ComboBox item2 = (System.Windows.Forms.ComboBox)form.Controls.Find("cmbItem2", true)[0];
				// The box is focused and its list opened, so the messages below reach it as they
				// would from the keyboard.
				item2.Focus();
				item2.DroppedDown = true;
				// Down and Return as the keyboard gives them to the focused box: WM_KEYDOWN, WM_KEYDOWN, WM_CHAR
				foreach (int[] key in new[] { new[] { 0x100, 0x28 }, new[] { 0x100, 0x0D }, new[] { 0x102, 0x0D } })
					typeof(System.Windows.Forms.Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(item2, new object[] { System.Windows.Forms.Message.Create(item2.Handle, key[0], (IntPtr)key[1], IntPtr.Zero) });
				// The keys must select 性别 in the box.
				Assert.Equal("性别", item2.Text);
				// A non-empty result shows that 重新统计 counted with the second grouping that was
				// chosen.
				Tests.system.Dialogs.Click(form, "btnQuery_Click");
				Assert.NotEqual(0, ((DataView)((etier.windows.ui.janus.JanusDataGrid)form.Controls.Find("dgMain", true)[0]).DataSource).Count);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// 人事统计分析: 联合查询 after a second department is checked and 分组二 (性别) too puts the counts on the rows of
		/// their own department.
		/// </summary>
		[Fact]
		public void LinkedQueryPutsCountsOnTheRowsOfTheirDepartment()
		{
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			string[] deptids = new string[2];
			for (int i = 0; i < 2; i++)
			{
				etier.business.bi.DepartmentBI dept = ABusinessFactory.BusinessFactory.DepartmentBI;
				// "BA"[i] names the first department made H43B and the second H43A.
				dept.DEPTNAME = "H43" + "BA"[i] + tag;
				dept.PARENTDEPTID = "1";
				Assert.True(dept.Insert());
				deptids[i] = dept.DEPTID;
				// Each department gets a t_privilege row under deptpositionid 'ra1'. Its id, H43
				// plus the index plus the tag, is matched by the cleanup pattern H43_ plus the
				// tag.
				Db.ExecNonQuery("insert into t_privilege(privilegeid,deptpositionid,deptid) values ('H43" + i + tag + "','ra1','" + deptids[i] + "')");
			}
			// H43B gets one employee and H43A gets two, so a count placed on the wrong
			// department's row would show 2 or 3 instead of 1.
			NewEmployee("H43" + tag + "a", deptids[0]);
			NewEmployee("H43" + tag + "b", deptids[1]);
			NewEmployee("H43" + tag + "c", deptids[1]);
			HumanResource.EmployeeAnalyseForm form = new HumanResource.EmployeeAnalyseForm();
			form.StaticsticsName = "员工信息统计";
			form.Show();
			try
			{
				HumanResource.common.PrivilegeDeptTreeView tree = (HumanResource.common.PrivilegeDeptTreeView)form.Controls.Find("treeDept", true)[0];
				System.Collections.Generic.Dictionary<string, System.Windows.Forms.TreeNode> nodes = new System.Collections.Generic.Dictionary<string, System.Windows.Forms.TreeNode>();
				Action<System.Windows.Forms.TreeNodeCollection> walk = null;
				// The walk collects every tree node at every depth under its department id, so
				// either department can be checked whatever level it sits at.
				walk = delegate (System.Windows.Forms.TreeNodeCollection list) { foreach (etier.windows.ui.DBTreeNode n in list) { nodes[n.IDValue] = n; walk(n.Nodes); } };
				walk(tree.Nodes);
				// the first query counts department H43B (the second one made) alone, by 部门
				nodes[deptids[0]].Checked = true;
				Tests.system.Dialogs.Click(form, "btnQuery_Click");
				// The view is taken once, after the first query. The asserts after 联合查询 read it
				// again, so the linked query is expected to fill this same view.
				DataView shown = (DataView)((etier.windows.ui.janus.JanusDataGrid)form.Controls.Find("dgMain", true)[0]).DataSource;
				// With only H43B checked and grouping by 部门, the result is one row.
				Assert.Equal(1, shown.Count);
				nodes[deptids[1]].Checked = true;
				((System.Windows.Forms.CheckBox)form.Controls.Find("chbItem2", true)[0]).Checked = true;
				System.Windows.Forms.ComboBox item2 = (System.Windows.Forms.ComboBox)form.Controls.Find("cmbItem2", true)[0];
				// 性别 is picked by its displayed text, whatever its position in the list.
				for (int i = 0; i < item2.Items.Count; i++)
					if (item2.GetItemText(item2.Items[i]) == "性别") item2.SelectedIndex = i;
				Tests.system.Dialogs.Click(form, "btnLinkQuery_Click");
				// The linked query keeps the single H43B row rather than adding one for the newly
				// checked department.
				Assert.Equal(1, shown.Count);
				Assert.Equal("H43B" + tag, shown[0][0]);
				// H43B's total is 1, its own employee. The two employees of H43A are not added to
				// it.
				Assert.Equal(1, shown[0]["总计"]);
			}
			finally
			{
				form.Close();
				// The LIKE on the tag removes all three employees, a, b and c.
				Db.ExecNonQuery("delete from t_employee where employeeno like 'H43" + tag + "%'");
				Db.ExecNonQuery("delete from t_privilege where privilegeid like 'H43_" + tag + "'");
				Db.ExecNonQuery("delete from u_department where deptid in ('" + deptids[0] + "','" + deptids[1] + "')");
				Db.ExecNonQuery("delete from u_parentdepts where deptid in ('" + deptids[0] + "','" + deptids[1] + "')");
			}
		}

		/// <summary>
		/// 删除员工 (EmployeeBI.DeleteByIDs for the selected rows) removes the employees from the list query.
		/// </summary>
		[Fact]
		public void DeletedEmployeesLeaveTheList()
		{
			string no = "H1" + DateTime.Now.Ticks.ToString().Substring(10);
			// Both employees share the tagged prefix, so one LIKE finds both before and after the
			// delete.
			string[] ids = { NewEmployee(no + "a", "1"), NewEmployee(no + "b", "1") };
			try
			{
				EmployeeBI bi = ABusinessFactory.BusinessFactory.EmployeeBI;
				// The condition is written against the alias a, so it names employeeno through the
				// alias.
				Assert.Equal(2, bi.QueryWithMultiDept("a.employeeno like '" + no + "%'").Count);
				Assert.True(bi.DeleteByIDs(ids));
				// After DeleteByIDs with both keys, the same query must find none.
				Assert.Equal(0, bi.QueryWithMultiDept("a.employeeno like '" + no + "%'").Count);
			}
			finally
			{
				Db.ExecNonQuery("delete from t_employee where employeeno like '" + no + "%'");
			}
		}

		/// <summary>
		/// A family member typed in FamilyMemberModifyForm with only the employee's 工号 gets that
		/// employee (the dialog's check), is saved, listed under the employee's department, edited and deleted.
		/// </summary>
		[Fact]
		public void FamilyMemberTypedWithTheEmployeeNumberIsListedEditedAndDeleted()
		{
			string no = "H7" + DateTime.Now.Ticks.ToString().Substring(10);
			string empid = NewEmployee(no, "1");
			try
			{
				FamilyMemberBI bi = ABusinessFactory.BusinessFactory.CreateFamilyMemberBI();
				string error = null;
				bi.FireBusinessError += (s, e) => error = e.ErrMsg;
				// 1=0 returns an empty view with the family-member columns, used to enter a row.
				DataView dv = bi.QueryByCondition("1=0");
				DataRowView row = dv.AddNew();
				// Only the employee number and the member's name are set. The employee id must be
				// filled in by the dialog's check.
				row["employeeno"] = no;
				row["membername"] = "李四";
				row.EndEdit();
				using (HumanResource.FamilyMemberModifyForm form = new HumanResource.FamilyMemberModifyForm())
				{
					// CheckEmployee is a private method of the RecordModifyForm base, invoked by
					// reflection on the row. It must return true for a number that belongs to an
					// employee.
					Assert.True((bool)typeof(HumanResource.common.RecordModifyForm)
						.GetMethod("CheckEmployee", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { row }));
				}
				// The row is inserted with whatever the check filled in.
				Assert.True(bi.InsertRows(dv), error);
				// The listing must show the member under the employee's department, here the root.
				DataView list = bi.QueryByCondition("deptid='1' and employeeno='" + no + "'");
				Assert.Equal("李四", Assert.Single(list.Table.Select())["membername"]);
				list[0]["workplace"] = "机械厂";
				// UpdateRows saves the changed workplace on the listed row.
				Assert.True(bi.UpdateRows(list), error);
				// The read-back is keyed by employeeid. Finding the row this way shows the check
				// attached the member to the right employee.
				Assert.Equal("机械厂", Db.QueryOneRecord("select workplace from t_familymember where employeeid='" + empid + "'")[0]);
				// The key comes from the listed row, and Delete removes by IDValue.
				bi.IDValue = list[0]["familymemberid"].ToString();
				Assert.True(bi.Delete(), error);
				Assert.Equal(0, bi.QueryByCondition("employeeno='" + no + "'").Count);
			}
			finally
			{
				Db.ExecNonQuery("delete from t_familymember where employeeid='" + empid + "'");
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
			}
		}

		/// <summary>
		/// A work experience row changed in WorkExperienceModifyForm (its row through UpdateRows) keeps the
		/// changed values, not the ones it was loaded with, and the value typed in its custom column (自定义列).
		/// </summary>
		[Fact]
		public void EditedWorkExperienceIsSavedWithTheNewValues()
		{
			string no = "H9" + DateTime.Now.Ticks.ToString().Substring(10);
			string empid = NewEmployee(no, "1");
			string name = "H9列" + DateTime.Now.Ticks.ToString().Substring(12);
			CustomerColumnBI cust = new WorkexperienceCustomerColumnBO();
			// The custom column is added before the try, and dropped in finally with the rest.
			Assert.True(cust.ADDColumn(name, "字符串类型", null));
			try
			{
				WorkExperienceBI bi = ABusinessFactory.BusinessFactory.WorkExperienceBI;
				string error = null;
				bi.FireBusinessError += (s, e) => error = e.ErrMsg;
				// 1=0 gives an empty view with the work-experience columns for the new row.
				DataView dv = bi.QueryByCondition("1=0");
				DataRowView row = dv.AddNew();
				row["employeeid"] = empid;
				row["company"] = "甲公司";
				row.EndEdit();
				Assert.True(bi.InsertRows(dv), error);
				// The employee's listing must hold the single inserted row with the company that
				// was entered.
				DataView list = bi.QueryByCondition("employeeno='" + no + "'");
				Assert.Equal("甲公司", Assert.Single(list.Table.Select())["company"]);
				list[0]["reason"] = "合同到期";
				// Only the reason is changed. The company must survive the update.
				Assert.True(bi.UpdateRows(list), error);
				// Both the original company and the changed reason must be stored.
				Assert.Equal(new object[] { "甲公司", "合同到期" }, Db.QueryOneRecord("select company,reason from t_workexperience where employeeid='" + empid + "'"));
				string id = list[0]["workexperienceid"].ToString();
				using (HumanResource.WorkExperienceModifyForm form = new HumanResource.WorkExperienceModifyForm())
				{
					form.IDValue = id;
					form.Show();
					// The form builds a text box named txt followed by the custom column's name.
					// Typing there enters the column's value.
					form.Controls.Find("txt" + name, true)[0].Text = "项目经理";
					// Saving must raise exactly the success message.
					Assert.Equal(new string[] { "保存成功！" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray());
				}
				// The custom-column row shares its key with the work-experience row, so it is read
				// by that id.
				Assert.Equal("项目经理", Db.QueryOneRecord("select [" + name + "] from t_customercolumn_workexperience where customercolumn_workexperienceid='" + id + "'")[0]);
			}
			finally
			{
				cust.DeleteColumn(name);
				// Custom rows are removed through a subquery on the employee's work experiences.
				// This has to run before those rows are deleted.
				Db.ExecNonQuery("delete from t_customercolumn_workexperience where customercolumn_workexperienceid in (select workexperienceid from t_workexperience where employeeid='" + empid + "')");
				Db.ExecNonQuery("delete from t_workexperience where employeeid='" + empid + "'");
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
			}
		}

		/// <summary>
		/// 详细信息 (EmployeeInfoModifyForm) of an employee whose 员工类型 调动管理 wrote opens without an error; its
		/// 员工类型 box lists that kind's types, the one picked is saved, and no type without a kind is left.
		/// </summary>
		[Fact]
		public void EmployeeTypeBoxListsItsKindAndSavesTheTypePicked()
		{
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			string no = "H1" + DateTime.Now.Ticks.ToString().Substring(10);
			string empid = NewEmployee(no, "1");
			// The type is written directly into the employee row, the way a transfer leaves it,
			// before the details form loads the record.
			Db.ExecNonQuery("update t_employee set employeetype='合同工' where employeeid='" + empid + "'");
			HumanResource.EmployeeInfoModifyForm form = new HumanResource.EmployeeInfoModifyForm();
			try
			{
				// The key and the edit flag are set before Show, which must raise no message box
				// while loading.
				form.employeeId = empid;
				form.IsEdit = true;
				Assert.Empty(Tests.system.Dialogs.Answer(() => form.Show()));
				// The type combo is a cboCategory nested inside the typEmployeeType control.
				System.Windows.Forms.ComboBox box = (System.Windows.Forms.ComboBox)form.Controls.Find("typEmployeeType", true)[0].Controls.Find("cboCategory", true)[0];
				// 临时工 is picked by exact text. FindStringExact returns -1 when it is missing,
				// which leaves nothing selected.
				box.SelectedIndex = box.FindStringExact("临时工");
				Assert.Equal(new string[] { "保存成功，是否关闭？" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray());
				// The employee row must hold the picked type.
				Assert.Equal("临时工", Db.QueryOneRecord("select employeetype from t_employee where employeeid='" + empid + "'")[0]);
				// No type row may be left without a kind after the form has loaded and saved.
				Assert.Equal(0L, Convert.ToInt64(Db.QueryOneRecord("select count(*) from u_type where kindid is null or kindid=''")[0]));
			}
			finally
			{
				form.Close();
				// The 合同工 type and any kindless type rows are removed together with the employee.
				Db.ExecNonQuery("delete from u_type where typename='合同工' or kindid is null or kindid=''");
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
			}
		}

		/// <summary>
		/// 员工合同 (ContractMainUI, 有效合同 ticked) draws the row of a contract whose end date has come in red; a contract
		/// still running keeps the grid's colour.
		/// </summary>
		[Fact]
		public void EndedContractRowIsDrawnRed()
		{
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			string no = "H14" + DateTime.Now.Ticks.ToString().Substring(10), empid = NewEmployee(no, "1");
			// Two contracts for the same employee, one with an end date already past and one far
			// ahead. Their ids end in a and b.
			Db.ExecNonQuery("insert into t_contract(contractid,employeeid,contractname,enddate) values ('" + no + "a','" + empid + "','" + no + "','2020-01-31'),('" + no + "b','" + empid + "','" + no + "','2099-12-31')");
			HumanResource.ContractMainUI form = new HumanResource.ContractMainUI();
			try
			{
				// Any message box raised while the form opens is closed, so Show returns.
				Tests.system.Dialogs.Answer(form.Show, f => f.Close());
				System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
				((System.Windows.Forms.TreeView)typeof(HumanResource.ContractMainUI).GetField("treeDept", flags).GetValue(form)).Nodes[0].Checked = true;
				Tests.system.Dialogs.Click(form, "btnQuery_Click");
				Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)form.Controls.Find("dgMain", true)[0];
				// The selection is cleared, so its highlight does not cover the row colours being
				// sampled.
				grid.ClearSelection();
				System.Drawing.Bitmap shown = new System.Drawing.Bitmap(grid.Width, grid.Height);
				// The grid is drawn into a bitmap once, and both rows are sampled from that same
				// picture.
				grid.DrawToBitmap(shown, new System.Drawing.Rectangle(0, 0, grid.Width, grid.Height));
				Func<string, int> colour = id =>
				{
					// The row index is found by contract id in the grid's data rows. The end-date
					// cell's rectangle for that row gives where to sample.
					int i = Array.FindIndex(grid.GetDataRows(), r => r.Cells["contractid"].Value.ToString() == id);
					System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns["enddate"].Index, i, true);
					// The pixel sits three points inside the cell's bottom-right corner, clear of
					// the grid lines and mostly clear of the text.
					return shown.GetPixel(cell.Right - 3, cell.Bottom - 3).ToArgb();
				};
				// The contract whose end date has passed must be drawn in red, and the running one
				// in any other colour.
				Assert.Equal(System.Drawing.Color.Red.ToArgb(), colour(no + "a"));
				Assert.NotEqual(System.Drawing.Color.Red.ToArgb(), colour(no + "b"));
			}
			finally
			{
				form.Close();
				Db.ExecNonQuery("delete from t_contract where employeeid='" + empid + "'");
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
			}
		}

		/// <summary>
		/// 部门结构信息 (DeptPositionModifyForm): a position added with the same grade as the one saved before it gets
		/// that grade's salary levels too.
		/// </summary>
		[Fact]
		public void PositionAddedWithTheGradeOfThePreviousOneGetsItsSalaryLevels()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			etier.business.bi.DepartmentBI dept = ABusinessFactory.BusinessFactory.DepartmentBI;
			dept.DEPTNAME = "H13部门" + tag;
			dept.PARENTDEPTID = "1";
			Assert.True(dept.Insert());
			// The grade spans salary levels 901 to 902. Each level gets its own reference row with
			// a salary, so each position given this grade should get two salary levels.
			Db.ExecNonQuery("insert into t_positionlevel(positionlevelid,positionlevelname,bottomsalarylevel,topsalarylevel) values ('h13" + tag + "','H13岗级" + tag + "','901','902')");
			Db.ExecNonQuery("insert into t_salarylevelref(salarylevelrefid,salarylevel,salary) values ('h13a" + tag + "','901','1000'),('h13b" + tag + "','902','1100')");
			HumanResource.DeptPositionModifyForm form = new HumanResource.DeptPositionModifyForm();
			form.DeptID = dept.DEPTID;
			form.Show();
			try
			{
				System.Windows.Forms.ComboBox post = (System.Windows.Forms.ComboBox)form.Controls.Find("cboPost", true)[0];
				System.Windows.Forms.ComboBox grade = (System.Windows.Forms.ComboBox)form.Controls.Find("cmbPositionLevel", true)[0];
				// Positions 0 and 1 are added in turn, both with the same grade.
				for (int i = 0; i < 2; i++)
				{
					Tests.system.Dialogs.Click(form, "butnewadd_Click");
					post.SelectedIndex = i;
					// The grade is set by value, the new t_positionlevel id.
					grade.SelectedValue = "h13" + tag;
					Assert.Equal(new string[] { "更新成功!" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butSave_Click")).ToArray());
				}
				// The left join counts salary levels per position of the department. Both
				// positions must have 2: levels 901 and 902, for the second as for the first.
				Assert.Equal(new object[] { 2L, 2L }, Array.ConvertAll(Db.QueryDataView("select p.deptpositionid,count(l.salarylevelid) from t_deptposition p left join t_salarylevel l on l.deptpositionid=p.deptpositionid where p.deptid='" + dept.DEPTID + "' group by p.deptpositionid", "t").Table.Select(), r => (object)Convert.ToInt64(r[1])));
			}
			finally
			{
				form.Close();
				// Salary levels are deleted through the department's positions, before those
				// positions are removed.
				Db.ExecNonQuery("delete from t_salarylevel where deptpositionid in (select deptpositionid from t_deptposition where deptid='" + dept.DEPTID + "')");
				Db.ExecNonQuery("delete from t_deptposition where deptid='" + dept.DEPTID + "'");
				Db.ExecNonQuery("delete from u_department where deptid='" + dept.DEPTID + "'");
				Db.ExecNonQuery("delete from u_parentdepts where deptid='" + dept.DEPTID + "'");
				Db.ExecNonQuery("delete from t_positionlevel where positionlevelid='h13" + tag + "'");
				Db.ExecNonQuery("delete from t_salarylevelref where salarylevelrefid like 'h13_" + tag + "'");
			}
		}

		/// <summary>
		/// 人事分析表 (HistoryReportForm, 选择日期, no level chosen): a hire on the first day of the range is among the
		/// department's 入职人数, as the detail grid lists it, so 期初 plus 入职 gives 期末.
		/// </summary>
		[Fact]
		public void HireOnTheFirstDayOfTheRangeIsCountedInTheDepartmentsHistoryReport()
		{
			etier.business.bi.DepartmentBI dept = ABusinessFactory.BusinessFactory.DepartmentBI;
			dept.DEPTNAME = "H15部门" + DateTime.Now.Ticks.ToString().Substring(10);
			dept.PARENTDEPTID = "1";
			Assert.True(dept.Insert());
			string empid = NewEmployee("H15" + DateTime.Now.Ticks.ToString().Substring(10), dept.DEPTID);
			try
			{
				// The hire date is set to the first day of the range queried below.
				Db.ExecNonQuery("update t_employee set startdate='2026-03-01' where employeeid='" + empid + "'");
				// The last argument, -1, is passed when no level is chosen. The range starts on
				// the hire day.
				DataView dv = ABusinessFactory.BusinessFactory.EmployeeBI.QueryHistoryReport("(deptid='" + dept.DEPTID + "')", "选择日期", "2026-03-01", "2026-12-14", -1);
				DataRow row = Assert.Single(dv.Table.Select("deptid='" + dept.DEPTID + "'"));
				// The row must read 0 at the start, 1 hired and 1 at the end, so 0 + 1 gives 1.
				Assert.Equal(new object[] { 0L, 1L, 1L }, new[] { "期初人数", "入职人数", "期末人数" }.Select(c => (object)Convert.ToInt64(row[c])).ToArray());
			}
			finally
			{
				Db.ExecNonQuery("delete from t_employee where employeeid='" + empid + "'");
				Db.ExecNonQuery("delete from u_department where deptid='" + dept.DEPTID + "'");
				Db.ExecNonQuery("delete from u_parentdepts where deptid='" + dept.DEPTID + "'");
			}
		}

		/// <summary>
		/// A department change (t_deptchange, read by the 历史分析 screen) saved through Update under a number that has
		/// no row yet is inserted under that number.
		/// </summary>
		[Fact]
		public void DeptChangeUpdatedUnderANumberNotYetSavedIsInserted()
		{
			string id = "H3D" + DateTime.Now.Ticks.ToString().Substring(10);
			DeptChangeBI bi = ABusinessFactory.BusinessFactory.CreateDeptChangeBI();
			string error = null;
			bi.FireBusinessError += (s, e) => error = e.ErrMsg;
			// The id is new, so Update has no row to change and must insert one under this id.
			bi.DEPTCHANGEID = id;
			bi.CHANGEDATE = "2026-12-01";
			bi.CHANGETYPE = "撤销";
			bi.DEPTNAME = "H3部门";
			try
			{
				Assert.True(bi.Update(), error);
				object[] row = Db.QueryOneRecord("select changetype,deptname from t_deptchange where deptchangeid='" + id + "'");
				// The inserted row must carry the type and name that were set before Update.
				Assert.Equal(new object[] { "撤销", "H3部门" }, row);
			}
			finally
			{
				Db.ExecNonQuery("delete from t_deptchange where deptchangeid='" + id + "'");
			}
		}

		/// <summary>
		/// A yearly reminder on a lunar date (阴历生日, dates kept in the solar calendar) dismissed with CancelAlert comes
		/// again on the same lunar day of the next year: 2010-03-05 is 正月二十, which in 2011 is 2011-02-22.
		/// </summary>
		[Fact]
		public void CancelledYearlyLunarReminderComesAgainOnTheSameLunarDayNextYear()
		{
			string no = "H3R" + DateTime.Now.Ticks.ToString().Substring(10);
			ReminderBO bo = new ReminderBO();
			string error = null;
			bo.FireBusinessError += (s, e) => error = e.ErrMsg;
			bo.REMINDERNAME = "职员阴历生日";
			bo.REMINDERTYPE = "员工生日提醒";
			bo.ASSOCIATEDID = no;
			bo.USERID = "admin";
			// The end date is one day after the reminder date, and the alert date is three days
			// before it.
			bo.REMINDERDATE = "2010-03-05";
			bo.ENDDATE = "2010-03-06";
			bo.ALERTDATE = "2010-03-02";
			bo.REPEATTYPE = "每年";
			bo.ISALERT = "是";
			bo.ISLUNARDATE = "是";
			try
			{
				Assert.True(bo.Insert(), error);
				// A fresh object with only the reminder id set performs the cancel, so CancelAlert
				// works from the stored row.
				ReminderBO cancel = new ReminderBO();
				cancel.FireBusinessError += (s, e) => error = e.ErrMsg;
				cancel.REMINDERID = bo.REMINDERID;
				Assert.True(cancel.CancelAlert(), error);
				// The query picks the row of this reminder that is still alerting. The test
				// expects it to carry the next year's dates.
				object[] next = Db.QueryOneRecord("select reminderdate,enddate,alertdate from t_reminder where associatedid='" + no + "' and isalert='是'");
				// The next occurrence keeps the same offsets: the end one day after the reminder
				// date, and the alert three days before it.
				Assert.Equal(new object[] { "2011-02-22", "2011-02-23", "2011-02-19" }, next);
			}
			finally
			{
				// Both the cancelled row and the next year's row share the associated id, so one
				// delete removes them.
				Db.ExecNonQuery("delete from t_reminder where associatedid='" + no + "'");
			}
		}
	}
}
