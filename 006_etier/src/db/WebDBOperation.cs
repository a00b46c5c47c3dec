/*
 * Static counterparts of the desktop helpers: they check a connection, list user databases, back
 * up and restore, probe the local registry and run ad hoc SQL. All of them share one static
 * SqlConnection that IsOpen creates and switches to master, so IsOpen must run first. Errors go to
 * ERROR_MESSAGE rather than message boxes, and a false or null result tells callers to read it.
 * RestoreDB installs killspid in master when it is missing, ends sessions on the target, drops it,
 * restores it, raises AfterRestored and sets IsRestored. Because all of this state is static,
 * every caller in the process shares the connection, the last error and the restored flag.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;
using etier.util.system;

//这个类提供了一个可以备份DB的方法.

namespace etier.db
{
	public class WebDBOperation
	{
		/// <summary>
		/// Backing delegate for the custom AfterRestored event. Being static, subscribers stay
		/// attached for the process's life until they are removed.
		/// </summary>
		private static EventHandler afterRestoredHandler=null;
		/// <summary>
		/// 当还原完毕后、想执行的操作,比如更改XML文件里的连接信息
		/// </summary>
		public static event EventHandler AfterRestored
		{
			add { afterRestoredHandler+=value;}
			remove{afterRestoredHandler-=value;}
		} 
		/// <summary>
		/// Must be set by callers before IsOpen. Opening with the empty default throws, so IsOpen
		/// returns false.
		/// </summary>
		private static string connstring=string.Empty;
		/// <summary>
		/// 用于数据库连接
		/// </summary>
		public static string ConnectionString
		{
			get{return connstring;}
			set{connstring=value;}
		}
        /// <summary>
        /// Null until the first IsOpen. BuckupDB, RestoreDB and UpdateJob use it without a check,
        /// so they need IsOpen to have run first.
        /// </summary>
        private static System.Data.SqlClient.SqlConnection cn = null;

        /// <summary>
        /// T-SQL for the killspid procedure. It opens a cursor over the sysprocesses rows whose
        /// dbid matches the named database and runs KILL on each spid. Single quotes in the name
        /// are doubled inside the dynamic SQL.
        /// </summary>
        private static string SqlString =
            "create  proc  killspid  (@dbname  sysname) " +
            System.Environment.NewLine +
            "as " +
            System.Environment.NewLine +
            "begin  " +
            System.Environment.NewLine +
            "declare  @sql  nvarchar(500),@temp varchar(1000)" +
            System.Environment.NewLine +
            "declare  @spid  int  " +
            System.Environment.NewLine +
            "set  @sql='declare  getspid  cursor  for    select  spid  from  sysprocesses  where  dbid=db_id('''+replace(@dbname,'''','''''')+''')' " +
            System.Environment.NewLine +
            "exec  (@sql)  " +
            System.Environment.NewLine +
            "open  getspid  " +
            System.Environment.NewLine +
            "fetch  next  from  getspid  into  @spid  " +
            System.Environment.NewLine +
            "while  @@fetch_status =0" +
            System.Environment.NewLine +
            "begin  " +
            System.Environment.NewLine +
            "set @temp='kill  '+rtrim(@spid)" +
            System.Environment.NewLine +
            " exec(@temp)" +
            System.Environment.NewLine +
            "fetch  next  from  getspid  into  @spid  " +
            System.Environment.NewLine +
            "end  " +
            System.Environment.NewLine +
            "close  getspid  " +
            System.Environment.NewLine +
            "deallocate  getspid" +
            System.Environment.NewLine +
            "end  ";
	
        /// <summary>
        /// 判断用户连接是否正常
        /// </summary>
        /// <returns>true正常;false不正常</returns>
        public static bool IsOpen()
        {
            try
            {
                // The connection object is created once and then reused. An open one is closed
                // because its ConnectionString cannot change while it is open.
                if (cn == null)
                {
                    cn = new System.Data.SqlClient.SqlConnection();
                }
                else if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.ConnectionString = connstring;
                cn.Open();
                // Switches to master whatever database the string names. This lasts only until the
                // connection is closed; a later Open returns to the database in the connection
                // string.
                cn.ChangeDatabase("master");
                return true;
            }
            catch (System.Exception ex)
            {
                ERROR_MESSAGE = ex.Message;
                // Clearing the string makes later Open calls fail until IsOpen succeeds again.
                cn.ConnectionString = null;
                return false;
            }
        }
		/// <summary>
		/// 取得所有数据库的名称
		/// </summary>
		/// <returns>数据库名字的数组</returns>
		public static string[] GetDatabaseName()
		{
			// Besides the system databases with ids 1 to 4, the two sample databases pubs and
			// Northwind are hidden by name.
			string sqlstring="select [name] from sysdatabases where dbid>4 and [name]<>'pubs' and [name]<>'Northwind' ";
			try
			{
				if(cn!=null)
				{
					SqlDataAdapter da=new SqlDataAdapter(sqlstring,cn);
					DataSet ds=new DataSet();
					// Fill opens a closed connection and closes it afterwards, and it leaves an
					// open one open.
					da.Fill(ds,"Database");
					string[] dbnames=new string[ds.Tables["Database"].Rows.Count];
					for(int i=0;i<ds.Tables["Database"].Rows.Count;i++)
					{						
						dbnames[i]=Convert.ToString(ds.Tables["Database"].Rows[i][0]);
						
					}
					return dbnames;
				}
				else
				{
					return null;
				} 
			}
			catch (System.Exception ex)
			{
				ERROR_MESSAGE=ex.Message;
				if(cn.State==ConnectionState.Open)
				{
					cn.Close();
				}
				return null;
			}

		}
        /// <summary>
        /// Holds the last error text from any method here. It is never cleared on success, so read
        /// it only after a false or null result.
        /// </summary>
        public static string ERROR_MESSAGE;

		/// <summary>
		/// 备份数据库
		/// </summary>
		/// <param name="dbname">要备份的数据库</param>
		/// <param name="filepath">备份的路径</param>
		/// <returns>true:成功;false:失败</returns>
		public static bool BuckupDB(string filepath,string dbname)
		{
			bool bOk=false;
			SqlCommand comm=new SqlCommand();
			comm.Connection=cn;
			comm.CommandText="BACKUP DATABASE @dbname  TO DISK = @filepath";
			comm.Parameters.AddWithValue("@dbname",(object)dbname ?? DBNull.Value);
			comm.Parameters.AddWithValue("@filepath",(object)filepath ?? DBNull.Value);
			if(cn.State!=System.Data.ConnectionState.Open)
			{
				cn.Open();
			}
			try
			{
				//每次备份的时候,先删除原来的文件
				if(File.Exists(filepath))
					File.Delete(filepath);
				// BACKUP without INIT appends a new backup set to an existing file, so the file is
				// deleted first. The delete acts on this machine's file system, while the BACKUP
				// path is resolved by the server. An IOException from the delete is not caught; it
				// reaches the caller after finally closes the connection.
				comm.ExecuteNonQuery();
				bOk=true;
			}
			catch(SqlException sqle)
			{
				ERROR_MESSAGE=sqle.Message;
			}
			finally
			{
				if(cn.State!=ConnectionState.Closed)
				{
					cn.Close();
				}

			}
			return bOk;
		}



		/// <summary>
		/// 还原数据库
		/// </summary>
		/// <param name="dbname">数据库的名字</param>
		/// <param name="filepath">要还原的数据库文件的绝对路径</param>
		/// <returns>true:成功;false:失败</returns>
		///
		public static bool RestoreDB(string filepath,bool isnew,string dbname,string dbfilepath)
		{
			SqlCommand comm1=new SqlCommand();
			SqlCommand command=new SqlCommand();
			SqlCommand deletecomm=new SqlCommand();
			string []logicalname=new string[2];
			bool bOk=false;
			if(cn.State!=System.Data.ConnectionState.Open)
			{
				cn.Open();
			}
			try
			{
				// This check comes after the connection is opened, and the finally block below
				// still closes it on this early return.
				if(dbfilepath==null)
				{
					ERROR_MESSAGE="请选择还原的路径！";
					return false;
				}
				if(!isnew)
				{
					deletecomm.Connection=cn;
					// use master switches the connection before the lookup, so killspid is both
					// looked for and created in master.
					deletecomm.CommandText="use master "+
						System.Environment.NewLine+
						"select * from dbo.sysobjects where id = object_id(N'[dbo].[killspid]') and OBJECTPROPERTY(id, N'IsProcedure') = 1";
					SqlDataReader myreader=deletecomm.ExecuteReader();
					// The reader is closed before CREATE PROC runs because the connection can
					// carry only one open reader.
					if(!myreader.HasRows)
					{
						myreader.Close();
						deletecomm.CommandText=SqlString;
						deletecomm.ExecuteNonQuery();
					}
					if(!myreader.IsClosed)
					{
						myreader.Close();
					}
					// Ends every session on dbname so that the DROP further down can take the
					// database.
					deletecomm.CommandText="killspid";
					deletecomm.CommandType=CommandType.StoredProcedure;
					deletecomm.Parameters.Add("@dbname",dbname);
					deletecomm.ExecuteNonQuery();
				}

				if(cn.State!=System.Data.ConnectionState.Open)
				{
					cn.Open();
				}
				command.Connection=cn;
				command.CommandText=" RESTORE FILELISTONLY FROM DISK = @filepath";
				command.Parameters.AddWithValue("@filepath",(object)filepath ?? DBNull.Value);
				// Reads LogicalName from the first two rows. Fewer than two rows return false
				// before anything is dropped.
				SqlDataReader myreader1=command.ExecuteReader();
				int i;
				for(i=0;i<2;i++)
				{
					if(myreader1.Read())
					{
						logicalname[i]=Convert.ToString(myreader1["LogicalName"]);
					}
					else
					{
						if(!myreader1.IsClosed)
						{
							myreader1.Close();
						}
						return false;
					}
				}
				if(!myreader1.IsClosed)
				{
					myreader1.Close();
				}
				// The drop follows the read of the backup file, so an unreadable or short backup
				// leaves the existing database in place.
				if(!isnew)
				{
					deletecomm.Connection=cn;
					deletecomm.CommandText=" DROP DATABASE  ["+ (dbname ?? string.Empty).Replace("]","]]")+"]";
					deletecomm.CommandType=CommandType.Text;
					deletecomm.ExecuteNonQuery();
				}
				if(cn.State!=System.Data.ConnectionState.Open)
				{
					cn.Open();
				}
				// Millisecond runs from 0 to 999. For example, Sales at 537 ms gives Sales537.mdf
				// and Sales537.ldf in dbfilepath.
				string tdbname=dbname+System.DateTime.Now.Millisecond.ToString();//随机的名字

				string comstring;
				if(dbfilepath!=null)
				{
					comstring="RESTORE DATABASE @dbname  FROM DISK=@filepath  With Move @logicalname0 TO @mdfpath, Move @logicalname1 TO @ldfpath";
				}
				else
				{
					ERROR_MESSAGE="请选择还原的路径！";
					return false;
				}
				comm1.Connection=cn;
				comm1.CommandText=comstring;
				comm1.Parameters.AddWithValue("@dbname",(object)dbname ?? DBNull.Value);
				comm1.Parameters.AddWithValue("@filepath",(object)filepath ?? DBNull.Value);
				comm1.Parameters.AddWithValue("@logicalname0",(object)logicalname[0] ?? DBNull.Value);
				comm1.Parameters.AddWithValue("@mdfpath",dbfilepath+"\\"+tdbname+".mdf");
				comm1.Parameters.AddWithValue("@logicalname1",(object)logicalname[1] ?? DBNull.Value);
				comm1.Parameters.AddWithValue("@ldfpath",dbfilepath+"\\"+tdbname+".ldf");
				comm1.ExecuteNonQuery();
				// Handlers run before bOk is set. If one throws anything but a SqlException, the
				// exception leaves this method after finally closes the connection.
				OnAfterRestored();
				bOk=true;
				isrestored=true;
			}
			catch(SqlException sqle)
			{
				ERROR_MESSAGE=sqle.Message;
			}
			finally
			{
				if(cn.State==ConnectionState.Open)
				{
					cn.Close();
				}
			}
			return bOk;
		}
		/// <summary>
		/// Set only by a successful RestoreDB and never reset here; callers clear it through
		/// IsRestored.
		/// </summary>
		private static bool isrestored=false;
		/// <summary>
		/// 指示是否成功的还原了数据库(备份数据库时使用)
		/// </summary>
		public static bool IsRestored
		{
			get{return isrestored;}
			set{isrestored=value;}
		}
        /// <summary>
        /// 指示当前机器是否安装了SQL
        /// </summary>
        /// <returns></returns>
		public static bool SqlIsExsit()
		{		

			try
			{
				// True only when this key exists and holds a SQLPath value. Any registry error
				// gives false with ERROR_MESSAGE set.
				RegistryKey registryKey=Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Microsoft SQL Server\\80\\Tools\\ClientSetup");
				object o=null;
				if(registryKey!=null)
				{
					o=registryKey.GetValue("SQLPath");
					if(o!=null)
						return true;
				}
				return false;
			}
			catch (System.Exception ex)
			{
				ERROR_MESSAGE=ex.Message;
				return false;
			}
		}

        /// <summary>
        /// 指示主库地址是否和本地地址是一个地址
        /// </summary>
        /// <returns>布尔型</returns>
		public static bool IsLocalServer()
		{
			try
			{
				object o=null;
				RegistryKey rkey=Registry.LocalMachine.OpenSubKey("SYSTEM\\ControlSet001\\Control\\ComputerName\\ComputerName");
				if(rkey!=null)
				{
					o=rkey.GetValue("ComputerName");
					if(o!=null)
					{
						// The connection string is searched case-sensitively for the upper-cased
						// computer name, or for "local" in any case. For machine pc01, Data
						// Source=PC01 and (local) both match, but data source=pc01 does not.
						string localServerName=o.ToString().ToUpper();
						string dbConnString=GlobalParams.dbConnectionString;
						if(dbConnString!=null)
						{
							//由计算机名来判断
							if(dbConnString.IndexOf(localServerName)>-1 || dbConnString.ToLower().IndexOf("local")>-1)
							{
								return true;
							}                         
						}
					}
				}
				return false;
			}
			catch(Exception ex)
			{
				ERROR_MESSAGE=ex.Message;
				return false;
			}
		}
		/// <summary>
		/// 引发AfterRestored事件
		/// </summary>
		private static void OnAfterRestored()
		{
			// The sender is null because the event is static.
			if(afterRestoredHandler!=null)
				afterRestoredHandler(null,new EventArgs());
		}

        /// <summary>
        /// 执行Job会造成数据变更，可以另外线程
        /// </summary>
        /// <param name="strsql">SQL语句</param>
        /// <returns>true成功 false失败</returns>
		public static bool UpdateJob(string strsql)
		{
			try
			{
				// Runs any SQL text in whatever database the shared connection currently uses, and
				// leaves the connection open afterwards.
				if(cn.State!=System.Data.ConnectionState.Open)
				{
					cn.Open();
				}
				SqlCommand cm=new SqlCommand();
				cm.Connection=cn;
				cm.CommandText=strsql;
				cm.ExecuteNonQuery();
				return true;
			}
			catch(Exception ex)
			{
				ERROR_MESSAGE=ex.Message;
				return false;
			}
		}
	}
}
