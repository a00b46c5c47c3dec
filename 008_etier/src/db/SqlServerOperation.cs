/*
 * Backs an administration screen that lists, backs up and restores SQL Server databases over one
 * shared SqlConnection held in cn. CanOpen must run first: it builds a connection string for the
 * master database from Server, UserId and Passwords, opens it, and the other methods reuse that
 * connection. Errors are shown to the user in a message box rather than thrown, except where Open
 * is called before a try block. RestoreDB reads the logical file names from the backup, can drop
 * the existing database, and then restores with the files moved into the SQL Server folder or the
 * application folder.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace etier.db
{
	public class SqlServerOperation
	{
		
		private string server;
		private string databasename;
		private string userid;
		private string passwords;
		private string provider;
		public string Server
		{
			set
			{
				server = value;
			}
			get
			{
				return server;
			}
		}

		public string DatabaseName
		{
			set
			{
				databasename = value;
			}
			get
			{
				return databasename;
			}
		}
		public string UserId
		{
			set
			{
				userid = value;
			}
			get
			{
				return userid;
			}
		}

		public string Passwords
		{
			set
			{
				passwords = value;
			}
			get
			{
				return passwords;
			}
		}

		public string Provider
		{
			set
			{
				provider = value;
			}
			get
			{
				return provider;
			}
		}


        private SqlConnection cn;//定义一个SQLconnection对象
		//初值
		public SqlServerOperation()
		{
            // cn exists from construction on but has no connection string until CanOpen sets one.
            cn = new SqlConnection();
		}
		/// <summary>
		/// 测试是否能打开数据库
		/// </summary>
		public bool CanOpen()
		{

			try
			{
				if(cn!=null)
				{
					// An open connection is closed first, because ConnectionString cannot be
					// changed while the connection is open.
					if(cn.State==ConnectionState.Open)
					{
						cn.Close();
					}
				}
						
				cn.ConnectionString="Data source="+server+";database=master"+";user id="+userid+";password="+passwords;						
				cn.Open(); 
				return true;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				// On failure the connection string is cleared, so the other methods cannot open cn
				// until CanOpen succeeds.
				cn.ConnectionString=null;
				return false;
			}
		}
		/// <summary>
		/// 取的所有的数据库名字
		/// </summary>
		public string[] GetDatabaseNames()
		{
			try
			{
				// Databases with a dbid of 4 or less are left out of the list.
				string sql="select name from sysdatabases where dbid>4 ";
				if(cn!=null)
				{
					// The adapter opens and closes cn itself if cn is closed; after a successful
					// CanOpen it is already open and stays open.
					SqlDataAdapter dscom = new SqlDataAdapter(sql,cn);
					DataSet DS=new DataSet();
					dscom.Fill(DS,"Database");
					string[] str_names=new string[DS.Tables["Database"].Rows.Count];
					for(int i=0;i<DS.Tables["Database"].Rows.Count;i++)
					{
						str_names[i]=Convert.ToString(DS.Tables["Database"].Rows[i][0]);
					}
					return str_names;
				}
				else
					return null;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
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
		public void BackupDB(string dbname,string filepath)
		{
			SqlCommand cm = new SqlCommand();
			cm.Connection=cn;
			// The database name and target path are sent as parameters instead of being spliced
			// into the text.
			cm.CommandText="BACKUP DATABASE @dbname TO DISK = @filepath";
			cm.Parameters.AddWithValue("@dbname",(object)dbname ?? DBNull.Value);
			cm.Parameters.AddWithValue("@filepath",(object)filepath ?? DBNull.Value);
			// Open runs before the try, so a failure here propagates as an exception instead of
			// showing a message box; in every other case the finally closes cn.
			if(cn.State!= ConnectionState.Open)
			{
				cn.Open();
			}
			try
			{
				cm.ExecuteNonQuery();
				MessageBox.Show("备份成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			catch(SqlException e)
			{
				MessageBox.Show(e.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
				if(cn.State!=ConnectionState.Closed)
				{
					cn.Close();
				}
			}
				

		}

		//读取注册表,得到SQL的安装路径
		private string GetSqlPath()
		{
			try
			{
				Microsoft.Win32.RegistryKey rk=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SoftWare\Microsoft\MSSQLServer\MSSQLServer\Parameters");
				if(rk!=null)
				{
					string path;
					path=Convert.ToString(rk.GetValue("SQLArg0"));
					// Drops the first two characters and everything from the last backslash on, so
					// "xyC:\A\f" yields "C:\A". A value with no backslash makes Substring throw,
					// and the catch turns that into a message box and a null result.
					path=path.Substring(2,path.LastIndexOf(@"\")-2);
					return path;
					
				}
				else
				{
					return null;
				}
				
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return null;
			}
		}
        /// <summary>
        /// 还原数据库  
        /// </summary>
        /// <param name ="dbname">数据库名</param>
        /// <param name="filepath">还原路径</param>
        /// <param name="isnew">是否是在现有的里面还原，true为新建的，false为！新建的</param>
		public void RestoreDB(string dbname,string filepath,bool isnew)
		{
			SqlCommand cm=new SqlCommand(),cm2=new SqlCommand(),cm3=new SqlCommand();
			string[] filename=new string[2];
			if(cn.State!=ConnectionState.Open)
			{
				cn.Open();
			}
			try
			{
				//不是新建的数据库就先删除,然后再重新建立
				if(isnew==false)
				{
					Application.DoEvents();//防止程序未响应
					cm3.Connection=cn;
					//使用存储过程结束该数据库的连接
					cm3.CommandText="killspid";
					cm3.CommandType=CommandType.StoredProcedure;
					cm3.Parameters.Add("@dbname",dbname);
					// The killspid procedure runs against the target database before that database
					// is dropped; afterwards cn is reopened if it was closed.
					cm3.ExecuteNonQuery();
				}
				//能到这里说明连接已经关闭了，要重新打开

				if(cn.State!=ConnectionState.Open)
				{
					cn.Open();
				}

				//得到数据库里的数据文件名字和日志文件名字
				cm2.Connection=cn;
				cm2.CommandText=" RESTORE FILELISTONLY FROM DISK = @filepath";
				cm2.Parameters.AddWithValue("@filepath",(object)filepath ?? DBNull.Value);
				//执行SQL语句
				SqlDataReader dr=cm2.ExecuteReader();
				//读出数据文件和日志文件的名称
				int i;
				// The first two rows of RESTORE FILELISTONLY give the logical names used as the
				// data file and the log file; a backup that lists fewer than two files makes the
				// method return silently without dropping or restoring anything.
				for(i=0;i<2;i++)
				{
					if(dr.Read())
					{
						filename[i]=Convert.ToString(dr["LogicalName"]);
					}
					else
						{
							if(!dr.IsClosed)
							{
								dr.Close();
							}
							return;
						}
				}

				if(!dr.IsClosed)
				{
					dr.Close();
				}
				if(isnew==false)
				{
					//删除数据库
					cm3.Connection=cn;
					// The name is wrapped in brackets with any ] doubled, because DROP DATABASE
					// cannot take the name as a parameter.
					cm3.CommandText=" DROP DATABASE  ["+(dbname ?? "").Replace("]","]]")+"]";
					cm3.CommandType=CommandType.Text;
					cm3.Parameters.Clear();
					cm3.ExecuteNonQuery();
				}
				//关闭记录集，为了下面打开连接
				if(cn.State!=ConnectionState.Open)
				{
					cn.Open();
				}
				//随机产生还原后的mdf和ldf文件名
				Random ran=new Random(20000);
				// The physical file names are dbname followed by a number below 20000, taken from
				// a Random built with a fixed seed.
				string dbname_new=dbname+ran.Next(20000).ToString();
				//得到SQL的安装路径
				string sqlpath=GetSqlPath();
				string stringsql="RESTORE DATABASE @dbname FROM DISK = @filepath With Move @datafile TO @datapath, Move @logfile TO @logpath";
				string movepath;
				if(sqlpath!=null)
				{
					movepath=sqlpath;
				}
				else
				{
					// When no registry path is found, the files go into the application's startup
					// folder.
					movepath=Application.StartupPath;
				}
				cm.Parameters.AddWithValue("@dbname",(object)dbname ?? DBNull.Value);
				cm.Parameters.AddWithValue("@filepath",(object)filepath ?? DBNull.Value);
				cm.Parameters.AddWithValue("@datafile",filename[0]);
				cm.Parameters.AddWithValue("@datapath",movepath+@"\"+dbname_new+".mdf");
				cm.Parameters.AddWithValue("@logfile",filename[1]);
				cm.Parameters.AddWithValue("@logpath",movepath+@"\"+dbname_new+".log");
				//从备份数据恢复到数据库
				cm.Connection=cn;
				cm.CommandText=stringsql;
				cm.ExecuteNonQuery();				
				MessageBox.Show("恢复成功！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				
			}
			catch(SqlException e)
			{
				// Only SqlException is caught here; any other exception reaches the caller.
				MessageBox.Show(e.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);	
			}

		}
	}
}
