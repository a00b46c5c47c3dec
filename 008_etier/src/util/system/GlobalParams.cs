using System;
using System.Collections;

using etier.business.bi;

namespace etier.util.system
{
	/// <summary>
	/// Summary description for GlobalParams.
	/// </summary>
	public class GlobalParams
	{
		/// <summary>
		/// String variable containing the connection string to the database.
		/// </summary>
		public static string dbConnectionString;
		/// <summary>
		/// This is the default database type and must be changed before any database access if
		/// another is used.
		/// </summary>
		public static int dbType = etier.db.DBAccessFactory.MSSQLServer;
		public static string applicationName = null;
		public static string versionno = null;
		public static string smallversion = null;
		public static string proxyname = null;
		public static string companyname = null;
		public static bool bregistered = false;

		/// <summary>
		/// Boolean variable containing information about the user's Internet connection.
		/// </summary>
		public static bool bHasInternet = true;

		/// <summary>
		/// Defaults to false until it is set.
		/// </summary>
		public static bool bAccessControl;

		/// <summary>
		/// The field is static, so one table is shared by every caller in the AppDomain.
		/// </summary>
		private static Hashtable _htValues = null;

		/// <summary>
		/// Hashtable property for storing session variables in the web module
		/// and global variables in the Windows module.
		/// </summary>
		public static Hashtable Values
		{
			get 
			{
				// The table is created on first use, so Values is never null.
				if(_htValues ==null)
				{
					_htValues = new Hashtable();
				}
				return _htValues;
			}
		}
	}

	/// <summary>
	/// Summary description for WebGlobalParams.
	/// </summary>
	public class WebGlobalParams:GlobalParams
	{
		public static string loginUrl;
		public static string accessFailedUrl;
	}

	/// <summary>
	/// Summary description for AppGlobalParams.
	/// </summary>
	public class AppGlobalParams : GlobalParams
	{
		public static LoginBI loginBI;
	
		public static string processName;
	}
}
