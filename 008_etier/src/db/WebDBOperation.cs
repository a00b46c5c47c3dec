/*
 * Runs administrative SQL Server work through one static connection that every method shares.
 * IsOpen builds or reopens that connection on master, and the database list, backup, restore and
 * free-form statements all use it afterwards. Most failures are not thrown: they set ERROR_MESSAGE
 * and return false or null. To replace an existing database, RestoreDB installs and runs a
 * session-killing procedure in master, reads the backup's logical file names, drops the old
 * database and restores to newly named files. It then raises AfterRestored and sets IsRestored.
 */
namespace etier.db
{
	using System;
	using System.Data.SqlClient;
	using System.Data;
	using etier.util.system;
	/// <summary>
	/// Summary description for WebDBOperation.
	/// </summary>
	public class WebDBOperation
	{
		public WebDBOperation()
		{
		}
		private static EventHandler cb;
		public static event EventHandler AfterRestored{
			add{
				cb+=value;
			}
			remove{
				cb-=value;
			}
		
		}

		private static string connstring = string.Empty;
		/// <summary>
		/// Created only in IsOpen. BuckupDB, RestoreDB and UpdateJob use it without a null check,
		/// so IsOpen must have been called first.
		/// </summary>
		private static SqlConnection cn;
		
		public static string ConnectionString
		{
			get{return connstring;}
			set{connstring = value;}
		}

		/// <summary>
		/// This reconnects rather than just testing. An open connection is closed so a changed
		/// connection string takes effect, then the connection is opened and switched to master. On
		/// any failure the message is kept, the connection string is cleared and false is returned.
		/// </summary>
		public static bool IsOpen()
		{
			try
			{
				if(cn==null)
				{
					cn = new SqlConnection();
				}
				else
				{
					if(cn.State == System.Data.ConnectionState.Open)
					{
						cn.Close();
					}
				}
				cn.ConnectionString = connstring;
				cn.Open();
				cn.ChangeDatabase("master");
				return true;
			}
			catch(Exception e)
			{
				ERROR_MESSAGE = e.Message;
				cn.ConnectionString = null;
				return false;
			}
		}

		/// <summary>
		/// 获得服务器上的所有用户数据库名
		/// </summary>
		/// <returns></returns>
		public static string[] GetDatabaseName()
		{
			try
			{
				//dbid大于4为用户数据库
				string str= "select [name] from sysdatabases where dbid>4 and [name]<>'pubs' and [name]<>'Northwind' ";
				// Returns null when IsOpen has never created the connection. Besides the system
				// databases, the query also leaves out the pubs and Northwind sample databases by
				// name.
				if(cn!=null)
				{	
					SqlDataAdapter da= new SqlDataAdapter(str,cn);
					DataSet ds = new DataSet();
					da.Fill(ds,"Database");
					string[] names= new string[ds.Tables["Database"].Rows.Count];
					for(int i=0;i<ds.Tables["Database"].Rows.Count;i++)
					{
						names[i] = Convert.ToString(ds.Tables["Database"].Rows[i][0]);
					}
					return names;

				}
				else
				{
					return null;
				}
			}
			catch(Exception e)
			{
				ERROR_MESSAGE = e.Message;
				if(cn.State == System.Data.ConnectionState.Open)
					cn.Close();
				return null;
			}
		}

		/// <summary>
		/// 备份数据库
		/// </summary>
		/// <param name="filepath"></param>
		/// <param name="dbname"></param>
		/// <returns></returns>
		public static bool BuckupDB(string filepath,string dbname)
		{
			bool bresult = false;
			SqlCommand comm = new SqlCommand();
			comm.Connection = cn;
			comm.CommandText = "BACKUP DATABASE @dbname  TO DISK =@filepath" ;
			comm.Parameters.Add("@dbname",dbname);
			comm.Parameters.Add("@filepath",filepath);
			if(cn.State != System.Data.ConnectionState.Open)
			{
				cn.Open();
			}
			try
			{
				// An existing file at the path is deleted first, so BACKUP writes a fresh file
				// instead of appending another backup set to the old one.
				if(System.IO.File.Exists(filepath))
					System.IO.File.Delete(filepath);
				comm.ExecuteNonQuery();
				bresult = true;

			}
			catch(SqlException e)
			{
				ERROR_MESSAGE = e.Message;
			}
			finally
			{
				if(cn.State != System.Data.ConnectionState.Closed)
				{
					cn.Close();
				}
							
			}
			return bresult;
        
		}

		/// <summary>
		/// T-SQL for a killspid procedure. It opens a cursor over the sysprocesses rows whose dbid
		/// matches the named database and issues KILL for each spid, so no other session holds the
		/// database during DROP and RESTORE. Quotes in the name are doubled inside the dynamic SQL.
		/// </summary>
		private static string SqlString= "create  proc  killspid  (@dbname  sysname) "+Environment.NewLine+"as "+Environment.NewLine+"begin  "+Environment.NewLine+		"declare  @sql  nvarchar(500),@temp varchar(1000)"+Environment.NewLine+"declare  @spid  int  "+Environment.NewLine+		"set  @sql='declare  getspid  cursor  for    select  spid  from  sysprocesses  where  dbid=db_id('''+replace(@dbname,'''','''''')+''')' "+Environment.NewLine+		"exec  (@sql)  "+Environment.NewLine+"open  getspid  "+Environment.NewLine+"fetch  next  from  getspid  into  @spid  "+Environment.NewLine+"while  @@fetch_status =0"+Environment.NewLine+"begin  "+Environment.NewLine+"set @temp='kill  '+rtrim(@spid)"+Environment.NewLine+" exec(@temp)"+Environment.NewLine+"fetch  next  from  getspid  into  @spid  "+Environment.NewLine+"end  "+Environment.NewLine+"close  getspid  "+Environment.NewLine+"deallocate  getspid"+Environment.NewLine+"end  ";
		private static bool isrestored = false;
		public static bool IsRestored
		{
			get{return isrestored;}
			set{isrestored = value;}
		}
		/// <summary>
		/// 还原数据库
		/// </summary>
		/// <param name="filepath"></param>
		/// <param name="isnew"></param>
		/// <param name="dbname"></param>
		/// <param name="dbfilepath"></param>
		/// <returns></returns>
		public static bool RestoreDB(string filepath,bool isnew, string dbname, string dbfilepath)
		{
			SqlCommand comm = new SqlCommand();
			SqlCommand comm_getfilelist = new SqlCommand();
			SqlCommand comm_new = new SqlCommand();
			string[] logicalname_array = new string[2];
			bool bresult = false;
			if(cn.State != System.Data.ConnectionState.Open)
			{
				cn.Open();
			}
			try
			{
				// isnew false means an existing database is being replaced, so its sessions are
				// killed first. With a null dbfilepath this step, the drop and the restore are all
				// skipped.
				if(!isnew && dbfilepath!=null)
				{
					comm_new.Connection = cn;
					comm_new.CommandText = "use master " + Environment.NewLine + 
						"select * from dbo.sysobjects where id = object_id(N'[dbo].[killspid]') and OBJECTPROPERTY(id, N'IsProcedure') = 1";
					SqlDataReader drNew = comm_new.ExecuteReader();
					// The procedure is created only when the lookup finds no such object. The
					// reader is closed before the command is reused, because the connection cannot
					// run another command while a reader is open on it.
					if(!drNew.HasRows)
					{
						drNew.Close();
						comm_new.CommandText = SqlString;
						comm_new.ExecuteNonQuery();
					}
					if(!drNew.IsClosed)
					{
						drNew.Close();
					}
					comm_new.CommandText = "killspid";
					comm_new.CommandType = CommandType.StoredProcedure;
					comm_new.Parameters.Add("@dbname",dbname);
					comm_new.ExecuteNonQuery();
				}
				if(cn.State != System.Data.ConnectionState.Open)
				{
					cn.Open();
				}
				comm_getfilelist.Connection = cn;
				//获取备份文件的文件列表
				comm_getfilelist.CommandText = " RESTORE FILELISTONLY FROM DISK = @filepath" ;
				comm_getfilelist.Parameters.Add("@filepath",filepath);
				SqlDataReader dr = comm_getfilelist.ExecuteReader();
				// Exactly two rows are read. A backup that lists fewer than two files returns
				// false, and rows after the second are ignored.
				for(int iIndex=0;iIndex<2;iIndex++)
				{
					if(dr.Read())
					{
						logicalname_array[iIndex] = Convert.ToString(dr["LogicalName"]);
					}
					else
					{
						if(!dr.IsClosed)
						{
							dr.Close();
						}
						return false;
					}
					

				}
				if(!dr.IsClosed)
				{
					dr.Close();
				}
				if(!isnew && dbfilepath!=null)
				{
					comm_new.Connection = cn;
					comm_new.Parameters.Clear();
					// The name is bracket-quoted with ] doubled, so a]b becomes [a]]b]. A null
					// name gives [].
					comm_new.CommandText = " DROP DATABASE  [" + (dbname == null ? string.Empty : dbname.Replace("]", "]]")) + "]";
					comm_new.CommandType = CommandType.Text;
					comm_new.ExecuteNonQuery();
				}
				if(cn.State != System.Data.ConnectionState.Open)
				{
					cn.Open();
				}
				// Millisecond runs from 0 to 999, so the file names vary with the clock. Restoring
				// sales at millisecond 42 into folder F gives F\sales42.mdf and F\sales42.ldf.
				string headid = dbname + System.DateTime.Now.Millisecond.ToString(); 
				if(dbfilepath!=null)
				{
					comm.CommandText = "RESTORE DATABASE @dbname  FROM DISK=@filepath  With Move @datalogicalname TO @datafile, Move @loglogicalname TO @logfile";
					comm.Parameters.Add("@dbname",dbname);
					comm.Parameters.Add("@filepath",filepath);
					comm.Parameters.Add("@datalogicalname",logicalname_array[0]);
					comm.Parameters.Add("@datafile",dbfilepath + @"\" + headid + ".mdf");
					comm.Parameters.Add("@loglogicalname",logicalname_array[1]);
					comm.Parameters.Add("@logfile",dbfilepath + @"\" + headid + ".ldf");
				}
				else
				{
					// The drop above is skipped when no folder is given, so the old database is
					// kept when nothing is restored.
					ERROR_MESSAGE = "请选择还原的路径！";
					return false;
				}
				comm.Connection = cn;
				comm.ExecuteNonQuery();
				// AfterRestored handlers run before bresult and isrestored are set, so a handler
				// reading IsRestored during a first restore still sees false.
				OnAfterRestored();
				bresult = true;
				isrestored = true;
			}
			catch(SqlException e)
			{
				ERROR_MESSAGE = e.Message;
			}
			finally
			{
				if(cn.State == System.Data.ConnectionState.Open)
				{
					cn.Close();
				}
			}
			return bresult;


		}

		/// <summary>
		/// 判断要操作的是否本机数据库
		/// </summary>
		/// <returns></returns>
		public static bool IsLocalServer()
		{
			try
			{
				object objname = null;

				Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\ControlSet001\Control\ComputerName\ComputerName");
				if(reg != null)
				{
					objname = reg.GetValue("ComputerName");
					if(objname != null)
					{
						string svrname = objname.ToString().ToUpper();
						// This is plain substring matching on the upper-cased connection string. A
						// string containing HTTP is a web-service address and never counts as
						// local. Otherwise it is local if it contains this machine's name or
						// LOCAL, as in (local). For example, computer name PC01 with Data
						// Source=PC01 gives true.
						string dbname = GlobalParams.dbConnectionString.ToUpper();
						if(dbname != null)
						{
							if(dbname.IndexOf("HTTP") >= 0)
								return false;
							if(dbname.IndexOf(svrname) > -1 || dbname.IndexOf("LOCAL") > -1)
								return true;
						}
					}
				}
				return false;
			}
			catch(Exception e)
			{
				ERROR_MESSAGE = e.Message;
				return false;
			}
		}

		private static void OnAfterRestored()
		{
            if (cb != null)
                cb(null, new EventArgs());
            return;
		}
		/// <summary>
		/// Holds the last error text from any method here. Each failure overwrites it, and a
		/// success never clears it.
		/// </summary>
		public static string ERROR_MESSAGE = null;
		/// <summary>
		/// Runs the statement text exactly as given on the shared connection. Unlike backup and
		/// restore, it leaves the connection open afterwards.
		/// </summary>
		public static bool UpdateJob(string strsql)
		{
			try
			{
				if(cn.State != System.Data.ConnectionState.Open)
				{
					cn.Open();
				}
				SqlCommand comm = new SqlCommand();
				comm.Connection = cn;
				comm.CommandText = strsql;
				comm.ExecuteNonQuery();
				return true;
				
			}
			catch(Exception e)
			{
				ERROR_MESSAGE = e.Message;
				return false;
			}
		}
	}
}
