/*
 * Holds the parts of a database connection, turns them into a connection string and builds a
 * matching IDBAccess object from it. A string given to the constructor is kept verbatim and also
 * split into parts by ParseFromString. The ConnectionString getter then returns that stored string
 * instead of rebuilding it, so later property changes only matter for objects made without one.
 * GetDBAccess creates a new access object on each call, separate from the factory's shared
 * instance.
 */
using System;
using etier.util;

namespace etier.db
{
	public class DBConnection
	{
		private int _dbtype = DBAccessFactory.OLEDB;
		private string _dbname = "";
		private string _dbuser = "";
		private string _dbpwd = "";
		private string _dbserver ="";
		/// <summary>
		/// Only set by ParseFromString; no property exposes it, yet it supplies the data source for
		/// the Jet template.
		/// </summary>
		private string _dbpath = "";
		private bool _trusted = false;
		private string SQLSERVERSTRING = "server={0};database={1};uid={2};pwd={3}";
		private string TRUSTEDSQLSERVERSTRING = "server={0};database={1};Integrated Security=True";
		private string ACCESSSTRING = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Password={1}";
    private string _connectstring = null;

		public DBConnection()
		{
		}

    public DBConnection(string connString)
    {
      _connectstring = connString;
      ParseFromString(connString);
    }

		public int DBType
		{
			get
			{
				return _dbtype;
			}
			set
			{
				this._dbtype = value;
			}
		}

		public bool Trusted
		{
			get
			{
				return _trusted;
			}
			set
			{
				this._trusted = value;
			}
		}

		public string DBName
		{
			get
			{
				return _dbname;
			}
			set
			{
				this._dbname = value;
			}
		}

		public string DBUser
		{
			get
			{
				return _dbuser;
			}
			set
			{
				this._dbuser = value;
			}
		}

		public string DBPwd
		{
			get
			{
				return _dbpwd;
			}
			set
			{
				this._dbpwd = value;
			}
		}

		public string DBServer
		{
			get
			{
				return _dbserver;
			}
			set
			{
				this._dbserver = value;
			}
		}
		
		public string ConnectionString
		{
			get
			{
			  // A stored string wins; the templates below are used only when none was given.
			  // Example: server srv, database sales, user u, pwd x gives
			  // server=srv;database=sales;uid=u;pwd=x.
			  if (_connectstring != null && _connectstring.Length > 0)
          return _connectstring;

			  if(this._dbtype == DBAccessFactory.MSSQLServer)
				{
					if(!this._trusted)
					{
						System.Text.StringBuilder sb = new System.Text.StringBuilder(this.SQLSERVERSTRING);
						sb.Replace("{0}",this._dbserver);
						sb.Replace("{1}",this._dbname);
						sb.Replace("{2}",this._dbuser);
						sb.Replace("{3}",this._dbpwd);

						return sb.ToString();
					}
					else
					{
						System.Text.StringBuilder sb = new System.Text.StringBuilder(this.TRUSTEDSQLSERVERSTRING);
						sb.Replace("{0}",this._dbserver);
						sb.Replace("{1}",this._dbname);

						return sb.ToString();
					}
				}
				else if (this._dbtype == DBAccessFactory.WEBSERVICE)
				{
					return this.DBServer;
				}
				else if (this._dbtype == DBAccessFactory.MYSQL)
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder(this.SQLSERVERSTRING);
					sb.Replace("{0}",this._dbserver);
					sb.Replace("{1}",this._dbname);
					sb.Replace("{2}",this._dbuser);
					sb.Replace("{3}",this._dbpwd);

					return sb.ToString();
				}
				else
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder(this.ACCESSSTRING);
					sb.Replace("{0}",this._dbpath);
					sb.Replace("{1}",this._dbpwd);
					return sb.ToString();
				}
			}
		}

		public IDBAccess GetDBAccess()
		{
			if(_dbtype == DBAccessFactory.MSSQLServer)
			{
				string connectionString = this.ConnectionString;
				IDBAccess dbaccess = new SqlServerAccess();
				dbaccess.ConnectionString = connectionString;
				return dbaccess;
			}
			else if(_dbtype == DBAccessFactory.MYSQL)
			{
				string connectionString = this.ConnectionString;
				IDBAccess dbaccess = new MySqlAccess();
				dbaccess.ConnectionString = connectionString;
				return dbaccess;
			}
			else if (_dbtype == DBAccessFactory.WEBSERVICE)
			{
				string connectionString = this.ConnectionString;
				IDBAccess dbaccess = new WebServiceAccess();
				dbaccess.ConnectionString = connectionString;
				return dbaccess;
			}
			else
			{
				string connectionString = this.ConnectionString;
				IDBAccess dbaccess = new OleDBAccess();
				dbaccess.ConnectionString = connectionString;
				return dbaccess;
			}
		}

		public void ParseFromString(string connString)
		{
			if (connString != null)
			{
				// Fields are not cleared first, so values from earlier parsing or setters survive
				// when a key is missing. No input string maps to MYSQL or ODBC.
				if (connString.IndexOf("Microsoft.Jet.OLEDB.4.0") >= 0)
				{
					this._dbtype = DBAccessFactory.OLEDB;
					this._dbpath = StringConvert.GetStringBetween(connString, "Data Source=",";");
					int passwordindex = connString.IndexOf("Password=");
					if (passwordindex != -1)
					{
						// 9 is the length of Password=; everything after it up to the end of the
						// string is taken, including any trailing text.
						this._dbpwd = connString.Substring(passwordindex + 9);
					}
				}
				else 
        {
          // Only this check ignores case; any string containing http anywhere becomes a web
          // service address, stored whole.
          if (connString.ToLower().IndexOf("http") >= 0) 
          {
            this._dbtype = DBAccessFactory.WEBSERVICE;
						this._dbserver = connString;
          }
          else
					{
						this._dbtype = DBAccessFactory.MSSQLServer;
						this._dbserver = StringConvert.GetStringBetween(connString,"server=",";");
						this._dbname = StringConvert.GetStringBetween(connString,"database=",";");
						// Matched case-sensitively; any other spelling goes to the uid and pwd
						// branch.
						if (connString.IndexOf("Integrated Security=True") >= 0)
						{
							this._trusted = true;
						}
						else
						{
							this._dbuser = StringConvert.GetStringBetween(connString,"uid=",";");
							int passwordindex = connString.IndexOf("pwd=");
							if (passwordindex != -1)
							{
								// 4 is the length of pwd=; as above, the rest of the string is
								// taken.
								this._dbpwd = connString.Substring(passwordindex + 4);
							}
						}
					}
				}
			}
		}
}
}
