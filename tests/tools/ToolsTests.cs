/*
 * Drives the update tool and the attendance collector end to end against the configured database.
 * It calls their business objects directly, or runs their forms' private handlers through
 * reflection. The constructor sets the global application name and opens the connection before
 * each test. Every database row, version string and temp folder a test creates carries `_id`, a
 * short per-run key. Tests that insert rows remove them again in a `finally` block, so a failed
 * assertion leaves nothing behind. `Set` and `ResetVersionFile` reach private instance and static
 * fields that the forms and `VersionFile` keep.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using etier.business.bi;
using etier.business.bo;
using etier.db;
using etier.util.system;
using etier.util.zip;
using att.tools;
using att.tools.dataset;
using Xunit;

namespace Tests.tools
{
	/// <summary>
	/// The two tools' jobs through their own classes, against MariaDB hrdb as the program's App.config sets it:
	/// ClientUpdater publishes a version's files to the update tables and a client brings them down;
	/// AttRetrieve's scheduled collection takes the punches off the stand-in clock at 127.0.0.1 into t_attrecord.
	/// </summary>
	public class ToolsTests
	{
		private readonly IDBAccess _db;
		/// <summary>
		/// The tick count's decimal string currently has 18 digits, and `Substring(9)` keeps its
		/// last nine, the fast-changing part, as the per-run key.
		/// </summary>
		private readonly string _id = DateTime.Now.Ticks.ToString().Substring(9);

		public ToolsTests()
		{
			// The application name is set before `InitConnection`, and the assertion stops the
			// test at once if the connection cannot be opened.
			GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
			Assert.True(HumanResource.Program.InitConnection());
			_db = DBAccessFactory.GetDBAccess();
		}

		[Fact]
		public void ClientUpdaterPublishesAVersionAndAClientDownloadsIt()
		{
			string version = "TOOLSTEST." + _id + ".1";
			string olddir = Environment.CurrentDirectory;
			string dir = Path.Combine(Path.GetTempPath(), "toolstest" + _id);
			Directory.CreateDirectory(Path.Combine(dir, "docs"));
			try
			{
				// ClientUpdaterForm works in its own folder: "更新服务器" packs filelist's files into "updatefiles" and stores it,
				// "更新本地" brings "updatefiles" down and unpacks it.
				Environment.CurrentDirectory = dir;
				File.WriteAllText("docs/notes.txt", "version 1");
				// The base folder "." makes the entry path relative to the temp folder, not
				// absolute.
				ZipUtility.Zip("updatefiles", new string[] { "docs/notes.txt" }, ".", null, ZipUtility.CompressLevel.Best);
				Assert.True(new UpdateFileBO().UpdateServerVersionNo(version, new string[] { "updatefiles" }));
				Assert.Equal(version, new VersionBO().GetMaxVersionNO("TOOLSTEST", _id));

				File.Delete("updatefiles");
				File.Delete("docs/notes.txt");
				Assert.True(new UpdateFileBO().DownloadFilesByVersionNo(version, null));
				ZipUtility.Unzip(".", "updatefiles", null);
				Assert.Equal("version 1", File.ReadAllText("docs/notes.txt"));
			}
			finally
			{
				// The working directory is restored first, so the temp folder is no longer current
				// when it is deleted.
				Environment.CurrentDirectory = olddir;
				Directory.Delete(dir, true);
				// The update file table keys the version in a column named versionnos, unlike
				// s_version's versionno.
				_db.ExecNonQuery("delete from s_updatefile where versionnos='" + version + "'");
				_db.ExecNonQuery("delete from s_version where versionno='" + version + "'");
			}
		}

		[Fact]
		public void NewestVersionIsTheHighestSmallVersionNumberOfItsOwnVersion()
		{
			// TOOLSTEST.<id>.10 is newer than .9; TOOLSTEST.<id>0.20 belongs to another version
			try
			{
				// Three rows: .9 and .10 compare as numbers, so .10 wins even though "9" sorts
				// after "10" as text. The third row's middle part is `_id` plus "0", so its text
				// starts with the same prefix but must not be counted.
				_db.ExecNonQuery("insert into s_version(versionid,softid,versionno) values('" + _id + "a','TOOLSTEST','TOOLSTEST." + _id + ".9'),('" + _id + "b','TOOLSTEST','TOOLSTEST." + _id + ".10'),('" + _id + "c','TOOLSTEST','TOOLSTEST." + _id + "0.20')");
				Assert.Equal("TOOLSTEST." + _id + ".10", new VersionBO().GetMaxVersionNO("TOOLSTEST", _id));
				// Given the client's small version "9", the newer version offered is the .10 row.
				Assert.Equal("TOOLSTEST." + _id + ".10", new VersionBO().GetNewVersion("TOOLSTEST", _id, "9"));
			}
			finally
			{
				// The prefix match removes all three rows, whose ids end in a, b and c.
				_db.ExecNonQuery("delete from s_version where versionid like '" + _id + "%'");
			}
		}

		[Fact]
		public void ClientUpdaterRunsTheNewScriptsAndOffersTheNewerVersion()
		{
			// The client is at hr.<id>.9, the server holds hr.<id>.10; dbupdate.xml brings a script (GO on its own line,
			// a word holding the letters GO) and a script that fails and is passed over.
			string olddir = Environment.CurrentDirectory, oldlog = etier.business.Log.LogFilePath, oldconnect = GlobalParams.dbConnectionString;
			int oldtype = GlobalParams.dbType;
			string dir = Path.Combine(Path.GetTempPath(), "toolstest" + _id);
			Directory.CreateDirectory(dir);
			object[] max = _db.QueryOneRecord("select max(dbupdateno) from s_dbupdate");
			// An empty table gives `DBNull`, and so number 1; with a maximum of 41 the two scripts
			// get 42 and 43.
			int no = (max[0] is DBNull ? 0 : Convert.ToInt32(max[0])) + 1;
			try
			{
				Environment.CurrentDirectory = dir;
				// Writes the client's local version file, as .9, into the temp folder that is now
				// current.
				etier.util.VersionFile.UpdateVersionFile("hr." + _id + ".9");
				_db.ExecNonQuery("insert into s_version(versionid,softid,versionno) values('" + _id + "','hr','hr." + _id + ".10')");
				DataTable dt = new DataTable("s_dbupdate");
				foreach (string c in new string[] { "dbupdateid", "versionno", "sqlscript", "description" }) dt.Columns.Add(c);
				dt.Columns.Add("dbupdateno", typeof(int));
				dt.Rows.Add("", "hr." + _id + ".10", "INSERT INTO s_version (versionid,softid,versionno,description) VALUES ('" + _id + "s','hr','hr." + _id + ".1','CATEGORY')\nGO\n", "", no);
				// The column does not exist, so this script fails when run.
				dt.Rows.Add("", "hr." + _id + ".10", "UPDATE s_version SET nosuchcolumn=1", "", no + 1);
				// `WriteXml` is called on the `DataSet`, so the table is put in one first;
				// `WriteSchema` keeps the int type of dbupdateno.
				new DataSet().Tables.Add(dt);
				dt.DataSet.WriteXml("dbupdate.xml", XmlWriteMode.WriteSchema);
				// `VersionFile` holds its values in private static fields; clearing them makes the
				// form read the file just written.
				ResetVersionFile();

				ClientUpdater.ClientUpdaterForm form = new ClientUpdater.ClientUpdaterForm();
				// `ClientUpdaterForm_Load` is run with the dialogs it raises answered Yes.
				Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "ClientUpdaterForm_Load"), null, System.Windows.Forms.DialogResult.Yes);
				// `btnOk` is private; its `Enabled` state shows whether the newer version was
				// offered.
				bool offered = ((System.Windows.Forms.Button)typeof(ClientUpdater.ClientUpdaterForm).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Enabled;
				form.Dispose();

				Assert.Equal(1, _db.QueryDataView("select versionid from s_version where versionid='" + _id + "s'", "s_version").Count);
				Assert.True(offered);
				// only the script that ran is marked as applied; the failed one is tried again next time
				Assert.Equal(1, _db.QueryDataView("select dbupdateno from s_dbupdate where dbupdateno>=" + no, "s_dbupdate").Count);
			}
			finally
			{
				Environment.CurrentDirectory = olddir;
				// The run can change the log path, application name, connection string and
				// database type, so all four saved values are put back.
				etier.business.Log.LogFilePath = oldlog;
				GlobalParams.applicationName = HumanResource.Program.APPLICATIONNAME;
				GlobalParams.dbConnectionString = oldconnect;
				GlobalParams.dbType = oldtype;
				// Clears the cached version again so later tests do not see the temp folder's
				// version.
				ResetVersionFile();
				Directory.Delete(dir, true);
				_db.ExecNonQuery("delete from s_dbupdate where dbupdateno>=" + no);
				_db.ExecNonQuery("delete from s_version where versionid like '" + _id + "%'");
			}
		}

		[Fact]
		public void AttRetrieveCollectsThePunchesOfTheSelectedClockAtTheSetTime()
		{
			// The port only ties the machine row to the lines in the devices file; both must use
			// the same value.
			int port = 14370;
			try
			{
				_db.ExecNonQuery("insert into t_employee(employeeid,employeeno,employeename,startdate) values('" + _id + "','" + _id + "','采集测试','2020-01-01')");
				// enrollno equals `_id`, matching the user number in the device file lines, which
				// maps the punches to the employee.
				_db.ExecNonQuery("insert into t_attuserinfo(attuserinfoid,employeeid,enrollno) values('" + _id + "','" + _id + "','" + _id + "')");
				_db.ExecNonQuery("insert into t_attmachine(attmachineid,attmachineno,machinename,connecttype,ipaddress,ipport,sdktype) values('" + _id + "','1','采集测试机','TCP/IP','127.0.0.1','" + port + "','中控-10')");
				// punched at the clock through the devices' file (README)
				File.AppendAllText(Path.Combine(Path.GetTempPath(), "hr-devices.txt"), "127.0.0.1:" + port + " " + _id + " 2026-03-02 08:01:00\n127.0.0.1:" + port + " " + _id + " 2026-03-02 17:05:00\n");

				// attretrieve.xml as the form saves it: the machine chosen and one collection time, already due.
				AttRetrieveForm form = new AttRetrieveForm();
				DSSetting setting = new DSSetting();
				// The parameter row selects the machine by its attmachineid.
				setting.Parameters.AddParametersRow("选中考勤机", _id);
				Set(form, "_dssetting", setting);
				Set(form, "_altimes", new ArrayList(new string[] { "00:00" }));
				// The recalculation flags for 00:00 are false, so the tick only collects.
				Set(form, "_htRecalDaily", new Hashtable { { "00:00", false } });
				Set(form, "_htRecalMonth", new Hashtable { { "00:00", false } });
				// `_nextdate` is set to yesterday, so the 00:00 run counts as already due.
				Set(form, "_nextdate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
				// The timer's handler is invoked directly instead of waiting for the timer to
				// fire.
				typeof(AttRetrieveForm).GetMethod("tmrCompareTime_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
				form.Dispose();

				// Ordering by checktime puts the morning punch at index 0.
				DataView dv = _db.QueryDataView("select checkdate,checktime from t_attrecord where employeeid='" + _id + "' order by checktime", "t_attrecord");
				Assert.Equal(2, dv.Count);
				Assert.Equal("2026-03-02", dv[0]["checkdate"].ToString());
				// Only hours and minutes are compared, since the stored time string may carry
				// seconds.
				Assert.Equal("08:01", dv[0]["checktime"].ToString().Substring(0, 5));
				Assert.Equal("17:05", dv[1]["checktime"].ToString().Substring(0, 5));
			}
			finally
			{
				_db.ExecNonQuery("delete from t_attrecord where employeeid='" + _id + "'");
				// Raw records are keyed by machine, not by employee, so they are deleted
				// separately.
				_db.ExecNonQuery("delete from t_attrawrecord where attmachineid='" + _id + "'");
				_db.ExecNonQuery("delete from t_attmachine where attmachineid='" + _id + "'");
				_db.ExecNonQuery("delete from t_attuserinfo where employeeid='" + _id + "'");
				_db.ExecNonQuery("delete from t_employee where employeeid='" + _id + "'");
			}
		}

		[Fact]
		public void TheStartsCheckForASecondCopyOutlivesProcessesThatEndMeanwhile()
		{
			// Main asks ExistsProcesses first; processes that end while it looks must not make it throw.
			MethodInfo exists = typeof(AttRetrieveForm).GetMethod("ExistsProcesses", BindingFlags.NonPublic | BindingFlags.Static);
			bool running = true;
			// Repeatedly starts and waits for the `true` command, so processes keep ending while
			// `ExistsProcesses` scans.
			System.Threading.Thread spawner = new System.Threading.Thread(() =>
			{
				while (running) using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("true") { UseShellExecute = false })) p.WaitForExit();
			});
			spawner.Start();
			try
			{
				// Calls the check for three seconds, expecting false each time, since no second
				// copy of the tool is running.
				for (DateTime until = DateTime.Now.AddSeconds(3); DateTime.Now < until; )
					Assert.False((bool)exists.Invoke(null, null));
			}
			finally
			{
				// The flag is cleared and the thread joined, so no process is still being started
				// after the test ends.
				running = false;
				spawner.Join();
			}
		}

		/// <summary>
		/// Clears the three private static fields `VersionFile` caches its values in.
		/// </summary>
		private static void ResetVersionFile()
		{
			foreach (string field in new string[] { "versionname", "softwarename", "smallversion" })
				typeof(etier.util.VersionFile).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		private static void Set(object o, string field, object value)
		{
			// Only private instance fields are found; a misspelled name gives null and the
			// `SetValue` call throws.
			o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
		}

		[Fact]
		public void ReportItemsFromTheServerThatFailToInsertLeaveTheLocalItems()
		{
			// 匹配报表项: the server's parameters and items as they arrive (AttendanceService.GetReportItem), its last
			// month item held twice, so that insert fails after the local items were deleted
			DataSet server = new DataSet("DSReportItem");
			// The tables are named as they arrive from the server.
			server.Tables.Add(_db.QueryDataView("select * from t_attparam", "attparam").Table);
			server.Tables.Add(_db.QueryDataView("select * from t_dailyreportitem", "dailyreportitem").Table);
			DataTable month = _db.QueryDataView("select * from t_monthreportitem", "monthreportitem").Table;
			// Duplicates the last month item; this needs at least one row in `t_monthreportitem`.
			month.ImportRow(month.Rows[month.Rows.Count - 1]);
			server.Tables.Add(month);
			global::att.tools.common.BinaryFormatterClass bfc = new global::att.tools.common.BinaryFormatterClass();
			Func<int[]> counts = () => new int[] { Convert.ToInt32(_db.QueryOneRecord("select count(*) from t_attparam")[0]),
				Convert.ToInt32(_db.QueryOneRecord("select count(*) from t_dailyreportitem")[0]), Convert.ToInt32(_db.QueryOneRecord("select count(*) from t_monthreportitem")[0]) };
			int[] before = counts();

			// Serializing to bytes and back gives the data set in the form it arrives in; the
			// duplicate makes the insert fail, so the result is false.
			Assert.False(new global::att.tools.common.AttDataUpOperateClass().UpdataReportItem(bfc.QueryDataSetByArrayByte(bfc.QueryArrayByteByDataSet(server))));

			// The counts must match, so the local items deleted before the failing insert are
			// back.
			Assert.Equal(before, counts());
		}

		[Fact]
		public void AttRetrieveReportItemsWithTheServerTickedBeforeAnyUploadAskTheServer()
		{
			// a fresh setup: the server address ticked and typed, then 匹配报表项 before any upload
			AttRetrieveForm form = new AttRetrieveForm();
			try
			{
				((System.Windows.Forms.CheckBox)form.Controls.Find("chbServerAddress", true)[0]).Checked = true;
				form.Controls.Find("txtServerAddress", true)[0].Text = "http://127.0.0.1";
				// Expects `Answer` to return an empty result for this click.
				Assert.Empty(Tests.system.Dialogs.Answer(() => Tests.system.Dialogs.Click(form, "btnUpdataLocalReportItem_Click")));
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}
