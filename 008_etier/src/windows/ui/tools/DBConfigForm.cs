/*
 * Lets the user edit, test and save the SQL Server connection for the application, and can also
 * restore a database from a backup file and register a backup job. On load the fields are filled
 * from the stored connection info. OK validates the fields, tests a connection built from them,
 * then writes the resulting string to GlobalParams and to persistent storage. The create button
 * shows only when DatabaseName was set before the form is shown. That path checks that the server
 * is local, starts the database service, connects to master, restores the backup, stores the new
 * connection, then tries to start the agent service and run the strBack job script.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using System.ServiceProcess;
using Microsoft.Win32;
using System.Management;
using System.IO;

using etier.db;
using etier.util.system;

namespace etier.windows.ui.tools
{
	/// <summary>
	/// The connection path (btnlok_Click) and the install path (InstallDB) share only the text
	/// boxes and _databasename.
	/// </summary>
	public class DBConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabtype;
		private System.Windows.Forms.Button btnlok;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.TabPage tabSqlServer;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtservername;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtdataName;
		private System.Windows.Forms.TextBox txtUseName;
		private System.Windows.Forms.TextBox txtPassWord;
		private System.Windows.Forms.Button btnCreateDB;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Names the backup file in the application startup folder and is also the default database
		/// name; when null or empty, Load hides the create button and InstallDB refuses to run.
		/// </summary>
		private string _databasename = null;

        /// <summary>
        /// T-SQL run on the same connection after a restore: in one transaction it deletes any
        /// local job of the same name, then adds a job with one backup step, a schedule and the
        /// local server as target. {1} is the placeholder for the backup file path that InstallDB
        /// fills in. A same-named multi-server job raises an error, and any failed step jumps to
        /// QuitWithRollback, which rolls back only while a transaction is open.
        /// </summary>
        private string strBack = @"BEGIN TRANSACTION   
 DECLARE @JobID BINARY(16)  
 DECLARE @ReturnCode INT  
 SELECT @ReturnCode = 0    
IF (SELECT COUNT(*) FROM msdb.dbo.syscategories WHERE name = N'[Uncategorized (Local)]') < 1  
 EXECUTE msdb.dbo.sp_add_category @name = N'[Uncategorized (Local)]'  
 SELECT @JobID = job_id   
 FROM   msdb.dbo.sysjobs    
 WHERE (name = N'humanresource 备份')  
 IF (@JobID IS NOT NULL)  
BEGIN   
IF (EXISTS (SELECT  *  
           FROM    msdb.dbo.sysjobservers  
   WHERE   (job_id = @JobID) AND (server_id <> 0)))  
 BEGIN  
RAISERROR (N'无法导入作业“humanresource 备份”，因为已经有相同名称的多重服务器作业。', 16, 1)  
GOTO QuitWithRollback   
 END  
 ELSE  
  EXECUTE msdb.dbo.sp_delete_job @job_name = N'humanresource 备份'  
 SELECT @JobID = NULL  
END  
BEGIN  
 EXECUTE @ReturnCode = msdb.dbo.sp_add_job @job_id = @JobID OUTPUT , @job_name = N'humanresource 备份', @owner_login_name = N'sa', @description = N'没有可用的描述。', @category_name = N'[Uncategorized (Local)]', @enabled = 1, @notify_level_email = 0, @notify_level_page = 0, @notify_level_netsend = 0, @notify_level_eventlog = 2, @delete_level= 0 
 IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback  
EXECUTE @ReturnCode = msdb.dbo.sp_add_jobstep @job_id = @JobID, @step_id = 1, @step_name = N'第 1 步', @command = N'BACKUP DATABASE [humanresource] TO  DISK = N''{1}'' WITH  INIT ,  NOUNLOAD ,  NAME = N''humanresource 备份'',  NOSKIP ,  STATS = 10,  NOFORMAT ', @database_name = N'master', @server = N'', @database_user_name = N'', @subsystem = N'TSQL', @cmdexec_success_code = 0, @flags = 0, @retry_attempts = 0, @retry_interval = 0, @output_file_name = N'', @on_success_step_id = 0, @on_success_action = 1, @on_fail_step_id = 0, @on_fail_action = 2 
IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback 
EXECUTE @ReturnCode = msdb.dbo.sp_update_job @job_id = @JobID, @start_step_id = 1  
IF (@@ERROR <> 0 OR @ReturnCode <> 0) GOTO QuitWithRollback  
EXECUTE @ReturnCode = msdb.dbo.sp_add_jobschedule @job_id = @JobID, @name = N'第 1 调度', @enabled = 1, @freq_type = 8, @active_start_date = 20050715, @active_start_time = 80000, @freq_interval = 2, @freq_subday_type = 8, @freq_subday_interval = 6, @freq_relative_interval = 0, @freq_recurrence_factor = 1, @active_end_date = 99991231, @active_end_time = 235959	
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
		public DBConfigForm()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// The four inputs sit on one tab page. btnlok is the AcceptButton (Enter) and btncancel
		/// the CancelButton (Esc). btnCreateDB also carries DialogResult.Cancel, so in a modal
		/// dialog, clicking it closes the form after its Click handler runs.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabtype = new System.Windows.Forms.TabControl();
            this.tabSqlServer = new System.Windows.Forms.TabPage();
            this.txtPassWord = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtUseName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtdataName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtservername = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnlok = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnCreateDB = new System.Windows.Forms.Button();
            this.tabtype.SuspendLayout();
            this.tabSqlServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabtype
            // 
            this.tabtype.Controls.Add(this.tabSqlServer);
            this.tabtype.Location = new System.Drawing.Point(0, 0);
            this.tabtype.Multiline = true;
            this.tabtype.Name = "tabtype";
            this.tabtype.SelectedIndex = 0;
            this.tabtype.Size = new System.Drawing.Size(456, 184);
            this.tabtype.TabIndex = 2;
            // 
            // tabSqlServer
            // 
            this.tabSqlServer.BackColor = System.Drawing.SystemColors.Control;
            this.tabSqlServer.Controls.Add(this.txtPassWord);
            this.tabSqlServer.Controls.Add(this.label7);
            this.tabSqlServer.Controls.Add(this.txtUseName);
            this.tabSqlServer.Controls.Add(this.label6);
            this.tabSqlServer.Controls.Add(this.txtdataName);
            this.tabSqlServer.Controls.Add(this.label5);
            this.tabSqlServer.Controls.Add(this.txtservername);
            this.tabSqlServer.Controls.Add(this.label4);
            this.tabSqlServer.Location = new System.Drawing.Point(4, 21);
            this.tabSqlServer.Name = "tabSqlServer";
            this.tabSqlServer.Size = new System.Drawing.Size(448, 159);
            this.tabSqlServer.TabIndex = 1;
            this.tabSqlServer.Tag = "1";
            this.tabSqlServer.Text = "Sql Server数据源";
            // 
            // txtPassWord
            // 
            this.txtPassWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassWord.Location = new System.Drawing.Point(120, 120);
            this.txtPassWord.Name = "txtPassWord";
            this.txtPassWord.PasswordChar = '*';
            this.txtPassWord.Size = new System.Drawing.Size(280, 21);
            this.txtPassWord.TabIndex = 4;
            this.txtPassWord.Text = "1234";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(48, 120);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 17);
            this.label7.TabIndex = 6;
            this.label7.Text = "密码:";
            // 
            // txtUseName
            // 
            this.txtUseName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUseName.Location = new System.Drawing.Point(120, 88);
            this.txtUseName.Name = "txtUseName";
            this.txtUseName.Size = new System.Drawing.Size(280, 21);
            this.txtUseName.TabIndex = 3;
            this.txtUseName.Text = "sa";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(40, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 17);
            this.label6.TabIndex = 4;
            this.label6.Text = "用户名:";
            // 
            // txtdataName
            // 
            this.txtdataName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdataName.Location = new System.Drawing.Point(120, 56);
            this.txtdataName.Name = "txtdataName";
            this.txtdataName.Size = new System.Drawing.Size(280, 21);
            this.txtdataName.TabIndex = 2;
            this.txtdataName.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "数据库名称:";
            // 
            // txtservername
            // 
            this.txtservername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtservername.Location = new System.Drawing.Point(120, 24);
            this.txtservername.Name = "txtservername";
            this.txtservername.Size = new System.Drawing.Size(280, 21);
            this.txtservername.TabIndex = 1;
            this.txtservername.Text = "(local)\\BELLAZO";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "服务器名称:";
            // 
            // btnlok
            // 
            this.btnlok.BackColor = System.Drawing.SystemColors.Control;
            this.btnlok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnlok.Location = new System.Drawing.Point(288, 192);
            this.btnlok.Name = "btnlok";
            this.btnlok.TabIndex = 3;
            this.btnlok.Text = "确定";
            this.btnlok.Click += new System.EventHandler(this.btnlok_Click);
            // 
            // btncancel
            // 
            this.btncancel.BackColor = System.Drawing.SystemColors.Control;
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btncancel.Location = new System.Drawing.Point(368, 192);
            this.btncancel.Name = "btncancel";
            this.btncancel.TabIndex = 4;
            this.btncancel.Text = "取消";
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnCreateDB
            // 
            this.btnCreateDB.BackColor = System.Drawing.SystemColors.Control;
            this.btnCreateDB.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCreateDB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateDB.Location = new System.Drawing.Point(8, 192);
            this.btnCreateDB.Name = "btnCreateDB";
            this.btnCreateDB.TabIndex = 5;
            this.btnCreateDB.Text = "创建数据库";
            this.btnCreateDB.Click += new System.EventHandler(this.btnCreateDB_Click);
            // 
            // DBConfigForm
            // 
            this.AcceptButton = this.btnlok;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btncancel;
            this.ClientSize = new System.Drawing.Size(456, 224);
            this.Controls.Add(this.btnCreateDB);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnlok);
            this.Controls.Add(this.tabtype);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "配置数据库";
            this.Load += new System.EventHandler(this.DBConfigForm_Load);
            this.tabtype.ResumeLayout(false);
            this.tabSqlServer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region 用户方法
		///<summary>
		///数据库名称属性
		///</summary>
		public string DatabaseName
		{
			// Set this before the form is shown, because Load reads it only once to decide whether
			// the create button stays visible.
			get{return _databasename;}
			set{_databasename = value;}
		}
	        
		///<summary>
		///得到SqlServer数据库连接信息
		///</summary>
		private void GetSqlDataBaseInfo()
		{
			try
			{
				// A stored string is split by DBConnection into server, database, user and
				// password. With nothing stored, the designer defaults stay in the fields.
				string strconnect = ConnectInfo.GetConnectInfo(GlobalParams.applicationName);
				if(strconnect!=null && strconnect.Length > 0)
				{
					DBConnection dbconnect = new DBConnection(strconnect);
					this.txtservername.Text = dbconnect.DBServer;
					this.txtdataName.Text = dbconnect.DBName;
					this.txtUseName.Text = dbconnect.DBUser;
					this.txtPassWord.Text = dbconnect.DBPwd;
				}
			}
			catch(Exception exp)
			{
				// On a parse or read failure the fields keep whatever values they already had.
				MessageBox.Show(exp.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

        private bool CheckInput()
        {
            // Fields are checked in screen order, and only the first empty one is reported and
            // focused. The password may be empty. The lengths are of the untrimmed text, and the
            // trimming happens later in btnlok_Click.
            if (txtservername.Text.Length == 0)
            {
                MessageBox.Show("服务器名不能为空，请确认!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtservername.Focus();
                return false;
            }
            if (txtdataName.Text.Length == 0)
            {
                MessageBox.Show("数据名称不能为空，请确认!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtdataName.Focus();
                return false;
            }
            if (txtUseName.Text.Length == 0)
            {
                MessageBox.Show("用户名不能为空，请确认!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtUseName.Focus();
                return false;
            }

            return true;
        }
        #endregion

        #region 事件
        private void DBConfigForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The create button is hidden unless a database name was supplied.
                if (_databasename == null || _databasename.Length == 0)
                    btnCreateDB.Visible = false;

                this.GetSqlDataBaseInfo();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void btncancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void btnlok_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (CheckInput())
                {
                    string strdbconnion = null;

                    // 数据库类型取程序配置(dbtype)，未配置时为 SQL Server；与下面的 GlobalParams.dbType 一致
                    int dbtype = ConnectInfo.GetDBType(GlobalParams.applicationName);
                    DBConnection dbconnect = new DBConnection();
                    dbconnect.DBType = dbtype >= 0 ? dbtype : DBAccessFactory.MSSQLServer;
                    dbconnect.DBServer = this.txtservername.Text.Trim();
                    dbconnect.DBName = this.txtdataName.Text.Trim();
                    dbconnect.DBUser = this.txtUseName.Text.Trim();
                    dbconnect.DBPwd = this.txtPassWord.Text.Trim();
                    // The string is built once from the trimmed fields. That same string is
                    // tested, put into GlobalParams and persisted.
                    strdbconnion = dbconnect.ConnectionString;

                    //数据库连接失败则提示重新配置
                    if (dbconnect.GetDBAccess().IsValid() == false)
                    {
                        // On a failed test nothing is saved and the dialog stays open for another
                        // try.
                        MessageBox.Show("人力资源数据库连接失败,请重新配置数据库！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    //更新环境变量
                    GlobalParams.dbType = dbconnect.DBType;
                    // The globals change before the config is written. If CreateConnectInfo
                    // throws, the running process already uses the new connection, the catch shows
                    // the message and the form stays open.
                    GlobalParams.dbConnectionString = strdbconnion;

                    ConnectInfo.CreateConnectInfo(GlobalParams.applicationName, strdbconnion);
                    this.Close();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
		#endregion

		#region 创建数据库
        ///<summary>
        ///创建高校人力资源数据库
        ///</summary>
        private void btnCreateDB_Click(object sender, EventArgs e)
        {
            // On success the whole application exits instead of returning to the dialog. On false
            // nothing more happens here.
            if (InstallDB())
            {
                MessageBox.Show("数据库创建成功，请重新启动《高校人力资源管理软件》！");
                Application.Exit();
            }
        }

        ///<summary>
        ///安装SqlServer数据库
        ///</summary>
        public bool InstallDB()
        {
            // Declared outside the try so the catch can close the progress window if one was
            // opened.
            ShowStateForm large_state = null;
            try
            {
                if (_databasename == null || _databasename.Length == 0)
                {
                    MessageBox.Show("数据库名称不能为空！", "提示");
                    return false;
                }
                //如果名称值为空则赋默认值
                if (this.txtservername.Text.Trim().Length == 0)
                {
                    // An empty server field resets server, user and password together to built-in
                    // values, replacing whatever the user typed in the other two.
                    this.txtservername.Text = @"(local)\bellazo";
                    this.txtUseName.Text = "sa";
                    this.txtPassWord.Text = "1234";
                }
                if (this.txtdataName.Text.Trim().Length == 0)
                {
                    this.txtdataName.Text = this._databasename;
                }

                // Server and user are uppercased for the service and connection strings. The
                // password is used exactly as typed and is not trimmed.
                string strServerName = this.txtservername.Text.Trim().ToUpper();
                string strUserName = this.txtUseName.Text.Trim().ToUpper();
                string strpassword = this.txtPassWord.Text;

                // This stays false unless RestoreDB succeeds. When the server isn't local or the
                // service can't be started, control skips to the final return false.
                bool blnresult = false;
                //如果都!=空则进行数据库的初始化
                if (strServerName.Length > 0 && strUserName.Length > 0 && IsLocalServer(strServerName.ToUpper()) && StartupService(strServerName.ToUpper()))
                {
                    //连接master数据库
                    DBOperation.ConnectionString = "server=" + strServerName + ";database=master;uid=" + strUserName + ";pwd=" + strpassword;
                    // This confirms that master is reachable with these credentials before any
                    // other step runs.
                    if(!DBOperation.IsOpen())
                        return false;
                    
                    // This separate connection and its command are reused later to run the job
                    // script.
                    SqlConnection conn = new SqlConnection(DBOperation.ConnectionString);
                    string strsql = "SELECT name FROM master.dbo.sysdatabases WHERE name = @name";
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(strsql, conn);
                    cmd.Parameters.AddWithValue("@name", this.txtdataName.Text);
                    SqlDataReader reader = cmd.ExecuteReader();
                    // For example, a startup folder "D:\App" and DatabaseName "hr" give
                    // "D:\App\hr".
                    string filepath = Application.StartupPath + "\\" + _databasename;
                    // Without the backup file nothing can be restored, so the method returns false
                    // with no message.
                    if (!File.Exists(filepath))
                        return false;
       
                    //如果数据库名称已经存在则进行覆盖操作
                    if (reader.HasRows && reader.Read())
                    {
                        // Readers are closed in both branches because the same connection later
                        // runs the job script. A connection can't execute another command while a
                        // reader is open on it.
                        reader.Close();
                        DialogResult dgr = MessageBox.Show("数据库已经存在，是否覆盖！", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dgr != DialogResult.Yes)
                            return false;

                        large_state = new ShowStateForm();
                        large_state.ShowMessage = "数据库正在创建中，请稍候...";
                        large_state.Show();
                        large_state.TopMost = true;
                        // DoEvents lets the progress window paint before the blocking restore
                        // starts.
                        Application.DoEvents();
                        // The two branches differ only in RestoreDB's second argument: false when
                        // the database already exists, true when it doesn't.
                        blnresult = DBOperation.RestoreDB(filepath, false, this.txtdataName.Text);
                    }
                    else//否则创建一个，进行创建操作
                    {
                        if (reader.IsClosed == false)
                            reader.Close();

                        large_state = new ShowStateForm();
                        large_state.ShowMessage = "数据库正在创建中，请稍候...";
                        large_state.Show();
                        large_state.TopMost = true;
                        Application.DoEvents();
                        blnresult = DBOperation.RestoreDB(filepath, true, this.txtdataName.Text);
                    }

                    if (blnresult)
                    {
                        string strname = GlobalParams.applicationName; 
                        // The stored string points at the restored database. It is saved before
                        // the agent step, so a later job failure doesn't lose it.
                        ConnectInfo.CreateConnectInfo(strname, "server=" + strServerName + ";database=" + this.txtdataName.Text + ";uid=" + strUserName + ";pwd=" + strpassword);
                    }
                    else
                    {
                        // On a failed restore, the connection and the progress window are closed
                        // before returning false.
                        if (cmd.Connection.State == ConnectionState.Open)
                            cmd.Connection.Close();
                        large_state.Close();
                        return false;
                    }

                    // The backup job is optional: if the agent can't be started, the install still
                    // returns true with no job created.
                    if (StartAgentService(strServerName.ToUpper()))
                    {
                        // For example, a first non-C fixed disk "D:" and DatabaseName "hr" give
                        // "D:\hr.bak". "C:\hr.bak" is used when there is no such disk.
                        string driver = GetDriver() + "\\" + this._databasename + ".bak";
                        if (driver != null && driver.Length > 0)
                        {
                            // This replaces the {1} placeholder in the stored strBack script.
                            strBack = strBack.Replace("{1}", driver);
                            // Clearing the parameters drops the @name parameter left from the
                            // existence query, since the script declares none.
                            cmd.Parameters.Clear();
                            cmd.CommandText = this.strBack;
                            if (cmd.Connection.State != ConnectionState.Open)
                                cmd.Connection.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (cmd.Connection.State == ConnectionState.Open)
                        cmd.Connection.Close();
                    Application.DoEvents();
                    large_state.Close();

                    return true;
                }
            }
            catch (Exception exp)
            {
                // A progress window opened before the exception would otherwise stay on screen.
                if (large_state != null)
                    large_state.Close();
                MessageBox.Show(exp.Message);
                return false;
            }
            return false;
        }

        ///<summary>
        ///启动SqlServer服务
        ///</summary>
        private bool StartupService(string strServer)
        {
            if (strServer != null)
            {
                try
                {
                    // An instance name after the backslash maps to MSSQL$name; a name without one
                    // maps to MSSQLSERVER. e.g. "(LOCAL)\BELLAZO" gives "MSSQL$BELLAZO".
                    int m_pos = strServer.IndexOf("\\");
                    // The services are matched by DisplayName, case-insensitively, against the
                    // name derived above.
                    ServiceController[] services = ServiceController.GetServices();
                    ServiceController service = null;

                    if (m_pos > -1)
                    {
                        strServer = strServer.Substring(m_pos + 1);
                        strServer = "MSSQL$" + strServer;
                    }
                    else
                    {
                        strServer = "MSSQLSERVER";
                    }
                    bool blnfounded = false;
                    foreach (ServiceController scName in services)
                    {
                        if (scName.DisplayName.ToUpper() == strServer.ToUpper())
                        {
                            blnfounded = true;
                            service = scName;
                            break;
                        }
                    }
                    // With no matching service, the user is told to install the database service
                    // and nothing is started.
                    if (!blnfounded)
                    {
                        System.Windows.Forms.MessageBox.Show("请确认本机已经安装MSDE数据库服务系统，如果没有，请联系管理员！");
                        return false;
                    }
                    // Only a Stopped service is started, with a wait of up to 20 seconds. A
                    // timeout throws, and the catch shows the message and returns false.
                    if (service.Status == ServiceControllerStatus.Stopped)
                    {
                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 20));
                    }
                    // Any state other than Running after that, such as a pending or paused state,
                    // gives false.
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        return true;
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }
            }
            return false;
        }

        ///<SUMMARY> 
        ///启动SQLSERVERAGENT服务
        ///</SUMMARY> 
        private bool StartAgentService(string strServer)
        {
            if (strServer != null)
            {
                try
                {

                    // An instance suffix maps to SQLAGENT$name, and no backslash maps to
                    // SQLSERVERAGENT. For example, "(LOCAL)\X" gives "SQLAGENT$X".
                    int m_pos = strServer.IndexOf("\\");
                    if (m_pos > -1)
                    {
                        strServer = strServer.Substring(m_pos + 1);
                        strServer = "SQLAGENT$" + strServer;
                    }
                    else
                    {
                        strServer = "SQLSERVERAGENT";
                    }
                    // The service is opened by its service name, not its display name. If no such
                    // service exists, reading Status throws and the catch returns false.
                    ServiceController service = new ServiceController(strServer);

                    if (service.Status == ServiceControllerStatus.Stopped)
                    {
                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 15));
                    }
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        // The start mode is changed only after the agent is confirmed running.
                        SetServiceStartModeAuto(strServer);
                        return true;
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }
            }
             return false;
        }

        ///<SUMMARY> 
        ///设置SqlServerAgent为自动启动
        ///</SUMMARY> 
        private void SetServiceStartModeAuto(string strService)
        {
            // This opens the service's registry key for writing. A missing key is skipped
            // silently.
            RegistryKey sys = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\" + strService, true);
            if (sys != null)
            {
                string strauto = Convert.ToString(sys.GetValue("Start"));
                // 2 is the automatic start type. The value is written only when it differs.
                if (strauto != "2")
                {
                    sys.SetValue("Start", 2);
                }
            }
        }

        ///<SUMMARY> 
        ///判断服务器是否为本地主机
        ///</SUMMARY> 
        private bool IsLocalServer(string LocalName)
        {
            try
            {
                object objComputeName = null;
                // This reads the computer name from the registry, not from the network stack.
                RegistryKey reakey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\ControlSet001\Control\ComputerName\ComputerName");
                if (reakey != null)
                {
                    objComputeName = reakey.GetValue("ComputerName");
                    if (objComputeName != null)
                    {
                        string strname = objComputeName.ToString().ToUpper();
                        // Both sides are uppercase, so this is a plain substring test. Any name
                        // containing the computer name or "local" counts as local. For example,
                        // computer "PC1" and server "PC1\X" gives true, and "(LOCAL)\X" matches
                        // through "local".
                        if (LocalName.IndexOf(strname) > -1 || LocalName.ToLower().IndexOf("local") > -1)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        ///<SUMMARY> 
        ///得到硬盘
        ///</SUMMARY> 
        private string GetDriver()
        {
            string driver = null;
            // WMI lists the logical disks, and DriveType 3 marks a local fixed disk.
            SelectQuery selectQuery = new SelectQuery("Select * From Win32_LogicalDisk");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(selectQuery);
            foreach (ManagementObject disk in searcher.Get())
            {
                // The first fixed disk other than C: in enumeration order is taken. The value has
                // no trailing backslash, e.g. "D:".
                if (!disk["Name"].ToString().Equals("C:") && disk["DriveType"].ToString() == "3")
                {
                    driver = disk["Name"].ToString();
                    break;
                }
            }

            if (driver == null)
            {
                // If there is no other fixed disk, C: is used.
                driver = "C:";
            }

            return driver;
        }
        #endregion

    }

}
