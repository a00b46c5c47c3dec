using System;
using System.IO;
using System.Xml;
using etier.util.system;

namespace etier.db
{
	/// <summary>
	/// The database connection of an application, kept in its config file (appSettings):
	/// key "connect" holds the connection string, key "dbtype" the database type
	/// (DBAccessFactory.MSSQLServer, DBAccessFactory.MYSQL, ...).
	/// </summary>
	public class ConnectInfo
	{
		public const string CONNECTSTRING = "connect";
		public const string DBTYPE = "dbtype";

		public ConnectInfo()
		{
		}

		/// <summary>
		/// Reads the connection string of applicationname: from applicationname.exe.config beside
		/// the program where that file is, else from the running program's own settings.
		/// </summary>
		public static string GetConnectInfo(string applicationname)
		{
			return GetValue(CONNECTSTRING, applicationname);
		}

		/// <summary>
		/// Reads the database type of applicationname; -1 where none is set.
		/// </summary>
		public static int GetDBType(string applicationname)
		{
			string strType = GetValue(DBTYPE, applicationname);
			if (strType == null || strType.Trim().Length == 0)
				return -1;
			return int.Parse(strType.Trim());
		}

		/// <summary>
		/// Saves the connection string where GetConnectInfo reads it.
		/// </summary>
		public static bool CreateConnectInfo(string applicationname, string strInfo)
		{
			return AppConfiguration.SetValue(CONNECTSTRING, strInfo, applicationname);
		}

		/// <summary>
		/// Tries the connection of GlobalParams (dbConnectionString, dbType).
		/// </summary>
		public static bool TestCurrentConnection()
		{
			if (GlobalParams.dbConnectionString == null || GlobalParams.dbConnectionString.Length == 0)
				return false;
			IDBAccess dbaccess = DBAccessFactory.CreateDBAccess(GlobalParams.dbConnectionString, GlobalParams.dbType);
			return dbaccess != null && dbaccess.IsValid();
		}

		private static string GetValue(string paramname, string applicationname)
		{
			string xmlFileName = AppDomain.CurrentDomain.BaseDirectory + applicationname + ".exe.config";
			if (applicationname != null && applicationname.Length > 0 && File.Exists(xmlFileName))
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(xmlFileName);
				XmlNodeList list = xmlDoc.GetElementsByTagName("add");
				for (int i = 0; i < list.Count; i++)
				{
					XmlAttribute keyAttribute = list[i].Attributes["key"];
					if (keyAttribute != null && keyAttribute.Value == paramname)
					{
						XmlAttribute valueAttribute = list[i].Attributes["value"];
						return valueAttribute == null ? null : valueAttribute.Value;
					}
				}
			}
			return AppConfiguration.GetValue(paramname);
		}
	}
}
