/*
 * Wraps one SqlConnection for a desktop form that checks server credentials, lists user databases,
 * and backs up or restores a database, showing errors and completed backups or restores in message
 * boxes. CanOpen must run first, because it is the only method that sets the connection string,
 * and it always points it at master. GetDatabaseNames, BackupDB and RestoreDB all reuse that one
 * connection. BackupDB closes it when done, and the other methods reopen it from the kept string
 * when they find it closed. GetSqlPath is used only by RestoreDB, to choose the folder for the
 * restored files.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace etier.db
{
	/// <summary>
	/// Sql server管理类
	/// </summary>
	public class SqlServerOperation
	{
		#region 定义属性

		/// <summary>
		/// 服务器名称
		/// </summary>
		private string server;
		/// <summary>
		/// 数据库名称
		/// </summary>
		private string databasename;
		/// <summary>
		/// 用户ID
		/// </summary>
		private string userid;
		/// <summary>
		/// 密码
		/// </summary>
		private string passwords;
		/// <summary>
		/// 连接的提供者
		/// </summary>
		private string provider;
		/// <summary>
		/// 连接
		/// </summary>
		private SqlConnection cn;


		/// <summary>
		/// 服务器名称
		/// </summary>
		public string Server
		{
			get
			{
				return this.server;
			}
			set
			{
				this.server=value;
			}
		}

		/// <summary>
		/// 数据库名称
		/// </summary>
		public string DatabaseName
		{
			get
			{
				return this.databasename;
			}
			set
			{
				this.databasename=value;
			}
		}

		/// <summary>
		/// 用户ID
		/// </summary>
		public string UserId
		{
			get
			{
				return this.userid;
			}
			set
			{
				this.userid=value;
			}
		}

		/// <summary>
		/// 密码
		/// </summary>
		public string Passwords
		{
			get
			{
				return this.passwords;
			}
			set
			{
				this.passwords=value;
			}
		}

		/// <summary>
		/// 连接的提供者
		/// </summary>
		public string Provider
		{
			get
			{
				return this.provider;
			}
			set
			{
				this.provider=value;
			}
		}
		#endregion

		#region 构造器
		/// <summary>
		/// 构造函数
		/// </summary>
		public SqlServerOperation()
		{

			// Created once and kept for the object's life. Only its connection string changes, so
			// every method tests and reopens this same instance.
			cn=new SqlConnection();
			
		}
		#endregion

		#region 公共方法

		/// <summary>
		/// 判断是否能连接数据库
		/// </summary>
		/// <returns>布尔型</returns>
		public bool CanOpen()
		{
			try
			{
				// An open connection is closed first because SqlConnection refuses a new
				// ConnectionString while it is open.
				if(cn!=null && cn.State==ConnectionState.Open)
				{
					cn.Close();
				}
				
				// The target is master whatever DatabaseName holds, so later queries, backups and
				// drops run from master. On success the connection is left open for the next call.
				cn.ConnectionString="Data source="+server+";database=master;user id="+userid+ ";password="+passwords;
				cn.Open();
                return true;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				// Clearing the string leaves the object unconfigured, so later opens fail until
				// CanOpen succeeds again.
				cn.ConnectionString=null;
				return false;
			}
		}


	
		/// <summary>
		/// 取得所有数据库的名称
		/// </summary>
		/// <returns>数据库名字的数组</returns>
		public string[] GetDatabaseNames()
		{
			// Database ids 1 to 4 are SQL Server's built-in system databases, so only user
			// databases are listed.
			string sqlstring="select name from sysdatabases where dbid>4 ";
			try
			{
				if(cn!=null)
				{
					// Fill opens a closed connection and closes it again, and it leaves an open
					// one open. This works straight after CanOpen and also after BackupDB has
					// closed the connection.
					SqlDataAdapter da=new SqlDataAdapter(sqlstring,this.cn);
					DataSet ds=new DataSet();
					da.Fill(ds,"Database");
					// An empty result gives an empty array. Null comes only from the error path or
					// a null connection.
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
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				if(this.cn.State==ConnectionState.Open)
				{
					this.cn.Close();
				}
				return null;
			}
		}


		/// <summary>
		/// 备份数据库
		/// </summary>
		/// <param name="dbname">要备份的数据库</param>
		/// <param name="filepath">备份的路径</param>
		public void BackupDB(string dbname,string filepath)
		{
			// The database name and path are sent as parameters. The path is resolved by the
			// server, not by this machine.
			SqlCommand comm=new SqlCommand();
			comm.Connection=cn;
			comm.CommandText="BACKUP DATABASE @dbname  TO DISK = @filepath";
			comm.Parameters.AddWithValue("@dbname",(object)dbname ?? DBNull.Value);
			comm.Parameters.AddWithValue("@filepath",(object)filepath ?? DBNull.Value);
			// Open is outside the try, so a failure to connect reaches the caller instead of a
			// message box.
			if(cn.State!=System.Data.ConnectionState.Open)
			{
				cn.Open();
			}
			try
			{
				comm.ExecuteNonQuery();
				MessageBox.Show("备份成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			catch(SqlException sqle)
			{
				MessageBox.Show(sqle.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				
			}
			finally
			{
				// The connection is left closed here. RestoreDB and GetDatabaseNames reopen it
				// from the kept connection string.
				if(cn.State!=ConnectionState.Closed)
				{
					cn.Close();
				}

			}

		}



		/// <summary>
		/// 得到SQLserver的绝对路径
		/// </summary>
		/// <returns>字符串</returns>
		private string GetSqlPath()
		{
			try
			{
				RegistryKey registryKey=Registry.LocalMachine.OpenSubKey("SoftWare\\Microsoft\\MSSQLServer\\MSSQLServer\\Parameters");
				if(registryKey!=null)
				{
					string sqlpath=Convert.ToString(registryKey.GetValue("SQLArg0"));
					// This cuts the two-character switch and the file name off the startup
					// argument. For -dC:\Data\master.mdf the last backslash is at 9, and
					// Substring(2, 9-2) yields C:\Data. A value with no backslash gives a negative
					// length, which throws, is caught, and returns null.
					sqlpath=sqlpath.Substring(2,sqlpath.LastIndexOf("\\")-2);	
					return sqlpath;
				}
				else
				{
					return null;
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return null;
			}
		}


		
		/// <summary>
		/// 还原数据库
		/// </summary>
		/// <param name="dbname">数据库的名字</param>
		/// <param name="filepath">要还原的数据库文件的绝对路径</param>
		/// <param name="isnew">是否为新数据库</param>
		public void RestoreDB(string dbname,string filepath,bool isnew)
		{
			SqlCommand comm1=new SqlCommand();
			SqlCommand command=new SqlCommand();
			SqlCommand deletecomm=new SqlCommand();
			// Holds the logical names of the first two files listed in the backup. The restore
			// below moves exactly these two.
			string []logicalname=new string[2];

			if(cn.State!=System.Data.ConnectionState.Open)
			{
				cn.Open();
			}
			try
			{
				if(!isnew)
				{
					// Lets the form process pending messages before the session kill and drop,
					// which can take a while.
					System.Windows.Forms.Application.DoEvents();
					deletecomm.Connection=cn;
					// killspid is called in the connection's current database, which is master
					// after CanOpen. WebDBOperation creates a procedure of this name that kills
					// every session on the named database, so the DROP that follows is not
					// blocked.
					deletecomm.CommandText="killspid";
					deletecomm.CommandType=CommandType.StoredProcedure;
					deletecomm.Parameters.Add("@dbname",dbname);
					deletecomm.ExecuteNonQuery();
			
				
					deletecomm.Connection=cn;
					// The name is bracket-quoted with any ] doubled, so a]b becomes [a]]b]; a null
					// name becomes [].
					deletecomm.CommandText=" DROP DATABASE  ["+ (dbname ?? string.Empty).Replace("]","]]")+"]";
					deletecomm.CommandType=CommandType.Text;
					deletecomm.ExecuteNonQuery();

				}

				if(cn.State!=System.Data.ConnectionState.Open)
				{
					cn.Open();
				}
				command.Connection=cn;
				command.CommandText=" RESTORE FILELISTONLY FROM DISK = @filepath";
				command.Parameters.AddWithValue("@filepath",(object)filepath ?? DBNull.Value);
				// The connection carries only one open reader, so every exit from the loop closes
				// it before another command runs.
				SqlDataReader myreader=command.ExecuteReader();
				int i;
				for(i=0;i<2;i++)
				{
					if(myreader.Read())
					{
						logicalname[i]=Convert.ToString(myreader["LogicalName"]);
					}
					else
					{
						if(!myreader.IsClosed)
						{
							myreader.Close();
						}
						// Returns without any message. On the !isnew path the DROP above has
						// already run.
						return;
					}
				}
				if(!myreader.IsClosed)
				{
					myreader.Close();
				}

				if(cn.State!=System.Data.ConnectionState.Open)
				{
					cn.Open();
				}
				Random num=new Random(20000);
				// For example, dbname Sales and a draw of 1234 give the files Sales1234.mdf and
				// Sales1234.log under sqlpath.
				string tdbname=dbname+num.Next(20000).ToString();//随机的名字

				string comstring,sqlpath;
				sqlpath=GetSqlPath();
				if(sqlpath==null)
				{
					// Falls back to the application folder when the registry lookup gives null.
					sqlpath=Application.StartupPath;
				}
				// The MOVE clauses relocate the two logical files read above, so the restore
				// writes to the paths built here instead of those recorded in the backup.
				comstring="RESTORE DATABASE @dbname  FROM DISK=@filepath  With Move @logicalname0 TO @mdfpath, Move @logicalname1 TO @logpath";
				comm1.Connection=cn;
				comm1.CommandText=comstring;
				comm1.Parameters.AddWithValue("@dbname",(object)dbname ?? DBNull.Value);
				comm1.Parameters.AddWithValue("@filepath",(object)filepath ?? DBNull.Value);
				comm1.Parameters.AddWithValue("@logicalname0",(object)logicalname[0] ?? DBNull.Value);
				comm1.Parameters.AddWithValue("@mdfpath",sqlpath+"\\"+tdbname+".mdf");
				comm1.Parameters.AddWithValue("@logicalname1",(object)logicalname[1] ?? DBNull.Value);
				comm1.Parameters.AddWithValue("@logpath",sqlpath+"\\"+tdbname+".log");
				comm1.ExecuteNonQuery();				
				MessageBox.Show("恢复成功！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			catch(SqlException sqle)
			{
				MessageBox.Show(sqle.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion
	}
}
