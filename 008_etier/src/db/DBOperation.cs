/*
 * Manages a SQL Server instance from a Windows Forms client through one shared static connection:
 * opening it against master, listing user databases, backing up, restoring and dropping databases,
 * and creating SQL Agent backup jobs. IsOpen has to run first, because every method except
 * GetDatabaseName and IsLocalServer uses cn without creating it. Restore and delete first require
 * the server to be on this machine. They then make sure a killspid procedure exists in master, end
 * the target database's sessions and drop it. A successful restore resets DBAccessFactory and
 * raises AfterRestored. Most failures are shown in a message box and returned as false or null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Net;
using System.Runtime.CompilerServices;
using System.ServiceProcess; 
using etier.util.system ;

namespace etier.db  
{
	/// <summary>
	/// DBOperation 数据操作基类
	/// </summary>
	public class   DBOperation
	{
		/// <summary>
		/// Connection string read by IsOpen; IsLocalServer fills it from
		/// GlobalParams.dbConnectionString when it is null or empty.
		/// </summary>
		static string connstring = string.Empty;
		/// <summary>
		/// The single connection shared by every method; it stays null until IsOpen runs, so
		/// calling most other methods earlier throws NullReferenceException.
		/// </summary>
		static SqlConnection cn;
		/// <summary>
		/// T-SQL that creates procedure killspid: it walks every sysprocesses row whose dbid
		/// matches the named database and runs KILL on each spid, so no session still holds the
		/// database when it is dropped.
		/// </summary>
		static string SqlString="create  proc  killspid  (@dbname  sysname) "+Environment.NewLine+
			                    "as "+Environment.NewLine+
			                    "begin  "+Environment.NewLine+
			                    "declare  @sql  nvarchar(500),@temp varchar(1000)"+Environment.NewLine+
			                    "declare  @spid  int  "+Environment.NewLine+
			                    "declare  getspid  cursor  for    select  spid  from  sysprocesses  where  dbid=db_id(@dbname) "+Environment.NewLine+
			                    "open  getspid  "+Environment.NewLine+
			                    "fetch  next  from  getspid  into  @spid  "+Environment.NewLine+
		                        "while  @@fetch_status =0"+Environment.NewLine+
			                    "begin  "+Environment.NewLine+
			                    "set @temp='kill  '+rtrim(@spid)"+Environment.NewLine+
			                    " exec(@temp)"+Environment.NewLine+
			                    "fetch  next  from  getspid  into  @spid  "+Environment.NewLine+
			                    "end  "+Environment.NewLine+
		                        "close  getspid  "+Environment.NewLine+
		                        "deallocate  getspid"+Environment.NewLine+
			                    "end  ";
		/// <summary>
		/// Set to true only after a restore completes; only the IsRestored setter clears it.
		/// </summary>
		static bool isrestored =false;
		/// <summary>
		/// Backing delegate for AfterRestored, invoked by OnAfterRestored.
		/// </summary>
		private static EventHandler  ca;

		/// <summary>
		/// Synchronized accessors on a static event lock on the type, so concurrent subscribe and
		/// unsubscribe calls do not lose handlers.
		/// </summary>
		public static event System.EventHandler AfterRestored
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { ca += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { ca -= value; }
		}
		public static string ConnectionString
		{
			get
			{
				return connstring;
			}
			set
			{
				connstring = value;
			}
		}
		public static bool IsRestored
		{
			get
			{
				return isrestored;
			}
			set
			{
				isrestored = value;
			}
		}
		/// <summary>
		/// 开启数据库连接
		/// </summary>
		/// <returns>true 连接成功 false 不成功</returns>
		public static bool IsOpen( )
		{
			try
			{
                // A closed existing connection is reused; an open one is closed and replaced so
                // the current connstring takes effect.
                if (cn == null)
                {
                    cn = new SqlConnection();
                }
                else if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                    cn = new SqlConnection();
                }
				cn.ConnectionString=connstring;
				cn.Open();
				// Switches to master for the sysdatabases query. Later reopens by other methods
				// start from the connection string's database, which is why restore and delete run
				// their own "use master".
				cn.ChangeDatabase("master");
				return true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK ,MessageBoxIcon.Error );
				// Leaves cn non-null but without a connection string, so later Open calls fail
				// until IsOpen succeeds.
				cn.ConnectionString=null;
				return false;
			}
		}
       
		/// <summary>
		/// 获取数据库名称
		/// </summary>
		/// <returns>数组</returns>
		public static string[] GetDatabaseName()
		{
			try
			{
				// dbid above 4 skips the system databases, and two sample databases are excluded
				// by name.
				string strsql="select [name] from sysdatabases where dbid>4 and [name]<>'pubs' and [name]<>'Northwind' ";
				// Returns null when IsOpen never ran; a server with no user databases yields an
				// empty array.
				if(cn!=null)
				{
					SqlDataAdapter da=new SqlDataAdapter(strsql,cn);
					DataSet ds  =new DataSet();
					da.Fill(ds,"Database");
					string[] dbname =new string[ds.Tables["Database"].Rows.Count];
					for(int i=0;i<ds.Tables["Database"].Rows.Count;i++)
					{
						dbname[i]=Convert.ToString( ds.Tables["Database"].Rows[i][0]);
					}
					return dbname;
				}
				return null;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				// The catch is reached only with cn non-null, because a null cn returns before any
				// query runs.
				if(cn.State==ConnectionState.Open)
				{
					cn.Close();
				}
				return null;
			}
		}
		/// <summary>
		/// 备份数据库
		/// </summary>
		/// <param name="filepath">bak文件的路径</param>
		/// <param name="dbname">数据库名称</param>
		/// <returns>true 成功 false 失败</returns>
		public static bool BuckupDB( string filepath,string dbname)
		{
			bool success=false;
			SqlCommand cmd=new SqlCommand();
			cmd.Connection =cn;
			// Ten minutes, so large backups are not cut off by the default 30-second timeout.
			cmd.CommandTimeout =600;
			cmd.CommandText ="BACKUP DATABASE @dbname  TO DISK =@filepath";
			cmd.Parameters.AddWithValue("@dbname",dbname);
			cmd.Parameters.AddWithValue("@filepath",filepath);
			// Opened outside the try, so a failure to open escapes as an exception instead of a
			// message box.
			if(cn.State !=ConnectionState.Open)
			{
				cn.Open();
			}
			try
			{  
				// The check runs on this machine's file system while BACKUP writes on the
				// server's. Removing an existing file keeps BACKUP from appending another backup
				// set to it.
				if(File.Exists(filepath))
					File.Delete(filepath);
				cmd.ExecuteNonQuery();
				success=true;
			}
			catch(SqlException ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
				// The connection is closed after every backup; the next call reopens it.
				if(cn.State !=ConnectionState.Closed)
				{
					cn.Close();
				}
			}
			return success;
		}
	    /// <summary>
        /// 获取程序启动路径
	    /// </summary>
	    /// <returns>程序启动路径</returns>
		private static string  GetSqlPath()
		{
				// Folder of the running executable.
				return System.Windows.Forms.Application.StartupPath;
		}
		public static bool RestoreDB( string filepath,bool isnew,string dbname)
		{
			// A null folder makes the restore place its data and log files in the startup folder.
			return  RestoreDB(filepath,isnew,dbname,null);
		}
	    /// <summary>
        /// 改变mdf ldf指向位置
	    /// </summary>
	    /// <param name="filepath"></param>
	    /// <param name="isnew"></param>
	    /// <param name="dbname"></param>
	    /// <param name="dbfolder"></param>
	    /// <returns>true 成功，false 失败</returns>
		public static  bool RestoreDB( string filepath,bool isnew,string dbname, string dbfolder)
		{
			// The MOVE target paths are built from local folders but resolved by the server, so
			// restore is refused unless the server runs on this machine.
			if(!IsLocalServer())
			{
				System.Windows.Forms.MessageBox.Show("数据库服务器不在本机，恢复失败！","恢复失败",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			SqlCommand cmdrestore =new SqlCommand();
			SqlCommand cmdgetlistname=new SqlCommand();
			SqlCommand cmdkillspid=new SqlCommand();
			// Filled from the first two FILELISTONLY rows, taken as the data file then the log
			// file.
			string[] LogicalName=new string[2];
			bool ret=false;
			if(cn.State!=ConnectionState.Open)
			{
				cn.Open();
			}
			try
			{
				// isnew false means a database named dbname already exists and is replaced: its
				// sessions are killed here and it is dropped further down.
				if(!isnew)
				{
					// Lets the form repaint before the possibly slow session kill.
					System.Windows.Forms.Application.DoEvents();
					cmdkillspid.Connection=cn; 
					// "use master" makes both the lookup and any creation of killspid happen in
					// master.
					cmdkillspid.CommandText ="use master "+Environment.NewLine 
						                   + "select * from dbo.sysobjects where id = object_id(N'[dbo].[killspid]') and OBJECTPROPERTY(id, N'IsProcedure') = 1";
					SqlDataReader drtest=cmdkillspid.ExecuteReader();
					// No rows means the procedure is missing. The reader must be closed first
					// because the connection allows only one open reader while another command
					// runs.
					if (drtest.HasRows == false)
					{
					    drtest.Close();
					    cmdkillspid.CommandText = SqlString;
					    cmdkillspid.ExecuteNonQuery();
					}
                    // When the procedure existed, the reader is still open here and is closed
                    // before the next command.
                    if (!drtest.IsClosed)
                    {
                        drtest.Close();
                    }
				    cmdkillspid.CommandText="killspid";
					cmdkillspid.CommandType=CommandType.StoredProcedure ;
					cmdkillspid.Parameters.Add("@dbname",dbname);
					cmdkillspid.ExecuteNonQuery();

				}
				// Guards each stage with a reopen in case the connection was closed.
				if(cn.State!=ConnectionState.Open)
				{
					cn.Open();
				}
				cmdgetlistname.Connection=cn;
				// FILELISTONLY returns one row per file in the backup, with its LogicalName.
				cmdgetlistname.CommandText=" RESTORE FILELISTONLY FROM DISK = @filepath";
				cmdgetlistname.Parameters.AddWithValue("@filepath",filepath);
				SqlDataReader dr=cmdgetlistname.ExecuteReader(); 
				// Reads exactly two rows. A backup listing fewer returns false with no message,
				// and the finally still closes the connection. A backup listing more gets MOVE
				// clauses only for its first two files.
				for(int i=0;i<2;i++)
				{
					if(dr.Read())
					{
						LogicalName[i]=Convert.ToString(dr["LogicalName"]);
					}
					else
					{
                        if (!dr.IsClosed)
                        {
                            dr.Close();
                        }
						return false;
					}
				}
                if (!dr.IsClosed)
                {
                    dr.Close();
                }
				if(cn.State!=ConnectionState.Open)
				{
					cn.Open();
				}
				// DROP DATABASE takes no parameter for the name, so the bracket-quoted name is
				// concatenated in.
				if(!isnew)
				{
					cmdkillspid.Connection=cn;
					cmdkillspid.CommandText=" DROP DATABASE  "+QuoteName(dbname);
					cmdkillspid.CommandType=CommandType.Text;
					cmdkillspid.ExecuteNonQuery();
				}
                string temp = dbname;

                string strRetoreScript = "RESTORE DATABASE @dbname  FROM DISK=@filepath  With Move @datalogicalname TO @datafile, Move @loglogicalname TO @logfile";
                // Appends the current millisecond (0–999) to the name: "Sales" at .347 seconds
                // gives Sales347.mdf and Sales347.ldf. Two restores landing on the same
                // millisecond value produce the same file names.
                string str = temp + DateTime.Now.Millisecond.ToString();
                string folder;
				// A given folder that does not exist silently falls back to the startup folder.
				if(dbfolder!=null && Directory.Exists(dbfolder))
				{
					folder = dbfolder;
				}
				else
				{
					folder = System.Windows.Forms.Application.StartupPath;
				}
				cmdrestore.Parameters.AddWithValue("@dbname",dbname);
				cmdrestore.Parameters.AddWithValue("@filepath",filepath);
				cmdrestore.Parameters.AddWithValue("@datalogicalname",LogicalName[0]);
				cmdrestore.Parameters.AddWithValue("@datafile",folder+"\\"+str +".mdf");
				cmdrestore.Parameters.AddWithValue("@loglogicalname",LogicalName[1]);
				cmdrestore.Parameters.AddWithValue("@logfile",folder+"\\"+str +".ldf");
				cmdrestore.Connection=cn;
                cmdrestore.CommandText = strRetoreScript;
				cmdrestore.CommandTimeout=600;
				cmdrestore.ExecuteNonQuery();
				// Handlers run before ret and isrestored are set. An exception from a handler that
				// is not a SqlException propagates, leaving isrestored false.
				OnAfterRestored();
				ret=true;
				isrestored=true;
			}
            catch (SqlException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs for the early return inside the try as well, so every path leaves the
                // connection closed.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
			return ret;
		}
		/// <summary>
		/// 删除数据库
		/// </summary>
		/// <param name="dbname">数据库名称</param>
		/// <returns>true 成功 false 失败</returns>
		public static bool DeleteDB(string dbname)
		{
			// Same local-machine requirement and session-kill sequence as RestoreDB, without a
			// backup file.
			if(!IsLocalServer())
			{
				System.Windows.Forms.MessageBox.Show("数据库服务器不在本机，删除失败！","恢复失败",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			// Opened outside the try, so open failures propagate to the caller.
			if(cn.State!=ConnectionState.Open)
			{
				cn.Open();
			}
			try
			{
				SqlCommand cmddelete=new SqlCommand();
				cmddelete.Connection=cn; 
				cmddelete.CommandText ="use master "+Environment.NewLine 
					+ "select * from dbo.sysobjects where id = object_id(N'[dbo].[killspid]') and OBJECTPROPERTY(id, N'IsProcedure') = 1";
				SqlDataReader dr=cmddelete.ExecuteReader();
				if (dr.HasRows == false)
				{
				    dr.Close();
				    cmddelete.CommandText = SqlString;
				    cmddelete.ExecuteNonQuery();
				}
                if (!dr.IsClosed)
                {
                    dr.Close();
                }
			    cmddelete.CommandText="killspid";
				cmddelete.CommandType=CommandType.StoredProcedure ;
				cmddelete.Parameters.Add("@dbname",dbname);
				// Sessions are ended before the drop, because DROP DATABASE fails while any
				// connection uses the database.
				cmddelete.ExecuteNonQuery();

				cmddelete.Connection=cn;
				cmddelete.CommandText=" DROP DATABASE  "+QuoteName(dbname);
				cmddelete.CommandType=CommandType.Text;
				cmddelete.ExecuteNonQuery();
				if(cn.State==ConnectionState.Open)
				{
					cn.Close();
			     }
				 return true;
			}
			catch(SqlException ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				if(cn.State==ConnectionState.Open)
				{
					cn.Close();
				}
				return false;
			}
        }
		private static string QuoteName(string name)
		{
			// Brackets a name for T-SQL, doubling any closing bracket: "a]b" becomes "[a]]b]", and
			// null becomes "[]".
			return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
		}
		/// <summary>
		/// 判断数据库服务器是否在本机
		/// </summary>
		/// <returns></returns>
		public static  bool IsLocalServer()
		{
			try
			{
                string strip = Dns.GetHostName();
                IPHostEntry ipdns = Dns.GetHostByName(strip);
                string localip = ipdns.AddressList[0].ToString();
                if (strip != null)
				{
                    if (connstring == null || connstring.Length == 0)
                    {
                        // Side effect: an empty ConnectionString is replaced by the global one
                        // here.
                        connstring = GlobalParams.dbConnectionString;
                    }
                    if (connstring != null)
                    {
                        if (connstring.ToLower().IndexOf(strip.ToLower()) > -1 || connstring.ToLower().IndexOf("local")>-1 || connstring.IndexOf(localip) > -1 || connstring.IndexOf("127.0.0.1") > -1 || connstring.IndexOf(".\\") > -1)
                        {
                            return true;
                        }
                    }

				}
				return false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK ,MessageBoxIcon.Error );
				return false;
			}
		}
	
		private static void OnAfterRestored()
		{
			// The factory is reset before any handler runs; handlers receive a null sender.
			DBAccessFactory.Reset();
            if (ca != null)
			{
				ca( null,new EventArgs());
			}
		}
		/// <summary>
		/// 修改 job
		/// </summary>
		/// <param name="strsql">sql语句</param>
		/// <returns>true 成功 false 失败</returns>
		public static bool UpdateJob(string strsql)
		{
			try
			{
				// Runs the caller's SQL text as given and leaves the connection open.
				if(cn.State!=ConnectionState.Open)
				{
					cn.Open();
				}
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=cn;
				cmd.CommandText=strsql;
				cmd.ExecuteNonQuery();
				return true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}

		}

        public static bool AddDayBackupJob(string jobname, string database, string bakfilepath)
        {
            // Each of the three arguments must be non-empty before any SQL is built.
            if (jobname == null || jobname.Length == 0)
            {
                MessageBox.Show("备份任务名称不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (database == null || database.Length == 0)
            {
                MessageBox.Show("备份数据库名称不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (bakfilepath == null || bakfilepath.Length == 0)
            {
                MessageBox.Show("备份文件路径不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            //{jobname} {database} {bakfilepath}
            string sql = s_dayjob;
            // In the template, the occurrence N''{jobname}'' sits inside the job step's command
            // string, two quoting levels deep, so each quote becomes four. This replace has to run
            // before the plain {jobname} one, which would otherwise take that occurrence with
            // quotes only doubled. For O'Brien it gives O''''Brien there and O''Brien elsewhere.
            sql = sql.Replace("N''{jobname}''", "N''" + jobname.Replace("'", "''''") + "''");
            sql = sql.Replace("{jobname}", jobname.Replace("'", "''"));
            // The database name sits in brackets inside a one-level string, so ] is doubled for
            // the brackets and ' for the string.
            sql = sql.Replace("{database}", database.Replace("]", "]]").Replace("'", "''"));
            // The backup path is nested two levels deep like the step's job name, so each quote
            // becomes four.
            sql = sql.Replace("{bakfilepath}", bakfilepath.Replace("'", "''''"));
            try
            {
                if (cn.State != ConnectionState.Open)
                {
                    cn.Open();
                }
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                cmd.CommandText = sql;
                // The script runs as one batch with its own transaction. Its RAISERROR at severity
                // 16 comes back as a SqlException and is caught below.
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }
        /// <summary>
        /// 添加每周备份作业
        /// </summary>
        /// <param name="jobname"></param>
        /// <param name="database"></param>
        /// <param name="bakfilepath"></param>
        /// <param name="weekday"></param>
        /// <returns></returns>
		public static bool AddWeekBackupJob(string jobname,string database,string bakfilepath, DayOfWeek weekday)
		{
			if(jobname==null || jobname.Length==0)
			{
				MessageBox.Show("备份任务名称不能为空!","提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
				return false;
			}
			if(database==null || database.Length==0)
			{
				MessageBox.Show("备份数据库名称不能为空!","提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
				return false;
			}
			if(bakfilepath==null ||bakfilepath.Length==0)
			{
				MessageBox.Show("备份文件路径不能为空!","提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
				return false;
			}
			// SQL Agent weekly schedules take a day bitmask: Sunday 1, Monday 2, up to Saturday
			// 64, which equals 1 << (int)weekday. Wednesday, for example, gives 8. Any value not
			// matched stays 0.
			int weekvalue=0;
			switch(weekday)
			{
				case DayOfWeek.Monday:
					weekvalue=2;
					break;
				case DayOfWeek.Tuesday:
					weekvalue=4;
					break;
				case DayOfWeek.Wednesday:
					weekvalue=8;
					break;
				case DayOfWeek.Thursday:
					weekvalue=16;
					break;
				case DayOfWeek.Friday:
					weekvalue=32;
					break;
				case DayOfWeek.Saturday:
					weekvalue=64;
					break;
				case DayOfWeek.Sunday:
					weekvalue=1;
					break;
			}
			//{jobname} {database} {bakfilepath}
			string sql=s_weekjob;
			sql=sql.Replace("N''{jobname}''","N''"+jobname.Replace("'","''''")+"''");
			sql=sql.Replace("{jobname}",jobname.Replace("'","''"));
			sql=sql.Replace("{database}",database.Replace("]","]]").Replace("'","''"));
			sql=sql.Replace("{bakfilepath}",bakfilepath.Replace("'","''''"));
			sql=sql.Replace("{weekvalue}",weekvalue.ToString());
			try
			{
				if(cn.State!=ConnectionState.Open)
				{
					cn.Open();
				}
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=cn;
				cmd.CommandText=sql;
				cmd.ExecuteNonQuery();
				return true ;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
		}
		/// <summary>
		/// Agent job script run in one transaction. It adds the category if missing and deletes a
		/// same-named local job, aborting if a multi-server job has that name. It then adds a job
		/// whose one T-SQL step runs BACKUP WITH INIT, overwriting the file each run. The schedule
		/// is daily (freq_type 4, every 1 day), the target is the local server, and any failed step
		/// rolls the whole script back.
		/// </summary>
		static string s_dayjob = 
@"BEGIN TRANSACTION            
DECLARE @JobID BINARY(16)  
DECLARE @ReturnCode INT    
SELECT @ReturnCode = 0     
IF (SELECT COUNT(*) FROM msdb.dbo.syscategories WHERE name = N'Database Maintenance') < 1 
EXECUTE msdb.dbo.sp_add_category @name = N'Database Maintenance'
SELECT @JobID = job_id     
FROM   msdb.dbo.sysjobs    
WHERE (name = N'{jobname}')       
IF (@JobID IS NOT NULL)    
BEGIN  
IF (EXISTS (SELECT  * 
            FROM    msdb.dbo.sysjobservers 
            WHERE   (job_id = @JobID) AND (server_id <> 0))) 
BEGIN 
  RAISERROR (N'无法导入作业“{jobname}”，因为已经有相同名称的多重服务器作业。', 16, 1) 
  GOTO QuitWithRollback  
END 
ELSE 
  EXECUTE msdb.dbo.sp_delete_job @job_name = N'{jobname}' 
  SELECT @JobID = NULL
END 
BEGIN 
EXECUTE @ReturnCode = msdb.dbo.sp_add_job @job_id = @JobID OUTPUT , @job_name = N'{jobname}', @owner_login_name = N'sa', @description = N'没有可用的描述。', @category_name = N'Database Maintenance', @enabled = 1, @notify_level_email = 0, @notify_level_page = 0, @notify_level_netsend = 0, @notify_level_eventlog = 2, @delete_level= 0
IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback 
EXECUTE @ReturnCode = msdb.dbo.sp_add_jobstep @job_id = @JobID, @step_id = 1, @step_name = N'第 1 步', @command = N'BACKUP DATABASE [{database}] TO  DISK = N''{bakfilepath}'' WITH  INIT ,  NOUNLOAD ,  NAME = N''{jobname}'',  NOSKIP ,  STATS = 10,  NOFORMAT ', @database_name = N'master', @server = N'', @database_user_name = N'', @subsystem = N'TSQL', @cmdexec_success_code = 0, @flags = 4, @retry_attempts = 0, @retry_interval = 0, @output_file_name = N'', @on_success_step_id = 0, @on_success_action = 1, @on_fail_step_id = 0, @on_fail_action = 2
IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback 
EXECUTE @ReturnCode = msdb.dbo.sp_update_job @job_id = @JobID, @start_step_id = 1 
IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback 
EXECUTE @ReturnCode = msdb.dbo.sp_add_jobschedule @job_id = @JobID, @name = N'第 1 调度', @enabled = 1, @freq_type = 4, @active_start_date = 20070903, @active_start_time = 120000, @freq_interval = 1, @freq_subday_type = 1, @freq_subday_interval = 0, @freq_relative_interval = 0, @freq_recurrence_factor = 0, @active_end_date = 99991231, @active_end_time = 235959
IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback 
EXECUTE @ReturnCode = msdb.dbo.sp_add_jobserver @job_id = @JobID, @server_name = N'(local)' 
IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback 
END
COMMIT TRANSACTION          
GOTO   EndSave              
QuitWithRollback:
  IF (@@TRANCOUNT > 0) ROLLBACK TRANSACTION 
EndSave: ";

		/// <summary>
		/// Same structure as s_dayjob, except the step flags are 0 and the schedule is weekly
		/// (freq_type 8, every week) on the {weekvalue} days. On those days it starts at 08:00 and
		/// repeats every 6 hours (freq_subday_type 8, interval 6).
		/// </summary>
		static string s_weekjob = 
@"BEGIN TRANSACTION   
 DECLARE @JobID BINARY(16)  
 DECLARE @ReturnCode INT  
 SELECT @ReturnCode = 0    
IF (SELECT COUNT(*) FROM msdb.dbo.syscategories WHERE name = N'Database Maintenance') < 1  
 EXECUTE msdb.dbo.sp_add_category @name = N'Database Maintenance'  
 SELECT @JobID = job_id   
 FROM   msdb.dbo.sysjobs    
 WHERE (name = N'{jobname}')  
 IF (@JobID IS NOT NULL)  
BEGIN   
IF (EXISTS (SELECT  *  
           FROM    msdb.dbo.sysjobservers  
   WHERE   (job_id = @JobID) AND (server_id <> 0)))  
 BEGIN  
RAISERROR (N'无法导入作业“{jobname}”，因为已经有相同名称的多重服务器作业。', 16, 1)  
GOTO QuitWithRollback   
 END  
 ELSE  
  EXECUTE msdb.dbo.sp_delete_job @job_name = N'{jobname}'  
 SELECT @JobID = NULL  
END  
BEGIN  
 EXECUTE @ReturnCode = msdb.dbo.sp_add_job @job_id = @JobID OUTPUT , @job_name = N'{jobname}', @owner_login_name = N'sa', @description = N'没有可用的描述。', @category_name = N'Database Maintenance', @enabled = 1, @notify_level_email = 0, @notify_level_page = 0, @notify_level_netsend = 0, @notify_level_eventlog = 2, @delete_level= 0 
 IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback  
EXECUTE @ReturnCode = msdb.dbo.sp_add_jobstep @job_id = @JobID, @step_id = 1, @step_name = N'第 1 步', @command = N'BACKUP DATABASE [{database}] TO  DISK = N''{bakfilepath}'' WITH  INIT ,  NOUNLOAD ,  NAME = N''{jobname}'',  NOSKIP ,  STATS = 10,  NOFORMAT ', @database_name = N'master', @server = N'', @database_user_name = N'', @subsystem = N'TSQL', @cmdexec_success_code = 0, @flags = 0, @retry_attempts = 0, @retry_interval = 0, @output_file_name = N'', @on_success_step_id = 0, @on_success_action = 1, @on_fail_step_id = 0, @on_fail_action = 2 
IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback 
EXECUTE @ReturnCode = msdb.dbo.sp_update_job @job_id = @JobID, @start_step_id = 1  
IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback  
EXECUTE @ReturnCode = msdb.dbo.sp_add_jobschedule @job_id = @JobID, @name = N'第 1 调度', @enabled = 1, @freq_type = 8, @active_start_date = 20050715, @active_start_time = 80000, @freq_interval = {weekvalue}, @freq_subday_type = 8, @freq_subday_interval = 6, @freq_relative_interval = 0, @freq_recurrence_factor = 1, @active_end_date = 99991231, @active_end_time = 235959	
 IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback  
EXECUTE @ReturnCode = msdb.dbo.sp_add_jobserver @job_id = @JobID, @server_name = N'(local)'  
IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback   
END  
COMMIT TRANSACTION   
GOTO   EndSave     
QuitWithRollback:  
IF (@@TRANCOUNT > 0) ROLLBACK TRANSACTION  
EndSave:  
";

		
	}
}
