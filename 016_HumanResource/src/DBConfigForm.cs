/*
 * Collects the settings for the main database and, optionally, for a second attendance database.
 * The main database can be reached through SQL Server or a web service address. Each connection is
 * tested, then saved through ConnectInfo and the shared ABusinessParams.BusinessParams. On load,
 * GetSqlDataBaseInfo fills the fields from the saved connection string; if none exists, it offers
 * to create the database or to fetch settings from a server over TCP. InstallDB and InstallAttDB
 * restore databases from backup files next to the executable, start the SQL Server and agent
 * services, and schedule a weekly backup job. The OK button sets DialogResult to OK only after
 * every check has passed and everything is saved.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Management;
using etier.util.system;
using etier.db;
using etier.util;
using humanresource.business.bi;
using System.Data.OleDb;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Data.SqlClient;
using humanresource.business;
using HumanResource.Util;
using ConnectInfo = HumanResource.Util.ConnectInfo;
using static humanresource.business.ABusinessFactory;
using static humanresource.business.ABusinessParams;

namespace HumanResource
{
	///<desc>
	/// (1)初始化时首先读取已经保存的数据库连接串，默认情况下数据库名称人事系统是humanresource,
	///     考勤系统是attdb
	///  (2)完成数据库配置
	///</desc>
	public class DBConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabtype;
		private System.Windows.Forms.TabPage tabSqlServer;
		private System.Windows.Forms.TabPage tpWebAddress;
		private System.Windows.Forms.TextBox txtdataName;
		private System.Windows.Forms.TextBox txtPassWord;
		private System.Windows.Forms.TextBox txtservername;
		private System.Windows.Forms.TextBox txtUseName;
		private System.Windows.Forms.Button btnPort;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnSelectServer;
		private System.Windows.Forms.Button btnlok;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.TextBox txtERServer;
		private System.Windows.Forms.TextBox txtERDB;
		private System.Windows.Forms.TextBox txtERUser;
		private System.Windows.Forms.TextBox txtERPwd;
		private System.Windows.Forms.TextBox txtFilePath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.ComboBox cmbAtt;
		private System.Windows.Forms.TabPage tabBeldeVia;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Windows.Forms.Button btnCreateDB;
		private System.Windows.Forms.Button btnLinkData;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox chbWebService;
		private System.Windows.Forms.TextBox txtWebAddress;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private CheckBox chbTrusted;
        /// <summary>
        /// Created when the form is built. Its FireBusinessError event is hooked in the Load
        /// handler, so failures reported by ValidateDBAccess, Export and LinkData appear as message
        /// boxes through OnBusinessError.
        /// </summary>
        private humanresource.business.bi.AttDataBI _erdata = BusinessFactory.CreateAttDataBI();
		private System.ComponentModel.Container components = null;

	    /// <summary>
	    /// Read back through the DBType property. No method in this form assigns it.
	    /// </summary>
	    public int Sdbtype = 0;
		public string Strcon = "";
		public DBConfigForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The path box changes only when the dialog returns a non-empty file name. A cancel or an
		/// error makes GetBackupPath return null, which keeps the previous path.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			string filePath=GetBackupPath();
			if(filePath!=null&&filePath.Length >0)
			{
				txtFilePath.Text=filePath;
			}
		}

		private void btncancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnCreateDB_Click(object sender, System.EventArgs e)
		{
			// InstallDB has already written the new connection info, so the program starts hr.exe
			// from the current working directory and ends this process instead of continuing with
			// the old settings.
			if(InstallDB())
			{
				MessageBox.Show("数据库创建成功，请重新启动《明远人力资源管理软件》！");
				System.Diagnostics.Process.Start("hr.exe");
				Application.Exit();
			}
		}

		/// <summary>
		/// Export runs only after three gates pass in order. AttDataBI must report database access,
		/// the user must accept the warning that existing personnel records in the attendance
		/// database will be deleted, and the password typed into InputPasswordForm must match
		/// txtERPwd.
		/// </summary>
		private void btnImport_Click(object sender, System.EventArgs e)
		{
            if (this._erdata.ValidateDBAccess())
            {
                if (MessageBox.Show("导出数据将会删除考勤机数据库当中的所有现有人事档案，是否确认", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    InputPasswordForm frm = new InputPasswordForm();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The typed password is compared with the text currently in the attendance
                        // password box, not with any stored value.
                        if (frm.Password != this.txtERPwd.Text) //密码不正确
                        {
                            MessageBox.Show("数据库密码不正确，请确认！", "提示");
                            return;
                        }
                        if (this._erdata.Export())
                        {
                            MessageBox.Show("同步数据成功！", "提示");
                        }
                    }
                }
            }
		}

		private void btnLinkData_Click(object sender, System.EventArgs e)
		{
			if (_erdata.ValidateDBAccess())
			{
			 	if(_erdata.LinkData())
				{
					MessageBox.Show("关联数据成功！","提示");
				}
			}
		}

		/// <summary>
		/// The order is: validate fields, build and test the main connection, publish it to
		/// BusinessParams, then (if an attendance type is chosen) validate, test and publish the
		/// second connection, and finally persist everything. Any early return leaves DialogResult
		/// unset, so the modal form stays open.
		/// </summary>
		private void btnlok_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(CheckInput()==false)
				{
					return;
				}
				string con=null;
				string erCon=null;
				DBConnection db=new DBConnection();
				// CheckInput already rejects a blank or whitespace-only address when the box is
				// checked, so in practice the web service path is taken whenever the checkbox is
				// checked.
				if(chbWebService.Checked&&txtWebAddress.Text.Length>0)
				{
					db.DBType=DBAccessFactory.WEBSERVICE;
					db.DBServer=this.txtWebAddress.Text;
				}
				else
				{
					// 数据库类型取程序配置(dbtype)，未配置时为 SQL Server
					int dbtype=etier.db.ConnectInfo.GetDBType(GlobalParams.applicationName);
					db.DBType=dbtype>=0?dbtype:DBAccessFactory.MSSQLServer;
					db.DBServer=txtservername.Text.Trim();
					db.DBName=txtdataName.Text.Trim();
					db.DBUser=txtUseName.Text.Trim();
					db.DBPwd=txtPassWord.Text.Trim();
					db.Trusted=this.chbTrusted.Checked;
				}
				con=db.ConnectionString;
				// If the test fails, nothing has been written to BusinessParams or ConnectInfo
				// yet.
				if(db.GetDBAccess().IsValid()==false)
				{
					MessageBox.Show("人力资源数据库连接失败，请重新配置数据库，如果第一次使用，请创建数据库！","提示",
						MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				// The main connection is published here, before the attendance check. If that
				// later check fails, BusinessParams already holds the new main connection, but
				// ConnectInfo has not been updated.
				ABusinessParams.BusinessParams.DBType=db.DBType;
				ABusinessParams.BusinessParams.ConnectionString=con;
				// Entry 0 of cmbAtt means no attendance system. Any later entry requires the
				// second database to be filled in and reachable.
				if(cmbAtt.SelectedIndex>0)
				{
					if(CheckBeldeViaInput()==false)
					{
						return;
					}
					db=new DBConnection();
					// The attendance database is always opened as SQL Server with a SQL login; the
					// trusted-connection checkbox is not applied to it.
					db.DBType=DBAccessFactory.MSSQLServer;
					db.DBServer=this.txtERServer.Text.Trim();
					db.DBName=this.txtERDB.Text.Trim();
					db.DBUser=this.txtERUser.Text.Trim();
					db.DBPwd=this.txtERPwd.Text.Trim();
					erCon=db.ConnectionString;
					if(db.GetDBAccess().IsValid()==false)
					{
						MessageBox.Show("考勤机数据库连接失败,请重新配置数据库！","提示",
							MessageBoxButtons.OK,MessageBoxIcon.Information);
						// Switches to the attendance tab so the user sees the fields that failed.
						tabtype.SelectedTab=this.tabBeldeVia;
						return;
					}
					// The attendance connection is persisted before the main one. BeldeViaDBAccess
					// receives a fresh access object built from the same DBConnection.
					ConnectInfo.CreateERConnectInfo(erCon);
					ABusinessParams.BusinessParams.BeldeViaDBAccess=db.GetDBAccess();
				}
				// The main connection string and the chosen attendance type are persisted only
				// once all tests have passed.
				ConnectInfo.CreateConnectInfo(con);
				ConnectInfo.CreateAttType(cmbAtt.Text);
				ABusinessParams.BusinessParams.AttType=cmbAtt.Text;
				// Assigning DialogResult on a modal form closes it and hands OK back to the
				// caller.
				this.DialogResult=DialogResult.OK;
			}
			catch(Exception ex)
			{
				// Any exception is shown, and DialogResult is left unchanged, so the form stays
				// open.
				MessageBox.Show(ex.Message,"提示",
					MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void btnPort_Click(object sender, System.EventArgs e)
		{
			// Points the shared DBOperation connection at master so IsLocalServer has a connection
			// to work with. This overwrites any earlier value.
			DBOperation.ConnectionString="server="+this.txtservername.Text+
				";database=master;uid="+txtUseName.Text+";pwd="+txtPassWord.Text;
			if(DBOperation.IsLocalServer())
			{
				try
				{
					// instanceName is the text after the backslash and str is the text after the
					// comma. When both are present, the part from the comma onward is cut from the
					// instance name, leaving only the instance.
					string instanceName=StringConvert.GetStringBetween(this.txtservername.Text,"\\",null);
                    string str = StringConvert.GetStringBetween(this.txtservername.Text, ",", null);
                    if (str != null && str.Length > 0 && instanceName != null && instanceName.Length > 0)
                    {
                        instanceName = instanceName.Substring(0, instanceName.IndexOf(","));
                    }
					string regPath = null;
					// A named instance has its own key under the SQL Server registry path; without
					// a backslash the default-instance path is used.
					if(instanceName!=null && instanceName.Length>0)
					{
						regPath="SOFTWARE\\Microsoft\\Microsoft SQL Server\\"+instanceName+"\\MSSQLServer\\SuperSocketNetLib\\Tcp";
					}
					else
					{
						regPath="SOFTWARE\\Microsoft\\Microsoft SQL Server\\MSSQLServer\\SuperSocketNetLib\\Tcp";
					}
					// The key is opened for writing even though it is only read. Missing rights
					// raise an exception, which the empty catch swallows, leaving the server text
					// unchanged.
					RegistryKey aKey = Registry.LocalMachine.OpenSubKey(regPath,true);
					if(aKey != null)
					{
						object objVal=aKey.GetValue("TcpPort");
						if(objVal!=null)
						{
							string hostname=System.Net.Dns.GetHostName();
							// Uses the first address the DNS lookup returns for this host.
							string ip=System.Net.Dns.GetHostByName(hostname).AddressList[0].ToString();
							txtservername.Text=txtservername.Text.ToLower().Replace("(local)",ip);
							txtservername.Text=txtservername.Text.Replace("127.0.0.1",ip);
							txtservername.Text=txtservername.Text.Replace(hostname,ip);
							// If the name already carried a port, that port text is replaced with
							// the registry value; otherwise ",port" is appended.
							if(str!=null&&str.Length>0)
							{
								txtservername.Text=txtservername.Text.Replace(str,objVal.ToString());

							}
							else
							{
								txtservername.Text=txtservername.Text+","+objVal.ToString();
							}
						}
					}
				}
				catch
				{

				}
			}
		}

		private void btnSelectServer_Click(object sender, System.EventArgs e)
		{
			FindServer();
		}

		private void chbWebService_CheckedChanged(object sender, System.EventArgs e)
		{
			txtWebAddress.Enabled=chbWebService.Checked;
		}

		/// <summary>
		/// Password is not required here. Lengths are checked without trimming, so whitespace-only
		/// entries pass.
		/// </summary>
		private bool CheckBeldeViaInput()
		{
			if(this.txtERServer.Text.Length==0)
			{
				MessageBox.Show("考勤机数据库服务器名不能为空，请确认!","提示",
					MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtERServer.Focus();
				return false;
			}
			if(this.txtERDB.Text.Length==0)
			{
				MessageBox.Show("考勤机数据库名称不能为空，请确认!","提示",
					MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtERDB.Focus();
				return false;
			}
			if(this.txtERUser.Text.Length==0)
			{
				MessageBox.Show("考勤机数据库用户名不能为空，请确认!","提示",
					MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtERUser.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// With a trusted connection the user name may be empty. The password is never required.
		/// </summary>
		private bool CheckInput()
		{
			if(chbWebService.Checked)
			{
				if(this.txtWebAddress.Text.Trim().Length==0)
				{
					this.txtWebAddress.Focus();
					MessageBox.Show("服务器网址不能为空，请确认!","提示",
						MessageBoxButtons.OK,MessageBoxIcon.Information);
					return false;
				}
			}
			else
			{
				if(this.txtservername.Text.Length==0)
				{
					MessageBox.Show("服务器名不能为空，请确认!","提示",
						MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtservername.Focus();
					return false;
				}
				if(this.txtdataName.Text.Length==0)
				{
					MessageBox.Show("数据名称不能为空，请确认!","提示",
						MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtdataName.Focus();
					return false;
				}
				if(!this.chbTrusted.Checked && this.txtUseName.Text.Length==0)
				{
					MessageBox.Show("用户名不能为空，请确认!","提示",
						MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txtUseName.Focus();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Copies the main server settings into the attendance fields, but only while the tab
		/// control holds exactly one page. "Fake" counts only when found after the first character,
		/// because IndexOf must be greater than 0. So "hrFake" gives "beldeviaFake", while "Fakehr"
		/// gives "beldevia".
		/// </summary>
		private void cmbAtt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cmbAtt.SelectedIndex>0&&tabtype.TabPages.Count==1)
			{
				if(txtdataName.Text.IndexOf("Fake")>0)
				{
					txtERDB.Text="beldeviaFake";
				}
				else
				{
					txtERDB.Text="beldevia";
				}
				txtERPwd.Text=txtPassWord.Text;
				txtERServer.Text=txtservername.Text;
				txtERUser.Text=txtUseName.Text;
				tabtype.SelectedTab=tabBeldeVia;
			}
		}

		/// <summary>
		/// The data source is set before GetSqlDataBaseInfo so that assigning cmbAtt.Text there can
		/// match an item. GetSqlDataBaseInfo may call btnCreateDB_Click, which can end the
		/// application before the error handler is attached.
		/// </summary>
		private void DBConfigForm_Load(object sender, System.EventArgs e)
		{
			cmbAtt.DataSource=AttTypeName.Types;
			txtFilePath.Text=ConnectInfo.GetAttProgramPath();
			try
			{
				tabtype.SelectedTab=tabSqlServer;
				GetSqlDataBaseInfo();
				this._erdata.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnBusinessError);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",
					MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DBConfigForm));
			this.tabtype = new System.Windows.Forms.TabControl();
			this.tabSqlServer = new System.Windows.Forms.TabPage();
			this.btnPort = new System.Windows.Forms.Button();
			this.txtPassWord = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtUseName = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtdataName = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtservername = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnCreateDB = new System.Windows.Forms.Button();
			this.btnSelectServer = new System.Windows.Forms.Button();
			this.tpWebAddress = new System.Windows.Forms.TabPage();
			this.chbWebService = new System.Windows.Forms.CheckBox();
			this.txtWebAddress = new System.Windows.Forms.TextBox();
			this.tabBeldeVia = new System.Windows.Forms.TabPage();
			this.label12 = new System.Windows.Forms.Label();
			this.btnLinkData = new System.Windows.Forms.Button();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.txtFilePath = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.btnImport = new System.Windows.Forms.Button();
			this.txtERPwd = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtERUser = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtERDB = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtERServer = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cmbAtt = new System.Windows.Forms.ComboBox();
			this.btnlok = new System.Windows.Forms.Button();
			this.btncancel = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.chbTrusted = new System.Windows.Forms.CheckBox();
			this.tabtype.SuspendLayout();
			this.tabSqlServer.SuspendLayout();
			this.tpWebAddress.SuspendLayout();
			this.tabBeldeVia.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabtype
			// 
			this.tabtype.Controls.Add(this.tabSqlServer);
			this.tabtype.Controls.Add(this.tpWebAddress);
			this.tabtype.Controls.Add(this.tabBeldeVia);
			this.tabtype.Location = new System.Drawing.Point(0, 0);
			this.tabtype.Multiline = true;
			this.tabtype.Name = "tabtype";
			this.tabtype.SelectedIndex = 0;
			this.tabtype.Size = new System.Drawing.Size(456, 200);
			this.tabtype.TabIndex = 2;
			// 
			// tabSqlServer
			// 
			this.tabSqlServer.BackColor = System.Drawing.SystemColors.Control;
			this.tabSqlServer.Controls.Add(this.chbTrusted);
			this.tabSqlServer.Controls.Add(this.btnPort);
			this.tabSqlServer.Controls.Add(this.txtPassWord);
			this.tabSqlServer.Controls.Add(this.label7);
			this.tabSqlServer.Controls.Add(this.txtUseName);
			this.tabSqlServer.Controls.Add(this.label6);
			this.tabSqlServer.Controls.Add(this.txtdataName);
			this.tabSqlServer.Controls.Add(this.label5);
			this.tabSqlServer.Controls.Add(this.txtservername);
			this.tabSqlServer.Controls.Add(this.label4);
			this.tabSqlServer.Controls.Add(this.btnCreateDB);
			this.tabSqlServer.Controls.Add(this.btnSelectServer);
			this.tabSqlServer.Location = new System.Drawing.Point(4, 21);
			this.tabSqlServer.Name = "tabSqlServer";
			this.tabSqlServer.Size = new System.Drawing.Size(448, 175);
			this.tabSqlServer.TabIndex = 1;
			this.tabSqlServer.Tag = "1";
			this.tabSqlServer.Text = "Sql Server数据源";
			// 
			// btnPort
			// 
			this.btnPort.Location = new System.Drawing.Point(320, 24);
			this.btnPort.Name = "btnPort";
			this.btnPort.Size = new System.Drawing.Size(40, 23);
			this.btnPort.TabIndex = 7;
			this.btnPort.Text = "端口";
			this.btnPort.Click += new System.EventHandler(this.btnPort_Click);
			// 
			// txtPassWord
			// 
			this.txtPassWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassWord.Location = new System.Drawing.Point(120, 120);
			this.txtPassWord.Name = "txtPassWord";
			this.txtPassWord.PasswordChar = '*';
			this.txtPassWord.Size = new System.Drawing.Size(200, 21);
			this.txtPassWord.TabIndex = 4;
			this.txtPassWord.Text = "1234";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(16, 120);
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
			this.txtUseName.Size = new System.Drawing.Size(200, 21);
			this.txtUseName.TabIndex = 3;
			this.txtUseName.Text = "sa";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 88);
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
			this.txtdataName.Size = new System.Drawing.Size(200, 21);
			this.txtdataName.TabIndex = 2;
			this.txtdataName.Text = "humanresource";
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
			this.txtservername.Size = new System.Drawing.Size(200, 21);
			this.txtservername.TabIndex = 1;
			this.txtservername.Text = "(local)\\ETIERSOFT";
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
			// btnCreateDB
			// 
			this.btnCreateDB.BackColor = System.Drawing.SystemColors.Control;
			this.btnCreateDB.Location = new System.Drawing.Point(320, 56);
			this.btnCreateDB.Name = "btnCreateDB";
			this.btnCreateDB.Size = new System.Drawing.Size(80, 23);
			this.btnCreateDB.TabIndex = 5;
			this.btnCreateDB.Text = "创建数据库";
			this.btnCreateDB.Click += new System.EventHandler(this.btnCreateDB_Click);
			// 
			// btnSelectServer
			// 
			this.btnSelectServer.BackColor = System.Drawing.SystemColors.Control;
			this.btnSelectServer.Location = new System.Drawing.Point(360, 24);
			this.btnSelectServer.Name = "btnSelectServer";
			this.btnSelectServer.Size = new System.Drawing.Size(40, 23);
			this.btnSelectServer.TabIndex = 7;
			this.btnSelectServer.Text = "选择";
			this.btnSelectServer.Click += new System.EventHandler(this.btnSelectServer_Click);
			// 
			// tpWebAddress
			// 
			this.tpWebAddress.Controls.Add(this.chbWebService);
			this.tpWebAddress.Controls.Add(this.txtWebAddress);
			this.tpWebAddress.Location = new System.Drawing.Point(4, 21);
			this.tpWebAddress.Name = "tpWebAddress";
			this.tpWebAddress.Size = new System.Drawing.Size(448, 175);
			this.tpWebAddress.TabIndex = 3;
			this.tpWebAddress.Text = "Web数据源";
			// 
			// chbWebService
			// 
			this.chbWebService.Location = new System.Drawing.Point(16, 24);
			this.chbWebService.Name = "chbWebService";
			this.chbWebService.TabIndex = 4;
			this.chbWebService.Text = "服务器网址:";
			this.chbWebService.CheckedChanged += new System.EventHandler(this.chbWebService_CheckedChanged);
			// 
			// txtWebAddress
			// 
			this.txtWebAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtWebAddress.Enabled = false;
			this.txtWebAddress.Location = new System.Drawing.Point(120, 24);
			this.txtWebAddress.Name = "txtWebAddress";
			this.txtWebAddress.Size = new System.Drawing.Size(232, 21);
			this.txtWebAddress.TabIndex = 3;
			this.txtWebAddress.Text = "";
			// 
			// tabBeldeVia
			// 
			this.tabBeldeVia.Controls.Add(this.label12);
			this.tabBeldeVia.Controls.Add(this.btnLinkData);
			this.tabBeldeVia.Controls.Add(this.btnBrowse);
			this.tabBeldeVia.Controls.Add(this.txtFilePath);
			this.tabBeldeVia.Controls.Add(this.label9);
			this.tabBeldeVia.Controls.Add(this.btnImport);
			this.tabBeldeVia.Controls.Add(this.txtERPwd);
			this.tabBeldeVia.Controls.Add(this.label1);
			this.tabBeldeVia.Controls.Add(this.txtERUser);
			this.tabBeldeVia.Controls.Add(this.label2);
			this.tabBeldeVia.Controls.Add(this.txtERDB);
			this.tabBeldeVia.Controls.Add(this.label3);
			this.tabBeldeVia.Controls.Add(this.txtERServer);
			this.tabBeldeVia.Controls.Add(this.label8);
			this.tabBeldeVia.Controls.Add(this.cmbAtt);
			this.tabBeldeVia.Location = new System.Drawing.Point(4, 21);
			this.tabBeldeVia.Name = "tabBeldeVia";
			this.tabBeldeVia.Size = new System.Drawing.Size(448, 175);
			this.tabBeldeVia.TabIndex = 2;
			this.tabBeldeVia.Text = "外部数据库";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(16, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(60, 17);
			this.label12.TabIndex = 20;
			this.label12.Text = "系统类型:";
			// 
			// btnLinkData
			// 
			this.btnLinkData.BackColor = System.Drawing.SystemColors.Control;
			this.btnLinkData.Location = new System.Drawing.Point(320, 80);
			this.btnLinkData.Name = "btnLinkData";
			this.btnLinkData.Size = new System.Drawing.Size(72, 23);
			this.btnLinkData.TabIndex = 19;
			this.btnLinkData.Text = "关联数据";
			this.btnLinkData.Click += new System.EventHandler(this.btnLinkData_Click);
			// 
			// btnBrowse
			// 
			this.btnBrowse.BackColor = System.Drawing.SystemColors.Control;
			this.btnBrowse.Location = new System.Drawing.Point(320, 144);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.TabIndex = 18;
			this.btnBrowse.Text = "浏览...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// txtFilePath
			// 
			this.txtFilePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFilePath.Location = new System.Drawing.Point(120, 144);
			this.txtFilePath.Name = "txtFilePath";
			this.txtFilePath.ReadOnly = true;
			this.txtFilePath.Size = new System.Drawing.Size(200, 21);
			this.txtFilePath.TabIndex = 17;
			this.txtFilePath.Text = "";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(16, 144);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(85, 17);
			this.label9.TabIndex = 16;
			this.label9.Text = "考勤软件路径:";
			// 
			// btnImport
			// 
			this.btnImport.BackColor = System.Drawing.SystemColors.Control;
			this.btnImport.Location = new System.Drawing.Point(248, 80);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(72, 23);
			this.btnImport.TabIndex = 15;
			this.btnImport.Text = "同步数据";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// txtERPwd
			// 
			this.txtERPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtERPwd.Location = new System.Drawing.Point(272, 112);
			this.txtERPwd.Name = "txtERPwd";
			this.txtERPwd.PasswordChar = '*';
			this.txtERPwd.Size = new System.Drawing.Size(128, 21);
			this.txtERPwd.TabIndex = 12;
			this.txtERPwd.Text = "1234";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(216, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 17);
			this.label1.TabIndex = 14;
			this.label1.Text = "密码:";
			// 
			// txtERUser
			// 
			this.txtERUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtERUser.Location = new System.Drawing.Point(120, 112);
			this.txtERUser.Name = "txtERUser";
			this.txtERUser.Size = new System.Drawing.Size(80, 21);
			this.txtERUser.TabIndex = 11;
			this.txtERUser.Text = "sa";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 17);
			this.label2.TabIndex = 13;
			this.label2.Text = "用户名:";
			// 
			// txtERDB
			// 
			this.txtERDB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtERDB.Location = new System.Drawing.Point(120, 80);
			this.txtERDB.Name = "txtERDB";
			this.txtERDB.Size = new System.Drawing.Size(128, 21);
			this.txtERDB.TabIndex = 10;
			this.txtERDB.Text = "attdb";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 17);
			this.label3.TabIndex = 9;
			this.label3.Text = "数据库名称:";
			// 
			// txtERServer
			// 
			this.txtERServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtERServer.Location = new System.Drawing.Point(120, 48);
			this.txtERServer.Name = "txtERServer";
			this.txtERServer.Size = new System.Drawing.Size(280, 21);
			this.txtERServer.TabIndex = 8;
			this.txtERServer.Text = "(local)\\ETIERSOFT";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(16, 48);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 17);
			this.label8.TabIndex = 7;
			this.label8.Text = "服务器名称:";
			// 
			// cmbAtt
			// 
			this.cmbAtt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAtt.Location = new System.Drawing.Point(120, 16);
			this.cmbAtt.Name = "cmbAtt";
			this.cmbAtt.Size = new System.Drawing.Size(88, 20);
			this.cmbAtt.TabIndex = 8;
			this.cmbAtt.SelectedIndexChanged += new System.EventHandler(this.cmbAtt_SelectedIndexChanged);
			// 
			// btnlok
			// 
			this.btnlok.BackColor = System.Drawing.SystemColors.Control;
			this.btnlok.Location = new System.Drawing.Point(288, 208);
			this.btnlok.Name = "btnlok";
			this.btnlok.TabIndex = 3;
			this.btnlok.Text = "确定";
			this.btnlok.Click += new System.EventHandler(this.btnlok_Click);
			// 
			// btncancel
			// 
			this.btncancel.BackColor = System.Drawing.SystemColors.Control;
			this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btncancel.Location = new System.Drawing.Point(368, 208);
			this.btncancel.Name = "btncancel";
			this.btncancel.TabIndex = 4;
			this.btncancel.Text = "取消";
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 240);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(328, 16);
			this.label10.TabIndex = 9;
			this.label10.Text = "提示：如果您不能正常的配置数据库，请点击查看帮助文档";
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(344, 240);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.TabIndex = 10;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "数据库连接帮助";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// chbTrusted
			// 
			this.chbTrusted.Location = new System.Drawing.Point(320, 88);
			this.chbTrusted.Name = "chbTrusted";
			this.chbTrusted.TabIndex = 8;
			this.chbTrusted.Text = "信任连接";
			this.chbTrusted.CheckedChanged += new System.EventHandler(this.chbTrusted_CheckedChanged);
			// 
			// DBConfigForm
			// 
			this.AcceptButton = this.btnlok;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btncancel;
			this.ClientSize = new System.Drawing.Size(456, 271);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.btncancel);
			this.Controls.Add(this.btnlok);
			this.Controls.Add(this.tabtype);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DBConfigForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "配置数据库";
			this.Load += new System.EventHandler(this.DBConfigForm_Load);
			this.tabtype.ResumeLayout(false);
			this.tabSqlServer.ResumeLayout(false);
			this.tpWebAddress.ResumeLayout(false);
			this.tabBeldeVia.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion		
		/// <summary>
		/// Returns Sdbtype as it stands.
		/// </summary>
		public int DBType
		{
			get
			{
				return Sdbtype;
			}
		}
		
		#region 创建数据库
		/// <summary>
		/// Restores "attdb" and "attdbFake" from the file "attdb" in the startup folder. It then
		/// saves the attendance connection and, if the agent runs, adds a weekly backup job. A
		/// blank server name is replaced by defaults, and the database name is always forced to
		/// "attdb". It returns true only when every step completes; failures show a message and
		/// return false.
		/// </summary>
		public bool InstallAttDB()
		{
			ShowStateForm fs=null;
			SqlDataReader dr = null;
			try
			{
				if(this.txtERServer.Text.Trim().Length==0)
				{
					txtERServer.Text="(local)\\etiersoft";
					txtERUser.Text = "sa";
					txtERPwd.Text = "1234";
				}
				txtERDB.Text = "attdb";

				// Server and user are uppercased before being placed in the master connection
				// string.
				string servername=this.txtERServer.Text.Trim().ToUpper();
				string uname = txtERUser.Text.Trim().ToUpper();
				string pwd = txtERPwd.Text;
				string dbFile="";
				string connection=@"server="+servername+";database=master;uid="+uname+";pwd="+pwd+"";
				// A blank user name returns false without any message.
				if(servername.Length>0 && uname.Length>0)
				{
                    if (!DBOperation.IsLocalServer() &&
                        DialogResult.Yes != MessageBox.Show("找不到本地的Sql Server服务，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        return false;
                    }
					// The SQL Server service for this instance must be running before a connection
					// is attempted; StartupService reports its own errors.
					if(!StartupService(servername.ToUpper()))
					{
						MessageBox.Show("启动Sql服务失败，请确认数据库是否安装！");
						return false;
					}
					else
					{
						if(!DBOperation.IsOpen())
						{
							MessageBox.Show("打开数据库连接失败！","提示");
							return false;
						}
						SqlConnection cn=new SqlConnection(connection);
						SqlCommand sComm;
						// Any row means a database named attdb already exists on the server.
						string sSql = "SELECT name FROM master.dbo.sysdatabases WHERE name = 'attdb'";
						cn.Open();
						sComm = new SqlCommand(sSql,cn);
						dr = sComm.ExecuteReader();
						// The backup is expected beside the executable, with no file extension.
						dbFile=Application.StartupPath+"\\attdb";
                        if (!System.IO.File.Exists(dbFile))
                        {
                            MessageBox.Show("数据库文件不存在，请确认！", "提示");
                            return false;
                        }
						if(dr.HasRows)
						{
							if(dr.Read())
							{
								dr.Close();
								// Overwriting requires a confirmation and a password matching the
								// main database password box, not the attendance one. In this
								// branch the first restore passes false as its second argument,
								// while the fresh-install branches pass true.
								if(MessageBox.Show("数据库已经存在，是否覆盖！","提示",
									MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
								{
									InputPasswordForm frm=new InputPasswordForm();
									if(frm.ShowDialog()==DialogResult.OK)
									{
										if(frm.Password!=this.txtPassWord.Text)   //密码不正确
										{
											MessageBox.Show("数据库密码不正确，请确认！","提示");
											return false;
										}
										fs=new ShowStateForm();
										fs.ShowMessage="考勤数据库正在创建中，请稍候...";
										fs.Show();
										fs.TopMost=true;
										Application.DoEvents();
										DBOperation.RestoreDB(dbFile,false,"attdb");
										DBOperation.RestoreDB(dbFile,true,"attdbFake");
									}
									else
									{
										return false;
									}
								}
								else
								{
									return false;
								}
							}
							else
							{
								if(!dr.IsClosed)
								{
									dr.Close();
								}
								fs=new ShowStateForm();
								fs.ShowMessage="考勤数据库正在创建中，请稍候...";
								fs.Show();
								fs.TopMost=true;
								Application.DoEvents();
								DBOperation.RestoreDB(dbFile,true,"attdb");
								DBOperation.RestoreDB(dbFile,true,"attdbFake");
							}
						}
						else
						{
							if(!dr.IsClosed)
							{
								dr.Close();
							}
							fs=new ShowStateForm();
							fs.ShowMessage="考勤数据库正在创建中，请稍候...";
							fs.Show();
							fs.TopMost=true;
							Application.DoEvents();
							DBOperation.RestoreDB(dbFile,true,"attdb");
							DBOperation.RestoreDB(dbFile,true,"attdbFake");
						}
						// Turns "database=master" into "database=attdb", so the saved attendance
						// connection points at the restored database.
						string con=connection.Replace("master","attdb");
						ConnectInfo.CreateERConnectInfo(con);
                        ConnectInfo.ConfigERConnection(this.txtERServer.Text, this.txtERDB.Text, this.txtERUser.Text);
						// The weekly job is added only when the SQL Agent service is running. The
						// file goes to the root of the drive from GetDriver, for example
						// "D:\attdb.bak", and runs every Monday.
						if(StartAgentService(servername.ToUpper()))
						{
							string fileName=GetDriver()+"\\attdb.bak";
							if(fileName!=null&&fileName.Length>0)
							{
								DBOperation.AddWeekBackupJob(txtERDB.Text+"周备份",txtERDB.Text,fileName,DayOfWeek.Monday);
							}
						}
						if(sComm.Connection.State==ConnectionState.Open)
						{
							sComm.Connection.Close();
						}
						Application.DoEvents();
						fs.Close();
						return true;
					}
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				if(fs!=null)
				{
					fs.Close();
				}
				MessageBox.Show(ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Restores "humanresource" from "backup\humanresource.bak" or, failing that, from the file
		/// "humanresource" beside the executable. It supports both SQL and trusted logins. A blank
		/// server gets defaults, and the database name is always reset to "humanresource". It
		/// returns true only after a successful restore; if the agent runs, a weekly backup job is
		/// also added.
		/// </summary>
		public bool InstallDB()
		{
			ShowStateForm fs=null;
			SqlDataReader dr = null;
			string connection = null;
			bool restored = false;
			try
			{
				if(this.txtservername.Text.Trim().Length==0)
				{
					txtservername.Text="(local)\\etiersoft";
					txtUseName.Text = "sa";
					txtPassWord.Text = "1234";
				}
				txtdataName.Text = "humanresource";

				string servername=this.txtservername.Text.Trim().ToUpper();
				string uname = txtUseName.Text.Trim().ToUpper();
				string pwd = txtPassWord.Text;
				string hostname = System.Net.Dns.GetHostName();
				string dbFile="";
				// The server name has been uppercased, so "(local)\inst" on host PC1 becomes
				// "server=PC1\INST;database=master;" followed by either Integrated Security or
				// uid/pwd.
				connection = @"server=" + servername.Replace("(local)", hostname).Replace("(LOCAL)", hostname) + ";database=master;";
				if (chbTrusted.Checked)
				{
					connection += "Integrated Security=True";
				}
				else
				{
					connection += "uid=" + uname + ";pwd=" + pwd;
				}
				// Set before any DBOperation call below, so those calls share this master
				// connection.
				DBOperation.ConnectionString=connection;
				if(servername.Length>0)
				{
					// The connection info pointing at humanresource is saved before the service,
					// connection and restore steps. It stays saved even if one of those steps
					// later returns false.
					ConnectInfo.CreateConnectInfo(connection.Replace("master","humanresource"));
				}
				else
				{
					return false;
				}
                // When no local SQL Server is found, the user may still choose to continue against
                // the named server.
                if (DBOperation.IsLocalServer() || DialogResult.Yes == MessageBox.Show("找不到本地的Sql Server服务，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    if (!StartupService(servername.ToUpper()))
                    {
                        MessageBox.Show("启动Sql服务失败，请确认数据库是否安装！");
                        return false;
                    }
                    if (!DBOperation.IsOpen())
                    {
                        MessageBox.Show("打开数据库连接失败！", "提示");
                        return false;
                    }
                    SqlConnection cn = new SqlConnection(connection);
                    SqlCommand sComm;
                    string sSql = "SELECT name FROM master.dbo.sysdatabases WHERE name = 'humanresource'";
                    cn.Open();
                    sComm = new SqlCommand(sSql, cn);
                    dr = sComm.ExecuteReader();
                    dbFile = Application.StartupPath + "\\backup\\humanresource.bak";
                    if (!System.IO.File.Exists(dbFile))
                    {
                        dbFile = Application.StartupPath + "\\humanresource";
                        if (!System.IO.File.Exists(dbFile))
                        {
                            MessageBox.Show("数据库文件不存在，请确认！", "提示");
                            return false;
                        }
                    }
                    if (dr.HasRows)
                    {
                        if (dr.Read())
                        {
                            dr.Close();
                            if (MessageBox.Show("数据库已经存在，是否覆盖！", "提示",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            {
                                return false;
                            }
                            InputPasswordForm frm = new InputPasswordForm();
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // In trusted mode there is no password to compare, so any entry in
                                // the dialog is accepted.
                                if (!this.chbTrusted.Checked && frm.Password != this.txtPassWord.Text)   //密码不正确
                                {
                                    MessageBox.Show("数据库密码不正确，请确认！", "提示");
                                    return false;
                                }
                                fs = new ShowStateForm();
                                fs.ShowMessage = "软件数据库正在创建中，请稍候...";
                                fs.Show();
                                fs.TopMost = true;
                                Application.DoEvents();
                                restored = DBOperation.RestoreDB(dbFile, false, "humanresource");
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (!dr.IsClosed)
                            {
                                dr.Close();
                            }
                            fs = new ShowStateForm();
                            fs.ShowMessage = "软件数据库正在创建中，请稍候...";
                            fs.Show();
                            fs.TopMost = true;
                            Application.DoEvents();
                            restored = DBOperation.RestoreDB(dbFile, true, "humanresource");
                        }
                    }
                    else
                    {
                        if (!dr.IsClosed)
                        {
                            dr.Close();
                        }
                        fs = new ShowStateForm();
                        fs.ShowMessage = "软件数据库正在创建中，请稍候...";
                        fs.Show();
                        fs.TopMost = true;
                        Application.DoEvents();
                        restored = DBOperation.RestoreDB(dbFile, true, "humanresource");
                    }
                    // A failed restore closes the progress window and returns false without a
                    // message of its own.
                    if (!restored)
                    {
                        fs.Close();
                        return false;
                    }
                    if (StartAgentService(servername.ToUpper()))
                    {
                        // GetDriver returns at least "C:", so fileName is always a path such as
                        // "D:\humanresource.bak".
                        string fileName = GetDriver() + "\\humanresource.bak";
                        if (fileName != null && fileName.Length != 0)
                        {
                            DBOperation.AddWeekBackupJob(txtdataName.Text + "周备份", txtdataName.Text, fileName, DayOfWeek.Monday);
                        }
                    }
                    if (sComm.Connection.State == ConnectionState.Open)
                    {
                        sComm.Connection.Close();
                    }
                    Application.DoEvents();
                    fs.Close();
                    return true;
                }
                return false;
			}
			catch(Exception ex)
			{
				if(fs!=null)
				{
					fs.Close();
				}
				MessageBox.Show(ex.Message);
				return false;
			}
		}
		#endregion

		#region InstallService
		/// <summary>
		/// Asks WMI for logical disks and takes the first, in enumeration order, whose DriveType is
		/// 3 (a local fixed disk) and whose name is not "C:". With disks C:, D: and E: fixed, the
		/// result is "D:". If no other fixed disk exists, it falls back to "C:".
		/// </summary>
		private string GetDriver()
		{
			string sfile = null;
			SelectQuery query = new SelectQuery("Select * From Win32_LogicalDisk");
			ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
			foreach(ManagementObject queryObj in searcher.Get())
			{
				if(!queryObj["Name"].ToString().Equals("C:") && queryObj["DriveType"].ToString() == "3")
				{
					sfile=queryObj["Name"].ToString();
					break;
				}
			}
			if(sfile==null)
			{
				sfile="C:";
			}
			return sfile;
		}

		/// <summary>
		/// Opens a file dialog filtered to executables. It returns the chosen file, or null on
		/// cancel or on an exception after showing the message.
		/// </summary>
		private string GetBackupPath()
		{
			try
			{
				OpenFileDialog aDialog=new OpenFileDialog();
				aDialog.Filter="考勤模块程序(*.exe)|*.exe|所有文件 (*.*)|*.*";
				aDialog.FilterIndex=1;
				aDialog.RestoreDirectory=true;
				aDialog.CheckPathExists=true;
				if(aDialog.ShowDialog()==DialogResult.OK)
				{
					return aDialog.FileName;
				}
				else
				{
					return null;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
		}

		/// <summary>
		/// Maps the server text to a Windows service name and makes sure that service is running.
		/// For "HOST\INST,1433", i1 is 4 and i2 is 9, so Substring(5, 4) gives "INST" and the
		/// service name "MSSQL$INST". Text without a backslash maps to "MSSQLSERVER". It returns
		/// true only when the service ends in the Running state.
		/// </summary>
		private bool StartupService(string strServer)
		{
            if (strServer != null)
            {
                try
                {
                    int i1 = strServer.IndexOf("\\");
                    int i2 = strServer.IndexOf(",");
                    ServiceController[] services = ServiceController.GetServices();
                    ServiceController serviceInstance = null;
                    if (i1 > -1)
                    {
                        if (i2 < 0)
                        {
                            strServer = strServer.Substring(i1 + 1);
                            strServer = "MSSQL$" + strServer;
                        }
                        else
                        {
                            strServer = strServer.Substring(i1 + 1, i2 - i1 - 1);
                            strServer = "MSSQL$" + strServer;
                        }
                    }
                    else
                    {
                        strServer = "MSSQLSERVER";
                    }
                    bool isIns = false;
                    foreach (ServiceController service in services)
                    {
                        // Service names are compared case-insensitively because both sides are
                        // uppercased.
                        if (service.ServiceName.ToUpper() == strServer.ToUpper())
                        {
                            isIns = true;
                            serviceInstance = service;
                            break;
                        }
                    }
                    if (!isIns)
                    {
                        MessageBox.Show("请确认本机已经安装SQL Server数据库服务系统，如果没有，请安装《明远人力资源管理系统》光盘中的MSDE！");
                        return false;
                    }
                    else
                    {
                        if (serviceInstance.Status == ServiceControllerStatus.Stopped)
                        {
                            serviceInstance.Start();
                            // If the service does not reach Running within 20 seconds,
                            // WaitForStatus throws a timeout exception. The catch shows it, and
                            // the generic failure message follows.
                            serviceInstance.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 20));
                        }
                        if (serviceInstance.Status == ServiceControllerStatus.Running)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
			// Reached on null input, on an exception, or when the service exists but is in some
			// state other than Running. The not-installed case has already returned with its own
			// message.
			MessageBox.Show("开启数据库服务器失败，请确认","提示");
			return false;
		}

		/// <summary>
		/// Change the sql agent service to run automatically
		/// </summary>
		private void SetServiceStartModeAuto(string strService)
		{
			// A missing service key leaves the setting untouched. Otherwise the Start value is set
			// to 2, which marks the service as automatic in the Services registry key.
			RegistryKey objService = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\"+strService, true); 
			if(objService!=null)
			{
				string startModel=Convert.ToString(objService.GetValue("Start")); 
				if(startModel!="2")
					objService.SetValue("Start",2);
			}
		}

		/// <summary>
		/// Uses the same name mapping as StartupService, but with "SQLAgent$" plus the instance, or
		/// "SQLSERVERAGENT" for the default instance. It waits up to 15 seconds and switches the
		/// agent to automatic start only after it is confirmed running. An unknown service name
		/// makes Status throw; that exception is shown and the method returns false.
		/// </summary>
		private bool StartAgentService(string strServer)
		{
			if(strServer!=null)
			{
				try
				{
					int i1=strServer.IndexOf("\\");
					int i2=strServer.IndexOf(",");
					if(i1>-1)
					{
						if(i2<0)
						{
							strServer=strServer.Substring(i1+1);
							strServer="SQLAgent$"+strServer;
						}
						else
						{
							strServer=strServer.Substring(i1+1,i2-i1-1);
							strServer="SQLAgent$"+strServer;
						}
					}
					else
					{
						strServer="SQLSERVERAGENT";
					}
					ServiceController _svcInstance = new ServiceController(strServer);
					if(_svcInstance.Status==ServiceControllerStatus.Stopped)
					{
						_svcInstance.Start();
						_svcInstance.WaitForStatus(ServiceControllerStatus.Running,new TimeSpan(0,0,15));
					}
					if(_svcInstance.Status==ServiceControllerStatus.Running)
					{
						SetServiceStartModeAuto(strServer);
						return true;
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			return false;
		}

		#endregion

		/// <summary>
		/// Shows errors raised by AttDataBI, using the operation info as the caption.
		/// </summary>
		private void OnBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo);
		}

		/// <summary>
		/// Asks for an IP address, connects over TCP to port 8888, and reads a single Receive of at
		/// most 500 bytes. The bytes are decoded with the system default code page. Unless the
		/// reply contains the error marker text, it is parsed as a connection string and fills the
		/// main server fields. Longer replies are cut at 500 bytes, and an invalid IP raises a
		/// FormatException that is shown.
		/// </summary>
		private void FindServer()
		{
			try
			{
				IPForm frm=new IPForm();
				if(frm.ShowDialog()==DialogResult.OK)
				{
					string strIp=frm.IPAddress;
					string port="8888";
					System.Net.IPAddress ni = System.Net.IPAddress.Parse(strIp);
					int Port = Convert.ToInt32(port);
					System.Net.IPEndPoint ip=new System.Net.IPEndPoint(ni,Port);
					byte[] sendData=new byte[500];
					System.Net.Sockets.Socket sc = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
					sc.Connect(ip);
					int received=sc.Receive(sendData);
					string con=System.Text.Encoding.Default.GetString(sendData,0,received);
					sc.Shutdown(System.Net.Sockets.SocketShutdown.Both);
					sc.Close();
					if(con!=null&& con.IndexOf("错误")<0)
					{
						DBConnection _db=new DBConnection(con);
						txtservername.Text=_db.DBServer;
						txtdataName.Text=_db.DBName;
						txtUseName.Text=_db.DBUser;
						txtPassWord.Text=_db.DBPwd;
					}
					else
					{
						MessageBox.Show(con);
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Process.Start with a web address hands it to the shell, which opens the default browser.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            System.Diagnostics.Process.Start("http://support.example/bbs/forumdisplay.php?fid=4");
		}

		/// <summary>
		/// Reads the saved connection string from GlobalParams. A SQL Server entry fills the server
		/// fields, and a trusted login ticks the checkbox, whose handler disables the user and
		/// password boxes. Any other type is treated as a web service address and shown as-is. With
		/// nothing saved, the user can create the database (which may restart the program) or fetch
		/// settings through FindServer.
		/// </summary>
		private void GetSqlDataBaseInfo()
		{
			try
			{
                string connInfo = GlobalParams.dbConnectionString;
				if(connInfo!=null&&connInfo.Length!=0)
				{
					DBConnection _db=new DBConnection(connInfo);
					if(_db.DBType==DBAccessFactory.MSSQLServer)
					{
						// A SQL Server entry with an empty server name leaves the designer
						// defaults in place.
						if(_db.DBServer!=null &&_db.DBServer.Length>0)
						{
							txtservername.Text=_db.DBServer;
							txtdataName.Text=_db.DBName;
							txtUseName.Text=_db.DBUser;
							if(_db.Trusted)
							{
								chbTrusted.Checked = true;
							}
							else
							{
								txtPassWord.Text=_db.DBPwd; 
								tabtype.SelectedTab=tabSqlServer;
							}
						}
					}
					else
					{
						chbWebService.Checked=true;
						txtWebAddress.Text=connInfo;
						tabtype.SelectedTab=this.tpWebAddress;
					}
					// Assigning Text on the drop-down list selects the matching item. The
					// attendance fields are loaded only when the selection ends on an entry other
					// than the first.
					cmbAtt.Text=ConnectInfo.GetAttType();
					if(cmbAtt.SelectedIndex>0)
					{
						_db=new DBConnection(ConnectInfo.GetERConnectInfo());
						txtERServer.Text=_db.DBServer;
						txtERDB.Text=_db.DBName;
						txtERUser.Text=_db.DBUser;
						txtERPwd.Text=_db.DBPwd;
					}
				}
				else   //没有找到数据库连接串
				{
					if(MessageBox.Show("数据库配置尚未初始化，是否需要创建数据库！","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Information)==DialogResult.Yes)
					{
						btnCreateDB_Click(null,null);
					}
					else
					{
						FindServer();
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Disables the user and password boxes when trusted mode is on. Their contents are kept:
		/// InstallDB ignores them in that mode, and btnlok passes them along with the Trusted flag.
		/// </summary>
		private void chbTrusted_CheckedChanged(object sender, EventArgs e)
		{
			this.txtUseName.Enabled = !this.chbTrusted.Checked;
			this.txtPassWord.Enabled = !this.chbTrusted.Checked;
		}
	}
}
