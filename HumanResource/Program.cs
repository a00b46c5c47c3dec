/*
 * Starts the application: it loads the connection settings and business parameters, offering the
 * database configuration dialog once if that fails, then requires a successful login before it
 * installs the report printer and runs the main window.
 */
using System;
using System.Windows.Forms;
using etier.db;
using etier.util.system;
using humanresource.business;

namespace HumanResource
{
	/// <summary>
	/// 程序入口：读取配置，连接数据库，登录，打开主窗口
	/// </summary>
	public class Program
	{
		public const string APPLICATIONNAME = "hr";

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			GlobalParams.applicationName = APPLICATIONNAME;
			if (!InitConnection())
			{
				etier.windows.ui.tools.DBConfigForm form = new etier.windows.ui.tools.DBConfigForm();
				form.ShowDialog();
				// A second failure after the dialog ends the program without a message.
				if (!InitConnection())
					return;
			}

			LoginForm login = new LoginForm();
			if (login.ShowDialog() != DialogResult.OK)
				return;

			// 表格的打印菜单通过 PrintCenter 调用报表打印
			etier.report.PrintCenter.PrintReport = new HumanResource.report.PrintReport();
			Application.Run(new MainForm());
		}

		/// <summary>
		/// 从程序配置(App.config)读取连接字符串和数据库类型，初始化业务参数
		/// </summary>
		public static bool InitConnection()
		{
			string connect = HumanResource.Util.ConnectInfo.GetConnectInfo();
			if (connect == null || connect.Length == 0)
				return false;
			// A connection string alone is not enough; a failed business parameter load also
			// counts as no connection.
			if (!ABusinessParams.BusinessParams.InitParams())
				return false;
			// DBConnection 只能从连接字符串分辨 SQL Server、Access 和 WebService，数据库类型由配置给出
			int dbtype = ConnectInfo.GetDBType(GlobalParams.applicationName);
			// A negative result leaves GlobalParams.dbType as it was.
			if (dbtype >= 0)
				GlobalParams.dbType = dbtype;
			DBAccessFactory.Reset();
			GlobalParams.Values["数据库名称"] = new DBConnection(GlobalParams.dbConnectionString).DBName;
			// 版本文件由升级程序写入；没有时为空版本
			GlobalParams.versionno = etier.util.VersionFile.GetVersionName();
			// Null is replaced by an empty string, so later code reading versionno never sees
			// null.
			if (GlobalParams.versionno == null)
				GlobalParams.versionno = "";
			return true;
		}
	}
}
