/*
 * Drives the canteen consumption workflow end to end against the configured database. Each test
 * creates employees and card users through ABOFactory business objects and works two consume
 * terminals and a card issuer through IConsumeControl and IIssueControl. It also opens the consume
 * screens and calls their private handlers and fields by reflection. The constructor inserts a
 * department, a privilege row, two consume machines and an issuer, all keyed or named from the
 * per-run id _id, and Dispose removes rows by _id, _emps, _machines and _issuer, so anything a
 * test adds must be reachable through them. Answered runs a step while a timer reads and closes
 * the message boxes it raises, and returns their text for the asserts.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using att.business;
using att.business.bi;
using att.business.dataset;
using att.business.function;
using etier.db;
using etier.util.system;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Tests.consume
{
	/// <summary>
	/// Canteen consumption jobs through the business classes and device controls the consume
	/// screens call (att.business.ABOFactory), against hrdb. Devices: a ZK-A consumption terminal (GardeRenConsumeControl,
	/// zkemkeeper stand-in at 127.0.0.1:4391), a BeldeVia consumption terminal on COM6 and a BeldeVia card issuer on COM7
	/// (native stand-in stubs/BeldeVia, dll/BeldeVia.dll).
	/// </summary>
	[Collection("consume")]
	public class ConsumeTests : IDisposable
	{
		// a person paying at the BeldeVia terminal (test hook of the stand-in; money in tenths)
		[DllImport("dll/BeldeVia.dll")]
		private static extern bool BeldeViaSwipe(int port, string cardno, string stamp, int amount);

		/// <summary>
		/// Per-run prefix: "K" plus the tick count from its eleventh digit on, which with today's
		/// 18-digit tick counts leaves eight digits. It is the department id and privilege id, it
		/// is appended to machine names, and it begins every employee id, so "like _id%" finds this
		/// run's employees.
		/// </summary>
		private readonly string _id;
		private readonly IDBAccess _db;
		/// <summary>
		/// Ids of the employees this run created, in creation order; Dispose deletes their rows,
		/// and Count is the index the next Employee call uses.
		/// </summary>
		private readonly ArrayList _emps = new ArrayList();
		/// <summary>
		/// Consume machine ids Dispose deletes, including any row a test inserts under the issuer's
		/// id.
		/// </summary>
		private readonly ArrayList _machines = new ArrayList();
		private readonly string _zk, _beldevia, _issuer;
		/// <summary>
		/// Base card number: milliseconds modulo 1,000,000 added to 3,000,000, so it lies in
		/// 3,000,000 to 3,999,999; Card(i) adds the employee index.
		/// </summary>
		private readonly int _card;

		public ConsumeTests()
		{
			// Set before InitConnection, which must return true or every test fails while it is
			// being constructed.
			GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
			Assert.True(HumanResource.Program.InitConnection());
			_db = DBAccessFactory.GetDBAccess();
			// For example, ticks 638700000012345678 give "K12345678".
			_id = "K" + DateTime.Now.Ticks.ToString().Substring(10);
			_card = 3000000 + (int)(DateTime.Now.Ticks / 10000 % 1000000);
			// Parent department '1'; the report test puts an outside employee there to check the
			// department filter.
			_db.ExecNonQuery("insert into u_department(deptid,deptname,parentdeptid) values('" + _id + "','消费作业部','1')");
			// the department granted to the admin's position (权限管理), so the screens' department trees let it be checked
			_db.ExecNonQuery("insert into t_privilege(privilegeid,deptpositionid,deptid) values('" + _id + "','ra1','" + _id + "')");
			// Devices as ConsumeMachineConfigForm / IssueMachineConfigForm save them (register code typed: none)
			_zk = Machine("1", "食堂中控", "TCP/IP", "127.0.0.1", "4391", SDKType.ZKATTCONSUMESDK);
			// Serial connection: IPADDRESS holds the COM port number 6, the same port
			// BeldeViaSwipe is called with, and there is no IP port.
			_beldevia = Machine("1", "食堂依时利", "RS232/RS485", "6", null, SDKType.BELDEVIACONSUMESDK);
			// The issuer sits on port 7 and is stored in t_issuemachine, so it is kept in _issuer
			// rather than _machines and Dispose deletes it separately.
			IssueMachineBI issue = ABOFactory.BOFactory.GetIssueMachineBI();
			issue.MACHINENO = "1"; issue.MACHINENAME = "发卡机" + _id; issue.SPEC = ""; issue.DESCRIPTION = "";
			issue.CONNECTTYPE = "RS232/RS485"; issue.SDKTYPE = SDKType.BELDEVIAISSUESDK; issue.IPADDRESS = "7";
			Assert.True(issue.Insert());
			// IDValue is read after Insert, so Insert must fill in the new key.
			_issuer = issue.IDValue;
		}

		private string Machine(string no, string name, string conn, string address, string port, string sdk)
		{
			// Fills every field the config screen saves, so the row matches a screen-made one; the
			// key read after Insert goes to _machines for Dispose.
			ConsumeMachineBI m = ABOFactory.BOFactory.GetConsumeMachineBI();
			m.MACHINENO = no; m.MACHINENAME = name + _id; m.SPEC = ""; m.CONNECTTYPE = conn; m.IPADDRESS = address;
			m.IPPORT = port; m.SDKTYPE = sdk; m.SERIALNO = ""; m.DESCRIPTION = "";
			Assert.True(m.Insert());
			_machines.Add(m.IDValue);
			return m.IDValue;
		}

		/// <summary>Employee with a consumption card (t_attuserinfo) and an amount.</summary>
		private string Employee(string name, decimal amount)
		{
			// The id is _id plus the creation index, so the first employee is _id + "0" and pairs
			// with Card(0); employeeno equals employeeid, which the Excel import's 工号 matching
			// relies on.
			string emp = _id + _emps.Count;
			_db.ExecNonQuery("insert into t_employee(employeeid,employeeno,employeename,deptid,startdate) values('" + emp + "','" + emp + "','" + name + "','" + _id + "','2020-01-01')");
			AttUserInfoBI user = ABOFactory.BOFactory.GetAttUserInfoBI();
			// Enroll number is 800000 plus the last five digits of _card plus the index: with
			// _card 3123456, employee 0 gets 823456 and card 3123456. The downloaded stranger uses
			// 700000 plus the same digits, at most 799999, so it never collides with these.
			user.EMPLOYEEID = emp; user.ENROLLNO = (800000 + _card % 100000 + _emps.Count).ToString(); user.CARDNO = Card(_emps.Count);
			// The amount is stored as text; CARDSTATUS 已发卡 is the status the lost-card test flips
			// and restores.
			user.AMOUNT = amount.ToString(); user.PRIVILEGE = "普通用户"; user.PASSWORD = ""; user.CARDSTATUS = "已发卡";
			Assert.True(user.Insert());
			_emps.Add(emp);
			return emp;
		}

		private string Card(int i) { return (_card + i).ToString(); }

		private DataView Users(string emp)
		{
			// With null it returns every employee of this run through the id prefix, including any
			// _id + "X" employee; otherwise it returns only the one employee.
			return ABOFactory.BOFactory.GetAttUserInfoBI().QueryByCondition(emp == null ? "employeeid like '" + _id + "%'" : "employeeid='" + emp + "'");
		}

		/// <summary>
		/// Writes the first user row's employee number, card number, name and amount onto a card at
		/// the issuer, and returns the issuer still connected so a caller can keep charging;
		/// callers disconnect it.
		/// </summary>
		private IIssueControl IssuedCard(string emp, decimal amount)
		{
			IIssueControl issuer = ABOFactory.BOFactory.GetIssueControl(_issuer);
			Assert.True(issuer.Connect());
			DataRowView u = Users(emp)[0];
			Assert.True(issuer.Issue(u["employeeno"].ToString(), u["cardno"].ToString(), u["employeename"].ToString(), amount));
			return issuer;
		}

		public void Dispose()
		{
			// Child tables are cleared before t_employee for each employee; machines, the issuer,
			// the privilege and finally the department follow.
			foreach (string emp in _emps)
				foreach (string t in new string[] { "t_consumerecord", "t_chargerecord", "t_lostcard", "t_attfingerprint", "t_attuserinfo", "t_employeeshift", "t_employee" })
					_db.ExecNonQuery("delete from " + t + " where employeeid='" + emp + "'");
			foreach (string m in _machines)
				_db.ExecNonQuery("delete from t_consumemachine where consumemachineid='" + m + "'");
			_db.ExecNonQuery("delete from t_issuemachine where issuemachineid='" + _issuer + "'");
			_db.ExecNonQuery("delete from t_privilege where privilegeid='" + _id + "'");
			_db.ExecNonQuery("delete from u_department where deptid='" + _id + "'");
		}

		[Fact]
		public void DevicesConnectAtThisMachineAndTheRegisterCheckStays()
		{
			// Each control is made from the stored machine row, so the connection type, address
			// and port saved in the constructor decide how it connects.
			IConsumeControl zk = ABOFactory.BOFactory.GetConsumeControl(_zk);
			Assert.True(zk.Connect());
			string serial = zk.GetSerialNumber();
			Assert.Equal("STANDIN-127.0.0.1:4391", serial);
			zk.Disconnect();
			IConsumeControl beldevia = ABOFactory.BOFactory.GetConsumeControl(_beldevia);
			Assert.True(beldevia.Connect());
			Assert.Equal("STANDIN-COM6", beldevia.GetSerialNumber());
			beldevia.Disconnect();
			// ConsumeMachineConfigForm: 连接 then 取得设备信息 shows the terminal's clock
			global::att.consume.ConsumeMachineConfigForm form = new global::att.consume.ConsumeMachineConfigForm();
			form.IDValue = _beldevia;
			form.Show();
			// An empty result means the handler showed no message box, and as a void method it
			// added nothing to the text.
			Assert.Equal("", Answered(form, "btnConnect_Click", null, EventArgs.Empty));
			Assert.Equal("", Answered(form, "btnGetInfo_Click", null, EventArgs.Empty));
			string info = Field<TextBox>(form, "txtDeviceinfo").Text;
			form.Close();
			// The clock is the 19 characters after the six-character label 消费机时间：, the length of a
			// yyyy-MM-dd HH:mm:ss stamp; it must be within 60 seconds of this machine's clock.
			DateTime shown = DateTime.Parse(info.Substring(info.IndexOf("消费机时间：") + 6, 19));
			Assert.True(Math.Abs((shown - DateTime.Now).TotalSeconds) < 60, info);
			IIssueControl issuer = ABOFactory.BOFactory.GetIssueControl(_issuer);
			Assert.True(issuer.Connect());
			Assert.NotNull(issuer.GetMachineSpec());
			issuer.Disconnect();
			// the register code check (ConsumeMachineConfigForm: txtRegisterNumber_Leave / InitValue) refuses what no key made
			ConsumeMachineBI bi = ABOFactory.BOFactory.GetConsumeMachineBI();
			// Both an empty register code and a code not issued for this serial must be refused.
			Assert.False(bi.Vefify(serial, ""));
			Assert.False(bi.Vefify(serial, "QUJDREVGR0g="));
		}

		[Fact]
		public void TerminalsOpenedAgainAndSavedKeepTheirInterfaceAndPort()
		{
			// Non-default baud rates and passwords, plus ipport '0' on the serial terminal, make
			// it visible if opening and saving the screen rewrites any of these columns.
			_db.ExecNonQuery("update t_consumemachine set baudrate='19200',commpwd='12' where consumemachineid='" + _zk + "'");
			_db.ExecNonQuery("update t_consumemachine set ipport='0',baudrate='38400',commpwd='34' where consumemachineid='" + _beldevia + "'");
			foreach (string m in new string[] { _zk, _beldevia })
			{
				string sql = "select sdktype,ipport,baudrate,commpwd from t_consumemachine where consumemachineid='" + m + "'";
				object[] stored = _db.QueryOneRecord(sql);
				// 消费机登记: the terminal opened again and 保存
				global::att.consume.ConsumeMachineConfigForm form = new global::att.consume.ConsumeMachineConfigForm();
				form.IDValue = m;
				form.Show();
				Assert.Contains("保存成功！", Answered(form, "btnSave_Click", null, EventArgs.Empty));
				form.Close();
				// The row after 保存 must equal the row before, column by column, for sdktype,
				// ipport, baudrate and commpwd.
				Assert.Equal(stored, _db.QueryOneRecord(sql));
				IConsumeControl control = ABOFactory.BOFactory.GetConsumeControl(m);
				// The control is built from the saved row, so a successful connect shows the saved
				// interface and port still work.
				Assert.True(control.Connect());
				control.Disconnect();
			}
		}

		[Fact]
		public void UsersUploadedToTheTerminalAreDownloadedBack()
		{
			string zhang = Employee("张食", 10); Employee("李食", 20);
			IConsumeControl zk = ABOFactory.BOFactory.GetConsumeControl(_zk);
			Assert.True(zk.Connect());
			// Both users go up together; each is then found on the terminal by enroll number with
			// its card number.
			Assert.True(zk.UploadUserInfo(Users(null)));
			zk.Disconnect();
			DataView down = ABOFactory.BOFactory.GetConsumeControl(_zk).DownloadUserInfo();
			foreach (DataRowView u in Users(null))
			{
				down.RowFilter = "enrollno='" + u["enrollno"] + "'";
				Assert.Equal(1, down.Count);
				Assert.Equal(u["cardno"].ToString(), down[0]["cardno"].ToString());
			}
			// on the terminal: 张食 and a holder the program does not know; 李食 is not
			DataRowView li = Users(null)[1];
			// A user row that exists only on the terminal: it is built in a typed dataset and
			// never inserted into the database.
			DSAttUserInfo ds = new DSAttUserInfo();
			DataRowView stranger = ds.t_attuserinfo.DefaultView.AddNew();
			stranger["enrollno"] = (700000 + _card % 100000).ToString(); stranger["cardno"] = Card(9); stranger["employeename"] = "新食" + _id;
			stranger.EndEdit();
			Assert.True(zk.Connect());
			// After these two calls the terminal holds 张食 and the stranger but not 李食, giving the
			// download screen one unregistered local user and one new terminal user.
			Assert.True(zk.DeleteUserInfo(li["enrollno"].ToString(), li["cardno"].ToString()));
			Assert.True(zk.UploadUserInfo(ds.t_attuserinfo.DefaultView));
			zk.Disconnect();
			// 张食 stored under the stranger's number with a letter after it, which is not the stranger's number
			_db.ExecNonQuery("update t_attuserinfo set enrollno='" + stranger["enrollno"] + "A' where employeeid='" + zhang + "'");
			// ConsumeUserInfoDownloadForm: the terminal chosen, 连接设备
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			global::att.consume.ConsumeUserInfoDownloadForm form = new global::att.consume.ConsumeUserInfoDownloadForm();
			form.Show();
			Janus.Windows.GridEX.GridEX machines = Field<Janus.Windows.GridEX.GridEX>(form, "dgMachine");
			// Selects the grid row of the _zk terminal by its consumemachineid cell before the
			// download handler runs.
			for (int i = 0; i < machines.RowCount; i++)
				if (_zk.Equals(machines.GetRow(i).Cells["consumemachineid"].Value))
					machines.Row = i;
			Assert.Equal("", Answered(form, "btndownload_Click", null, EventArgs.Empty));
			// 消费机未登记用户: 李食 chosen, 上传选中用户 (no new download asked)
			DataView local = (DataView)Field<Janus.Windows.GridEX.GridEX>(form, "dgLocalUser").DataSource;
			local.RowFilter = "employeeid='" + li["employeeid"] + "'";
			// 是否选中 is the grid's selection column; EndEdit commits it before the filter is
			// cleared, and clearing the filter makes every row visible to the handler again.
			local[0]["是否选中"] = true;
			local[0].EndEdit();
			local.RowFilter = "";
			Assert.Contains("用户信息上传完成", Answered(form, "btnUploadLocalUser_Click", null, EventArgs.Empty));
			down = ABOFactory.BOFactory.GetConsumeControl(_zk).DownloadUserInfo();
			down.RowFilter = "enrollno='" + li["enrollno"] + "'";
			Assert.Equal(1, down.Count);
			// 消费机上的新用户: the stranger chosen, 下载用户信息 makes the employee and the user, whose amount starts at 0
			DataView fresh = (DataView)Field<Janus.Windows.GridEX.GridEX>(form, "dgNewUserinfo").DataSource;
			fresh.RowFilter = "enrollno='" + stranger["enrollno"] + "'";
			fresh[0]["是否选中"] = true;
			fresh[0].EndEdit();
			fresh.RowFilter = "";
			Assert.Contains("用户信息下载成功", Answered(form, "btnSave_Click", null, EventArgs.Empty));
			DataView made = ABOFactory.BOFactory.GetAttUserInfoBI().QueryByCondition("enrollno='" + stranger["enrollno"] + "'");
			Assert.Equal(1, made.Count);
			string emp = made[0]["employeeid"].ToString();
			// The screen created this employee, so it is added to _emps for Dispose.
			_emps.Add(emp);
			Assert.Equal("新食" + _id, made[0]["employeename"]);
			Assert.Equal(0m, made[0]["amount"]);
			// The holder pays 4.0 at the BeldeVia terminal with the 10.0 on the card; 采集消费记录 keeps the card's balance
			Paid(emp, 10);
			IConsumeControl terminal = ABOFactory.BOFactory.GetConsumeControl(_beldevia);
			Assert.True(terminal.Connect());
			// Earlier swipes are cleared so the download below holds exactly the one swipe made
			// here.
			Assert.True(terminal.DeleteConsumeRecords());
			Assert.True(terminal.UploadUserInfo(Users(emp)));
			// The amount is in tenths: 40 is 4.0, leaving 10 − 4 = 6 on the card.
			Assert.True(BeldeViaSwipe(6, Card(9), "20260107120000", 40));
			// The download with true is also written to attdata as a file ending in "-.xml", which
			// Collected then reads.
			Assert.Equal(1, terminal.DownloadConsumeRecords(_beldevia, true).Count);
			terminal.Disconnect();
			// 有1条有效记录 means one stored record; the checks below show it kept the amount 4 and the
			// balance 6 the terminal reported.
			Assert.Contains("有1条有效记录", Collected());
			DataView rec = ABOFactory.BOFactory.GetConsumeRecordBI().QueryByCondition("employeeid='" + emp + "'");
			Assert.Equal(1, rec.Count);
			Assert.Equal(4m, rec[0]["consumeamount"]);
			Assert.Equal(6m, rec[0]["balance"]);
		}

		/// <summary>ConsumeRecordRetrieveForm 从本地采集数据 with the BeldeVia terminal checked, from its latest download (attdata/*-.xml).</summary>
		private string Collected()
		{
			// The file names begin with the download time, so after sorting the last one is the
			// newest download.
			string[] files = Directory.GetFiles(Path.Combine(Directory.GetCurrentDirectory(), "attdata"), "*-.xml");
			Array.Sort(files);
			global::att.consume.ConsumeRecordRetrieveForm form = new global::att.consume.ConsumeRecordRetrieveForm();
			form.Show();
			CheckedListBox machines = Field<CheckedListBox>(form, "clbMachines");
			for (int i = 0; i < machines.Items.Count; i++)
				machines.SetItemChecked(i, ((DataRowView)machines.Items[i])["consumemachineid"].ToString() == _beldevia);
			// RetrieveDataToXml takes the file path; its returned text, if any, is appended after
			// the message box text.
			string texts = Answered(form, "RetrieveDataToXml", files[files.Length - 1]);
			form.Close();
			return texts;
		}

		/// <summary>充值退款管理 -> 充值处理 / 退款处理 opens ReadWriteCardForm: the issuer chosen, connected, the card read.</summary>
		private global::att.consume.ReadWriteCardForm CardForm()
		{
			global::att.consume.ReadWriteCardForm form = new global::att.consume.ReadWriteCardForm();
			form.Show();
			// The issuer is chosen by its key before connecting, and both connecting and reading
			// the card must pass without a message box.
			Field<ComboBox>(form, "cmbMachine").SelectedValue = _issuer;
			Assert.Equal("", Answered(form, "btnConnect_Click", null, EventArgs.Empty));
			Assert.Equal("", Answered(form, "btnReadCard_Click", null, EventArgs.Empty));
			return form;
		}

		private static string Typed(Form form, string amount, string button)
		{
			// Fills the amount box and presses the given button handler, returning the message
			// text it shows.
			Field<TextBox>(form, "txtAmount").Text = amount;
			return Answered(form, button, null, EventArgs.Empty);
		}

		[Fact]
		public void FingerprintsGoToTheTerminalWhenTheirUploadIsTicked()
		{
			string emp = Employee("钱指", 10);
			// A fingerprint at finger index 3 whose text carries the employee id, so the one read
			// back can be matched to it.
			_db.ExecNonQuery("insert into t_attfingerprint(attfingerprintid,employeeid,fingerindex,textprint) values('" + emp + "','" + emp + "',3,'FINGER-" + emp + "')");
			// 上传消费用户 (ConsumeUserInfoUploadForm): the user, the ZK terminal and 上传指纹信息 ticked, 保存
			global::att.consume.ConsumeUserInfoUploadForm form = new global::att.consume.ConsumeUserInfoUploadForm();
			form.UserInfoDataView = Users(emp);
			form.Show();
			CheckedListBox machines = Field<CheckedListBox>(form, "clbMachines");
			for (int i = 0; i < machines.Items.Count; i++)
				machines.SetItemChecked(i, ((DataRowView)machines.Items[i])["consumemachineid"].ToString() == _zk);
			// With this box ticked, btnSave_Click also sends the fingerprint; the check below
			// reads it back from the terminal.
			Field<CheckBox>(form, "chbUploadFingerprint").Checked = true;
			Assert.Contains("所有消费机上传完成！", Answered(form, "btnSave_Click", null, EventArgs.Empty));
			form.Close();
			IConsumeControl zk = ABOFactory.BOFactory.GetConsumeControl(_zk);
			DataView fingers = zk.DownloadFingerStr(Users(emp)[0]["enrollno"].ToString(), emp);
			zk.Disconnect();
			// The first fingerprint row from the terminal must carry exactly the text stored in
			// t_attfingerprint.
			Assert.Equal("FINGER-" + emp, fingers[0]["textprint"].ToString());
		}

		[Fact]
		public void TopUpAndRefundChangeTheCardBalance()
		{
			string emp = Employee("王充", 0);
			// The card starts empty: 0 + 50 − 12.5 = 37.5 is what the card, the records and the
			// user's amount must all show.
			IssuedCard(emp, 0).Disconnect();
			global::att.consume.ReadWriteCardForm form = CardForm();
			// An empty amount is refused with a message before anything is written.
			Assert.Contains("请输入正确的金额", Typed(form, "", "btnCharge_Click"));
			Assert.Contains("充值成功", Typed(form, "50", "btnCharge_Click"));
			Assert.Contains("退款成功", Typed(form, "12.5", "btnRefund_Click"));
			form.Close();
			string no = "", card = "", name = ""; decimal balance = 0;
			Assert.True(ABOFactory.BOFactory.GetIssueControl(_issuer).ReadCard(ref no, ref card, ref name, ref balance));
			Assert.Equal(37.5m, balance);
			// Sorting by new balance puts the top-up (50) first and the refund (37.5) second.
			DataView rows = ABOFactory.BOFactory.GetChargeRecordBI().QueryByCondition("employeeid='" + emp + "' order by newbalance desc");
			Assert.Equal(2, rows.Count);
			Assert.Equal("王充", rows[0]["employeename"]);
			Assert.Equal("充值", rows[0]["chargetype"]);
			Assert.Equal(50m, rows[0]["newbalance"]);
			Assert.Equal("退款", rows[1]["chargetype"]);
			// A refund is stored as a negative charge amount.
			Assert.Equal(-12.5m, rows[1]["chargeamount"]);
			Assert.Equal(37.5m, rows[1]["newbalance"]);
			Assert.Equal(37.5m, Users(emp)[0]["amount"]);
			// 名称: the card issuer they were made at, also where a consumption machine has the issuer's id
			if (_db.QueryOneRecord("select consumemachineid from t_consumemachine where consumemachineid='" + _issuer + "'") == null)
			{
				_db.ExecNonQuery("insert into t_consumemachine(consumemachineid,machinename) values('" + _issuer + "','同号消费机')");
				// The inserted row is listed in _machines so Dispose removes it.
				_machines.Add(_issuer);
			}
			rows = ABOFactory.BOFactory.GetChargeRecordBI().QueryByCondition("employeeid='" + emp + "' order by newbalance desc");
			Assert.Equal("发卡机" + _id, rows[0]["machinename"]);
			// ChargeMainForm 删除记录: the refund goes, the top-up stays
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			// Deleted returns the confirmation question it answered with Yes; only the refund row
			// was selected.
			Assert.Equal("是否要删除选中的充值或退款记录？", Deleted(new global::att.consume.ChargeMainForm(), "chargerecordid", rows[1]["chargerecordid"].ToString()).Trim());
			rows = ABOFactory.BOFactory.GetChargeRecordBI().QueryByCondition("employeeid='" + emp + "'");
			Assert.Equal(1, rows.Count);
			Assert.Equal("充值", rows[0]["chargetype"]);
		}

		[Fact]
		public void ATopUpKeepsTheLeadingZerosOfTheCardNumber()
		{
			string emp = Employee("钱零", 0);
			// Prefixes the stored card number with two zeros, so the issuer, the terminal upload
			// and the swipe all use the zero-padded number.
			_db.ExecNonQuery("update t_attuserinfo set cardno=concat('00',cardno) where employeeid='" + emp + "'");
			IIssueControl issuer = IssuedCard(emp, 0);
			// 5 on the card covers the 4.0 swipe below, so a refusal can only come from the card
			// number not matching.
			Assert.True(issuer.Charge(5));
			issuer.Disconnect();
			// the card, under its own number, pays 4.0 at the terminal
			IConsumeControl terminal = ABOFactory.BOFactory.GetConsumeControl(_beldevia);
			Assert.True(terminal.Connect());
			Assert.True(terminal.UploadUserInfo(Users(emp)));
			// The result is kept and asserted only after the records are cleared and the terminal
			// disconnected, so that cleanup runs even when the swipe is refused.
			bool paid = BeldeViaSwipe(6, Users(emp)[0]["cardno"].ToString(), "20260108120000", 40);
			Assert.True(terminal.DeleteConsumeRecords());
			terminal.Disconnect();
			Assert.True(paid);
		}

		[Fact]
		public void ARefundBeyondTheCardBalanceIsRefused()
		{
			string emp = Employee("郑退", 5);
			IssuedCard(emp, 5).Disconnect();
			global::att.consume.ReadWriteCardForm form = CardForm();
			// 6 exceeds the 5 on the card: refused with a message and no charge record, as the
			// count of 1 at the end shows.
			Assert.Contains("退款金额不能大于卡内余额", Typed(form, "6", "btnRefund_Click"));
			Assert.Contains("退款成功", Typed(form, "5", "btnRefund_Click"));
			form.Close();
			Assert.Equal(0m, Users(emp)[0]["amount"]);
			Assert.Equal(1, ABOFactory.BOFactory.GetChargeRecordBI().GetCountByCondition("employeeid='" + emp + "'"));
		}

		[Fact]
		public void ALostCardIsRefusedAndWorksAgainWhenFound()
		{
			string emp = Employee("孙挂", 30);
			IssuedCard(emp, 30).Disconnect();
			IConsumeControl terminal = ABOFactory.BOFactory.GetConsumeControl(_beldevia);
			Assert.True(terminal.Connect());
			Assert.True(terminal.UploadUserInfo(Users(emp)));
			// Cleared so the later download holds only this test's accepted swipe.
			Assert.True(terminal.DeleteConsumeRecords());
			// LostRegisterForm.RegisterLostUsers
			DataRowView u = Users(emp)[0];
			// Marks the card lost on the terminal; the next swipe of 5.0 (50 tenths) must be
			// refused.
			Assert.True(terminal.SetLostUserInfo(u["enrollno"].ToString(), u["cardno"].ToString()));
			LostCardBI lost = ABOFactory.BOFactory.GetLostCardBI();
			lost.EMPLOYEEID = emp; lost.LOSTCARDNO = Card(0); lost.LOSTDATE = DateTime.Now.ToString("yyyy-MM-dd"); lost.MACHINEIDS = _beldevia; lost.DESCRIPTION = "丢失";
			Assert.True(lost.Insert());
			AttUserInfoBI user = ABOFactory.BOFactory.GetAttUserInfoBI();
			// Updates only the status of the existing user row, selected by its key.
			user.IDValue = u["attuserinfoid"].ToString(); user.CARDSTATUS = "已挂失";
			Assert.True(user.Update());
			Assert.False(BeldeViaSwipe(6, Card(0), DateTime.Now.ToString("yyyyMMdd") + "120000", 50));
			// LostRegisterForm.btnCancelRegister_Click: the holder is sent again, the card is 已发卡 again
			Assert.True(terminal.UploadUserInfo(Users(emp), null));
			user.IDValue = u["attuserinfoid"].ToString(); user.CARDSTATUS = "已发卡";
			Assert.True(user.Update());
			lost.REPLACEDATE = DateTime.Now.ToString("yyyy-MM-dd");
			Assert.True(lost.Update());
			Assert.True(BeldeViaSwipe(6, Card(0), DateTime.Now.ToString("yyyyMMdd") + "120100", 50));
			// Only the second swipe is recorded, and its balance is 30 − 5 = 25.
			DataView rec = terminal.DownloadConsumeRecords(_beldevia, true);
			Assert.Equal(1, rec.Count);
			Assert.Equal(25m, rec[0]["balance"]);
			DataView lostrows = ABOFactory.BOFactory.GetLostCardBI().QueryByCondition("employeeid='" + emp + "'");
			Assert.Equal("孙挂", lostrows[0]["employeename"]);
			// replacedate is compared as a yyyy-MM-dd string, so it must come back as text in that
			// form.
			Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), lostrows[0]["replacedate"]);
			Assert.Equal("已发卡", Users(emp)[0]["cardstatus"]);
			// LostMainForm 删除记录
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			// The lost-card row is selected by its key lostcardid, which Insert filled in.
			Assert.Equal("是否要删除选中的挂失记录？", Deleted(new global::att.consume.LostMainForm(), "lostcardid", lost.IDValue).Trim());
			Assert.Equal(0, ABOFactory.BOFactory.GetLostCardBI().GetCountByCondition("employeeid='" + emp + "'"));
		}

		/// <summary>Runs a screen's step; the message boxes it shows are read and closed (Mono draws their text itself).</summary>
		private static string Answered(Form form, string method, params object[] args)
		{
			object ret = null;
			// Calls a private instance handler by name; args is the handler's argument list, for
			// example null and EventArgs.Empty for a click.
			string texts = Answered(delegate { ret = form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args); });
			// A void handler yields null, which adds nothing; a string result such as
			// RetrieveDataToXml's is appended after the message box text.
			return texts + ret;
		}

		private static string Answered(Action step)
		{
			return Answered(step, DialogResult.None);
		}

		/// <summary>As above; a question is answered with answer (None: closed).</summary>
		private static string Answered(Action step, DialogResult answer)
		{
			// Collects the text of every message box seen during the step, each value followed by
			// a space.
			string texts = "";
			Timer timer = new Timer();
			// A Windows Forms timer ticks on the UI thread, including inside the modal loop of a
			// message box the step is blocked on, so it can reach the box.
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// OpenForms is copied first because closing a form while the live collection is
				// being enumerated would change it.
				foreach (Form f in new ArrayList(Application.OpenForms))
					if (f.GetType().Namespace == "System.Windows.Forms")
					{
						// A form whose type lives in System.Windows.Forms is taken as a message
						// box, and all of its private string fields are read as its text.
						foreach (FieldInfo field in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
							if (field.FieldType == typeof(string))
								texts += field.GetValue(f) + " ";
						// Setting DialogResult ends the modal loop with that answer; None closes
						// the box instead.
						if (answer == DialogResult.None) f.Close(); else f.DialogResult = answer;
					}
					else if (f is etier.windows.ui.eTierQueryResultForm && f.Modal)
						f.DialogResult = DialogResult.OK;   // a preview of rows (导入): confirmed
			};
			// Started before the step so boxes raised at any point in it are handled; finally
			// stops it even when the step throws.
			timer.Start();
			try
			{
				step();
				return texts;
			}
			finally
			{
				timer.Stop();
			}
		}

		/// <summary>Writes the rows to Sheet1 of a new .xls at path.</summary>
		private static void WriteSheet(string path, string[][] cells)
		{
			// Every cell is written as a string, so dates, times and amounts reach the import as
			// text.
			HSSFWorkbook wb = new HSSFWorkbook();
			ISheet sheet = wb.CreateSheet("Sheet1");
			for (int i = 0; i < cells.Length; i++)
			{
				IRow row = sheet.CreateRow(i);
				for (int j = 0; j < cells[i].Length; j++)
					row.CreateCell(j).SetCellValue(cells[i][j]);
			}
			// The workbook is written to a new file at path, replacing any file already there.
			using (FileStream fs = File.Create(path)) wb.Write(fs);
		}

		private static T Field<T>(Form form, string name)
		{
			// Reads a private instance field such as a control; a wrong name leaves GetField null,
			// and the GetValue call then throws.
			return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		/// <summary>
		/// 删除记录 on a consume main screen (ChargeMainForm, LostMainForm) as it is done there: the test's department
		/// checked in the tree, the row whose key is id chosen in the grid, the button pressed and the question answered Yes.
		/// </summary>
		private string Deleted(Form form, string key, string id)
		{
			// Only nodes whose IDValue equals _id end up checked, so the grid shows just this
			// run's department.
			form.Show();
			foreach (TreeNode n in Nodes(Field<TreeView>(form, "tvDept").Nodes))
				n.Checked = ((etier.windows.ui.DBTreeNode)n).IDValue == _id;
			Janus.Windows.GridEX.GridEX grid = Field<Janus.Windows.GridEX.GridEX>(form, "dgMain");
			grid.SelectedItems.Clear();
			for (int i = 0; i < grid.RowCount; i++)
				if (id.Equals(grid.GetRow(i).Cells[key].Value))
					grid.SelectedItems.Add(i);
			// Exactly one row must match the key, or the delete could hit other rows or none.
			Assert.Equal(1, grid.SelectedItems.Count);
			ToolBarButton delete = Field<ToolBarButton>(form, "tbbdeleterecord");
			// The toolbar handler is called with the delete button in its event args, as a click
			// would, and the confirmation is answered Yes.
			string texts = Answered(delegate { form.GetType().GetMethod("toolBar2_ButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, new ToolBarButtonClickEventArgs(delete) }); }, DialogResult.Yes);
			form.Close();
			return texts;
		}

		private static ArrayList Nodes(TreeNodeCollection nodes)
		{
			// Flattens the tree depth first, each node before its children, so every level can be
			// checked in one loop.
			ArrayList all = new ArrayList();
			foreach (TreeNode n in nodes)
			{
				all.Add(n);
				all.AddRange(Nodes(n.Nodes));
			}
			return all;
		}

		private void Paid(string emp, decimal amount)
		{
			// Issues the card with the given amount at the issuer and disconnects it.
			IssuedCard(emp, amount).Disconnect();
		}

		[Fact]
		public void RecordsCollectedSavedToXmlReadBackImportedFromExcelAndReported()
		{
			string a = Employee("周餐", 40), b = Employee("吴餐", 20);
			// Cards of 40 and 20 give the balances the swipes below are checked against.
			Paid(a, 40); Paid(b, 20);
			IConsumeControl terminal = ABOFactory.BOFactory.GetConsumeControl(_beldevia);
			Assert.True(terminal.Connect());
			Assert.True(terminal.DeleteConsumeRecords());
			Assert.True(terminal.UploadUserInfo(Users(null)));
			// swiped at the terminal on COM6 through the devices' file (README); the last finds too little money left on the card
			File.AppendAllText(Path.Combine(Path.GetTempPath(), "hr-devices.txt"), "COM6 " + Card(0) + " 2026-01-05 07:30:00 5.0\nCOM6 " + Card(0) + " 2026-01-05 11:55:00 12.5\n"
				+ "COM6 " + Card(1) + " 2026-01-05 12:05:00 10\nCOM6 " + Card(1) + " 2026-01-05 18:00:00 15\n");
			// collected from the terminal: the download is also saved as attdata/<time>-.xml
			DataView collected = terminal.DownloadConsumeRecords(_beldevia, true);
			terminal.Disconnect();
			Assert.Equal(3, collected.Count);
			string[] files = Directory.GetFiles(Path.Combine(Directory.GetCurrentDirectory(), "attdata"), "*-.xml");
			// The newest file is the download just made, since the names begin with the download
			// time.
			Array.Sort(files);
			// read back through ConsumeRecordRetrieveForm (从本地采集数据: RetrieveDataToXml -> InsertRecords) with the terminal checked
			global::att.consume.ConsumeRecordRetrieveForm form = new global::att.consume.ConsumeRecordRetrieveForm();
			form.Show();
			CheckedListBox machines = Field<CheckedListBox>(form, "clbMachines");
			for (int i = 0; i < machines.Items.Count; i++)
				machines.SetItemChecked(i, ((DataRowView)machines.Items[i])["consumemachineid"].ToString() == _beldevia);
			Assert.Contains("有3条有效记录", Answered(form, "RetrieveDataToXml", files[files.Length - 1]));
			// the same records again are not stored twice
			Assert.Contains("有0条有效记录", Answered(form, "RetrieveDataToXml", files[files.Length - 1]));
			form.Close();
			// Excel报表导入 (ConsumeRecordImportForm): three swipes, 员工 / 消费日期 / 消费时间 / 消费金额 mapped by their names
			string path = Path.Combine(Path.GetTempPath(), _id + ".xls");
			WriteSheet(path, new string[][] { new string[] { "员工", "消费日期", "消费时间", "消费金额" }, new string[] { a, "2026-01-05", "18:10", "8" }, new string[] { b, "2026-01-06", "07:20", "3.5" }, new string[] { b, "2026-01-06", "11:50", "6" } });
			global::att.consume.ConsumeRecordImportForm import = new global::att.consume.ConsumeRecordImportForm();
			import.Show();
			Field<TextBox>(import, "txtReportPath").Text = path;
			ComboBox sheets = Field<ComboBox>(import, "cmbTable");
			// The sheet name is added by hand; choosing it through SelectedIndex must load the
			// columns and mappings without a message box.
			sheets.Items.Add("Sheet1$");
			Assert.Equal("", Answered(delegate { sheets.SelectedIndex = 0; }));
			DataView mapping = Field<DataView>(import, "_importFieldDV");
			// The 消费金额 header must already be mapped to consumeamount by name.
			mapping.RowFilter = "导入的Excel属性='消费金额' and 对应的系统属性='consumeamount'";
			Assert.Equal(1, mapping.Count);
			// 员工对应列: 工号 (the test's employeeno is its employeeid); 导入 confirmed in the preview
			Field<RadioButton>(import, "rbnumber").Checked = true;
			Assert.Contains("导入成功", Answered(import, "btnOK_Click", null, EventArgs.Empty));
			import.Close();
			File.Delete(path);
			DataView saved = ABOFactory.BOFactory.GetConsumeRecordBI().QueryByCondition("employeeid like '" + _id + "%'");
			// Three collected swipes plus three imported rows.
			Assert.Equal(6, saved.Count);
			saved.RowFilter = "consumetime in ('18:10','07:20','11:50')";
			saved.Sort = "consumeamount";
			Assert.Equal(new decimal[] { 3.5m, 6m, 8m }, new decimal[] { (decimal)saved[0]["consumeamount"], (decimal)saved[1]["consumeamount"], (decimal)saved[2]["consumeamount"] });
			// The imported 8 does not change the stored amount, which stays at 40 − 5 − 12.5 =
			// 22.5.
			Assert.Equal(22.5m, Users(a)[0]["amount"]);
			// The second record of Card(0), the 12.5 swipe, carries the balance 22.5.
			Assert.Equal(22.5m, ((DataView)ABOFactory.BOFactory.GetConsumeRecordBI().QueryByCondition("cardno='" + Card(0) + "'"))[1]["balance"]);
			// ConsumeReportMainForm: sums by employee and day
			DataView report = ABOFactory.BOFactory.GetConsumeRecordBI().QueryConsumeReport("2026-01-05", "2026-01-06", null);
			// (grouped also by card: the Excel rows carry none, so 周餐 has two rows on 2026-01-05)
			Assert.Equal(3m, Convert.ToDecimal(report.Table.Compute("sum(消费次数)", "员工编号='" + a + "'")));
			// 周餐's records are 5 + 12.5 + 8 = 25.5 over three swipes.
			Assert.Equal(25.5m, Convert.ToDecimal(report.Table.Compute("sum(消费金额)", "员工编号='" + a + "'")));
			report.RowFilter = "员工编号='" + b + "'";
			report.Sort = "日期";
			// 吴餐 has one row per day: 10 on the first and 3.5 + 6 = 9.5 on the second; the refused
			// 15 never appears.
			Assert.Equal(2, report.Count);
			Assert.Equal(10m, Convert.ToDecimal(report[0]["消费金额"]));
			Assert.Equal(9.5m, Convert.ToDecimal(report[1]["消费金额"]));
		}

		[Fact]
		public void AnExcelImportMatchesTheEmployeeColumnWhoseHeaderHasASpace()
		{
			string a = Employee("空格", 30);
			string path = Path.Combine(Path.GetTempPath(), _id + "s.xls");
			// The employee column's header contains a space, which the mapping and the import must
			// keep intact.
			WriteSheet(path, new string[][] { new string[] { "员工 工号", "消费日期", "消费时间", "消费金额" }, new string[] { a, "2026-01-08", "12:10", "7" } });
			global::att.consume.ConsumeRecordImportForm import = new global::att.consume.ConsumeRecordImportForm();
			import.Show();
			Field<TextBox>(import, "txtReportPath").Text = path;
			ComboBox sheets = Field<ComboBox>(import, "cmbTable");
			sheets.Items.Add("Sheet1$");
			Assert.Equal("", Answered(delegate { sheets.SelectedIndex = 0; }));
			// 员工 工号 mapped to the employee by hand, 员工对应列: 工号
			DataView mapping = Field<DataView>(import, "_importFieldDV");
			mapping.RowFilter = "导入的Excel属性='员工 工号'";
			// Maps the spaced header to employeeid by hand, as a user would in the mapping grid;
			// EndEdit commits it before the filter is cleared.
			mapping[0]["对应的系统属性"] = "employeeid";
			mapping[0].EndEdit();
			mapping.RowFilter = "";
			Field<RadioButton>(import, "rbnumber").Checked = true;
			Assert.Contains("导入成功", Answered(import, "btnOK_Click", null, EventArgs.Empty));
			import.Close();
			File.Delete(path);
			// The single imported row carries the amount 7.
			Assert.Equal(7m, ABOFactory.BOFactory.GetConsumeRecordBI().QueryByCondition("employeeid='" + a + "'")[0]["consumeamount"]);
		}

		[Fact]
		public void TheConsumeReportListsTheCheckedDepartmentsOnly()
		{
			// The second employee is inserted directly into department '1', outside this run's
			// department, and gets no card user.
			string a = Employee("部内", 10), other = _id + "X";
			_db.ExecNonQuery("insert into t_employee(employeeid,employeeno,employeename,deptid,startdate) values('" + other + "','" + other + "','部外','1','2020-01-01')");
			// Listed in _emps so Dispose deletes it and its record.
			_emps.Add(other);
			foreach (string emp in new string[] { a, other })
				_db.ExecNonQuery("insert into t_consumerecord(consumerecordid,employeeid,consumedate,consumetime,consumeamount) values('" + emp + "','" + emp + "','2026-01-09','12:00',5)");
			// ConsumeReportMainForm: the day chosen, the test's department checked in the tree
			Assert.True(HumanResource.LoginForm.Login("admin", "admin"));
			global::att.consume.ConsumeReportMainForm form = new global::att.consume.ConsumeReportMainForm();
			form.Show();
			Field<DateTimePicker>(form, "dtpstartdate").Value = new DateTime(2026, 1, 9);
			Field<DateTimePicker>(form, "dtpenddate").Value = new DateTime(2026, 1, 9);
			// Checking only this run's department must leave the report with just 部内.
			foreach (TreeNode n in Nodes(Field<TreeView>(form, "tvDept").Nodes))
				n.Checked = ((etier.windows.ui.DBTreeNode)n).IDValue == _id;
			// The grid's rows are taken before closing the form, and the asserts read them
			// afterwards.
			DataView shown = (DataView)Field<Janus.Windows.GridEX.GridEX>(form, "dgMain").DataSource;
			form.Close();
			Assert.Equal(1, shown.Count);
			Assert.Equal(a, shown[0]["员工编号"]);
		}

		[Fact]
		public void ARecordWithoutABalanceIsCollectedWithTheCardsNewAmount()
		{
			string a = Employee("郑餐", 30);
			// a terminal's download as RetrieveDataToXml reads it: an amount, no balance
			DSConsumeRecord ds = new DSConsumeRecord();
			// Without enrollno the record is matched by card number alone, and no balance is
			// given.
			ds.t_consumerecord.Columns.Remove("enrollno");
			DataRow r = ds.t_consumerecord.NewRow();
			r["cardno"] = Card(0); r["consumedate"] = "2026-01-07"; r["consumetime"] = "12:00"; r["consumeamount"] = 5m;
			ds.t_consumerecord.Rows.Add(r);
			// The file name ends in "-.xml", as the terminal downloads do.
			string path = Path.Combine(Path.GetTempPath(), _id + "-.xml");
			ds.WriteXml(path);
			global::att.consume.ConsumeRecordRetrieveForm form = new global::att.consume.ConsumeRecordRetrieveForm();
			form.Show();
			CheckedListBox machines = Field<CheckedListBox>(form, "clbMachines");
			for (int i = 0; i < machines.Items.Count; i++)
				machines.SetItemChecked(i, ((DataRowView)machines.Items[i])["consumemachineid"].ToString() == _beldevia);

			string texts = Answered(form, "RetrieveDataToXml", path);
			form.Close();
			File.Delete(path);

			Assert.Contains("有1条有效记录", texts);
			// With no balance in the file, it is taken from the card's amount: 30 − 5 = 25.
			Assert.Equal(25m, ABOFactory.BOFactory.GetConsumeRecordBI().QueryByCondition("employeeid='" + a + "'")[0]["balance"]);
		}

		[Fact]
		public void NightShiftEmployeesAreUploadedToTheTerminal()
		{
			string night = Employee("夜班", 10), day = Employee("白班", 10);
			string cls = "N" + _id, shift = "S" + _id;
			// A class from 22:30 to 06:30 crosses midnight, since its checkout time is earlier
			// than its checkin time.
			_db.ExecNonQuery("insert into t_attclass(attclassid,attclassname,checkintime,checkouttime) values('" + cls + "','夜班" + _id + "','22:30','06:30')");
			_db.ExecNonQuery("insert into t_shift(shiftid,shiftname) values('" + shift + "','夜班" + _id + "')");
			_db.ExecNonQuery("insert into t_shiftdetail(shiftdetailid,shiftid,attclassid) values('" + shift + "','" + shift + "','" + cls + "')");
			// Only the night employee gets this shift, valid over a range covering today; the day
			// employee has none.
			_db.ExecNonQuery("insert into t_employeeshift(employeeshiftid,employeeid,shiftid,startdate,enddate) values('" + shift + "','" + night + "','" + shift + "','2020-01-01','2099-12-31')");
			try
			{
				// NightClassConsumeForm.btnQuery_Click with its times from the system parameters 夜餐开始时间 / 夜餐结束时间
				etier.business.bi.SystemParamBI param = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
				// The window comes from the system parameters, so the test uses the same values
				// the screen does.
				string start = param.QueryValueByName("夜餐开始时间"), end = param.QueryValueByName("夜餐结束时间");
				string sdate = DateTime.Now.ToString("yyyy-MM-dd");
				// Uses the same condition as the screen: a temporary shift today with a matching
				// class, or else a regular shift with a matching class and no temporary shift
				// today. A class matches when its checkout time is at or after the start, or it
				// crosses midnight and begins at or before the end; the times compare as text.
				string sql = "employeeid in (select employeeid from t_tempshift where startdate<='" + sdate + "' and enddate>='" + sdate + "' and attclassid in(select attclassid from t_attclass where checkouttime>='" + start + "' or (checkouttime<checkintime and checkintime<='" + end + "'))) " +
					"or (employeeid in (select employeeid from t_employeeshift where startdate<='" + sdate + "' and enddate>='" + sdate + "' and shiftid in (select shiftid from t_shiftdetail where attclassid in(select attclassid from t_attclass where checkouttime>='" + start + "' or (checkouttime<checkintime and checkintime<='" + end + "')))) " +
					"and employeeid not in(select employeeid from t_tempshift where startdate<='" + sdate + "' and enddate>='" + sdate + "' )) and deptid='" + _id + "'";
				DataView nightusers = ABOFactory.BOFactory.GetAttUserInfoBI().QueryByCondition(sql);
				Assert.Equal(1, nightusers.Count);
				Assert.Equal(night, nightusers[0]["employeeid"]);
				// ConsumeUserInfoUploadForm (btnUpload) with the grid's rows
				IConsumeControl zk = ABOFactory.BOFactory.GetConsumeControl(_zk);
				Assert.True(zk.Connect());
				// A copy of the table is uploaded, so the upload works on its own rows and leaves
				// the query's view untouched.
				Assert.True(zk.UploadUserInfo(nightusers.Table.Copy().DefaultView));
				DataView down = zk.DownloadUserInfo();
				zk.Disconnect();
				down.RowFilter = "enrollno='" + nightusers[0]["enrollno"] + "'";
				Assert.Equal(1, down.Count);
				down.RowFilter = "enrollno='" + Users(day)[0]["enrollno"] + "'";
				// The day employee has no night class, so it must not reach the terminal.
				Assert.Equal(0, down.Count);
			}
			finally
			{
				// Detail rows are removed before their shift and class; the employee shift row
				// goes in Dispose through its employee id.
				_db.ExecNonQuery("delete from t_shiftdetail where shiftid='" + shift + "'");
				_db.ExecNonQuery("delete from t_shift where shiftid='" + shift + "'");
				_db.ExecNonQuery("delete from t_attclass where attclassid='" + cls + "'");
			}
		}
	}
}
