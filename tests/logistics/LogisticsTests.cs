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
	/// Logistics, training, recruitment and document jobs through the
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
			bi.HASSALARY = "是";
			Assert.True(bi.Insert());
			return bi.EMPLOYEEID;
		}

		private static void Type(System.Windows.Forms.Form form, string field, string text)
		{
			System.Windows.Forms.Control box = (System.Windows.Forms.Control)form.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
			box.Text = text;
			foreach (System.Windows.Forms.Binding binding in box.DataBindings)
				binding.WriteValue();
		}

		/// <summary>RoomConfigForm of a dormitory, shown, with 新增 pressed.</summary>
		private static HumanResource.RoomConfigForm NewRoomForm(string dormid, string dormname)
		{
			HumanResource.RoomConfigForm form = new HumanResource.RoomConfigForm();
			form.DormitoryID = dormid;
			form.DormitoryName = dormname;
			form.Show();
			Tests.system.Dialogs.Click(form, "butnewadd_Click");
			return form;
		}

		private static string[] Save(HumanResource.RoomConfigForm form)
		{
			return Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butSave_Click")).ToArray();
		}

		/// <summary>A dormitory with one room of two beds, as DormitoryConfigForm and RoomConfigForm (新增, number and bed count typed, 保存) save them.</summary>
		private static string[] NewRoomWithBeds(out string roomid, out string dormname, out string roomno)
		{
			roomno = "R" + Tag + (++rooms);
			DormitoryBI dorm = ABusinessFactory.BusinessFactory.DormitoryBI;
			dormname = "楼" + roomno;
			dorm.DORMITORYNAME = dormname;
			dorm.DORMITORYADDRESS = "一路";
			Assert.True(dorm.Update());
			HumanResource.RoomConfigForm form = NewRoomForm(dorm.DORMITORYID, dormname);
			Type(form, "txtbednumber", "2");
			Type(form, "txtRoomNo", roomno);
			Assert.Equal(new[] { "更新成功!" }, Save(form));
			form.Close();
			roomid = Scalar("select roomid from t_room where roomno='" + roomno + "'").ToString();
			Assert.Equal("2", Scalar("select bednumber from t_room where roomid='" + roomid + "'"));
			DataView beds = ABusinessFactory.BusinessFactory.BedBI.QueryByCondition("roomid='" + roomid + "'");
			beds.Sort = "bedno";
			Assert.Equal(2, beds.Count);
			return new[] { beds[0]["bedid"].ToString(), beds[1]["bedid"].ToString() };
		}

		/// <summary>The employees 员工宿舍配置 (DormitoryEmployeeForm) lists on opening as having no lodging.</summary>
		private static DataView NotLodged()
		{
			DataView listed = null;
			HumanResource.DormitoryEmployeeForm form = new HumanResource.DormitoryEmployeeForm();
			Tests.system.Dialogs.Answer(() => form.Show(), delegate (System.Windows.Forms.Form f)
			{
				listed = ((HumanResource.common.QueryResultForm)f).DataSource;
				f.Close();
			});
			form.Close();
			return listed;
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
		/// Beds of a room are counted; an employee whom 员工宿舍配置 lists as not lodged while beds are free is lodged
		/// in one (SetBedEmployee), is no longer listed, and moved out (SetBedFrom 搬出) leaves a lodging history row;
		/// LodgingStatForm counts the lodger.
		/// </summary>
		[Fact]
		public void EmployeeIsLodgedCountedAndMovedOutIntoHistory()
		{
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			string roomid, dormname, roomno;
			string[] beds = NewRoomWithBeds(out roomid, out dormname, out roomno);
			string emp = NewEmployee("D2" + Tag);
			Assert.Single(NotLodged().Table.Select("employeeid='" + emp + "'"));
			Assert.True(MoveIn(beds[0], emp, "2026-11-02"));
			Assert.Empty(NotLodged().Table.Select("employeeid='" + emp + "'"));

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

		/// <summary>
		/// Rule: RoomConfigForm refuses a room number the dormitory already has; the bed count typed stays, and the room
		/// saved under another number gets its beds.
		/// </summary>
		[Fact]
		public void TakenRoomNumberIsRefusedAndTheBedCountStays()
		{
			string roomid, dormname, roomno;
			NewRoomWithBeds(out roomid, out dormname, out roomno);
			HumanResource.RoomConfigForm form = NewRoomForm(Scalar("select dormitoryid from t_room where roomid='" + roomid + "'").ToString(), dormname);
			try
			{
				Type(form, "txtbednumber", "3");
				Type(form, "txtRoomNo", roomno);
				Assert.Contains("已存在", Save(form)[0]);
				Type(form, "txtRoomNo", roomno + "B");
				Assert.Equal(new[] { "更新成功!" }, Save(form));
				Assert.Equal(3L, Convert.ToInt64(Scalar("select count(*) from t_bed b join t_room r on r.roomid=b.roomid where r.roomno='" + roomno + "B'")));
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// A room just saved in RoomConfigForm keeps its beds through 修改 and 保存 twice straight after, and shows them
		/// when it is the current room again, so 修改 and 保存 keep its bed count instead of writing 0.
		/// </summary>
		[Fact]
		public void SavedRoomShowsItsBedsWhenChosenAgain()
		{
			string roomid, dormname, roomno;
			NewRoomWithBeds(out roomid, out dormname, out roomno);
			HumanResource.RoomConfigForm form = NewRoomForm(Scalar("select dormitoryid from t_room where roomid='" + roomid + "'").ToString(), dormname);
			try
			{
				Type(form, "txtbednumber", "3");
				Type(form, "txtRoomNo", roomno + "C");
				Assert.Equal(new[] { "更新成功!" }, Save(form));
				for (int i = 0; i < 2; i++)
				{
					Tests.system.Dialogs.Click(form, "butmodify_Click");
					Assert.Equal(new[] { "更新成功!" }, Save(form));
				}
				Assert.Equal(3L, Convert.ToInt64(Scalar("select count(*) from t_bed b join t_room r on r.roomid=b.roomid where r.roomno='" + roomno + "C'")));
				System.Windows.Forms.BindingManagerBase rooms = form.BindingContext[form.GetType().GetField("roomDv", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form)];
				rooms.Position = 0;
				rooms.Position = 1;
				System.Windows.Forms.TextBox count = (System.Windows.Forms.TextBox)form.GetType().GetField("txtbednumber", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				Assert.Equal("3", count.Text);
				Assert.True(count.ReadOnly);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// 新增 and 取消 in a dormitory of two rooms with beds show the current room again with its beds locked, so
		/// 修改 and 保存 keep its bed count and beds; after 删除 of the other room, the room left shows its own beds.
		/// </summary>
		[Fact]
		public void CancelledNewRoomShowsTheCurrentRoomAgain()
		{
			string roomid, dormname, roomno;
			NewRoomWithBeds(out roomid, out dormname, out roomno);
			HumanResource.RoomConfigForm form = NewRoomForm(Scalar("select dormitoryid from t_room where roomid='" + roomid + "'").ToString(), dormname);
			try
			{
				Type(form, "txtbednumber", "3");
				Type(form, "txtRoomNo", roomno + "D");
				Assert.Equal(new[] { "更新成功!" }, Save(form));
				Tests.system.Dialogs.Click(form, "butnewadd_Click");
				Tests.system.Dialogs.Click(form, "butCancel_Click");
				Assert.Equal(1, ((System.Windows.Forms.DataGrid)form.Controls.Find("dgRoomDetails", true)[0]).CurrentRowIndex);
				Assert.Equal(roomno + "D", form.Controls.Find("txtRoomNo", true)[0].Text);
				System.Windows.Forms.TextBox count = (System.Windows.Forms.TextBox)form.Controls.Find("txtbednumber", true)[0];
				Assert.Equal("3", count.Text);
				Assert.True(count.ReadOnly);
				Tests.system.Dialogs.Click(form, "butmodify_Click");
				Assert.Equal(new[] { "更新成功!" }, Save(form));
				Assert.Equal("3", Scalar("select bednumber from t_room where roomno='" + roomno + "D'"));
				Assert.Equal(3L, Convert.ToInt64(Scalar("select count(*) from t_bed b join t_room r on r.roomid=b.roomid where r.roomno='" + roomno + "D'")));
				Tests.system.Dialogs.ClickGrid((System.Windows.Forms.DataGrid)form.Controls.Find("dgRoomDetails", true)[0], 0, 1);
				Tests.system.Dialogs.Click(form, "butdel_Click");
				Assert.Equal("3", count.Text);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// In a dormitory without rooms, 新增 and 取消 leave the room list empty; two rooms added in RoomConfigForm, then a
		/// click on the first room shows it for 修改.
		/// </summary>
		[Fact]
		public void FirstRoomsOfADormitoryFollowTheRowClicked()
		{
			DormitoryBI dorm = ABusinessFactory.BusinessFactory.DormitoryBI;
			string roomno = "R" + Tag + (++rooms);
			dorm.DORMITORYNAME = "楼" + roomno;
			Assert.True(dorm.Update());
			HumanResource.RoomConfigForm form = NewRoomForm(dorm.DORMITORYID, dorm.DORMITORYNAME);
			System.Windows.Forms.DataGrid grid = (System.Windows.Forms.DataGrid)form.Controls.Find("dgRoomDetails", true)[0];
			try
			{
				Tests.system.Dialogs.Click(form, "butCancel_Click");
				Assert.Equal("共0条记录", grid.CaptionText);
				foreach (string no in new[] { roomno + "A", roomno + "B" })
				{
					Tests.system.Dialogs.Click(form, "butnewadd_Click");
					Type(form, "txtbednumber", "1");
					Type(form, "txtRoomNo", no);
					Assert.Equal(new[] { "更新成功!" }, Save(form));
				}
				Tests.system.Dialogs.ClickGrid(grid, 0, 1);
				Assert.Equal(roomno + "A", form.Controls.Find("txtRoomNo", true)[0].Text);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>删除 of the only room of a dormitory leaves RoomConfigForm's room list empty: 共0条记录 and no row where the room was; 新增 then saves a room with the beds typed.</summary>
		[Fact]
		public void DeletedLastRoomLeavesNoRowInTheList()
		{
			string roomid, dormname, roomno;
			NewRoomWithBeds(out roomid, out dormname, out roomno);
			HumanResource.RoomConfigForm form = new HumanResource.RoomConfigForm();
			form.DormitoryID = Scalar("select dormitoryid from t_room where roomid='" + roomid + "'").ToString();
			form.DormitoryName = dormname;
			form.Show();
			System.Windows.Forms.DataGrid grid = (System.Windows.Forms.DataGrid)form.Controls.Find("dgRoomDetails", true)[0];
			try
			{
				System.Drawing.Rectangle room = grid.GetCellBounds(0, 0);
				Tests.system.Dialogs.Click(form, "butdel_Click");
				Assert.Null(Scalar("select roomid from t_room where roomid='" + roomid + "'"));
				Assert.Equal("共0条记录", grid.CaptionText);
				Assert.Equal(System.Windows.Forms.DataGrid.HitTestType.None, grid.HitTest(room.X + 5, room.Y + 5).Type);
				// 新增 then starts a room of its own: empty boxes, a bed count of 0 that can be typed, and 保存 makes the beds typed.
				Tests.system.Dialogs.Click(form, "butnewadd_Click");
				Assert.Equal("", form.Controls.Find("txtRoomNo", true)[0].Text);
				Assert.Equal("0", form.Controls.Find("txtbednumber", true)[0].Text);
				Assert.False(((System.Windows.Forms.TextBox)form.Controls.Find("txtbednumber", true)[0]).ReadOnly);
				Type(form, "txtRoomNo", roomno + "N");
				Type(form, "txtbednumber", "3");
				Assert.Equal(new[] { "更新成功!" }, Save(form));
				string newroom = Scalar("select roomid from t_room where roomno='" + roomno + "N'").ToString();
				Assert.Equal("3", Scalar("select bednumber from t_room where roomid='" + newroom + "'"));
				Assert.Equal(3, ABusinessFactory.BusinessFactory.BedBI.QueryByCondition("roomid='" + newroom + "'").Count);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>Dark pixels of a label as the screen shows it: none means its text is not seen.</summary>
		private static int Ink(object owner, string field)
		{
			System.Windows.Forms.Control label = (System.Windows.Forms.Control)owner.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
			System.Drawing.Rectangle shown = label.RectangleToScreen(label.ClientRectangle);
			System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(shown.Width, shown.Height);
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
				g.CopyFromScreen(shown.Location, System.Drawing.Point.Empty, shown.Size);
			int ink = 0;
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
					if (bitmap.GetPixel(x, y).GetBrightness() < 0.25) ink++;
			return ink;
		}

		/// <summary>
		/// The bed tiles of 床位设置 (SetBedFrom, BedCmd) show each bed's number and its occupant or 无人, also when the
		/// beds are loaded again (after 搬入 or 搬出) and once a bed is picked.
		/// </summary>
		[Fact]
		public void BedTilesShowTheBedNumberAndTheOccupant()
		{
			string roomid, dormname, roomno;
			string[] beds = NewRoomWithBeds(out roomid, out dormname, out roomno);
			Assert.True(MoveIn(beds[1], NewEmployee("DT" + Tag), "2026-11-03"));
			HumanResource.SetBedFrom form = new HumanResource.SetBedFrom();
			form.RoomID = roomid;
			form.TopMost = true;
			form.Show();
			try
			{
				Tests.system.Dialogs.Click(form, "SetBedFrom_FireUpdate");
				HumanResource.BedCmd[] tiles = (HumanResource.BedCmd[])typeof(HumanResource.SetBedFrom).GetField("cmdbed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				string[] flags = { tiles[0].FlagString, tiles[1].FlagString };
				Assert.Contains("1号床-无人()-" + beds[0], flags);
				Assert.Contains("2号床-住宿DT" + Tag + "(" + Scalar("select employeeid from t_bed where bedid='" + beds[1] + "'") + ")-" + beds[1], flags);
				for (int pick = 0; pick < 2; pick++)
				{
					for (int i = 0; i < 20; i++)
					{
						System.Windows.Forms.Application.DoEvents();
						System.Threading.Thread.Sleep(20);
					}
					foreach (HumanResource.BedCmd tile in tiles)
					{
						Assert.NotEqual(0, Ink(tile, "lblBed"));
						Assert.NotEqual(0, Ink(tile, "lblEName"));
					}
					// The second bed is clicked, as a user picks the bed to move into or out of.
					typeof(HumanResource.BedCmd).GetMethod("pictureBox1_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(tiles[1], new object[] { null, EventArgs.Empty });
				}
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>Rule: a bed that is taken refuses a second employee; moving to another bed leaves the first one (换床位).</summary>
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

		/// <summary>Room fees entered for a month (RoomFeesEditForm) are charged to the lodgers (员工扣款) and taken back (撤销扣款).</summary>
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
		/// A course with its teacher (TeacherDetailForm refuses one without a name), a plan executed for two
		/// employees (TrainingPlanExecuteDetailForm.btnOK_Click: the fee sum goes to the plan) and the employees' training
		/// records read back (TrainingMainUI); a record typed in TrainingModifyForm with its fee boxes empty has no fees.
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
			using (HumanResource.TeacherDetailForm form = new HumanResource.TeacherDetailForm())
			{
				form.Show();
				Assert.Equal(new string[] { "培训师姓名不能为空!" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray());
				Assert.False(form.IsUpdated);
			}
			using (HumanResource.TrainingModifyForm form = new HumanResource.TrainingModifyForm())
			{
				form.EmployeeID = emps[0];
				form.Show();
				form.Controls.Find("txtcoursename", true)[0].Text = "消防" + Tag;
				Assert.Equal("", form.Controls.Find("txttrainingfees", true)[0].Text);
				Assert.Equal(new string[] { "保存成功！" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray());
			}
			Assert.Equal(DBNull.Value, Scalar("select trainingfees from t_training where employeeid='" + emps[0] + "' and coursename='消防" + Tag + "'"));
		}

		/// <summary>
		/// The recruitment site's register link carries a password with an ampersand whole.
		/// </summary>
		[Fact]
		public void RegisterLinkCarriesAPasswordWithAnAmpersandWhole()
		{
			string url = new renrelio.business.bo.GeneralWebsite("jobtel").Register("甲乙公司", "hr", "a&b#1");
			Assert.EndsWith("&password=a%26b%231", url);
		}

		/// <summary>
		/// A recruitment list row written through UpdateRows (its column `character` is a reserved word) and queried;
		/// a plan made in RecruitListModifyForm gets its department's position (refused without one), and an applicant who
		/// is no employee is tied to it, typed in ResumeLibModifyForm or imported (ResumeLibImportForm).
		/// </summary>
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

			DeptPositionBI position = ABusinessFactory.BusinessFactory.DeptPositionBI;
			position.DEPTID = "1";
			position.POSITIONNAME = "招聘专员" + Tag;
			Assert.True(position.Insert());
			string planid;
			using (HumanResource.RecruitListModifyForm form = new HumanResource.RecruitListModifyForm())
			{
				form.Show();
				form.Controls.Find("txtrecruitreason", true)[0].Text = "增员" + Tag;
				Assert.Equal(new string[] { "职务不能为空!" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray());
				// as SelectDepartmentForm's choice of 公司 sets it
				typeof(HumanResource.RecruitListModifyForm).GetMethod("SetDepartment", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { "1", "公司" });
				System.Windows.Forms.ComboBox positions = (System.Windows.Forms.ComboBox)form.Controls.Find("txtpositionname", true)[0];
				positions.SelectedValue = position.POSITIONNAME;
				Assert.Equal(position.POSITIONNAME, positions.Text);
				Assert.Equal(new string[] { "保存成功！" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray());
				planid = form.IDValue;
			}
			Assert.Equal(position.DEPTPOSITIONID, Scalar("select deptpositionid from t_recruitlist where recruitlistid='" + planid + "'"));
			using (HumanResource.RecruitListModifyForm form = new HumanResource.RecruitListModifyForm())
			{
				form.IDValue = planid;
				form.Show();
				Assert.Equal(position.POSITIONNAME, form.Controls.Find("txtpositionname", true)[0].Text);
			}
			Assert.Equal(position.POSITIONNAME, list.QueryByCondition("recruitlistid='" + planid + "'")[0]["positionname"]);

			using (HumanResource.ResumeLibModifyForm form = new HumanResource.ResumeLibModifyForm())
			{
				form.Show();
				form.Controls.Find("txtemployeename", true)[0].Text = "应聘甲" + Tag;
				((System.Windows.Forms.ComboBox)form.Controls.Find("txtrecruitlistid", true)[0]).SelectedValue = planid;
				Assert.Equal(new string[] { "保存成功！" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray());
			}
			string path = Path.Combine(Path.GetTempPath(), "r1" + Tag + ".xls");
			NPOI.HSSF.UserModel.HSSFWorkbook wb = new NPOI.HSSF.UserModel.HSSFWorkbook();
			NPOI.SS.UserModel.ISheet sheet = wb.CreateSheet("Sheet1");
			sheet.CreateRow(0).CreateCell(0).SetCellValue("姓名");
			sheet.GetRow(0).CreateCell(1).SetCellValue("招聘编号");
			sheet.CreateRow(1).CreateCell(0).SetCellValue("应聘乙" + Tag);
			sheet.GetRow(1).CreateCell(1).SetCellValue(planid);
			using (FileStream fs = File.Create(path)) wb.Write(fs);
			using (HumanResource.ResumeLibImportForm form = new HumanResource.ResumeLibImportForm())
			{
				form.Show();
				((System.Windows.Forms.TextBox)form.Controls.Find("txtReportPath", true)[0]).Text = path;
				System.Windows.Forms.ComboBox sheets = (System.Windows.Forms.ComboBox)form.Controls.Find("cmbTable", true)[0];
				sheets.Items.Add("Sheet1$");
				sheets.SelectedIndex = 0;
				Assert.Equal(new string[] { "导入成功1条记录！" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnOK_Click")).ToArray());
			}
			File.Delete(path);
			DataView resumes = ABusinessFactory.BusinessFactory.CreateEmprecruitBI().QueryByCondition("recruitlistid='" + planid + "'");
			Assert.Equal(2, resumes.Count);
			Assert.Single(resumes.Table.Select("employeename='应聘甲" + Tag + "'"));
			Assert.Single(resumes.Table.Select("employeename='应聘乙" + Tag + "'"));
		}

		/// <summary>An assessment made in RecruitAuditModifyForm names the applicant chosen from the resume library.</summary>
		[Fact]
		public void AssessmentNamesTheApplicantChosen()
		{
			EmprecruitBI resume = ABusinessFactory.BusinessFactory.CreateEmprecruitBI();
			resume.EMPLOYEENAME = "应聘丙" + Tag;
			Assert.True(resume.Insert());
			string id;
			using (FlowApp.RecruitAuditModifyForm form = new FlowApp.RecruitAuditModifyForm())
			{
				form.Show();
				((System.Windows.Forms.ComboBox)form.Controls.Find("txtrecruitid", true)[0]).SelectedValue = resume.RECRUITID;
				form.Controls.Find("txtinterview", true)[0].Text = "良好";
				Assert.Equal(new string[] { "保存成功！" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click")).ToArray());
				id = form.ApplyID;
			}
			DataView audit = ABusinessFactory.BusinessFactory.CreateRecruitAuditBI().QueryByCondition("recruitauditid='" + id + "'");
			Assert.Equal(resume.RECRUITID, audit[0]["recruitid"]);
			Assert.Equal("应聘丙" + Tag, audit[0]["employeename"]);
		}

		/// <summary>
		/// 编入员工 in 人才库 (ResumeLibMainForm) for an applicant of a department, answered yes and with the department
		/// dialog (SelectDepartmentForm) cancelled, makes no employee and leaves the applicant not hired.
		/// </summary>
		[Fact]
		public void CancelledDepartmentDialogHiresNoOne()
		{
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			EmprecruitBI resume = ABusinessFactory.BusinessFactory.CreateEmprecruitBI();
			resume.EMPLOYEENAME = "应聘丁" + Tag;
			resume.DEPTID = "1";
			Assert.True(resume.Insert());
			HumanResource.ResumeLibMainForm form = new HumanResource.ResumeLibMainForm();
			form.Show();
			((System.Windows.Forms.TreeView)typeof(HumanResource.ResumeLibMainForm).GetField("tvDept", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form)).Nodes[0].Checked = true;
			Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)typeof(HumanResource.ResumeLibMainForm).GetField("dgMain", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
			Assert.True(grid.Find(grid.RootTable.Columns["recruitid"], Janus.Windows.GridEX.ConditionOperator.Equal, resume.RECRUITID, -1, 1));
			System.Collections.Generic.List<string> opened = new System.Collections.Generic.List<string>();
			Tests.system.Dialogs.Answer(() => typeof(HumanResource.ResumeLibMainForm).GetMethod("IncorporationEmployee", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null), delegate (System.Windows.Forms.Form f)
			{
				opened.Add(f.GetType().Name);
				f.Close();
			}, System.Windows.Forms.DialogResult.Yes);
			form.Close();
			Assert.Equal(new[] { "SelectDepartmentForm" }, opened.ToArray());
			Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from t_employee where employeename='应聘丁" + Tag + "'")));
			Assert.NotEqual("已录用", Scalar("select currentstate from t_emprecruit where recruitid='" + resume.RECRUITID + "'"));
		}

		/// <summary>A document's attached file is stored in the database and opened again into the temp folder.</summary>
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

		/// <summary>Loading a file that does not exist fails and leaves the document's stored file as it was.</summary>
		[Fact]
		public void MissingFileLeavesTheStoredFileAsItWas()
		{
			string file = Path.Combine(Path.GetTempPath(), "制度" + Tag + ".txt");
			File.WriteAllText(file, "制度内容 " + Tag);
			DocumentBI doc = ABusinessFactory.BusinessFactory.DocumentBI;
			doc.DOCUMENTNAME = "制度" + Tag;
			doc.DOCUMENTTYPE = "制度";
			doc.DOCUMENTID = "";
			Assert.True(doc.Update());
			Assert.True(doc.UpdateFromFile(file));
			File.Delete(file);
			Assert.False(doc.UpdateFromFile(file));
			Assert.False(File.Exists(file));
			Assert.Equal("制度内容 " + Tag, File.ReadAllText(doc.OpenFile()));
		}

		/// <summary>
		/// 关联文档 > 导入 (AssociateImportForm) stores each file of the folder chosen as a document of the employee whose
		/// number is the file's name; a file of no employee's number is skipped.
		/// </summary>
		[Fact]
		public void ImportedFilesBecomeDocumentsOfTheEmployeeOfTheirNumber()
		{
			string no = "O2" + Tag;
			string emp = NewEmployee(no);
			string dir = Path.Combine(Path.GetTempPath(), "scan.o2" + Tag);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, no + ".txt"), "扫描件 " + Tag);
			File.WriteAllText(Path.Combine(dir, "NOBODY" + Tag + ".txt"), "x");
			HumanResource.AssociateImportForm form = new HumanResource.AssociateImportForm();
			form.Show();
			try
			{
				Type(form, "txtAssociateDocument", dir);
				Assert.Equal(new[] { "导入成功！" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnOK_Click")).ToArray());
				object[] row = DBAccessFactory.GetDBAccess().QueryOneRecord("select documentname,filename,sourcefile from t_document where employeeid='" + emp + "'");
				Assert.NotNull(row);
				Assert.Equal(no + ".txt", row[0]);
				Assert.Equal(no + ".txt", row[1]);
				Assert.Equal("扫描件 " + Tag, System.Text.Encoding.UTF8.GetString((byte[])row[2]));
				Assert.Null(Scalar("select documentid from t_document where documentname='NOBODY" + Tag + ".txt'"));
			}
			finally
			{
				form.Close();
				Directory.Delete(dir, true);
			}
		}

		/// <summary>A file whose name has no dot (no staff number) in the folder imported is passed over; the other files are imported.</summary>
		[Fact]
		public void FileWithoutADotIsPassedOverAndTheOthersAreImported()
		{
			string no = "O2N" + Tag;
			string emp = NewEmployee(no);
			string dir = Path.Combine(Path.GetTempPath(), "scan.o2n" + Tag);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "README"), "x");
			File.WriteAllText(Path.Combine(dir, no + ".jpg"), "照片 " + Tag);
			HumanResource.AssociateImportForm form = new HumanResource.AssociateImportForm();
			form.Show();
			try
			{
				Type(form, "txtAssociateDocument", dir);
				Assert.Equal(new[] { "导入成功！" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnOK_Click")).ToArray());
				Assert.Equal(no + ".jpg", Scalar("select documentname from t_document where employeeid='" + emp + "'"));
				Assert.Null(Scalar("select documentid from t_document where documentname='README'"));
			}
			finally
			{
				form.Close();
				Directory.Delete(dir, true);
			}
		}

		/// <summary>Error path: opening a document that has no id reports the error and gives no file.</summary>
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
		/// A line of a borrow bill filled in ResBorrowDetailsForm (goods chosen, amount typed) takes the goods' name, unit
		/// and price; lent on the audited bill the goods leave the store (RecBorrowMainUI 审核), 物品领用查询 (RecQueryMainUI)
		/// finds the line under the employee's department, and the goods come back when the line is returned (ResReturnForm).
		/// </summary>
		[Fact]
		public void LentGoodsLeaveTheStoreAndComeBackOnReturn()
		{
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			ResBI res = ABusinessFactory.BusinessFactory.CreateResBI();
			res.RESNAME = "笔记本" + Tag;
			res.UNITS = "本";
			res.PRICE = "35";
			res.QUANTITY = "10";
			Assert.True(res.Insert());
			BorrowBI borrow = ABusinessFactory.BusinessFactory.BorrowBI;
			borrow.EMPLOYEEID = NewEmployee("O3" + Tag);
			borrow.BORROWDATE = "2026-12-01";
			Assert.True(borrow.Insert());
			BorrowDetailBI detail = ABusinessFactory.BusinessFactory.BorrowDetailBI;
			DataView lines = detail.QueryByCondition("borrowid='" + borrow.BORROWID + "'");
			lines.AddNew();
			HumanResource.ResBorrowDetailsForm dialog = new HumanResource.ResBorrowDetailsForm();
			dialog.dv = lines[lines.Count - 1];
			dialog.BorrowID = borrow.BORROWID;
			dialog.Show();
			((System.Windows.Forms.ComboBox)typeof(HumanResource.ResBorrowDetailsForm).GetField("cmbRes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog)).SelectedValue = res.RESID;
			foreach (System.Windows.Forms.Control c in dialog.Controls)
				if (c.DataBindings.Count > 0)
				{
					if (c.DataBindings[0].BindingMemberInfo.BindingField == "amount") c.Text = "3";
					if (c.DataBindings[0].BindingMemberInfo.BindingField == "needreturn") c.Text = "是";
				}
			Tests.system.Dialogs.Click(dialog, "btnOK_Click");
			Assert.Equal(new object[] { "笔记本" + Tag, "本", 35m }, new[] { lines[0]["resourcename"], lines[0]["units"], lines[0]["price"] });
			Assert.True(detail.InsertRows(lines));
			Assert.True(borrow.Audit("admin"));
			Assert.Equal(7m, Convert.ToDecimal(Scalar("select quantity from t_res where resid='" + res.RESID + "'")));

			HumanResource.RecQueryMainUI query = new HumanResource.RecQueryMainUI();
			DataView found = null;
			System.Collections.Generic.List<string> shown = Tests.system.Dialogs.Answer(delegate
			{
				query.Show();
				((System.Windows.Forms.TreeView)typeof(HumanResource.RecQueryMainUI).GetField("treeDept", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(query)).Nodes[0].Checked = true;
				found = (DataView)((Janus.Windows.GridEX.GridEX)typeof(HumanResource.RecQueryMainUI).GetField("dgMain", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(query)).DataSource;
			});
			query.Close();
			Assert.Empty(shown);
			Assert.NotNull(found);
			Assert.Equal("笔记本" + Tag, Assert.Single(found.Table.Select("borrowid='" + borrow.BORROWID + "'"))["resourcename"]);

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
		/// On a new borrow bill (ResBorrowForm) with three lines added through 添加明细, a click on line 3 and 删除明细 delete
		/// line 3, and the bill is saved with lines 1 and 2.
		/// </summary>
		[Fact]
		public void TheLineClickedOnANewBorrowBillIsTheLineDeleted()
		{
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			string emp = NewEmployee("O3D" + Tag);
			HumanResource.ResBorrowForm form = new HumanResource.ResBorrowForm();
			form.Edit("");
			Tests.system.Dialogs.Answer(form.Show, delegate (System.Windows.Forms.Form f)
			{
				((System.Windows.Forms.CheckBox)f.Controls.Find("chbSelectAll", true)[0]).Checked = false;
				DataView rows = (DataView)((System.Windows.Forms.DataGridView)f.Controls.Find("dgEmployee", true)[0]).DataSource;
				rows.RowFilter = "工号='O3D" + Tag + "'";
				rows[0]["选择"] = true;
				((System.Windows.Forms.Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
			});
			for (int i = 1; i <= 3; i++)
				Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butAdd_Click"), delegate (System.Windows.Forms.Form f)
				{
					foreach (System.Windows.Forms.Control c in f.Controls)
						if (c.DataBindings.Count > 0 && c.DataBindings[0].BindingMemberInfo.BindingField == "resourcename") c.Text = "行" + i + Tag;
					Tests.system.Dialogs.Click(f, "btnOK_Click");
				});
			Tests.system.Dialogs.ClickGrid((System.Windows.Forms.DataGrid)form.Controls.Find("dgDetails", true)[0], 2, 0);
			Tests.system.Dialogs.Click(form, "butDetel_Click");
			Assert.Equal(new string[] { "保存成功!" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butOk_Click")).ToArray());
			DataView saved = DBAccessFactory.GetDBAccess().QueryDataView("select d.resourcename from t_borrowdetail d join t_borrow b on b.borrowid=d.borrowid where b.employeeid='" + emp + "' order by d.resourcename", "t");
			Assert.Equal(new object[] { "行1" + Tag, "行2" + Tag }, Array.ConvertAll(saved.Table.Select(), r => r[0]));
		}

		/// <summary>编辑 of the second of two borrow bills (ResBorrowForm as RecBorrowMainUI opens it) shows its own 仓管员, and 确定 keeps it.</summary>
		[Fact]
		public void AnEditedBorrowBillKeepsItsOwnWarehouseman()
		{
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			string emp = NewEmployee("O3W" + Tag);
			BorrowBI borrow = null;
			foreach (string man in new[] { "甲" + Tag, "乙" + Tag })
			{
				borrow = ABusinessFactory.BusinessFactory.BorrowBI;
				borrow.EMPLOYEEID = emp;
				borrow.WAREHOUSEMAN = man;
				Assert.True(borrow.Insert());
			}
			HumanResource.ResBorrowForm form = new HumanResource.ResBorrowForm();
			form.Edit(borrow.BORROWID);
			form.Show();
			Assert.Equal("乙" + Tag, form.Controls.Find("cboWarehouSeman", true)[0].Text);
			Assert.Equal(new string[] { "保存成功!" }, Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "butOk_Click")).ToArray());
			Assert.Equal("乙" + Tag, Scalar("select warehouseman from t_borrow where borrowid='" + borrow.BORROWID + "'"));
		}

		/// <summary>
		/// 物资管理 (JanusUpdateForm over the goods): its buttons stand on the form, goods typed into the new row are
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
				// Tab makes the record and goes on to the next column, where the next value is typed
				typeof(Janus.Windows.GridEX.GridEX).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(grid, new object[] { System.Windows.Forms.Keys.Tab });
				System.Windows.Forms.Application.DoEvents();
				Assert.Equal(new object[] { name, "restype" }, new object[] { grid.CurrentRow.Cells["resname"].Value, grid.CurrentCell.OwningColumn.DataPropertyName });
				grid.BeginEdit(true);
				grid.EditingControl.Text = "文具";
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
				Assert.Equal(2L, Convert.ToInt64(Scalar("select count(*) from t_res where restype='文具' and resname in ('订书机" + Tag + "','胶水" + Tag + "')")));
				Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from t_res where resname='剪刀" + Tag + "'")));
			}
			finally
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_res where resname like '%" + Tag + "'");
			}
		}

		/// <summary>
		/// In 物资管理 a click under the goods typed into the new row, on the new row then standing there, begins the next goods;
		/// a click on the first goods' cell makes that cell current.
		/// </summary>
		[Fact]
		public void AClickUnderGoodsTypedIntoTheNewRowBeginsTheNextGoods()
		{
			HumanResource.JanusUpdateForm form = new HumanResource.JanusUpdateForm();
			form.BusinessInterface = ABusinessFactory.BusinessFactory.CreateResBI();
			form.Show();
			System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)form.Controls.Find("dgMain", true)[0];
			grid.Focus();
			grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["resname"];
			foreach (string name in new string[] { "钉子" + Tag, "螺丝" + Tag, "垫片" + Tag })
			{
				grid.BeginEdit(true);
				grid.EditingControl.Text = name;
				bool onFirst = name.StartsWith("垫片");
				System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, onFirst ? 0 : grid.NewRowIndex, false);
				foreach (string handler in new string[] { "OnMouseDown", "OnMouseUp" })
					typeof(System.Windows.Forms.Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(grid, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, cell.X + 5, onFirst ? cell.Y + cell.Height / 2 : cell.Bottom + cell.Height / 2, 0) });
				System.Windows.Forms.Application.DoEvents();
			}
			Assert.Equal(0, grid.CurrentCell.RowIndex);
			Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnSave_Click"));
			form.Close();
			try
			{
				Assert.Equal(3L, Convert.ToInt64(Scalar("select count(*) from t_res where units is null and resname in ('钉子" + Tag + "','螺丝" + Tag + "','垫片" + Tag + "')")));
			}
			finally
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_res where resname like '%" + Tag + "'");
			}
		}

		/// <summary>A product and a work procedure (ProductModifyForm, WorkProcedureForm) joined with a piece price.</summary>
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
