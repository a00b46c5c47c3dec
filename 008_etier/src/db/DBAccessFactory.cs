/*
 * Hands out database access objects chosen by an integer type code, either as one shared instance
 * or as a new one per call. The GetDBAccess overloads build the shared instance only while the
 * cache is empty, taking the type and default connection string from GlobalParams unless arguments
 * supply them. Once the cache is filled, they return the cached object and ignore their arguments.
 * Reset clears both caches and SetDBAccess swaps in a ready-made object, so one of them must run
 * before a GetDBAccess call with another type or connection has any effect. CreateDBAccess
 * bypasses the cache entirely.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;

namespace etier.db
{
	public class DBAccessFactory
	{
		//Variable to hold type of connection.
		public const int OLEDB      = 0;
		public const int MSSQLServer = 1;
		public const int ODBC       = 2;
		public const int MYSQL = 3;
		public const int WEBSERVICE = 4;

		/// <summary>
		/// Names are meant to be indexed by the type constants, but only OLEDB, MSSQLServer and
		/// ODBC have an entry, so indexing with MYSQL or WEBSERVICE goes out of range.
		/// </summary>
		public static readonly string[] CONNTYPENAMES = {"OLE DB","Sql Server","ODBC"};

		/// <summary>
		/// Shared instance returned by every GetDBAccess overload; stays null until the first such
		/// call or SetDBAccess.
		/// </summary>
		static private IDBAccess dbaccess = null; 
		static public etier.report.IExcelAccess excelaccess = null;

		//Constructor
		public DBAccessFactory()
		{
		}

		//These methods provide the methods to alter or create these objects if DB access
		//does not use default constructors 
		public static void Reset()
		{
			dbaccess = null;
			excelaccess = null;
		}

		public static void SetDBAccess(IDBAccess access)
		{
			dbaccess = access;
		}

		//Returns the shared IDBAccess implementation for the configured database type
		public static IDBAccess GetDBAccess()
		{
			if(dbaccess == null)
			{
				switch (etier.util.system.GlobalParams.dbType)
				{
					case OLEDB :
						dbaccess = new etier.db.OleDBAccess();
						break;
					case MSSQLServer :
						dbaccess = new etier.db.SqlServerAccess();
						break;
					case ODBC :
						dbaccess = new etier.db.OdbcAccess();
						break;
					case MYSQL:
						dbaccess = new etier.db.MySqlAccess();
						break;
					case WEBSERVICE:
						dbaccess = new etier.db.WebServiceAccess();
						break;
				}
				dbaccess.ConnectionString = etier.util.system.GlobalParams.dbConnectionString;
			}

			return dbaccess;
		}

		public static IDBAccess GetDBAccess( string strConnection)
		{
			if(dbaccess == null)
			{
				switch (etier.util.system.GlobalParams.dbType)
				{
					case OLEDB :
						dbaccess = new etier.db.OleDBAccess();
						break;
					case MSSQLServer :
						dbaccess = new etier.db.SqlServerAccess();
						break;
					case ODBC :
						dbaccess = new etier.db.OdbcAccess();
						break;
					case MYSQL:
						dbaccess = new etier.db.MySqlAccess();
						break;
					case WEBSERVICE:
						dbaccess = new etier.db.WebServiceAccess();
						break;
				}

				// A null or empty argument falls back to the global connection string, so a blank
				// value never clears it.
				if(strConnection == null || strConnection.Length == 0)
				{
					dbaccess.ConnectionString = etier.util.system.GlobalParams.dbConnectionString;
				}
				else
				{
					dbaccess.ConnectionString = strConnection;
				}
			}

			return dbaccess;
		}

		public static IDBAccess GetDBAccess( string strConnection, int dbType)
		{
			if(dbaccess == null)
			{
				switch (dbType)
				{
					case OLEDB :
						dbaccess = new etier.db.OleDBAccess();
						break;
					case MSSQLServer :
						dbaccess = new etier.db.SqlServerAccess();
						break;
					case ODBC :
						dbaccess = new etier.db.OdbcAccess();
						break;
					case MYSQL:
						dbaccess = new etier.db.MySqlAccess();
						break;
					case WEBSERVICE:
						dbaccess = new etier.db.WebServiceAccess();
						break;
				}

				if(strConnection == null || strConnection.Length == 0)
				{
					dbaccess.ConnectionString = etier.util.system.GlobalParams.dbConnectionString;
				}
				else
				{
					dbaccess.ConnectionString = strConnection;
				}
			}

			return dbaccess;
		}

		/// <summary>
		/// Unlike GetDBAccess, builds a fresh object on each call and leaves the shared cache
		/// untouched; an unknown type code returns null instead of an object.
		/// </summary>
		public static IDBAccess CreateDBAccess( string strConnection, int dbType)
		{
			IDBAccess dbaccess = null;
			switch (dbType)
			{
				case OLEDB :
					dbaccess = new etier.db.OleDBAccess();
					break;
				case MSSQLServer :
					dbaccess = new etier.db.SqlServerAccess();
					break;
				case ODBC :
					dbaccess = new etier.db.OdbcAccess();
					break;
				case MYSQL:
					dbaccess = new etier.db.MySqlAccess();
					break;
				case WEBSERVICE:
					dbaccess = new etier.db.WebServiceAccess();
					break;
				default:
					return null;
			}

			if(strConnection == null || strConnection.Length == 0)
			{
				dbaccess.ConnectionString = etier.util.system.GlobalParams.dbConnectionString;
			}
			else
			{
				dbaccess.ConnectionString = strConnection;
			}

			return dbaccess;
		}

		public static etier.report.IExcelAccess GetExcelAccess(string strFile)
		{
			if(excelaccess == null)
			{
				excelaccess = new etier.report.ExcelAccess();
			}

			// A null or empty path keeps whatever FilePath the shared object already holds from an
			// earlier call.
			if(strFile != null && strFile.Length != 0)
			{
				excelaccess.FilePath = strFile;
			}

			return excelaccess;
		}
	}
}
