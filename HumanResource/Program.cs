using System;
using System.Windows.Forms;
using etier.db;
using etier.util.system;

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
				if (!InitConnection())
					return;
			}

			LoginForm login = new LoginForm();
			if (login.ShowDialog() != DialogResult.OK)
				return;

			Application.Run(new MainForm());
		}

		/// <summary>
		/// 从程序配置(App.config)读取数据库类型和连接字符串
		/// </summary>
		public static bool InitConnection()
		{
			string connect = ConnectInfo.GetConnectInfo(GlobalParams.applicationName);
			if (connect == null || connect.Length == 0)
				return false;
			GlobalParams.dbConnectionString = connect;
			string dbtype = AppConfiguration.GetValue("dbtype");
			GlobalParams.dbType = (dbtype == null || dbtype.Length == 0) ? new DBConnection(connect).DBType : int.Parse(dbtype);
			DBAccessFactory.Reset();
			return true;
		}
	}
}
