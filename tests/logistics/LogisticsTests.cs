using System;
using System.Data;
using System.IO;
using etier.db;
using etier.util.system;
using humanresource.business;
using humanresource.business.bi;
using Xunit;

namespace Tests.logistics
{
	/// <summary>
	/// Logistics, training, recruitment and document jobs (D1..D4, T1..T3, R1, O1..O4) through the
	/// business classes their screens join, against hrdb.
	/// </summary>
	public class LogisticsTests
	{
		private static readonly string Tag = DateTime.Now.Ticks.ToString().Substring(8);
		private static int rooms;

		public LogisticsTests()
		{
			GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
			Assert.True(HumanResource.Program.InitConnection());
		}

		private static object Scalar(string sql)
		{
			object[] row = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
			return row == null ? null : row[0];
		}

		private static string NewEmployee(string no)
		{
			EmployeeBI bi = ABusinessFactory.BusinessFactory.EmployeeBI;
			bi.DEPTID = "1";
			bi.EMPLOYEENO = no;
			bi.EMPLOYEENAME = "住宿" + no;
			Assert.True(bi.Insert());
			return bi.EMPLOYEEID;
		}

		/// <summary>A dormitory with one room of two beds, as DormitoryConfigForm and RoomConfigForm save them.</summary>
		private static string[] NewRoomWithBeds(out string roomid, out string dormname, out string roomno)
		{
			roomno = "R" + Tag + (++rooms);
			DormitoryBI dorm = ABusinessFactory.BusinessFactory.DormitoryBI;
			dormname = "楼" + roomno;
			dorm.DORMITORYNAME = dormname;
			dorm.DORMITORYADDRESS = "一路";
			Assert.True(dorm.Update());
			RoomBI room = ABusinessFactory.BusinessFactory.RoomBI;
			room.ROOMNO = roomno;
			room.DORMITORYID = dorm.DORMITORYID;
			room.BEDNUMBER = "2";
			room.DEPTID = "1";
			Assert.True(room.Update());
			roomid = room.ROOMID;
			string[] beds = new string[2];
			for (int i = 0; i < 2; i++)
			{
				BedBI bed = ABusinessFactory.BusinessFactory.BedBI;
				bed.BEDNO = (i + 1) + "号床";
				bed.ROOMID = roomid;
				Assert.True(bed.Insert());
				beds[i] = bed.BEDID;
			}
			return beds;
		}

		private static bool MoveIn(string bedid, string empid, string date)
		{
			LodgingBI lodging = ABusinessFactory.BusinessFactory.LodgingBI;
			lodging.BEDID = bedid;
			lodging.EMPLOYEEID = empid;
			lodging.STARTDATE = date;
			return lodging.MoveIn(true);
		}

		/// <summary>
		/// D1-D3: beds of a room are counted, an employee lodged in one (SetBedEmployee) and moved out (SetBedFrom 搬出)
		/// leaves a lodging history row; LodgingStatForm counts the lodger.
		/// </summary>
		[Fact]
		public void EmployeeIsLodgedCountedAndMovedOutIntoHistory()
		{
			string roomid, dormname, roomno;
			string[] beds = NewRoomWithBeds(out roomid, out dormname, out roomno);
			string emp = NewEmployee("D2" + Tag);
			Assert.True(MoveIn(beds[0], emp, "2026-11-02"));

			RoomBI room = ABusinessFactory.BusinessFactory.RoomBI;
			room.ROOMID = roomid;
			Assert.Equal(2, room.GetBedCount());
			Assert.Equal(1, room.GetEmployeeCount());
			DataView stat = ABusinessFactory.BusinessFactory.LodgingBI.GetLodgingStatByCondition("宿舍名称='" + dormname + "'");
			Assert.Equal("1", stat[0]["住宿人数"].ToString());

			LodgingBI lodging = ABusinessFactory.BusinessFactory.LodgingBI;
			lodging.BEDID = beds[0];
			Assert.True(lodging.MoveOut("2026-11-20", "离职"));
			Assert.Equal("", Scalar("select ifnull(employeeid,'') from t_bed where bedid='" + beds[0] + "'").ToString());
			DataView history = ABusinessFactory.BusinessFactory.LodginghistoryBI.QueryByCondition("employeeid='" + emp + "'");
			Assert.Equal(1, history.Count);
			Assert.Equal("2026-11-20", history[0]["enddate"].ToString());
			Assert.Equal(dormname, history[0]["dormitoryname"].ToString());
		}

		/// <summary>D2 rule: a bed that is taken refuses a second employee; moving to another bed leaves the first one (换床位).</summary>
		[Fact]
		public void TakenBedRefusesAndChangingBedMovesOutOfTheOldOne()
		{
			string roomid, dormname, roomno;
			string[] beds = NewRoomWithBeds(out roomid, out dormname, out roomno);
			string a = NewEmployee("DA" + Tag), b = NewEmployee("DB" + Tag);
			Assert.True(MoveIn(beds[0], a, "2026-11-01"));
			Assert.False(MoveIn(beds[0], b, "2026-11-01"));
			Assert.True(MoveIn(beds[1], a, "2026-11-10"));
			Assert.Equal("", Scalar("select ifnull(employeeid,'') from t_bed where bedid='" + beds[0] + "'").ToString());
			Assert.Equal("换床位", Scalar("select description from t_lodginghistory where employeeid='" + a + "'"));
		}

		/// <summary>D4: room fees entered for a month (RoomFeesEditForm) are charged to the lodgers (员工扣款) and taken back (撤销扣款).</summary>
		[Fact]
		public void RoomFeesAreChargedToTheLodgersOfTheRoom()
		{
			string roomid, dormname, roomno;
			string[] beds = NewRoomWithBeds(out roomid, out dormname, out roomno);
			string emp = NewEmployee("D4" + Tag);
			Assert.True(MoveIn(beds[0], emp, "2026-10-01"));
			RoomFeesBI fees = ABusinessFactory.BusinessFactory.CreateRoomFeesBI();
			fees.ROOMID = roomid;
			fees.ROOMFEESMONTH = "2026-10";
			fees.WATERFEES = "30";
			fees.ELECFEES = "100";
			fees.MANAGEFEES = "0";
			Assert.True(fees.Insert());
			string id = fees.ROOMFEESID;
			Assert.True(fees.Account(id, roomno, dormname));
			Assert.Equal("是", Scalar("select iscounted from t_roomfees where roomfeesid='" + id + "'"));
			Assert.Equal(100m, Convert.ToDecimal(Scalar("select elecfees from t_employeefees where employeeid='" + emp + "' and employeefeesmonth='2026-10'")));
			Assert.True(fees.Disaccount(id, roomno, dormname));
			Assert.Equal(0m, Convert.ToDecimal(Scalar("select elecfees from t_employeefees where employeeid='" + emp + "' and employeefeesmonth='2026-10'")));
		}

		/// <summary>
		/// T1-T3: a course with its teacher, a plan executed for two employees (TrainingPlanExecuteDetailForm.btnOK_Click: the
		/// fee sum goes to the plan) and the employees' training records read back (TrainingMainUI).
		/// </summary>
		[Fact]
		public void TrainingPlanIsExecutedIntoTheEmployeesTrainingRecords()
		{
			TrainingPlanBI plan = ABusinessFactory.BusinessFactory.CreateTrainingPlanBI();
			plan.COURSENAME = "安全" + Tag;
			plan.STARTDATE = "2026-12-14";
			Assert.True(plan.Insert());
			TrainingBI training = ABusinessFactory.BusinessFactory.TrainingBI;
			DataView dv = training.QueryByCondition("trainingplanid='" + plan.TRAININGPLANID + "'");
			string[] emps = { NewEmployee("T1" + Tag), NewEmployee("T2" + Tag) };
			for (int i = 0; i < 2; i++)
			{
				DataRowView row = dv.AddNew();
				row["trainingplanid"] = plan.TRAININGPLANID;
				row["employeeid"] = emps[i];
				row["coursename"] = plan.COURSENAME;
				row["trainingfees"] = 100 * (i + 1);
				row["result"] = "9" + i;
				row.EndEdit();
			}
			plan.TRANINGFEES = dv.Table.Compute("sum(trainingfees)", null).ToString();
			Assert.True(plan.Update());
			Assert.True(training.UpdateRows(dv));
			Assert.Equal(300m, Convert.ToDecimal(Scalar("select traningfees from t_trainingplan where trainingplanid='" + plan.TRAININGPLANID + "'")));
			DataView records = training.QueryByCondition("employeeid='" + emps[1] + "'");
			Assert.Equal(1, records.Count);
			Assert.Equal("91", records[0]["result"].ToString());
		}

		/// <summary>R1: a recruitment list row written through UpdateRows (its column `character` is a reserved word) and queried.</summary>
		[Fact]
		public void RecruitmentListIsSavedAndQueried()
		{
			global::hr.business.bi.RecruitListBI list = ABusinessFactory.BusinessFactory.CreateRecruitListBI();
			DataView dv = list.QueryByCondition("1=2");
			DataRowView row = dv.AddNew();
			row["recruitcount"] = "2";
			row["recruitreason"] = "扩编" + Tag;
			row["character"] = "开朗";
			row.EndEdit();
			Assert.True(list.UpdateRows(dv));
			DataView back = list.QueryByCondition("recruitreason='扩编" + Tag + "'");
			Assert.Equal(1, back.Count);
			Assert.Equal("开朗", back[0]["character"].ToString());
		}

		/// <summary>O1/O2: a document's attached file is stored in the database and opened again into the temp folder.</summary>
		[Fact]
		public void AttachedFileIsStoredAndOpenedAgain()
		{
			string file = Path.Combine(Path.GetTempPath(), "合同" + Tag + ".txt");
			File.WriteAllText(file, "附件内容 " + Tag);
			DocumentBI doc = ABusinessFactory.BusinessFactory.DocumentBI;
			doc.DOCUMENTNAME = "合同" + Tag;
			doc.DOCUMENTTYPE = "合同";
			doc.DOCUMENTID = "";
			Assert.True(doc.Update());
			Assert.True(doc.UpdateFromFile(file));
			Assert.Equal(Path.GetFileName(file), Scalar("select filename from t_document where documentid='" + doc.DOCUMENTID + "'"));
			File.Delete(file);
			string opened = doc.OpenFile();
			Assert.Equal(Path.Combine(ABusinessParams.BusinessParams.TempDirectory, Path.GetFileName(file)), opened);
			Assert.Equal("附件内容 " + Tag, File.ReadAllText(opened));
		}

		/// <summary>O1/O2 error path: opening a document that has no id reports the error and gives no file.</summary>
		[Fact]
		public void OpeningADocumentWithoutIdGivesNoFile()
		{
			DocumentBI doc = ABusinessFactory.BusinessFactory.DocumentBI;
			string error = null;
			doc.FireBusinessError += (s, e) => error = e.ErrMsg;
			doc.DOCUMENTID = "";
			Assert.Null(doc.OpenFile());
			Assert.Equal("没有设定文档编号！", error);
		}

		/// <summary>
		/// O3: goods lent on an audited borrow bill leave the store (RecBorrowMainUI 审核) and come back when the line is
		/// returned (ResReturnForm).
		/// </summary>
		[Fact]
		public void LentGoodsLeaveTheStoreAndComeBackOnReturn()
		{
			ResBI res = ABusinessFactory.BusinessFactory.CreateResBI();
			res.RESNAME = "笔记本" + Tag;
			res.QUANTITY = "10";
			Assert.True(res.Insert());
			BorrowBI borrow = ABusinessFactory.BusinessFactory.BorrowBI;
			borrow.EMPLOYEEID = NewEmployee("O3" + Tag);
			borrow.BORROWDATE = "2026-12-01";
			Assert.True(borrow.Insert());
			BorrowDetailBI detail = ABusinessFactory.BusinessFactory.BorrowDetailBI;
			detail.BORROWID = borrow.BORROWID;
			detail.RESID = res.RESID;
			detail.AMOUNT = "3";
			detail.NEEDRETURN = "是";
			Assert.True(detail.Insert());
			Assert.True(borrow.Audit("admin"));
			Assert.Equal(7m, Convert.ToDecimal(Scalar("select quantity from t_res where resid='" + res.RESID + "'")));

			// 归还 as RecBorrowMainUI opens it: first with no box ticked, then with the line's 是否归还 ticked
			HumanResource.ResReturnForm form = new HumanResource.ResReturnForm();
			form.IsAudit = true;
			form.Strwhere = "borrowid='" + borrow.BORROWID + "' and needreturn='是' and (hasreturn is null or hasreturn<>'是')";
			form.Show();
			System.Windows.Forms.DataGrid grid = (System.Windows.Forms.DataGrid)form.Controls.Find("dgDetails", true)[0];
			Assert.Equal(new string[] { "物品归还失败，没有选中要归还的物品!" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butOK_Click")).ToArray());
			// the first click makes the box's cell current; in Mono's grid an empty box is then unticked, then ticked
			for (int i = 0; i < 3; i++)
				Tests.system.Dialogs.ClickGrid(grid, 0, 3);
			form.Controls.Find("butOK", true)[0].Focus();
			System.Windows.Forms.Application.DoEvents();
			Assert.Equal(new string[] { "物品归还成功!" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butOK_Click")).ToArray());
			Assert.Equal("是", Scalar("select hasreturn from t_borrowdetail where borrowid='" + borrow.BORROWID + "'"));
			Assert.Equal(10m, Convert.ToDecimal(Scalar("select quantity from t_res where resid='" + res.RESID + "'")));
		}

		/// <summary>
		/// O3: 物资管理 (JanusUpdateForm over the goods): its buttons stand on the form, goods typed into the new row are
		/// saved, and a new row deleted again is not.
		/// </summary>
		[Fact]
		public void GoodsTypedIntoTheNewRowAreSavedAndADeletedNewRowIsNot()
		{
			HumanResource.JanusUpdateForm form = new HumanResource.JanusUpdateForm();
			form.BusinessInterface = ABusinessFactory.BusinessFactory.CreateResBI();
			form.Show();
			System.Windows.Forms.Control save = (System.Windows.Forms.Control)form.GetType().GetField("btnSave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
			Assert.True(form.ClientRectangle.Contains(form.RectangleToClient(save.RectangleToScreen(save.ClientRectangle))));
			Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)form.Controls.Find("dgMain", true)[0];
			grid.Focus();
			foreach (string name in new string[] { "订书机" + Tag, "胶水" + Tag, "剪刀" + Tag })
			{
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["resname"];
				grid.BeginEdit(true);
				grid.EditingControl.Text = name;
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["units"];
				System.Windows.Forms.Application.DoEvents();
			}
			// the last one is deleted again (Delete on its row)
			grid.CurrentCell = grid.Rows[grid.NewRowIndex - 1].Cells["resname"];
			grid.Rows[grid.NewRowIndex - 1].Selected = true;
			typeof(System.Windows.Forms.DataGridView).GetMethod("ProcessDeleteKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(grid, new object[] { System.Windows.Forms.Keys.Delete });
			System.Windows.Forms.Application.DoEvents();
			Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click"));
			form.Close();
			try
			{
				Assert.Equal(2L, Convert.ToInt64(Scalar("select count(*) from t_res where resname in ('订书机" + Tag + "','胶水" + Tag + "')")));
				Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from t_res where resname='剪刀" + Tag + "'")));
			}
			finally
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_res where resname like '%" + Tag + "'");
			}
		}

		/// <summary>O4: a product and a work procedure (ProductModifyForm, WorkProcedureForm) joined with a piece price.</summary>
		[Fact]
		public void ProductAndItsWorkProcedureAreSavedAndJoined()
		{
			ProductBI product = ABusinessFactory.BusinessFactory.ProductBI;
			product.PRODUCTID = "";
			product.PRODUCTCODE = "P" + Tag;
			product.PRODUCTNAME = "齿轮" + Tag;
			Assert.True(product.Update());
			WorkProcedureBI procedure = ABusinessFactory.BusinessFactory.WorkProcedureBI;
			procedure.WORKPROCEDUREID = "";
			procedure.WORKPROCEDURENO = "W" + Tag;
			procedure.WORKPROCEDURENAME = "车削" + Tag;
			Assert.True(procedure.Update());
			ProductProcedureBI link = ABusinessFactory.BusinessFactory.ProductProcedureBI;
			link.PRODUCTID = product.PRODUCTID;
			link.WORKPROCEDUREID = procedure.WORKPROCEDUREID;
			link.PRICE = "1.5";
			Assert.True(link.Insert());
			Assert.Equal("车削" + Tag, Scalar("select w.workprocedurename from t_productprocedure pp join t_workprocedure w on w.workprocedureid=pp.workprocedureid where pp.productid='" + product.PRODUCTID + "'"));
		}
	}
}
