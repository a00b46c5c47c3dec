/*
 * Builds the main MDI window's menu from a list of registered screens, with one top-level menu per
 * subsystem, and opens a screen only after PrivilegeHelper confirms that the logged-in role may
 * use its subsystem and module. The constructor registers the system configuration screens first.
 * It then calls the personnel and attendance partial methods, which add their screens through
 * AddScreen. Each menu item's Click handler passes its own Screen to OpenScreen. OpenScreen shows
 * the created form either as a modal dialog or as a maximized MDI child.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using etier.privilege;
using etier.util.system;
using HumanResource.Util;

namespace HumanResource
{
	/// <summary>
	/// 创建一个功能窗口
	/// </summary>
	public delegate Form ScreenCreator();

	/// <summary>
	/// 主窗口：按子系统和模块列出各功能，打开前由 PrivilegeHelper 检查角色权限
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 一个菜单项：子系统、模块、标题、创建方法，以及是否以对话框打开
		/// </summary>
		public class Screen
		{
			public string SubSystem;
			public string Module;
			public string Caption;
			public ScreenCreator Creator;
			public bool Dialog;
		}

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.StatusBar statusBar;
		/// <summary>
		/// Maps a subsystem name to its top-level MenuItem, so later screens of the same subsystem
		/// go under the menu made by the first one.
		/// </summary>
		private Hashtable _subsystemitems = new Hashtable();
		/// <summary>
		/// Every registered Screen in the order it was added, duplicates included; the Screens
		/// property hands out this same list.
		/// </summary>
		private ArrayList _screens = new ArrayList();

		public MainForm()
		{
			InitializeComponent();
			AddSystemScreens();
			AddPersonnelScreens();
			AddAttendanceScreens();
		}

		/// <summary>
		/// These are declared without bodies here; if no part of the class implements one, its call
		/// in the constructor does nothing.
		/// </summary>
		partial void AddPersonnelScreens();
		partial void AddAttendanceScreens();

		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusBar.Name = "statusBar";
			this.Controls.Add(this.statusBar);
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.Text = SubSystems.ETIERHRMS;
			this.ClientSize = new System.Drawing.Size(1024, 700);
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			if (AppGlobalParams.loginBI != null)
				this.statusBar.Text = "当前用户：" + AppGlobalParams.loginBI.Username;
		}

		/// <summary>
		/// 系统配置的功能
		/// </summary>
		private void AddSystemScreens()
		{
			AddScreen(SubSystems.SystemConfig, "配置数据库", new ScreenCreator(CreateDBConfigForm), true);
			AddScreen(SubSystems.SystemConfig, "关于", new ScreenCreator(CreateAboutForm), true);
		}

		private static Form CreateDBConfigForm() { return new etier.windows.ui.tools.DBConfigForm(); }
		private static Form CreateAboutForm() { return new etier.windows.ui.eTierAboutForm(); }

		/// <summary>
		/// 在子系统菜单下加入一个模块
		/// </summary>
		public void AddScreen(string subsystem, string module, ScreenCreator creator, bool dialog)
		{
			// The module name doubles as the menu caption.
			AddScreen(subsystem, module, module, creator, dialog);
		}

		/// <summary>
		/// 在子系统菜单下加入一个功能，菜单标题与模块名不同（同一模块有几个功能时）
		/// </summary>
		public void AddScreen(string subsystem, string module, string caption, ScreenCreator creator, bool dialog)
		{
			Screen screen = new Screen();
			screen.SubSystem = subsystem;
			screen.Module = module;
			screen.Caption = caption;
			screen.Creator = creator;
			screen.Dialog = dialog;
			_screens.Add(screen);

			// The Hashtable indexer gives null for an unknown key, so the first screen of a
			// subsystem creates its menu, and top-level menus appear in order of first use.
			MenuItem parent = (MenuItem)_subsystemitems[subsystem];
			if (parent == null)
			{
				parent = new MenuItem(subsystem);
				_subsystemitems[subsystem] = parent;
				this.mainMenu.MenuItems.Add(parent);
			}
			MenuItem item = new MenuItem(screen.Caption);
			// The anonymous method captures this call's own screen local, so each item opens the
			// screen it was made for.
			item.Click += delegate(object sender, EventArgs e) { OpenScreen(screen); };
			parent.MenuItems.Add(item);
		}

		/// <summary>
		/// 菜单中的全部功能
		/// </summary>
		public ArrayList Screens
		{
			get { return _screens; }
		}

		/// <summary>
		/// 打开一个功能：无权限时提示 PrivilegeHelper.ERRORMESSAGE 并返回 null
		/// </summary>
		public Form OpenScreen(Screen screen)
		{
			try
			{
				// If loginBI is null, reading RoleID throws, and the catch below shows that as an
				// error and returns null.
				if (!PrivilegeHelper.CanRoleAccessModule(AppGlobalParams.loginBI.RoleID, screen.SubSystem, screen.Module))
				{
					MessageBox.Show(PrivilegeHelper.ERRORMESSAGE, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return null;
				}
				Form form = screen.Creator();
				// A creator that returns null closes the request silently, without a message.
				if (form == null)
					return null;
				if (screen.Dialog)
				{
					// ShowDialog blocks until the form closes, so a dialog screen is returned only
					// after it has been closed.
					form.ShowDialog(this);
				}
				else
				{
					form.MdiParent = this;
					form.WindowState = FormWindowState.Maximized;
					form.Show();
				}
				return form;
			}
			catch (Exception exp)
			{
				// Any exception from the privilege check, from creating the form or from showing
				// it ends here.
				MessageBox.Show(exp.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}
	}
}
