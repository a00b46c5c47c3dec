namespace etier.util.system
{
	/// <summary>
	/// 定义应用程序的全局参数。
	/// </summary>
	public class GlobalParams
	{
		/// <summary>
		/// 此为数据库连接串，由应用程序在初始化是设定。
		/// </summary>
		public static string dbConnectionString;
		
		/// <summary>
		/// 数据库类型。
		/// </summary>
		public static int dbType=0;

		/// <summary>
		/// 系统名称。
		/// </summary>
		/// <remarks>将影响到网页标记在订制系统时需要修改。</remarks>
		public static string applicationName="bellaZo";

		/// <summary>
		/// 是否进行访问权限控制。
		/// </summary>
		public static bool bAccessControl=false;
	}

	/// <summary>
	/// 定义Web应用服务器的全局参数。
	/// </summary>
	/// <remarks>
	/// dbConnectionString和bAccessControl是web.config中的缺省配置，在EnterService中进行填充。
	/// </remarks>
	public class WebGlobalParams:GlobalParams
	{
		/// <summary>
		/// 系统的登陆和错误界面url。
		/// </summary>
		/// <remarks>若为空则跳转到登陆主界面。设定于Enter.asmx-ServiceInit</remarks>
		public static string loginUrl=null;

		/// <summary>
		/// 定义错误界面的定位url。
		/// </summary>
		public static string accessFailedUrl=null;
	}

	/// <summary>
	/// 定义客户端应用程序的全局参数。
	/// </summary>
	public class AppGlobalParams:GlobalParams
	{
		/// <summary>
		/// 进程标记。
		/// </summary>
		/// <remarks>对于在客户端不会再另外启动进程，且应用程序的进程标记为null。</remarks>
		public static string processName;
		/// <summary>
		/// Starts null. As a static field it is one object for the whole client process, seen by
		/// every caller.
		/// </summary>
		public static etier.business.bi.LoginBI loginBI=null;
	}
}
