/*
 * Lets the user back up and restore local SQL Server databases, and set up scheduled weekly and
 * daily backup jobs. On load it fills both database lists and the saved paths, weekday and version
 * through the system-parameter business object, or disables both groups for other database types.
 * Backup and restore show a topmost progress form while the DBOperation calls run. Saving settings
 * checks the week and day paths, registers both backup jobs, stores the values back under the same
 * parameter names, and tries to start the agent service for the connection's server. Callers get
 * the form through the static DbLoginForm property, which reuses a live instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Management;
using System.ServiceProcess;
using Microsoft.Win32;

namespace HumanResource
{
	/// <summary>
	/// frmDBLogin 的摘要说明。
	/// </summary>
	public class DBLoginFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Cached instance behind DbLoginForm; replaced whenever it is null or has been disposed.
		/// </summary>
		private static DBLoginFrm dbloginform;

		//数据备份
		private System.Windows.Forms.ComboBox cmbBackup;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Button btnBackup;
		//数据恢复
		private System.Windows.Forms.ComboBox cmbRestore;
		internal System.Windows.Forms.Button btnRestore;
		private System.Windows.Forms.RadioButton rdoExist;
		private System.Windows.Forms.RadioButton rdoNew;
		internal System.Windows.Forms.TextBox txtDBname;
		//共用
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboWeek;
		internal System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.Button btnPath;
		private System.Windows.Forms.Button btnWeekPath;
		private System.Windows.Forms.TextBox txtWeekPath;
		private System.Windows.Forms.Button btnDayPath;
		private System.Windows.Forms.TextBox txtDayPath;
		private System.Windows.Forms.GroupBox groupBox1;
		internal System.Windows.Forms.Button btnDBQuery;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Reads and writes the stored settings; its errors arrive through FireBusinessError rather
		/// than exceptions caught here.
		/// </summary>
		private etier.business.bi.SystemParamBI systemBI = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
		/// <summary>
		/// Weekday text saved under "备份日期"; Load writes it back into cboWeek.Text.
		/// </summary>
		private string weekdate=string.Empty;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtDBVersion;
		private System.Windows.Forms.GroupBox gbBackup;
		private System.Windows.Forms.GroupBox gbRecover;
		public DBLoginFrm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Hooks the static AfterRestored event of DBOperation to this form's handler.
			etier.db.DBOperation.AfterRestored += new EventHandler(this.DBOperation_AfterRestored);
			
			#region 业务层错误处理函数注册
			// Reports business-layer failures from systemBI as error message boxes.
			this.systemBI.FireBusinessError+=new etier.business.BusinessErrorEventHandler(systemBI_FireBusinessError);
			#endregion
			
		}

		/// <summary>
		/// 清理所有正在使用的资源。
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DBLoginFrm));
			this.gbBackup = new System.Windows.Forms.GroupBox();
			this.txtDBVersion = new System.Windows.Forms.TextBox();
			this.btnDayPath = new System.Windows.Forms.Button();
			this.txtDayPath = new System.Windows.Forms.TextBox();
			this.btnWeekPath = new System.Windows.Forms.Button();
			this.txtWeekPath = new System.Windows.Forms.TextBox();
			this.btnPath = new System.Windows.Forms.Button();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.btnBackup = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbBackup = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cboWeek = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtDBname = new System.Windows.Forms.TextBox();
			this.btnRestore = new System.Windows.Forms.Button();
			this.rdoNew = new System.Windows.Forms.RadioButton();
			this.rdoExist = new System.Windows.Forms.RadioButton();
			this.cmbRestore = new System.Windows.Forms.ComboBox();
			this.gbRecover = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnDBQuery = new System.Windows.Forms.Button();
			this.gbBackup.SuspendLayout();
			this.gbRecover.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbBackup
			// 
			this.gbBackup.Controls.Add(this.txtDBVersion);
			this.gbBackup.Controls.Add(this.btnDayPath);
			this.gbBackup.Controls.Add(this.txtDayPath);
			this.gbBackup.Controls.Add(this.btnWeekPath);
			this.gbBackup.Controls.Add(this.txtWeekPath);
			this.gbBackup.Controls.Add(this.btnPath);
			this.gbBackup.Controls.Add(this.txtPath);
			this.gbBackup.Controls.Add(this.label7);
			this.gbBackup.Controls.Add(this.btnBackup);
			this.gbBackup.Controls.Add(this.label2);
			this.gbBackup.Controls.Add(this.cmbBackup);
			this.gbBackup.Controls.Add(this.label3);
			this.gbBackup.Controls.Add(this.label1);
			this.gbBackup.Controls.Add(this.cboWeek);
			this.gbBackup.Controls.Add(this.btnOK);
			this.gbBackup.Controls.Add(this.label4);
			this.gbBackup.Location = new System.Drawing.Point(10, 8);
			this.gbBackup.Name = "gbBackup";
			this.gbBackup.Size = new System.Drawing.Size(430, 264);
			this.gbBackup.TabIndex = 3;
			this.gbBackup.TabStop = false;
			this.gbBackup.Text = "数据备份";
			// 
			// txtDBVersion
			// 
			this.txtDBVersion.Location = new System.Drawing.Point(168, 232);
			this.txtDBVersion.Name = "txtDBVersion";
			this.txtDBVersion.ReadOnly = true;
			this.txtDBVersion.Size = new System.Drawing.Size(152, 21);
			this.txtDBVersion.TabIndex = 56;
			this.txtDBVersion.Text = "";
			this.txtDBVersion.DoubleClick += new System.EventHandler(this.txtDBVersion_DoubleClick);
			// 
			// btnDayPath
			// 
			this.btnDayPath.Location = new System.Drawing.Point(336, 200);
			this.btnDayPath.Name = "btnDayPath";
			this.btnDayPath.Size = new System.Drawing.Size(80, 23);
			this.btnDayPath.TabIndex = 55;
			this.btnDayPath.Text = "日备份路径";
			this.btnDayPath.Click += new System.EventHandler(this.btnDayPath_Click);
			// 
			// txtDayPath
			// 
			this.txtDayPath.Location = new System.Drawing.Point(24, 200);
			this.txtDayPath.Name = "txtDayPath";
			this.txtDayPath.ReadOnly = true;
			this.txtDayPath.Size = new System.Drawing.Size(312, 21);
			this.txtDayPath.TabIndex = 54;
			this.txtDayPath.Text = "";
			// 
			// btnWeekPath
			// 
			this.btnWeekPath.Location = new System.Drawing.Point(336, 168);
			this.btnWeekPath.Name = "btnWeekPath";
			this.btnWeekPath.Size = new System.Drawing.Size(80, 23);
			this.btnWeekPath.TabIndex = 51;
			this.btnWeekPath.Text = "周备份路径";
			this.btnWeekPath.Click += new System.EventHandler(this.btnWeekPath_Click);
			// 
			// txtWeekPath
			// 
			this.txtWeekPath.Location = new System.Drawing.Point(24, 168);
			this.txtWeekPath.Name = "txtWeekPath";
			this.txtWeekPath.ReadOnly = true;
			this.txtWeekPath.Size = new System.Drawing.Size(312, 21);
			this.txtWeekPath.TabIndex = 50;
			this.txtWeekPath.Text = "";
			// 
			// btnPath
			// 
			this.btnPath.Location = new System.Drawing.Point(336, 64);
			this.btnPath.Name = "btnPath";
			this.btnPath.Size = new System.Drawing.Size(80, 23);
			this.btnPath.TabIndex = 49;
			this.btnPath.Text = "备份路径...";
			this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(24, 64);
			this.txtPath.Name = "txtPath";
			this.txtPath.ReadOnly = true;
			this.txtPath.Size = new System.Drawing.Size(312, 21);
			this.txtPath.TabIndex = 48;
			this.txtPath.Text = "";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.SystemColors.ControlText;
			this.label7.Location = new System.Drawing.Point(32, 128);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(370, 1);
			this.label7.TabIndex = 47;
			// 
			// btnBackup
			// 
			this.btnBackup.Location = new System.Drawing.Point(336, 96);
			this.btnBackup.Name = "btnBackup";
			this.btnBackup.Size = new System.Drawing.Size(80, 23);
			this.btnBackup.TabIndex = 33;
			this.btnBackup.Text = "备份(&B)";
			this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(21, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(140, 17);
			this.label2.TabIndex = 32;
			this.label2.Text = "请选择要备份的数据库：";
			// 
			// cmbBackup
			// 
			this.cmbBackup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBackup.Location = new System.Drawing.Point(168, 32);
			this.cmbBackup.Name = "cmbBackup";
			this.cmbBackup.Size = new System.Drawing.Size(248, 20);
			this.cmbBackup.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label3.Location = new System.Drawing.Point(27, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(215, 17);
			this.label3.TabIndex = 41;
			this.label3.Text = "提示:只能备份/恢复本地数据库的数据";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(21, 144);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(116, 17);
			this.label1.TabIndex = 44;
			this.label1.Text = "周自动备份的日期：";
			// 
			// cboWeek
			// 
			this.cboWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboWeek.Items.AddRange(new object[] {
            "星期一",
            "星期二",
            "星期三",
            "星期四",
            "星期五",
            "星期六",
            "星期日"});
			this.cboWeek.Location = new System.Drawing.Point(168, 144);
			this.cboWeek.Name = "cboWeek";
			this.cboWeek.Size = new System.Drawing.Size(248, 20);
			this.cboWeek.TabIndex = 45;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(336, 232);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 46;
			this.btnOK.Text = "保存设置(&S)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 232);
			this.label4.Name = "label4";
			this.label4.TabIndex = 41;
			this.label4.Text = "数据库版本：";
			// 
			// txtDBname
			// 
			this.txtDBname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDBname.Location = new System.Drawing.Point(192, 56);
			this.txtDBname.Name = "txtDBname";
			this.txtDBname.ReadOnly = true;
			this.txtDBname.Size = new System.Drawing.Size(224, 21);
			this.txtDBname.TabIndex = 40;
			this.txtDBname.Text = "";
			// 
			// btnRestore
			// 
			this.btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Bottom)));
			this.btnRestore.Location = new System.Drawing.Point(336, 88);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(80, 23);
			this.btnRestore.TabIndex = 39;
			this.btnRestore.Text = "恢复(&R)";
			this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
			// 
			// rdoNew
			// 
			this.rdoNew.Location = new System.Drawing.Point(24, 56);
			this.rdoNew.Name = "rdoNew";
			this.rdoNew.Size = new System.Drawing.Size(112, 24);
			this.rdoNew.TabIndex = 38;
			this.rdoNew.Text = "新数据库";
			this.rdoNew.CheckedChanged += new System.EventHandler(this.rdoNew_CheckedChanged);
			// 
			// rdoExist
			// 
			this.rdoExist.Checked = true;
			this.rdoExist.Location = new System.Drawing.Point(24, 24);
			this.rdoExist.Name = "rdoExist";
			this.rdoExist.Size = new System.Drawing.Size(128, 24);
			this.rdoExist.TabIndex = 37;
			this.rdoExist.TabStop = true;
			this.rdoExist.Text = "选择恢复数据库：";
			this.rdoExist.CheckedChanged += new System.EventHandler(this.rdoExist_CheckedChanged);
			// 
			// cmbRestore
			// 
			this.cmbRestore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRestore.Location = new System.Drawing.Point(192, 24);
			this.cmbRestore.Name = "cmbRestore";
			this.cmbRestore.Size = new System.Drawing.Size(224, 20);
			this.cmbRestore.TabIndex = 35;
			// 
			// gbRecover
			// 
			this.gbRecover.Controls.Add(this.txtDBname);
			this.gbRecover.Controls.Add(this.btnRestore);
			this.gbRecover.Controls.Add(this.rdoNew);
			this.gbRecover.Controls.Add(this.cmbRestore);
			this.gbRecover.Controls.Add(this.rdoExist);
			this.gbRecover.Location = new System.Drawing.Point(8, 280);
			this.gbRecover.Name = "gbRecover";
			this.gbRecover.Size = new System.Drawing.Size(432, 120);
			this.gbRecover.TabIndex = 42;
			this.gbRecover.TabStop = false;
			this.gbRecover.Text = "数据恢复";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnDBQuery);
			this.groupBox1.Location = new System.Drawing.Point(8, 408);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(432, 64);
			this.groupBox1.TabIndex = 43;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "执行SQL语句";
			// 
			// btnDBQuery
			// 
			this.btnDBQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Bottom)));
			this.btnDBQuery.Location = new System.Drawing.Point(336, 24);
			this.btnDBQuery.Name = "btnDBQuery";
			this.btnDBQuery.Size = new System.Drawing.Size(80, 23);
			this.btnDBQuery.TabIndex = 40;
			this.btnDBQuery.Text = "查询分析";
			this.btnDBQuery.Click += new System.EventHandler(this.btnDBQuery_Click);
			// 
			// DBLoginFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(450, 479);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gbRecover);
			this.Controls.Add(this.gbBackup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "DBLoginFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "数据库备份/恢复";
			this.Load += new System.EventHandler(this.DBLoginFrm_Load);
			this.gbBackup.ResumeLayout(false);
			this.gbRecover.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		///返回窗体实例
		/// </summary>
		public static DBLoginFrm DbLoginForm
		{
			// Creates a new form only when none exists or the old one was closed and disposed, so
			// repeated calls bring back the same window. It restores a minimized window and
			// activates it before returning.
			get
			{
				if(dbloginform==null || dbloginform.IsDisposed)
				{
					dbloginform = new DBLoginFrm();
				}
				if(dbloginform.WindowState==FormWindowState.Minimized)
				{
					dbloginform.WindowState=FormWindowState.Normal;
				}
				dbloginform.Activate();
				return dbloginform;
			}
		}

		/// <summary>
		/// Backs up the database named in cmbBackup to the file in txtPath. The name check runs
		/// first, then the path check, so an empty path only shows a message.
		/// </summary>
		private void btnBackup_Click(object sender, System.EventArgs e)
		{			
			//数据备份
			if(cmbBackup.Text.Length==0)
			{
				MessageBox.Show("请选择要备份的数据库!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				cmbBackup.Focus();
				return;
			}
			string strBackupPath = txtPath.Text;
		       ShowStateForm statForm = new ShowStateForm();
		       // Trim() means a path made only of spaces counts as missing.
		       if(strBackupPath.Trim()!="")
		       {
		            statForm.ShowMessage="数据正在备份中，请稍候...";
		            // The form is shown and DoEvents pumps messages before the call, so the
		            // message is painted before BuckupDB blocks the UI thread.
		            statForm.Show();
		            statForm.TopMost = true;
		               Application.DoEvents();

		               // backedUp stays false if BuckupDB throws, so a failed backup never asks to
		               // save settings.
		               bool backedUp = false;
		               try
		               {
		                           backedUp = etier.db.DBOperation.BuckupDB(strBackupPath,cmbBackup.Text);
		                  }
		               catch(Exception ex)
		                  {
		                          MessageBox.Show(ex.Message);
		                  }
		               Application.DoEvents();
		               statForm.Close();
		              // After a successful backup, answering Yes runs the same code as the Save
		              // Settings button, including its path prompts and job registration.
		              if(backedUp && DialogResult.Yes==MessageBox.Show("备份成功，是否保存设置？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Information))
		              {
		                   btnOK_Click(null,null);
		              }
		       }
			else
			{
				MessageBox.Show("请先选择备份路径！");
			}
		}

		/// <summary>
		/// ValidateRestore runs before the file dialog, so the user is not asked for a file while
		/// the target name is still missing.
		/// </summary>
		private void btnRestore_Click(object sender, System.EventArgs e)
		{
			
			//数据恢复
			if(!ValidateRestore())
			{
				return;
			}
			
			// Null means the user cancelled the dialog or it failed; in both cases nothing is
			// restored.
			string strRestorePath = GetRestorePath();
			if(strRestorePath!=null)
			{
				ShowStateForm statForm = new ShowStateForm();
				statForm.ShowMessage="数据正在恢复中，请稍候...";
				statForm.Show();
				statForm.TopMost = true;
				Application.DoEvents();

				bool restored = false;
				// Existing mode passes false with the name chosen in cmbRestore. New mode passes
				// true with the typed name.
				if(rdoExist.Checked)
				{
					restored = etier.db.DBOperation.RestoreDB(strRestorePath,false,cmbRestore.Text);
				}
				else
				{
					restored = etier.db.DBOperation.RestoreDB(strRestorePath,true,txtDBname.Text);
				}
				Application.DoEvents();
				statForm.Close();

				if(restored)
				{
					MessageBox.Show("恢复成功！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
		}
		/// <summary>
		/// Makes txtDBname editable only while "new database" is checked, and clears and focuses it
		/// when that mode is chosen. The two radio buttons share gbRecover, so checking one
		/// unchecks the other.
		/// </summary>
		private void rdoNew_CheckedChanged(object sender, System.EventArgs e)
		{
			//恢复类型
			txtDBname.ReadOnly       = !this.rdoNew.Checked;
			if(rdoNew.Checked)
			{
				txtDBname.Text           = "";
				txtDBname.Focus();
			}
		}
		/// <summary>
		/// The existing-database list is usable only in existing mode.
		/// </summary>
		private void rdoExist_CheckedChanged(object sender, System.EventArgs e)
		{
			cmbRestore.Enabled = rdoExist.Checked;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Asks for a backup file to restore from and returns its full path, or null on cancel or
		/// error. CheckFileExists makes the dialog refuse names of files that do not exist.
		/// </summary>
		private string GetRestorePath()
		{
			try
			{
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Title            = "恢复";
				dialog.Filter           = "备份文件(*.bak)|*.bak|所有文件 (*.*)|*.*";
				dialog.FilterIndex      = 1;
				dialog.RestoreDirectory = true;
				dialog.Multiselect      = false;
				dialog.RestoreDirectory = true;
				dialog.CheckFileExists	= true;
				dialog.CheckPathExists	= true;
				if (dialog.ShowDialog()==DialogResult.OK)
				{
					return dialog.FileName;
				}
				return null;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return null;
			}
		}
		/// <summary>
		/// Returns false and focuses the empty field when the active mode lacks a name. In new mode
		/// a name of only spaces counts as empty.
		/// </summary>
		private bool ValidateRestore()
		{
			if(rdoExist.Checked)
			{
				if(cmbRestore.Text.Length == 0)
				{
					MessageBox.Show("请选择要恢复的数据库!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					cmbRestore.Focus();
					return false;
				}
			}
			if(rdoNew.Checked)
			{
				if(txtDBname.Text.Trim().Length == 0)
				{   
					MessageBox.Show("请输入要恢复的数据库!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtDBname.Focus();
					return false;
				}
			} 
            return true;
		}
		/// <summary>
		/// Shared by the three path buttons. It returns the chosen save path, or null on cancel or
		/// error.
		/// </summary>
		private string GetBackupPath()
		{
			//备份到...
			try
			{
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Title            = "备份到...";
				dialog.Filter           = "备份文件(*.bak)|*.bak|所有文件 (*.*)|*.*";
				dialog.FilterIndex      = 1;
				dialog.RestoreDirectory = true;
				dialog.CheckPathExists	= true;
				// The suggested file name is the database name followed by today's date as
				// yyyy-MM-dd and ".bak", with no separator before the date.
				dialog.FileName			= cmbBackup.Text	+ System.DateTime.Now.ToString("yyyy-MM-dd")+ ".bak";
				if (dialog.ShowDialog()==DialogResult.OK)
					return dialog.FileName;
				else
					return null;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return null;
			}
		}
		
		/// <summary>
		/// Derives a service name from the server string, starts the service if it is stopped, and
		/// sets it to automatic start once it runs. It returns true only when the service ends up
		/// running; errors are shown and give false.
		/// </summary>
		private bool StartAgentService(string strServer)
		{			

			if(strServer != null)
			{
				try
				{
					// A backslash marks a named instance. A comma after it starts a port, which is
					// cut off.
					int pos1 = strServer.IndexOf(@"\");
					int pos2 = strServer.IndexOf(",");
					if(pos1 > -1)
					{
						if(pos2 < 0)
						{
							strServer = strServer.Substring(pos1 + 1);
							strServer = "SQLAgent$" + strServer;
						}
						else
						{
							strServer = strServer.Substring(pos1 + 1);
							// Example "HOST\INST,1433": pos1=4, pos2=9; after the first cut the
							// text is "INST,1433", and the length 9-(4+1)=4 gives "INST", so the
							// service is "SQLAgent$INST".
							strServer = strServer.Substring(0, pos2 - (pos1 + 1));
							strServer = "SQLAgent$" + strServer;
						}
						
					}
					else
					{
						// Without a backslash the default instance's service name is used,
						// whatever comes after a comma.
						strServer = "SQLSERVERAGENT";
					}

					ServiceController svcCtrllr = new ServiceController(strServer);
                    				
					if(svcCtrllr.Status == ServiceControllerStatus.Stopped)
					{
						svcCtrllr.Start();
						// Waits at most 15 seconds. A timeout throws and ends up in the catch,
						// which shows the message.
						svcCtrllr.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 15));
					}

					// The status is checked again, because a service that was already running
					// skips the start branch above.
					if(svcCtrllr.Status == ServiceControllerStatus.Running)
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

		/// <summary>
		/// Writes Start=2 in the service's registry key, the Windows value for automatic start. It
		/// writes only when the current value differs and does nothing if the key is missing.
		/// </summary>
		private void SetServiceStartModeAuto(string strService)
		{
			RegistryKey servKey = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\" + strService, true);
			if(servKey != null)
			{
				string strStart = Convert.ToString(servKey.GetValue("Start"));
				if(strStart != "2")
				{
					servKey.SetValue("Start", 2);
				}
			}
		}

		/// <summary>
		/// Everything below the type check runs only for SQL Server. Any exception is shown as an
		/// error and leaves the rest of the form unfilled.
		/// </summary>
		private void DBLoginFrm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Backup and restore are enabled only for SQL Server. Otherwise both groups stay
				// disabled and nothing is loaded.
				if(humanresource.business.ABusinessParams.BusinessParams.DBType!=etier.db.DBAccessFactory.MSSQLServer)
				{
					this.gbBackup.Enabled = false;
					this.gbRecover.Enabled = false;
				}
				else
				{
					etier.db.DBOperation.ConnectionString = humanresource.business.ABusinessParams.BusinessParams.ConnectionString;
					etier.db.DBConnection dbconnection  =new etier.db.DBConnection(humanresource.business.ABusinessParams.BusinessParams.ConnectionString);
					// Both lists are filled only when the connection is open. The connection's
					// database name is preselected when it has one, otherwise "humanresource".
					if(etier.db.DBOperation.IsOpen())
					{
						string[] mydbName = etier.db.DBOperation.GetDatabaseName();
						cmbBackup.Items.Clear();
						cmbBackup.Items.AddRange(mydbName);
						if(dbconnection.DBName!=null && dbconnection.DBName.Length>0)
						{
							cmbBackup.Text=dbconnection.DBName;
						}
						else
						{
							cmbBackup.Text="humanresource";
						}
						cmbRestore.Items.Clear();
						cmbRestore.Items.AddRange(mydbName);

						if(dbconnection.DBName!=null && dbconnection.DBName.Length>0)
						{
							cmbRestore.Text=dbconnection.DBName;
						}
						else
						{
							cmbRestore.Text="humanresource";
						}
					}
					// The parameter names read here must match the ones btnOK_Click writes, or
					// saved settings will not reload.
					this.weekdate = systemBI.QueryValueByName("备份日期");
					this.txtPath.Text = systemBI.QueryValueByName("备份路径");
					this.txtWeekPath.Text = systemBI.QueryValueByName("周备份路径");
					this.txtDayPath.Text = systemBI.QueryValueByName("日备份路径");
					this.txtDBVersion.Text = systemBI.QueryValueByName("dbversion");
					// With no saved weekday, Monday (index 0) is selected.
					if(weekdate!=null && weekdate.Length>0)
					{
						cboWeek.Text = weekdate;
					}
					else
					{
						cboWeek.SelectedIndex=0;
					}
				}	
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			
		}

		private void DBOperation_AfterRestored(object sender, EventArgs e)
		{
			
		}

		#region 业务层错误处理
		/// <summary>
		/// Shows the business layer's message, with the operation description as the caption.
		/// </summary>
		private void systemBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Error);

		}
		#endregion

		/// <summary>
		/// Either path, if empty, is asked for through its dialog right away. Cancelling leaves it
		/// empty and returns before anything is registered or saved.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            try
            {
                // If the user cancels the path dialog, the path stays empty and nothing is saved.
                if (this.txtWeekPath.Text.Length == 0)
                {
                    MessageBox.Show("周备份路径不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.btnWeekPath_Click(null, null);
                    if (this.txtWeekPath.Text.Length == 0) return;
                }
                if (this.txtDayPath.Text.Length == 0)
                {
                    MessageBox.Show("日备份路径不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.btnDayPath_Click(null, null);
                    if (this.txtDayPath.Text.Length == 0) return;
                }
                // Items are listed Monday first, but DayOfWeek starts at Sunday=0, so the index is
                // mapped rather than cast. Index 6 ("星期日") becomes Sunday, and no selection (-1)
                // keeps Monday.
                DayOfWeek week = DayOfWeek.Monday;
                switch (this.cboWeek.SelectedIndex)
                {
                    case 0:
                        week = DayOfWeek.Monday;
                        break;
                    case 1:
                        week = DayOfWeek.Tuesday;
                        break;
                    case 2:
                        week = DayOfWeek.Wednesday;
                        break;
                    case 3:
                        week = DayOfWeek.Thursday;
                        break;
                    case 4:
                        week = DayOfWeek.Friday;
                        break;
                    case 5:
                        week = DayOfWeek.Saturday;
                        break;
                    case 6:
                        week = DayOfWeek.Sunday;
                        break;
                }
                // Used only for its DBServer value, which is passed to StartAgentService after
                // saving.
                etier.db.DBConnection myconn = new etier.db.DBConnection(humanresource.business.ABusinessParams.BusinessParams.ConnectionString);

                //备份数据库
                etier.db.DBOperation.AddWeekBackupJob(cmbBackup.Text + "周备份", cmbBackup.Text, this.txtWeekPath.Text, week);
                etier.db.DBOperation.AddDayBackupJob(cmbBackup.Text + "日备份", cmbBackup.Text, this.txtDayPath.Text);

                // Jobs are registered before these values are stored, so a failed registration
                // throws past the saves and the stored settings stay unchanged.
                this.systemBI.UpdateValue("备份日期", cboWeek.Text);
                this.systemBI.UpdateValue("备份路径", txtPath.Text);
                this.systemBI.UpdateValue("周备份路径", txtWeekPath.Text);
                this.systemBI.UpdateValue("日备份路径", txtDayPath.Text);
                // The version is written only after a double-click has unlocked the box.
                if(!this.txtDBVersion.ReadOnly)
                {
                    this.systemBI.UpdateValue("dbversion",txtDBVersion.Text);
                }
                // The result is ignored, so "保存成功" is shown even if the service could not be
                // started.
                StartAgentService(myconn.DBServer);
                MessageBox.Show("保存成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);

            }
            
		}

		/// <summary>
		/// A cancelled dialog leaves the current path unchanged; the week and day buttons behave
		/// the same way.
		/// </summary>
		private void btnPath_Click(object sender, System.EventArgs e)
		{
			string strBackupPath = GetBackupPath();
			if(strBackupPath!=null && strBackupPath.Length>0)
			{
				this.txtPath.Text = strBackupPath;				
			}
		}

		private void btnWeekPath_Click(object sender, System.EventArgs e)
		{
			string strBackupPath = GetBackupPath();
			if(strBackupPath!=null && strBackupPath.Length>0)
			{
				this.txtWeekPath.Text = strBackupPath;				
			}
		}

		private void btnDayPath_Click(object sender, System.EventArgs e)
		{
			string strBackupPath = GetBackupPath();
			if(strBackupPath!=null && strBackupPath.Length>0)
			{
				this.txtDayPath.Text = strBackupPath;				
			}
		}

		/// <summary>
		/// Opens the SQL query form modally.
		/// </summary>
		private void btnDBQuery_Click(object sender, System.EventArgs e)
		{
			HumanResource.common.DBQueryForm dbQueryFrm = new HumanResource.common.DBQueryForm();
			dbQueryFrm.ShowDialog(); 
		}

		/// <summary>
		/// Double-click is the only way to make the version box editable; Save Settings stores it
		/// only in that state.
		/// </summary>
		private void txtDBVersion_DoubleClick(object sender, System.EventArgs e)
		{
			this.txtDBVersion.ReadOnly = false;
		}

	}

}
