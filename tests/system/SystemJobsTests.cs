/*
 * Drives the program's system screens against a live database: connection settings, roles and
 * privileges, the user-role screen, type configuration, query trees, the approval flow, SMS
 * sending, report templates, contract export and backup. Every test class joins one xUnit
 * collection with parallel runs turned off, because they share process-wide state such as
 * GlobalParams.applicationName, the connection it selects, the login in AppGlobalParams and
 * Application.OpenForms. Most constructors point the program at its application name and open the
 * connection before each test. Forms are driven by reflection through Dialogs, which runs an
 * action while a timer closes message boxes and records their texts. Rows carry a suffix taken
 * from the clock ticks and are removed in finally blocks.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using etier.business;
using etier.business.bi;
using etier.db;
using etier.privilege;
using etier.util.system;
using HumanResource;
using HumanResource.Util;
using Xunit;
using KindName = HumanResource.Util.KindName;

namespace Tests.system
{
	/// <summary>
	/// Classes that name this collection run one at a time, so no two tests switch the application
	/// name, the connection or the login under each other.
	/// </summary>
	[CollectionDefinition("SystemJobs", DisableParallelization = true)]
	public class SystemJobsCollection { }

	/// <summary>
	/// The settings screen saves the connection where the start reads it, and the next start uses it.
	/// </summary>
	[Collection("SystemJobs")]
	public class ConnectionSettingsTests
	{
		/// <summary>
		/// Reads the private instance field named field from the form and sets the Text of the
		/// control it holds. If no such field exists, GetField returns null and the GetValue call
		/// throws, so a renamed control fails here.
		/// </summary>
		private static void Set(object form, string field, string text)
		{
			((System.Windows.Forms.Control)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = text;
		}

		[Fact]
		public void DBConfigFormSavesTheMariaDBConnectionAndTheNextStartUsesIt()
		{
			// The application name is kept so the finally block can put the process back the way
			// later tests in the collection expect it.
			string appname = GlobalParams.applicationName;
			// The file sits next to the test binaries and is named after the application name set
			// below; the test expects the settings form and InitConnection to use it for that
			// name.
			string config = AppDomain.CurrentDomain.BaseDirectory + "s2start.exe.config";
			// A setting of type 3 with an empty connect value; the assertions expect the saved
			// connection to come back as the MYSQL type.
			File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>"
				+ "<add key=\"dbtype\" value=\"3\" /><add key=\"connect\" value=\"\" /></appSettings></configuration>");
			try
			{
				// From here on InitConnection and the settings form work with the s2start settings
				// instead of the program's own.
				GlobalParams.applicationName = "s2start";
				// With an empty connect value no connection can be opened. This proves that the
				// later success comes from what the form saves.
				Assert.False(Program.InitConnection());

				// The form's text boxes are private fields, so Set reaches them by name.
				etier.windows.ui.tools.DBConfigForm form = new etier.windows.ui.tools.DBConfigForm();
				Set(form, "txtservername", "127.0.0.1");
				Set(form, "txtdataName", "hrdb");
				Set(form, "txtUseName", "hr");
				Set(form, "txtPassWord", "hr123");
				// The OK handler is private and takes (sender, EventArgs); it is invoked with a
				// null sender, so it must not depend on the sender.
				form.GetType().GetMethod("btnlok_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

				Assert.Equal("server=127.0.0.1;database=hrdb;uid=hr;pwd=hr123", etier.db.ConnectInfo.GetConnectInfo("s2start"));
				// Clearing the connection string and forcing the SQL Server type means a true
				// result and a MYSQL type afterwards can only come from reading the saved settings
				// again.
				GlobalParams.dbConnectionString = null;
				GlobalParams.dbType = DBAccessFactory.MSSQLServer;
				Assert.True(Program.InitConnection());
				Assert.Equal(DBAccessFactory.MYSQL, GlobalParams.dbType);
				// A login as admin shows that the connection opened from the saved settings
				// reaches a usable database.
				Assert.True(LoginForm.Login("admin", "admin"));
			}
			finally
			{
				// Restore in reverse: the name first, so the reconnect below uses the program's
				// own settings again.
				GlobalParams.applicationName = appname;
				// File.Delete does nothing when the file is already gone, so this is harmless if
				// the write above failed.
				File.Delete(config);
				// The result is not asserted; it only reopens the program's normal connection for
				// the next test in the collection.
				Program.InitConnection();
			}
		}
	}

	/// <summary>
	/// A role or user without a name is refused; a user made with a role that lacks a module logs in and is
	/// refused that module; admin is not.
	/// </summary>
	[Collection("SystemJobs")]
	public class PrivilegeTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts from a fresh connection
		/// to the program's own database.
		/// </summary>
		public PrivilegeTests()
		{
			GlobalParams.applicationName = Program.APPLICATIONNAME;
			Assert.True(Program.InitConnection());
		}

		/// <summary>
		/// Linear search over main.Screens by module name. An absent module throws with the module
		/// name as the message, so the failure shows which screen was not found.
		/// </summary>
		private static MainForm.Screen Screen(MainForm main, string module)
		{
			foreach (MainForm.Screen screen in main.Screens)
				if (screen.Module == module)
					return screen;
			throw new Exception(module);
		}

		[Fact]
		public void UserOfARoleWithoutAModuleIsRefusedItAndAdminIsNot()
		{
			// The tick count's digits from index 10 on, for example "638400000012345678" gives
			// "12345678". The suffix keeps names unique across runs.
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			// 添加角色 with no name is refused
			using (RoleModifyForm roleform = new RoleModifyForm())
			{
				// The form is shown so its controls exist before the save handler runs.
				roleform.Show();
				// Saving with an empty name must show exactly one message, and nothing may count
				// as changed.
				Assert.Equal(new string[] { "角色名称不能为空!" }, Dialogs.Answer(() => Dialogs.Click(roleform, "btnSave_Click")).ToArray());
				Assert.False(roleform.isChanged);
			}
			// Insert is expected to fill ROLEID; the grants, the tree lookup and the cleanup all
			// use it.
			RoleBI role = ABusinessFactory.BusinessFactory.CreateRoleBI();
			role.ROLENAME = "录入员" + tag;
			Assert.True(role.Insert());
			// The user and grant objects are created before the try so the finally block can
			// always reach them, even if the first step inside fails.
			UserBI user = ABusinessFactory.BusinessFactory.CreateUserBI();
			RoleModuleBI grants = ABusinessFactory.BusinessFactory.CreateRoleModuleBI();
			try
			{
				// as PrivilegeMainUI checks a module: the module and its subsystem are granted
				DataView dv = ABusinessFactory.BusinessFactory.CreateModuleBI().QueryByCondition("modulename='" + ModuleNames.employeeInfoUI + "'");
				// The same grants object is reused: ROLEID and MODULEID are overwritten on each
				// pass, and two rows are inserted.
				foreach (string moduleid in new string[] { dv[0]["moduleid"].ToString(), dv[0]["parentmoduleid"].ToString() })
				{
					grants.ROLEID = role.ROLEID;
					grants.MODULEID = moduleid;
					Assert.True(grants.Insert());
				}
				// 用户与角色: the new role has no user yet; its empty list can be clicked
				using (UserRoleMainUI roles = new UserRoleMainUI())
				{
					roles.Show();
					// Controls.Find with true searches nested containers; [0] throws if the tree
					// is not found.
					System.Windows.Forms.TreeView tree = (System.Windows.Forms.TreeView)roles.Controls.Find("trvRoleUser", true)[0];
					// Only the children of the first root are scanned. The node whose Tag equals
					// the role id becomes selected, which loads that role's users into the list.
					foreach (System.Windows.Forms.TreeNode node in tree.Nodes[0].Nodes)
						if (node.Tag.ToString() == role.ROLEID) tree.SelectedNode = node;
					System.Windows.Forms.DataGrid list = (System.Windows.Forms.DataGrid)roles.Controls.Find("dgList", true)[0];
					// The new role has no users yet, so the list's view must be empty rather than
					// null.
					Assert.Equal(0, ((DataView)list.DataSource).Count);
					// Focusing a list with no rows is the step that must not throw.
					list.Focus();
				}
				// 用户与角色: 添加用户 with the role selected (UserModifyForm, RoleiID preset)
				UserModifyForm userform = new UserModifyForm();
				// An empty IDValue with a preset RoleiID; after a successful save IDValue holds
				// the new user's id, which is read below.
				userform.IDValue = "";
				userform.RoleiID = role.ROLEID;
				userform.Show();
				// A save with no user name shows exactly one message and leaves IsUpdated false.
				Assert.Equal(new string[] { "用户名不能为空!" }, Dialogs.Answer(() => Dialogs.Click(userform, "btnSave_Click")).ToArray());
				Assert.False(userform.IsUpdated);

				userform.Controls.Find("txtusername", true)[0].Text = "clerk" + tag;
				userform.Controls.Find("txtpassword", true)[0].Text = "pw" + tag;
				// With name and password filled, the same handler shows a single success message.
				Assert.Equal(new string[] { "保存成功！" }, Dialogs.Answer(() => Dialogs.Click(userform, "btnSave_Click")).ToArray());
				Assert.True(userform.IsUpdated);
				// USERID stays null if anything above fails, and the finally block then skips
				// deleting the user.
				user.USERID = userform.IDValue;

				// The main form is built only to read its Screens list for the subsystem and
				// module pairs used in the privilege checks.
				MainForm main = new MainForm();
				MainForm.Screen users = Screen(main, ModuleNames.UserRoleManager);
				MainForm.Screen employees = Screen(main, ModuleNames.employeeInfoUI);

				// The login is expected to leave the user's role in AppGlobalParams.loginBI, which
				// the next assertions use.
				Assert.True(LoginForm.Login("clerk" + tag, "pw" + tag));
				Assert.Equal(role.ROLEID, AppGlobalParams.loginBI.RoleID);
				// The role holds only the employee module and its parent, so the user-role manager
				// must be refused.
				Assert.False(PrivilegeHelper.CanRoleAccessModule(AppGlobalParams.loginBI.RoleID, users.SubSystem, users.Module));
				Assert.True(PrivilegeHelper.CanRoleAccessModule(AppGlobalParams.loginBI.RoleID, employees.SubSystem, employees.Module));

				// Logging in as admin again also leaves later tests in the collection with the
				// admin login.
				Assert.True(LoginForm.Login("admin", "admin"));
				Assert.True(PrivilegeHelper.CanRoleAccessModule(AppGlobalParams.loginBI.RoleID, users.SubSystem, users.Module));
				// The main form is disposed only when every assertion passed.
				main.Dispose();
			}
			finally
			{
				// Grants go first because they point at the role; then the user, then the role
				// itself.
				grants.DeleteByCondition("roleid='" + role.ROLEID + "'");
				if (user.USERID != null) { user.IDValue = user.USERID; user.Delete(); }
				// Delete works on IDValue, so it is set from ROLEID first.
				role.IDValue = role.ROLEID; role.Delete();
			}
		}
	}
	/// <summary>
	/// 用户与角色 (UserRoleMainUI) with a role without users and a role with two: the user list follows the roles
	/// clicked, the user row clicked is the one acted on, and 所有角色 after 新增角色 lists every user.
	/// </summary>
	[Collection("SystemJobs")]
	public class UserRoleScreenTests : IDisposable
	{
		/// <summary>
		/// Each test gets its own instance and so its own suffix; Dispose removes exactly the rows
		/// made for that test.
		/// </summary>
		private readonly string tag = DateTime.Now.Ticks.ToString().Substring(10);
		private readonly UserRoleMainUI form;
		private readonly System.Windows.Forms.TreeView tree;
		private readonly System.Windows.Forms.DataGrid list;

		public UserRoleScreenTests()
		{
			GlobalParams.applicationName = Program.APPLICATIONNAME;
			Assert.True(Program.InitConnection());
			// the role without users comes before the role with users
			DBAccessFactory.GetDBAccess().ExecNonQuery("insert into u_role(roleid,rolename) values ('s4a" + tag + "','审核员" + tag + "'),('s4b" + tag + "','录入员" + tag + "')");
			// Both users point at role s4b. Their ids reuse the s4a and s4b prefixes, which the
			// delete pattern 's4%' plus the suffix matches.
			DBAccessFactory.GetDBAccess().ExecNonQuery("insert into u_user(userid,username,roleid) values ('s4a" + tag + "','clerk1" + tag + "','s4b" + tag + "'),('s4b" + tag + "','clerk2" + tag + "','s4b" + tag + "')");
			form = new UserRoleMainUI();
			form.Show();
			// The tree and the list are looked up once and shared by the helper methods and both
			// tests.
			tree = (System.Windows.Forms.TreeView)form.Controls.Find("trvRoleUser", true)[0];
			list = (System.Windows.Forms.DataGrid)form.Controls.Find("dgList", true)[0];
		}

		/// <summary>
		/// xUnit calls this after each test. The form is disposed before its rows are deleted.
		/// </summary>
		public void Dispose()
		{
			form.Dispose();
			DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_user where userid like 's4%" + tag + "'");
			// Matching on the suffix alone also removes the role that the new-role test adds with
			// the same suffix.
			DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_role where rolename like '%" + tag + "'");
		}

		/// <summary>
		/// Selects the first-level node whose Tag equals roleid; if several match, the last one
		/// wins, and no match leaves the selection unchanged.
		/// </summary>
		private void Role(string roleid)
		{
			foreach (System.Windows.Forms.TreeNode node in tree.Nodes[0].Nodes)
				if (node.Tag.ToString() == roleid) tree.SelectedNode = node;
		}

		/// <summary>
		/// Finds the toolbar button whose Tag equals the text given and invokes the private toolbar
		/// handler with click args built for that button. It runs inside Dialogs.Answer, and
		/// questions are answered No, so a delete prompt is recorded but nothing is deleted. Throws
		/// with the button text when no button matches.
		/// </summary>
		private System.Collections.Generic.List<string> Press(string button, Action<System.Windows.Forms.Form> dialog)
		{
			foreach (System.Windows.Forms.ToolBarButton b in ((System.Windows.Forms.ToolBar)form.Controls.Find("toolBar1", true)[0]).Buttons)
				if ((string)b.Tag == button)
					return Dialogs.Answer(() => typeof(UserRoleMainUI).GetMethod("toolBar1_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(form, new object[] { null, new System.Windows.Forms.ToolBarButtonClickEventArgs(b) }), dialog, System.Windows.Forms.DialogResult.No);
			throw new Exception(button);
		}

		[Fact]
		public void UserRowClickedAfterTheEmptyListOfARoleIsTheOneDeleted()
		{
			// The empty role is selected and the list focused first; this empty list is what must
			// not keep the grid from following later clicks.
			Role("s4a" + tag);
			list.Focus();
			Role("s4b" + tag);
			// Row 1 is the second user listed under s4b; the delete prompt must name clerk2, the
			// row clicked, not a stale row.
			Dialogs.ClickGrid(list, 1, 0);
			Assert.Equal(new string[] { "确定要删除用户【clerk2" + tag + "】?" }, Press("删除用户", null).ToArray());
		}

		[Fact]
		public void AllRolesAfterANewRoleListsEveryUser()
		{
			Role("s4b" + tag);
			// The dialog delegate fills the new role's name and saves, with its own Answer closing
			// the success message.
			Press("新增角色", delegate (System.Windows.Forms.Form f)
			{
				f.Controls.Find("txtrolename", true)[0].Text = "新角色" + tag;
				Dialogs.Answer(() => Dialogs.Click(f, "btnSave_Click"));
			});
			// After a new role is added, the selection must be back on the root node, which lists
			// all roles.
			Assert.Same(tree.Nodes[0], tree.SelectedNode);
			// The expected count comes from the table itself, so the test works whatever users
			// already exist.
			int users = Convert.ToInt32(DBAccessFactory.GetDBAccess().QueryOneRecord("select count(*) from u_user")[0]);
			Assert.Equal(users, ((DataView)list.DataSource).Count);
			// Clicking the last row, for example row 4 of 5, must make it the current row, which
			// shows the grid accepts clicks on the longer list.
			Dialogs.ClickGrid(list, users - 1, 0);
			Assert.Equal(users - 1, list.CurrentRowIndex);
		}
	}

	/// <summary>
	/// A type added as TypeConfigForm saves it shows where that kind is listed.
	/// </summary>
	[Collection("SystemJobs")]
	public class TypeConfigTests
	{
		public TypeConfigTests()
		{
			GlobalParams.applicationName = Program.APPLICATIONNAME;
			Assert.True(Program.InitConnection());
		}

		[Fact]
		public void TypeSavedForAKindIsListedWithThatKind()
		{
			// Setting KindName is expected to fill the private tkinid field with that kind's id,
			// which the save writes into new rows.
			TypeConfigForm form = new TypeConfigForm();
			form.KindName = KindName.DEGREE;
			string kindid = (string)typeof(TypeConfigForm).GetField("tkinid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			Assert.False(string.IsNullOrEmpty(kindid));

			// what butSave_Click writes for a new row
			TypeBI typebi = humanresource.business.ABusinessFactory.BusinessFactory.TypeBI;
			// The digits from index 12 on, six of them, keep the name unique across runs.
			string name = "博士后" + DateTime.Now.Ticks.ToString().Substring(12);
			// An empty TYPEID with parent "0" is what the form writes for a new top-level type;
			// Update is then expected to add a row.
			typebi.TYPEID = "";
			typebi.TYPENAME = name;
			typebi.DESCRIPTION = "";
			typebi.KINDID = kindid;
			typebi.PARENTTYPEID = "0";
			Assert.True(typebi.Update());
			try
			{
				DataView listed = ABusinessFactory.BusinessFactory.CreateTypeBI().QueryByKindName(KindName.DEGREE);
				// The filter narrows the degree list to the new name, and exactly one row must
				// remain.
				listed.RowFilter = "typename='" + name + "'";
				Assert.Equal(1, listed.Count);
				// The same name must not appear under the TITLE kind, so types stay with the kind
				// they were saved for.
				Assert.Equal(0, ABusinessFactory.BusinessFactory.CreateTypeBI().QueryByKindName(KindName.TITLE).Table.Select("typename='" + name + "'").Length);
			}
			finally
			{
				// The type is removed through the same business object that saved it, before the
				// form is disposed.
				typebi.Delete();
				form.Dispose();
			}
		}

		[Fact]
		public void RowLeftByCancelledNewTypeGoesAndTheListCanBeClicked()
		{
			TypeConfigForm form = new TypeConfigForm();
			form.KindName = KindName.DEGREE;
			form.Show();
			etier.windows.ui.eTierDataGrid grid = (etier.windows.ui.eTierDataGrid)form.Controls.Find("dgTypeDetails", true)[0];
			// The row count before any action is the baseline that the cancelled new row must
			// return to.
			int rows = ((DataView)grid.DataSource).Count;
			// 新增 then 取消: the pending row is removed again
			Dialogs.Click(form, "butnewadd_Click");
			// Cancel must remove the pending row that new added, so the count matches the baseline
			// again.
			Dialogs.Click(form, "butCancel_Click");
			Assert.Equal(rows, ((DataView)grid.DataSource).Count);
			// This needs at least two degree types. Clicking row rows-2, for example row 3 of 5,
			// must make it current.
			Dialogs.ClickGrid(grid, rows - 2, 1);
			Assert.Equal(rows - 2, grid.CurrentRowIndex);
			form.Dispose();
		}

		/// <summary>
		/// In a kind without types, two types saved, then a click on the first shows it for 修改 (the grid follows clicks
		/// once its empty list got rows).
		/// </summary>
		[Fact]
		public void FirstTypesOfAnEmptyKindFollowTheRowClicked()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			TypeConfigForm form = new TypeConfigForm();
			// A kind name that exists nowhere yet, so the grid starts with no rows.
			form.KindName = "小类" + tag;
			form.Show();
			etier.windows.ui.eTierDataGrid grid = (etier.windows.ui.eTierDataGrid)form.Controls.Find("dgTypeDetails", true)[0];
			System.Windows.Forms.Control name = form.Controls.Find("txtTypeName", true)[0];
			try
			{
				// Each pass: new, type the name, save, and the save must report exactly one
				// success message.
				foreach (string type in new[] { "S1" + tag, "S2" + tag })
				{
					Dialogs.Click(form, "butnewadd_Click");
					name.Text = type;
					Assert.Equal(new[] { "更新成功!" }, Dialogs.Answer(() => Dialogs.Click(form, "butSave_Click")).ToArray());
				}
				// Column 1 of row 0 is clicked; the name box must then show the first type saved,
				// so the grid follows clicks once its empty list has rows.
				Dialogs.ClickGrid(grid, 0, 1);
				Assert.Equal("S1" + tag, name.Text);
			}
			finally
			{
				form.Dispose();
			}
		}

		/// <summary>
		/// A new type whose name another user saved in the kind after the list was opened is refused on 保存; nothing is
		/// reported saved and the entry stays open.
		/// </summary>
		[Fact]
		public void TypeSavedElsewhereMeanwhileIsRefusedAndTheEntryStaysOpen()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			TypeConfigForm form = new TypeConfigForm();
			form.KindName = "小类" + tag;
			form.Show();
			// The kind id the form resolved is read back so the other type lands in the same kind.
			string kindid = (string)typeof(TypeConfigForm).GetField("tkinid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			TypeBI other = humanresource.business.ABusinessFactory.BusinessFactory.TypeBI;
			other.TYPEID = "";
			other.TYPENAME = "S1" + tag;
			other.KINDID = kindid;
			other.PARENTTYPEID = "0";
			// Saved behind the form's back, after the form loaded its list.
			Assert.True(other.Update());
			try
			{
				Dialogs.Click(form, "butnewadd_Click");
				form.Controls.Find("txtTypeName", true)[0].Text = "S1" + tag;
				// The form must check the database on save, not only its own list, and show the
				// duplicate message.
				Assert.Equal(new[] { "同名的类型已经存在！" }, Dialogs.Answer(() => Dialogs.Click(form, "butSave_Click")).ToArray());
				// Save stays enabled, so the entry is still open for a new name.
				Assert.True(form.Controls.Find("butSave", true)[0].Enabled);
			}
			finally
			{
				form.Dispose();
			}
		}
	}

	/// <summary>
	/// A condition typed in a query tree (FamilyMemberMainUI's 家庭关系查询, nodes from s_querynode) filters the list,
	/// and the saved condition opened again from its leaf runs again.
	/// </summary>
	[Collection("SystemJobs")]
	public class QueryTreeTests
	{
		public QueryTreeTests()
		{
			GlobalParams.applicationName = Program.APPLICATIONNAME;
			Assert.True(Program.InitConnection());
		}

		/// <summary>
		/// Runs AddQueryNode while the modal value dialog is handed to the delegate, which records
		/// the text the dialog opened with, replaces it when value is not null, and clicks OK.
		/// Returns the recorded text, or null if no modal dialog appeared.
		/// </summary>
		private static string Ask(HumanResource.common.QueryTreeView tree, etier.windows.ui.eTierQueryTreeNode node, string value)
		{
			string seen = null;
			Dialogs.Answer(() => tree.AddQueryNode(node), delegate (System.Windows.Forms.Form f)
			{
				System.Windows.Forms.Control text = f.Controls.Find("txtValue", true)[0];
				seen = text.Text;
				if (value != null) text.Text = value;
				((System.Windows.Forms.Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
			});
			return seen;
		}

		[Fact]
		public void ConditionTypedInTheTreeFiltersTheListAndRunsAgain()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			humanresource.business.bi.FamilyMemberBI bi = humanresource.business.ABusinessFactory.BusinessFactory.CreateFamilyMemberBI();
			// The same business object is reused, with its fields overwritten for each insert;
			// both rows go to employee ra1.
			foreach (string name in new string[] { "小明" + tag, "小红" + tag })
			{
				bi.EMPLOYEEID = "ra1";
				bi.MEMBERNAME = name;
				bi.RELATIONSHIP = "子女";
				Assert.True(bi.Insert());
			}
			try
			{
				// The tree is placed in a shown host form so it has a window handle before the
				// nodes are bound.
				HumanResource.common.QueryTreeView tree = new HumanResource.common.QueryTreeView();
				System.Windows.Forms.Form host = new System.Windows.Forms.Form();
				host.Controls.Add(tree);
				host.Show();
				// QueryName picks which nodes BindData loads.
				tree.QueryName = "家庭关系查询";
				tree.BindData();
				etier.windows.ui.eTierQueryTreeNode node = null;
				// The field node is searched among the root's children by its text; Assert.NotNull
				// stops the test if it is absent.
				foreach (etier.windows.ui.eTierQueryTreeNode n in tree.Nodes[0].Nodes)
					if (n.Text == "成员姓名") node = n;
				Assert.NotNull(node);

				// The first Ask adds a leaf under the field node holding the condition typed, and
				// the tree's QueryString includes it.
				Ask(tree, node, "小明" + tag);
				string query = tree.QueryString;
				DataView found = humanresource.business.ABusinessFactory.BusinessFactory.CreateFamilyMemberBI().QueryByCondition(query);
				// Only the member whose name was typed may come back; the second member with the
				// same suffix must be filtered out.
				Assert.Equal(new string[] { "小明" + tag }, Array.ConvertAll(found.Table.Select(), r => r["membername"].ToString()));

				// the leaf opens its dialog with the condition it holds; OK runs the same query again
				Assert.Equal("小明" + tag, Ask(tree, (etier.windows.ui.eTierQueryTreeNode)node.Nodes[0], null));
				// Opening the leaf and confirming it must not add a second condition, so the query
				// string stays equal.
				Assert.Equal(query, tree.QueryString);
				Assert.Equal(1, humanresource.business.ABusinessFactory.BusinessFactory.CreateFamilyMemberBI().QueryByCondition(tree.QueryString).Count);
				host.Close();
			}
			finally
			{
				// Removes both members by the shared suffix, whatever happened above.
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_familymember where membername like '%" + tag + "'");
			}
		}

		[Fact]
		public void DateConditionOpenedAgainFromItsLeafShowsItsRange()
		{
			HumanResource.common.QueryTreeView tree = new HumanResource.common.QueryTreeView();
			System.Windows.Forms.Form host = new System.Windows.Forms.Form();
			host.Controls.Add(tree);
			host.Show();
			tree.QueryName = "家庭关系查询";
			tree.BindData();
			etier.windows.ui.eTierQueryTreeNode node = null;
			foreach (etier.windows.ui.eTierQueryTreeNode n in tree.Nodes[0].Nodes)
				if (n.Text == "出生日期") node = n;
			DateTime from = new DateTime(2024, 3, 1), to = new DateTime(2024, 3, 31);
			DateTime[] seen = null;
			// One delegate serves both dialog openings. Any other modal form is closed. On the
			// first call seen is null, so the range is set and seen becomes an empty array as a
			// marker; on the second call the dates the dialog opened with are recorded.
			Action<System.Windows.Forms.Form> ok = delegate (System.Windows.Forms.Form f)
			{
				if (!(f is etier.windows.ui.DefaultDateQueryDialog)) { f.Close(); return; }
				System.Windows.Forms.DateTimePicker a = (System.Windows.Forms.DateTimePicker)f.Controls.Find("dtFrom", true)[0];
				System.Windows.Forms.DateTimePicker b = (System.Windows.Forms.DateTimePicker)f.Controls.Find("dtTo", true)[0];
				if (seen == null) { a.Value = from; b.Value = to; seen = new DateTime[0]; }
				else seen = new DateTime[] { a.Value.Date, b.Value.Date };
				((System.Windows.Forms.Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
			};
			// The first opening adds a leaf whose condition is the date range.
			Dialogs.Answer(() => tree.AddQueryNode(node), ok);
			// The range becomes two bounds joined with AND, both ends included.
			Assert.Equal("birthday>='2024-03-01' AND birthday<='2024-03-31'", ((etier.windows.ui.eTierQueryTreeNode)node.Nodes[0]).QueryString);
			// the leaf opens its dialog again with the range it holds
			Dialogs.Answer(() => tree.AddQueryNode((etier.windows.ui.eTierQueryTreeNode)node.Nodes[0]), ok);
			// Both ends must come back as set; .Date drops any time part the pickers carry.
			Assert.Equal(new DateTime[] { from, to }, seen);
			host.Close();
		}
	}

	/// <summary>
	/// The approval step of the recruit audit as RecruitAuditMainForm drives it:
	/// SelectNextActivityForm offers the next activities and statuses, global::hr.FlowHelper.DoActivity moves the record and logs it.
	/// </summary>
	[Collection("SystemJobs")]
	public class ApprovalFlowTests
	{
		public ApprovalFlowTests()
		{
			GlobalParams.applicationName = Program.APPLICATIONNAME;
			Assert.True(Program.InitConnection());
			// DoActivity and the log use the logged-in user's id, so every test here starts as
			// admin.
			Assert.True(LoginForm.Login("admin", "admin"));
		}

		[Fact]
		public void AuditRecordMovesThroughTheFlowStepChosenAndIsLogged()
		{
			global::hr.business.bi.RecruitAuditBI audit = humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitAuditBI();
			audit.DEPTID = "1";
			audit.POSITIONNAME = "文员";
			audit.STATUS = "待审核";
			Assert.True(audit.Insert());
			// IDValue after Insert is the new record's id, and it is used for every later lookup
			// and the cleanup.
			string id = audit.IDValue;
			global::hr.FlowHelper helper = new global::hr.FlowHelper();
			string error = null;
			// Business errors arrive through this event rather than as exceptions, so the last
			// message is kept for the assertion.
			helper.FireBusinessError += (s, e) => error = e.ErrMsg;
			try
			{
				// A second object is loaded by id, so the flow works on the stored record rather
				// than the one just inserted.
				global::hr.business.bi.RecruitAuditBI applybi = humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitAuditBI();
				applybi.IDValue = id;
				Assert.True(applybi.Retrieve());
				// The flow is looked up by its name; the id also filters the log query below.
				string flowid = helper.GetFlowIDByName("应聘人员考评审核流程");

				// a step the current status does not allow is refused
				Assert.False(helper.DoActivity((etier.flow.IFlow)applybi, "1", AppGlobalParams.loginBI.Userid, "902", "ra3", ""));
				Assert.Equal("在当前状态下不能进行此操作!", error);

				etier.flow.SelectNextActivityForm frm = new etier.flow.SelectNextActivityForm();
				frm.FlowID = flowid;
				frm.CurrentStatusName = applybi.STATUS;
				frm.Show();
				// After Show the form must have preselected activity 901 and status ra2, the pair
				// then passed to DoActivity.
				Assert.Equal("901", frm.SelectActivityID);
				Assert.Equal("ra2", frm.SelectStatusID);
				Assert.True(helper.DoActivity((etier.flow.IFlow)applybi, "1", AppGlobalParams.loginBI.Userid, frm.SelectActivityID, frm.SelectStatusID, frm.Description));
				frm.Close();

				audit.IDValue = id;
				// The record is read again, so the new status must come from the database.
				Assert.True(audit.Retrieve());
				Assert.Equal("部门审核通过", audit.STATUS);
				object[] log = DBAccessFactory.GetDBAccess().QueryOneRecord("select activityid,statusid,userid from u_flowlog where flowid='" + flowid + "' and flowobjectid='" + id + "'");
				// One log row for this flow and record, holding the activity, the status and the
				// user id that the admin login supplies.
				Assert.Equal(new object[] { "901", "ra2", "ra1" }, log);
			}
			finally
			{
				// DoActivity also writes reminders, so those are removed along with the log and
				// the record.
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_flowlog where flowobjectid='" + id + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_reminder where remindertype='流程审批提醒' and associatedid='" + id + "'");
				audit.IDValue = id;
				audit.Delete();
			}
		}

		[Fact]
		public void DatabaseLogEntryNamesTheOperatingUser()
		{
			// One log entry with the user, the action, the table and a key value; the key value is
			// used to find the entry again.
			etier.business.Log.AddDBLog("admin", "删除", "t_employee", "logtest");
			try
			{
				// The username column must hold the operator passed in.
				Assert.Equal("admin", DBAccessFactory.GetDBAccess().QueryOneRecord("select username from u_dblog where keyvalue='logtest'")[0].ToString());
			}
			finally
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_dblog where keyvalue='logtest'");
			}
		}

		[Fact]
		public void ReminderOfAStepNamesEitherTheUserOrThePortalEmployee()
		{
			global::hr.business.bi.RecruitAuditBI applybi = humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitAuditBI();
			applybi.DEPTID = "1";
			applybi.POSITIONNAME = "文员";
			applybi.STATUS = "待审核";
			Assert.True(applybi.Insert());
			string id = applybi.IDValue;
			// the position 人事经理 (ra1) has the user admin and, as a portal member, the employee ra1
			DBAccessFactory.GetDBAccess().ExecNonQuery("insert into u_portalmember(associatedid) values ('ra1')");
			try
			{
				Assert.True(applybi.Retrieve());
				Assert.True(new global::hr.FlowHelper().DoActivity((etier.flow.IFlow)applybi, "1", AppGlobalParams.loginBI.Userid, "901", "ra2", ""));
				// the next activities 人事录用 and 否决: one reminder to the user, one to the employee, each
				DataView reminders = DBAccessFactory.GetDBAccess().QueryDataView("select userid,employeeid from t_reminder where associatedid='" + id + "' order by reminderid", "t_reminder");
				// Two next activities, each with one reminder to the user and one to the employee,
				// give four rows.
				Assert.Equal(4, reminders.Count);
				// Each row must name exactly one of the two: the comparison of the two DBNull
				// checks is true only when one is null and the other is not. The message shows
				// both values when it fails.
				foreach (DataRowView row in reminders)
					Assert.True((row["userid"] is DBNull) != (row["employeeid"] is DBNull), row["userid"] + "/" + row["employeeid"]);
			}
			finally
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_portalmember where associatedid='ra1'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_flowlog where flowobjectid='" + id + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_reminder where remindertype='流程审批提醒' and associatedid='" + id + "'");
				applybi.IDValue = id;
				applybi.Delete();
			}
		}
	}
	/// <summary>
	/// In 简历审核 (RecruitAuditMainForm) 操作 with one status listed moves the row whose cell was clicked; the list
	/// then holds fewer rows and can still be clicked. The 操作记录 grid names the user and the employee of each step.
	/// </summary>
	[Collection("SystemJobs")]
	public class RecruitAuditScreenTests
	{
		public RecruitAuditScreenTests()
		{
			GlobalParams.applicationName = Program.APPLICATIONNAME;
			Assert.True(Program.InitConnection());
			Assert.True(LoginForm.Login("admin", "admin"));
		}

		/// <summary>
		/// Reads the status column of one audit record straight from the table, bypassing the
		/// screen.
		/// </summary>
		private static string Status(string id)
		{
			return (string)DBAccessFactory.GetDBAccess().QueryOneRecord("select status from t_recruitaudit where recruitauditid='" + id + "'")[0];
		}

		[Fact]
		public void OperationMovesTheClickedRowAndTheShorterListCanBeClicked()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			// the lowest ids, so that the row clicked is the last of the list (ordered by id, descending)
			string first = "00s10a" + tag, second = "00s10b" + tag;
			foreach (string id in new string[] { first, second })
				DBAccessFactory.GetDBAccess().ExecNonQuery("insert into t_recruitaudit(recruitauditid,deptid,positionname,status) values ('" + id + "','1','文员','待审核')");
			try
			{
				global::FlowApp.RecruitAuditMainForm form = new global::FlowApp.RecruitAuditMainForm();
				form.Show();
				((System.Windows.Forms.TreeView)form.Controls.Find("tvDept", true)[0]).Nodes[0].Checked = true;
				etier.windows.ui.eTierDataGrid grid = (etier.windows.ui.eTierDataGrid)form.Controls.Find("dgMain", true)[0];
				DataView listed = (DataView)grid.DataSource;
				int row = listed.Count - 1;
				// Column 0 holds the id, so this confirms the sort order the click below depends
				// on.
				Assert.Equal(first, listed[row][0]);

				// Column 1 of the chosen row is clicked, so the screen's current row is the one
				// the operation must use.
				Dialogs.ClickGrid(grid, row, 1);
				// Execute is private and takes no arguments. Only the next-activity form gets its
				// OK clicked; message boxes are still closed by Answer.
				Dialogs.Answer(() => form.GetType().GetMethod("Execute", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null), delegate (System.Windows.Forms.Form f)
				{
					if (f is etier.flow.SelectNextActivityForm)
						((System.Windows.Forms.Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
				});
				Assert.Equal("部门审核通过", Status(first));
				// The other record keeps its status, so only the clicked row moved.
				Assert.Equal("待审核", Status(second));

				// The moved row leaves the list, so the new count equals the old index of the last
				// row, one fewer than before.
				Assert.Equal(row, ((DataView)grid.DataSource).Count);
				// Column -1 clicks the row header; the grid must select row 0 of the shorter list.
				Dialogs.ClickGrid(grid, 0, -1);
				Assert.True(grid.IsSelected(0));
				form.Close();
			}
			finally
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_flowlog where flowobjectid in ('" + first + "','" + second + "')");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_reminder where remindertype='流程审批提醒' and associatedid in ('" + first + "','" + second + "')");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_recruitaudit where recruitauditid in ('" + first + "','" + second + "')");
			}
		}

		[Fact]
		public void LogGridNamesTheUserAndEmployeeOfEachStep()
		{
			string id = "00s10c" + DateTime.Now.Ticks.ToString().Substring(10);
			DBAccessFactory.GetDBAccess().ExecNonQuery("insert into t_recruitaudit(recruitauditid,deptid,positionname,status) values ('" + id + "','1','文员','待审核')");
			try
			{
				global::FlowApp.RecruitAuditMainForm form = new global::FlowApp.RecruitAuditMainForm();
				form.Show();
				((System.Windows.Forms.CheckBox)form.Controls.Find("chbDisplayAll", true)[0]).Checked = true;
				((System.Windows.Forms.TreeView)form.Controls.Find("tvDept", true)[0]).Nodes[0].Checked = true;
				etier.windows.ui.eTierDataGrid grid = (etier.windows.ui.eTierDataGrid)form.Controls.Find("dgMain", true)[0];
				// two steps (部门审核, 人事录用) on the last row (the lowest id), then the row clicked again shows its log
				for (int step = 0; step < 2; step++)
				{
					// The last row is computed again on each pass, since the list is reloaded
					// after each step.
					Dialogs.ClickGrid(grid, ((DataView)grid.DataSource).Count - 1, 1);
					Dialogs.Answer(() => form.GetType().GetMethod("Execute", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null), delegate (System.Windows.Forms.Form f)
					{
						if (f is etier.flow.SelectNextActivityForm)
							((System.Windows.Forms.Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
					});
				}
				// Clicking the row once more loads its operation log into dgLog.
				Dialogs.ClickGrid(grid, ((DataView)grid.DataSource).Count - 1, 1);
				Assert.Equal("已录用", Status(id));
				DataView log = (DataView)((System.Windows.Forms.DataGrid)form.Controls.Find("dgLog", true)[0]).DataSource;
				// One log row for each of the two steps.
				Assert.Equal(2, log.Count);
				foreach (DataRowView row in log)
					Assert.Equal("admin 系统管理员", row["username"] + " " + row["employeename"]);
				form.Close();
			}
			finally
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_flowlog where flowobjectid='" + id + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_reminder where remindertype='流程审批提醒' and associatedid='" + id + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_recruitaudit where recruitauditid='" + id + "'");
			}
		}
	}

	/// <summary>
	/// Closes the message boxes a screen shows while action runs and returns their texts.
	/// </summary>
	internal static class Dialogs
	{
		public static System.Collections.Generic.List<string> Answer(Action action)
		{
			// With no other handler, modal forms other than message boxes are left open.
			return Answer(action, null);
		}

		/// <summary>Also hands every other open form to other (which may inspect and close it).</summary>
		public static System.Collections.Generic.List<string> Answer(Action action, Action<System.Windows.Forms.Form> other)
		{
			// DialogResult.None means each message box is closed instead of answered.
			return Answer(action, other, System.Windows.Forms.DialogResult.None);
		}

		/// <summary>As above; a question is answered with answer (None: the box is closed).</summary>
		public static System.Collections.Generic.List<string> Answer(Action action, Action<System.Windows.Forms.Form> other, System.Windows.Forms.DialogResult answer)
		{
			System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
			// A Windows Forms timer ticks on the UI thread, and only while messages are pumped,
			// which the modal loops of the dialogs that action opens do.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// Each tick handles at most one form. A message box found by its type name has its
				// private text recorded and is closed or answered. Otherwise the first modal form
				// found goes to other. The break ends the scan, and the next form waits for a
				// later tick.
				foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
					if (f.GetType().Name == "MessageBoxForm")
					{
						foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
							if (fi.Name == "msgbox_text") texts.Add((string)fi.GetValue(f));
						// Setting DialogResult on a modal form ends its loop with that answer, for
						// example No on a delete question.
						if (answer == System.Windows.Forms.DialogResult.None) f.Close(); else f.DialogResult = answer;
						break;
					}
					else if (other != null && f.Modal)
					{
						other(f);
						break;
					}
			};
			timer.Start();
			// The timer is stopped and disposed even if action throws, so no stray ticks reach
			// later tests.
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			// Texts are in the order the boxes were found; an action that shows none gives an
			// empty list.
			return texts;
		}

		/// <summary>A left click on a cell of a DataGrid (row header: col -1), as the mouse gives it.</summary>
		public static void ClickGrid(System.Windows.Forms.DataGrid grid, int row, int col)
		{
			// The cell bounds give the starting point; a row header click (col -1) uses column 0's
			// bounds and sits 5 pixels to their left.
			System.Drawing.Rectangle cell = grid.GetCellBounds(row, Math.Max(col, 0));
			// For a cell at X 40 the click goes at x 45; for the header it goes at x 35.
			int x = col < 0 ? cell.X - 5 : cell.X + 5, y = cell.Y;
			while ((grid.HitTest(x, y).Row != row || grid.HitTest(x, y).Type != (col < 0 ? System.Windows.Forms.DataGrid.HitTestType.RowHeader : System.Windows.Forms.DataGrid.HitTestType.Cell)) && y < cell.Bottom + 40) y++;
			grid.Focus();
			// OnMouseDown and OnMouseUp are protected and virtual. Invoked through Control's
			// MethodInfo, they still run the grid's own overrides, as a real click would.
			foreach (string handler in new string[] { "OnMouseDown", "OnMouseUp" })
				typeof(System.Windows.Forms.Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(grid, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, y, 0) });
		}

		/// <summary>
		/// Invokes a private handler with a null sender and EventArgs.Empty; exceptions inside it
		/// come out wrapped in TargetInvocationException.
		/// </summary>
		public static void Click(System.Windows.Forms.Form form, string handler)
		{
			// Private methods of base classes are not returned for the derived type, so each type
			// is asked in turn with DeclaredOnly, from the form's own type up to object.
			for (Type t = form.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m != null) { m.Invoke(form, new object[] { null, EventArgs.Empty }); return; }
			}
			throw new MissingMethodException(handler);
		}
	}

	/// <summary>
	/// SMSSendEmployeeForm sends to the employees chosen through the SMS gateway and logs each message in t_smslog.
	/// </summary>
	[Collection("SystemJobs")]
	public class SmsTests
	{
		public SmsTests()
		{
			GlobalParams.applicationName = Program.APPLICATIONNAME;
			Assert.True(Program.InitConnection());
			Assert.True(LoginForm.Login("admin", "admin"));
		}

		[Fact]
		public void MessageGoesToEachChosenEmployeeAndIsLogged()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			string ids = "";
			// Two employees with mobile numbers that differ only in their last digits.
			foreach (string name in new string[] { "短信甲", "短信乙" })
			{
				humanresource.business.bi.EmployeeBI bi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
				bi.DEPTID = "1";
				// name.Substring(2) is the third character, so the employee numbers become S8 plus
				// that character plus the suffix.
				bi.EMPLOYEENO = "S8" + name.Substring(2) + tag;
				bi.EMPLOYEENAME = name + tag;
				bi.MOBILE = "1390000" + (name == "短信甲" ? "0001" : "0002");
				Assert.True(bi.Insert());
				// Builds "employeeid='x' or employeeid='y'", which serves both as the form's
				// Condition and as the cleanup filter.
				ids += (ids.Length > 0 ? " or " : "") + "employeeid='" + bi.EMPLOYEEID + "'";
			}
			try
			{
				SMSSendEmployeeForm form = new SMSSendEmployeeForm();
				// Condition chooses the recipients before the form is shown.
				form.Condition = ids;
				form.Show();
				((System.Windows.Forms.Control)form.GetType().GetField("txtAccount", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = "hr";
				((System.Windows.Forms.Control)form.GetType().GetField("txtContent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = "{员工姓名}，明天九点开会。";
				// The private save handler sends the messages; Answer collects every message box
				// it shows, including the summary.
				System.Collections.Generic.List<string> shown = Dialogs.Answer(() => Dialogs.Click(form, "btnSave_Click"));
				form.Close();

				Assert.Contains("短信全部发送完成，共发送2条短信，2条发送成功！", shown);
				// Both log rows are found by the receiver name and sorted by mobile, so row 0 is
				// the number ending in 0001.
				DataView log = humanresource.business.ABusinessFactory.BusinessFactory.CreateSmslogBI().QueryByCondition("receiver like '短信%" + tag + "' order by mobile");
				Assert.Equal(2, log.Count);
				Assert.Equal("13900000001", log[0]["mobile"].ToString());
				Assert.Equal("发送成功", log[0]["status"].ToString());
				// The log must name the logged-in user as the sender.
				Assert.Equal("admin", log[0]["username"].ToString());
			}
			finally
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_smslog where receiver like '短信%" + tag + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_employee where " + ids);
			}
		}

		[Fact]
		public void NothingChosenIsRefusedAndNothingLogged()
		{
			SMSSendEmployeeForm form = new SMSSendEmployeeForm();
			form.Show();
			// A null condition counts every log row, so any new row would show in the second
			// count.
			int before = humanresource.business.ABusinessFactory.BusinessFactory.CreateSmslogBI().GetCountByCondition(null);
			System.Collections.Generic.List<string> shown = Dialogs.Answer(() => Dialogs.Click(form, "btnSave_Click"));
			form.Close();
			// With no employee and no number, exactly one refusal message is shown.
			Assert.Equal(new string[] { "请选择员工，或者输入手机号码！" }, shown.ToArray());
			Assert.Equal(before, humanresource.business.ABusinessFactory.BusinessFactory.CreateSmslogBI().GetCountByCondition(null));
		}
	}
	/// <summary>
	/// A grid's print menu hands its selected rows to PrintCenter.PrintReport (HumanResource.report.PrintReport), which opens
	/// the template configured in ReportConfigForm (type 水晶报表, file stored in u_file) in CrystalReportMainForm with its parameters.
	/// </summary>
	[Collection("SystemJobs")]
	public class ReportTests
	{
		public ReportTests()
		{
			GlobalParams.applicationName = Program.APPLICATIONNAME;
			Assert.True(Program.InitConnection());
			Assert.True(LoginForm.Login("admin", "admin"));
		}

		[Fact]
		public void CrystalTemplateOpensWithTheRowsChosenAndTheDefaults()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			// The template file is a small text file in the temp folder; only its storing and the
			// parameters are checked, not its layout.
			string rpt = Path.Combine(Path.GetTempPath(), "family" + tag + ".rpt");
			File.WriteAllText(rpt, "report");
			ReportTemplateBI template = ABusinessFactory.BusinessFactory.CreateReportTemplateBI();
			ReportModuleBI module = ABusinessFactory.BusinessFactory.CreateReportModuleBI();
			FileBI file = ABusinessFactory.BusinessFactory.CreateFileBI();
			try
			{
				file.FILENAME = "家庭关系表" + tag;
				Assert.True(file.Insert());
				// FILEID is set from the new id so UpdateFromFile can store the file's bytes in
				// that row.
				file.FILEID = file.IDValue;
				Assert.True(file.UpdateFromFile(rpt));
				module.MODULENAME = "人事档案管理";
				module.REPORTMODULENAME = "家庭关系" + tag;
				Assert.True(module.Insert());

				// 报表配置: the module picked in the tree, a template typed into the new row with its type picked from the list
				HumanResource.report.ReportConfigForm form = new HumanResource.report.ReportConfigForm();
				form.Show();
				System.Windows.Forms.TreeView tree = (System.Windows.Forms.TreeView)form.Controls.Find("tvModule", true)[0];
				// Report modules sit under first-level area nodes; the one whose Tag equals the
				// module id is selected, which loads its templates.
				foreach (System.Windows.Forms.TreeNode area in tree.Nodes)
					foreach (System.Windows.Forms.TreeNode node in area.Nodes)
						if (module.IDValue.Equals(node.Tag)) tree.SelectedNode = node;
				Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)form.Controls.Find("dgtemp", true)[0];
				grid.Focus();
				// The new-row placeholder is edited first; typing the name starts a real row.
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["reporttemplatename"];
				grid.BeginEdit(true);
				grid.EditingControl.Text = "家庭关系表";
				// Moving to the type column ends the name edit. After DoEvents the committed row
				// is row 0, so the cell is set again before editing.
				grid.CurrentCell = grid.Rows[0].Cells["templatetype"];
				System.Windows.Forms.Application.DoEvents();
				grid.CurrentCell = grid.Rows[0].Cells["templatetype"];
				Assert.True(grid.BeginEdit(true));
				System.Windows.Forms.ComboBox pick = (System.Windows.Forms.ComboBox)grid.EditingControl;
				// The type is chosen in the combo that the grid opens for this column.
				pick.SelectedIndex = pick.FindStringExact("水晶报表");
				// Leaving the type cell commits the choice before save.
				grid.CurrentCell = grid.Rows[0].Cells["reporttemplatename"];
				Assert.Equal(new string[] { "报表保存成功！" }, Dialogs.Answer(() => Dialogs.Click(form, "btnsavetemp_Click")).ToArray());
				form.Close();

				DataView saved = template.QueryByCondition("reportmoduleid='" + module.IDValue + "'");
				Assert.Equal(1, saved.Count);
				// Exactly one template for the module, with the typed name and the chosen type.
				Assert.Equal(new object[] { "家庭关系表", "水晶报表" }, new object[] { saved[0]["reporttemplatename"], saved[0]["templatetype"] });
				template.IDValue = saved[0]["reporttemplateid"].ToString();
				Assert.True(template.Retrieve());
				// The stored file is linked afterwards through the business object, since the
				// screen was not used for that.
				template.FILEID = file.IDValue;
				Assert.True(template.Update());
				// Two parameters: employeename with no default and deptname with a default value.
				foreach (string[] param in new string[][] { new string[] { "employeename", "" }, new string[] { "deptname", "公司" } })
				{
					RTempParamsBI p = ABusinessFactory.BusinessFactory.CreateRTempParamsBI();
					p.REPORTTEMPLATEID = template.IDValue;
					p.PARAMNAME = param[0];
					p.DEFAULTVALUE = param[1];
					Assert.True(p.Insert());
				}

				// Setting PrintCenter.PrintReport is what makes the print call open the report
				// form; the finally block sets it back to null.
				etier.report.PrintCenter.PrintReport = new HumanResource.report.PrintReport();
				System.Collections.Hashtable rows = new System.Collections.Hashtable();
				// Each key names a column and holds the values of the selected rows, one list per
				// column.
				rows["employeename"] = new System.Collections.ArrayList(new string[] { "张三", "李四" });
				rows["employeeno"] = new System.Collections.ArrayList(new string[] { "E1", "E2" });
				System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();
				Dialogs.Answer(() => etier.report.PrintCenter.PrintReport.Print(template.IDValue, rows), delegate (System.Windows.Forms.Form f)
				{
					// Only the report form is read; its viewer is expected as its first control.
					// Each parameter becomes "name=values", and the list is sorted so the order of
					// the fields does not matter.
					if (f is HumanResource.report.CrystalReportMainForm)
					{
						CrystalDecisions.Windows.Forms.CrystalReportViewer viewer = (CrystalDecisions.Windows.Forms.CrystalReportViewer)f.Controls[0];
						foreach (CrystalDecisions.Shared.ParameterField field in viewer.ParameterFieldInfo)
						{
							System.Collections.Generic.List<string> values = new System.Collections.Generic.List<string>();
							foreach (CrystalDecisions.Shared.ParameterDiscreteValue v in field.CurrentValues) values.Add(v.Value.ToString());
							shown.Add(field.ParameterFieldName + "=" + string.Join(",", values));
						}
						shown.Sort();
						f.Close();
					}
				});
				// employeename takes the selected rows' values, deptname its default, and the
				// login name is supplied as loginbi_username; employeeno appears among none of
				// them.
				Assert.Equal(new string[] { "deptname=公司", "employeename=张三,李四", "loginbi_username=admin" }, shown.ToArray());
			}
			finally
			{
				// Children are removed before their parents: parameters, templates, the module,
				// then the stored file.
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_rtempparams where reporttemplateid='" + template.IDValue + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_reporttemplate where reportmoduleid='" + module.IDValue + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_reportmodule where reportmoduleid='" + module.IDValue + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_file where filename='家庭关系表" + tag + "'");
				etier.report.PrintCenter.PrintReport = null;
				File.Delete(rpt);
				// A relative name is resolved against the current directory; File.Delete does
				// nothing when no such file exists.
				File.Delete(Path.GetFileName(rpt));
			}
		}

		[Fact]
		public void TemplateTypedIntoTheNewRowIsSavedWhenSaveIsClickedWhileStillEditing()
		{
			ReportModuleBI module = ABusinessFactory.BusinessFactory.CreateReportModuleBI();
			module.MODULENAME = "人事档案管理";
			module.REPORTMODULENAME = "员工合同" + DateTime.Now.Ticks.ToString().Substring(10);
			Assert.True(module.Insert());
			HumanResource.report.ReportConfigForm form = new HumanResource.report.ReportConfigForm();
			try
			{
				form.Show();
				System.Windows.Forms.TreeNode node = null;
				foreach (System.Windows.Forms.TreeNode area in ((System.Windows.Forms.TreeView)form.Controls.Find("tvModule", true)[0]).Nodes)
					foreach (System.Windows.Forms.TreeNode n in area.Nodes)
						if (module.IDValue.Equals(n.Tag)) node = n;
				node.TreeView.SelectedNode = node;
				Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)form.Controls.Find("dgtemp", true)[0];
				grid.Focus();
				// The name is typed into the new row and the cell stays in edit mode.
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["reporttemplatename"];
				grid.BeginEdit(true);
				grid.EditingControl.Text = "TplA";
				// 保存 clicked: the focus goes to the button while the cell is still being edited
				form.Controls.Find("btnsavetemp", true)[0].Focus();
				Assert.Equal(new string[] { "报表保存成功！" }, Dialogs.Answer(() => Dialogs.Click(form, "btnsavetemp_Click")).ToArray());
				// The typed name must be in row 0, so save committed the open edit.
				Assert.Equal("TplA", grid.Rows[0].Cells["reporttemplatename"].Value);
				// Selecting the parent and then the node again reloads the module's templates from
				// the database.
				node.TreeView.SelectedNode = node.Parent;
				node.TreeView.SelectedNode = node;
				// Two grid rows: the saved template and the new-row placeholder.
				Assert.Equal(new object[] { 2, "TplA" }, new object[] { grid.Rows.Count, grid.Rows[0].Cells["reporttemplatename"].Value });
				// The database must hold exactly one such template for the module.
				Assert.Equal(1, ABusinessFactory.BusinessFactory.CreateReportTemplateBI().GetCountByCondition("reportmoduleid='" + module.IDValue + "' and reporttemplatename='TplA'"));
			}
			finally
			{
				form.Close();
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_reporttemplate where reportmoduleid='" + module.IDValue + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_reportmodule where reportmoduleid='" + module.IDValue + "'");
			}
		}

		[Fact]
		public void LastTemplateDeletedIsGoneWhenSaveIsClicked()
		{
			ReportModuleBI module = ABusinessFactory.BusinessFactory.CreateReportModuleBI();
			module.MODULENAME = "人事档案管理";
			module.REPORTMODULENAME = "员工名册" + DateTime.Now.Ticks.ToString().Substring(10);
			Assert.True(module.Insert());
			ReportTemplateBI template = ABusinessFactory.BusinessFactory.CreateReportTemplateBI();
			template.REPORTMODULEID = module.IDValue;
			template.REPORTTEMPLATENAME = "TplOnly";
			// The module starts with exactly one template.
			Assert.True(template.Insert());
			HumanResource.report.ReportConfigForm form = new HumanResource.report.ReportConfigForm();
			try
			{
				form.Show();
				System.Windows.Forms.TreeNode node = null;
				foreach (System.Windows.Forms.TreeNode area in ((System.Windows.Forms.TreeView)form.Controls.Find("tvModule", true)[0]).Nodes)
					foreach (System.Windows.Forms.TreeNode n in area.Nodes)
						if (module.IDValue.Equals(n.Tag)) node = n;
				node.TreeView.SelectedNode = node;
				Janus.Windows.GridEX.GridEX grid = (Janus.Windows.GridEX.GridEX)form.Controls.Find("dgtemp", true)[0];
				grid.Focus();
				// The only row is made current so delete acts on it.
				grid.CurrentCell = grid.Rows[0].Cells["reporttemplatename"];
				// 删除 then 保存: the module's only template goes
				Dialogs.Click(form, "btndeletetemp_Click");
				Assert.Equal(new string[] { "报表保存成功！" }, Dialogs.Answer(() => Dialogs.Click(form, "btnsavetemp_Click")).ToArray());
				// Deleting the last row and then saving must remove it from the database too.
				Assert.Equal(0, ABusinessFactory.BusinessFactory.CreateReportTemplateBI().GetCountByCondition("reportmoduleid='" + module.IDValue + "'"));
			}
			finally
			{
				form.Close();
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_reporttemplate where reportmoduleid='" + module.IDValue + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from u_reportmodule where reportmoduleid='" + module.IDValue + "'");
			}
		}
	}
	/// <summary>
	/// report/ExportReport fills contract template one (report/合同模版一.xls) for a contract; the workbook Excel shows is read back.
	/// </summary>
	[Collection("SystemJobs")]
	public class ContractExportTests
	{
		public ContractExportTests()
		{
			GlobalParams.applicationName = Program.APPLICATIONNAME;
			Assert.True(Program.InitConnection());
		}

		[Fact]
		public void ContractTemplateIsFilledWithTheEmployeeAndTheContract()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			humanresource.business.bi.EmployeeBI emp = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
			emp.DEPTID = "1";
			emp.EMPLOYEENO = "S7" + tag;
			emp.EMPLOYEENAME = "王五" + tag;
			emp.SEX = "男";
			Assert.True(emp.Insert());
			humanresource.business.bi.ContractBI contract = humanresource.business.ABusinessFactory.BusinessFactory.ContractBI;
			contract.EMPLOYEEID = emp.EMPLOYEEID;
			contract.CONTRACTNAME = "劳动合同";
			contract.STARTDATE = "2026-01-01";
			contract.ENDDATE = "2028-12-31";
			contract.SIGNDATE = "2025-12-20";
			Assert.True(contract.Insert());
			// The export is expected to write this file in the current directory; it is deleted
			// first so the file read back is a new one.
			string output = Path.Combine(Directory.GetCurrentDirectory(), "劳动合同1.xls");
			try
			{
				File.Delete(output);
				// Fills template one for the contract id and saves it as the output file.
				HumanResource.report.ExportReport.GeneratorContractReport1(contract.IDValue);

				NPOI.SS.UserModel.ISheet sheet;
				using (FileStream fs = File.OpenRead(output))
					sheet = NPOI.SS.UserModel.WorkbookFactory.Create(fs).GetSheetAt(0);
				// Rows and cells are zero-based: GetRow(3).GetCell(3) is the fourth row and fourth
				// column, which holds the employee's name.
				Assert.Equal("王五" + tag, sheet.GetRow(3).GetCell(3).StringCellValue);
				Assert.Equal("男", sheet.GetRow(3).GetCell(7).StringCellValue);
				// Dates are written as the same text the contract was saved with.
				Assert.Equal("2026-01-01", sheet.GetRow(8).GetCell(2).StringCellValue);
				Assert.Equal("2025-12-20", sheet.GetRow(39).GetCell(8).StringCellValue);
			}
			finally
			{
				File.Delete(output);
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_contract where employeeid='" + emp.EMPLOYEEID + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_employee where employeeid='" + emp.EMPLOYEEID + "'");
			}
		}

		/// <summary>
		/// Template two (report/合同模版二.xls) gets the company's 法人代表 as 甲方代表 (row 5), its 联系地址 as 甲方地址 (row 4).
		/// </summary>
		[Fact]
		public void SecondContractTemplateNamesTheRepresentativeOfPartyA()
		{
			string tag = DateTime.Now.Ticks.ToString().Substring(10);
			humanresource.business.bi.EmployeeBI emp = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
			emp.DEPTID = "1";
			emp.EMPLOYEENO = "S8" + tag;
			emp.EMPLOYEENAME = "赵六" + tag;
			Assert.True(emp.Insert());
			humanresource.business.bi.ContractBI contract = humanresource.business.ABusinessFactory.BusinessFactory.ContractBI;
			contract.EMPLOYEEID = emp.EMPLOYEEID;
			contract.CONTRACTNAME = "劳动合同";
			contract.STARTDATE = "2026-01-01";
			contract.ENDDATE = "2028-12-31";
			contract.SIGNDATE = "2025-12-20";
			Assert.True(contract.Insert());
			// The current values of both system parameters are kept so the finally block can write
			// them back.
			object[] kept = { DBAccessFactory.GetDBAccess().QueryOneRecord("select paramvalue from u_systemparam where paramname='法人代表'")[0],
				DBAccessFactory.GetDBAccess().QueryOneRecord("select paramvalue from u_systemparam where paramname='联系地址'")[0] };
			// One statement sets both parameters: the CASE gives the representative's value to its
			// row and the address value to the other.
			DBAccessFactory.GetDBAccess().ExecNonQuery("update u_systemparam set paramvalue=case paramname when '法人代表' then '张总' else '工业路1号' end where paramname in ('法人代表','联系地址')");
			string output = Path.Combine(Directory.GetCurrentDirectory(), "劳动合同2.xls");
			try
			{
				File.Delete(output);
				HumanResource.report.ExportReport.GeneratorContractReport2(contract.IDValue);

				NPOI.SS.UserModel.ISheet sheet;
				using (FileStream fs = File.OpenRead(output))
					sheet = NPOI.SS.UserModel.WorkbookFactory.Create(fs).GetSheetAt(0);
				// GetRow(3) is the fourth row, holding the address; GetRow(4) is the fifth,
				// holding the representative.
				Assert.Equal("工业路1号", sheet.GetRow(3).GetCell(3).StringCellValue);
				Assert.Equal("张总", sheet.GetRow(4).GetCell(3).StringCellValue);
				Assert.Equal("赵六" + tag, sheet.GetRow(6).GetCell(5).StringCellValue);
			}
			finally
			{
				File.Delete(output);
				// Restores the kept values before the contract and the employee are removed.
				DBAccessFactory.GetDBAccess().ExecNonQuery("update u_systemparam set paramvalue='" + kept[0] + "' where paramname='法人代表'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("update u_systemparam set paramvalue='" + kept[1] + "' where paramname='联系地址'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_contract where employeeid='" + emp.EMPLOYEEID + "'");
				DBAccessFactory.GetDBAccess().ExecNonQuery("delete from t_employee where employeeid='" + emp.EMPLOYEEID + "'");
			}
		}
	}
	/// <summary>
	/// DBLoginFrm backs up and restores through etier.db.DBOperation only on SQL Server (dbtype 1); on this program's
	/// MariaDB setting it keeps both groups disabled and only its SQL query window works.
	/// </summary>
	[Collection("SystemJobs")]
	public class BackupTests
	{
		public BackupTests()
		{
			GlobalParams.applicationName = Program.APPLICATIONNAME;
			Assert.True(Program.InitConnection());
		}

		[Fact]
		public void BackupAndRestoreAreOffForMariaDB()
		{
			// The MariaDB setting must be in force, or the assertions below would test a different
			// case.
			Assert.Equal(DBAccessFactory.MYSQL, GlobalParams.dbType);
			DBLoginFrm form = new DBLoginFrm();
			form.Show();
			// Both backup and restore groups must stay disabled, while the query button stays
			// usable.
			Assert.False(form.Controls.Find("gbBackup", true)[0].Enabled);
			Assert.False(form.Controls.Find("gbRecover", true)[0].Enabled);
			Assert.True(form.Controls.Find("btnDBQuery", true)[0].Enabled);
			form.Close();
		}
	}
}
