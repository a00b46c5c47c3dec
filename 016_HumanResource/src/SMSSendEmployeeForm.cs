/*
 * Sends text messages through an SMS gateway to checked employees and to typed-in numbers, and
 * logs each attempt. On load it reads the gateway credentials and a message template from system
 * parameters. If a filter condition was set beforehand, it lists the matching employees, all
 * checked. The send handler connects once and sends to each checked employee, replacing {caption}
 * placeholders with that row's values. It then sends the unchanged template to each
 * comma-separated manual number, writing one log record per attempt through a single shared log
 * object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using humanresource.business;

namespace HumanResource
{
	public class SMSSendEmployeeForm : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.MenuItem miSelectAll;
		private System.Windows.Forms.MenuItem miClearSelect;
		private System.Windows.Forms.CheckedListBox clbEmployee;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.ContextMenu cmSelectAllEmployees;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtPwd;
		private System.Windows.Forms.TextBox txtAccount;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnSaveConfig;
		private System.Windows.Forms.TextBox txtContent;
		private System.Windows.Forms.TextBox txtMobile;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox gbSMSContent;
		private System.Windows.Forms.Label label1;

		private System.ComponentModel.Container components = null;
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		private etier.business.bi.SystemParamBI _parambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
		private etier.mobile.ISmsProvider _smsprovider = new etier.mobile.ydWebServicesSmsProvider();
		/// <summary>
		/// Stays null unless Condition is set; with null the employee list starts empty.
		/// </summary>
		private string _condition = null;
		/// <summary>
		/// One instance is reused for every log record, so its fields are overwritten before each
		/// Insert.
		/// </summary>
		private humanresource.business.bi.SmslogBI _smslogbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateSmslogBI();

		public SMSSendEmployeeForm()
			: base()
		{
			InitializeComponent();
		}

		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSend = new System.Windows.Forms.Button();
			this.clbEmployee = new System.Windows.Forms.CheckedListBox();
			this.cmSelectAllEmployees = new System.Windows.Forms.ContextMenu();
			this.miSelectAll = new System.Windows.Forms.MenuItem();
			this.miClearSelect = new System.Windows.Forms.MenuItem();
			this.gbSMSContent = new System.Windows.Forms.GroupBox();
			this.txtContent = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnSelectEmployee = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtPwd = new System.Windows.Forms.TextBox();
			this.txtAccount = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtMobile = new System.Windows.Forms.TextBox();
			this.btnSaveConfig = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.gbSMSContent.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			//
			// btnClose
			//
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(616, 368);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "取消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			//
			// btnSend
			//
			this.btnSend.BackColor = System.Drawing.SystemColors.Control;
			this.btnSend.Location = new System.Drawing.Point(440, 368);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(72, 23);
			this.btnSend.TabIndex = 0;
			this.btnSend.Text = "发送";
			this.btnSend.Click += new System.EventHandler(this.btnSave_Click);
			//
			// clbEmployee
			//
			this.clbEmployee.ColumnWidth = 80;
			this.clbEmployee.ContextMenu = this.cmSelectAllEmployees;
			this.clbEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbEmployee.Location = new System.Drawing.Point(3, 17);
			this.clbEmployee.MultiColumn = true;
			this.clbEmployee.Name = "clbEmployee";
			this.clbEmployee.Size = new System.Drawing.Size(202, 324);
			this.clbEmployee.TabIndex = 81;
			//
			// cmSelectAllEmployees
			//
			this.cmSelectAllEmployees.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miSelectAll,
            this.miClearSelect});
			//
			// miSelectAll
			//
			this.miSelectAll.Index = 0;
			this.miSelectAll.Text = "全选";
			this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
			//
			// miClearSelect
			//
			this.miClearSelect.Index = 1;
			this.miClearSelect.Text = "全不选";
			this.miClearSelect.Click += new System.EventHandler(this.miClearSelect_Click);
			//
			// gbSMSContent
			//
			this.gbSMSContent.Controls.Add(this.txtContent);
			this.gbSMSContent.Location = new System.Drawing.Point(240, 176);
			this.gbSMSContent.Name = "gbSMSContent";
			this.gbSMSContent.Size = new System.Drawing.Size(456, 144);
			this.gbSMSContent.TabIndex = 83;
			this.gbSMSContent.TabStop = false;
			this.gbSMSContent.Text = "短信内容";
			//
			// txtContent
			//
			this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtContent.Location = new System.Drawing.Point(3, 17);
			this.txtContent.Multiline = true;
			this.txtContent.Name = "txtContent";
			this.txtContent.Size = new System.Drawing.Size(450, 124);
			this.txtContent.TabIndex = 102;
			this.txtContent.Text = "";
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.clbEmployee);
			this.groupBox2.Location = new System.Drawing.Point(16, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(208, 344);
			this.groupBox2.TabIndex = 84;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选择的人员";
			//
			// btnSelectEmployee
			//
			this.btnSelectEmployee.Location = new System.Drawing.Point(16, 368);
			this.btnSelectEmployee.Name = "btnSelectEmployee";
			this.btnSelectEmployee.Size = new System.Drawing.Size(96, 23);
			this.btnSelectEmployee.TabIndex = 85;
			this.btnSelectEmployee.Text = "重新选择员工";
			this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
			//
			// groupBox3
			//
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.txtPwd);
			this.groupBox3.Controls.Add(this.txtAccount);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Location = new System.Drawing.Point(240, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(456, 72);
			this.groupBox3.TabIndex = 86;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "短信发送网关配置";
			//
			// label7
			//
			this.label7.Location = new System.Drawing.Point(16, 32);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 23);
			this.label7.TabIndex = 23;
			this.label7.Text = "网关用户名：";
			//
			// txtPwd
			//
			this.txtPwd.Location = new System.Drawing.Point(312, 32);
			this.txtPwd.Name = "txtPwd";
			this.txtPwd.PasswordChar = '*';
			this.txtPwd.Size = new System.Drawing.Size(128, 21);
			this.txtPwd.TabIndex = 26;
			this.txtPwd.Text = "";
			//
			// txtAccount
			//
			this.txtAccount.Location = new System.Drawing.Point(96, 32);
			this.txtAccount.Name = "txtAccount";
			this.txtAccount.Size = new System.Drawing.Size(128, 21);
			this.txtAccount.TabIndex = 24;
			this.txtAccount.Text = "";
			//
			// label8
			//
			this.label8.Location = new System.Drawing.Point(240, 32);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 23);
			this.label8.TabIndex = 25;
			this.label8.Text = "网关密码：";
			//
			// groupBox4
			//
			this.groupBox4.Controls.Add(this.txtMobile);
			this.groupBox4.Location = new System.Drawing.Point(240, 88);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(456, 80);
			this.groupBox4.TabIndex = 87;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "手动输入手机号码（多个号码以逗号,隔开）";
			//
			// txtMobile
			//
			this.txtMobile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtMobile.Location = new System.Drawing.Point(3, 17);
			this.txtMobile.Multiline = true;
			this.txtMobile.Name = "txtMobile";
			this.txtMobile.Size = new System.Drawing.Size(450, 60);
			this.txtMobile.TabIndex = 102;
			this.txtMobile.Text = "";
			//
			// btnSaveConfig
			//
			this.btnSaveConfig.BackColor = System.Drawing.SystemColors.Control;
			this.btnSaveConfig.Location = new System.Drawing.Point(528, 368);
			this.btnSaveConfig.Name = "btnSaveConfig";
			this.btnSaveConfig.Size = new System.Drawing.Size(72, 23);
			this.btnSaveConfig.TabIndex = 88;
			this.btnSaveConfig.Text = "保存配置";
			this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
			//
			// label11
			//
			this.label11.ForeColor = System.Drawing.Color.Red;
			this.label11.Location = new System.Drawing.Point(240, 328);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(496, 16);
			this.label11.TabIndex = 89;
			this.label11.Text = "备注：内容中可以引用员工数据，如引用\"员工姓名\"，使用以下格式：{员工姓名}";
			//
			// label1
			//
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(280, 352);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(392, 16);
			this.label1.TabIndex = 90;
			this.label1.Text = "内容超过70个字将会拆分成多短信发送";
			//
			// SMSSendEmployeeForm
			//
			this.AcceptButton = this.btnSend;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(714, 407);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.btnSaveConfig);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnSelectEmployee);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.gbSMSContent);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSend);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SMSSendEmployeeForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "短信发送";
			this.Load += new System.EventHandler(this.SMSSendEmployeeForm_Load);
			this.gbSMSContent.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Write-only and read only by InitControls during Load, so setting it after the form has
		/// loaded does not refresh the list.
		/// </summary>
		public string Condition
		{
			set{_condition = value;}
		}

		private void InitControls() 
		{
			// These parameter names must match the ones written by btnSaveConfig_Click, or saved
			// values will not come back on the next load.
			txtAccount.Text = _parambi.QueryValueByName("网关账号");
			txtPwd.Text = _parambi.QueryValueByName("网关密码");
			txtContent.Text = _parambi.QueryValueByName("员工短信内容");
			
			if(_condition != null)
			{
				// The send handler reads the mobile and employeename columns by name from each
				// checked row, so the query result must contain both.
				DataView dv = _employeebi.QueryAllByCondition(_condition);
				clbEmployee.DataSource = dv;
				clbEmployee.ValueMember = "mobile";
				clbEmployee.DisplayMember = "employeename";
				// Called with null arguments only to check every loaded employee.
				miSelectAll_Click(null,null);
				
			}
		}

		/// <returns></returns>
		private bool ValidateValues()
		{
			// Passes if either source has input, even when the checked employees have empty mobile
			// values; such rows are later skipped without a log record.
			if(txtMobile.Text.Trim().Length == 0 && clbEmployee.CheckedItems.Count <=0)
			{
				MessageBox.Show("请选择员工，或者输入手机号码！","提示");
				return false;
			}
			return true;
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SMSSendEmployeeForm_Load(object sender, System.EventArgs e)
		{
			
			InitControls();
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(!ValidateValues()) return;
			
			try
			{
				_smsprovider.Username = txtAccount.Text;
				_smsprovider.Password = txtPwd.Text;
				// A failed connect or an exception stops the send before any message is sent or
				// logged.
				if(!_smsprovider.Connect())
				{
					MessageBox.Show(_smsprovider.ErrorMsg,"连接失败");
					return;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("账号不能正常连接："+ex.Message,"发送失败");
				return;
			}
			int iAllSend = 0; int iSuccessSend = 0;
			string sFailList = "";
			
			
			HumanResource.message.ProgressBarForm frm = new HumanResource.message.ProgressBarForm();
			frm.MaxValue = clbEmployee.CheckedItems.Count;
			frm.Value = 0;
			frm.Description = "短信正在发送中......";
			frm.Show();
			// Set once here and kept on every log record of this run.
			_smslogbi.USERNAME = etier.util.system.AppGlobalParams.loginBI.Username;
			for(int i=0;i<clbEmployee.CheckedItems.Count;i++)
			{
				DataRowView dr = (DataRowView)clbEmployee.CheckedItems[i];
				// Rows with an empty mobile are neither sent, logged nor counted.
				if(dr["mobile"].ToString().Length>0)
				{
					StringBuilder content = new StringBuilder(txtContent.Text);
					for(int j=0;j<dr.DataView.Table.Columns.Count;j++)
					{
						// Matches on column Caption, which for a DataTable defaults to the column
						// name. For example, the template "Hi {employeename}" with employeename
						// "Li" becomes "Hi Li". A placeholder with no matching caption stays
						// literal.
						content.Replace("{"+dr.DataView.Table.Columns[j].Caption+"}",dr[j].ToString());
					}
					try
					{
						//内容往数据库中写
						_smslogbi.CONTENT = content.ToString();
						_smslogbi.MOBILE = dr["mobile"].ToString();
						_smslogbi.RECEIVER =dr["employeename"].ToString();
						_smslogbi.SENDTIME = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						if(_smsprovider.SendText(_smslogbi.MOBILE,_smslogbi.CONTENT))
						{
							_smslogbi.STATUS = "发送成功";
							iSuccessSend++;
						}
						else
						{
							_smslogbi.STATUS = "发送失败";
							sFailList += dr["employeename"].ToString()+",";
						}
						frm.Value +=1;

						iAllSend ++;
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message);
						_smslogbi.STATUS = "发送失败："+ex.Message;
					}
					_smslogbi.Insert();
				}
				
				
			}frm.Hide();
			// mobile
			if(txtMobile.Text.Trim().Length>0)
			{
				// Splits only on commas and does not trim, so "a,b" gives two entries. Manual
				// numbers receive the raw template with no placeholder replacement and an empty
				// receiver.
				string[] mobiles = txtMobile.Text.Trim().Split(',');
				frm.MaxValue = mobiles.Length;
				frm.Value = 0;
				frm.Description = "短信正在发送中......";
				frm.Show();
				foreach(string mobile in mobiles)
				{
					try
					{
						//内容往数据库中写
						_smslogbi.CONTENT = txtContent.Text;
						_smslogbi.MOBILE = mobile;
						_smslogbi.RECEIVER = "";
						_smslogbi.SENDTIME = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						if(_smsprovider.SendText(mobile,txtContent.Text))
						{
							
							_smslogbi.STATUS = "发送成功";
							iSuccessSend++;
						}
						else
						{
							_smslogbi.STATUS = "发送失败";
							sFailList += mobile+",";
						}
						frm.Value +=1;

						iAllSend ++;
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message);
						_smslogbi.STATUS = "发送失败："+ex.Message;
					}
					_smslogbi.Insert();
					
				}frm.Hide();
			}
			// Reached only after a successful connect, once both lists have been processed.
			_smsprovider.Disconnect();
			MessageBox.Show("短信全部发送完成，共发送"+iAllSend+"条短信，"+iSuccessSend+"条发送成功！");
			if(sFailList.Length>0)
			{
				// Drops the comma appended after the last failed entry, so "A,B," becomes "A,B".
				int i = sFailList.Length;
				sFailList = sFailList.Remove(i-1,1);
				
				MessageBox.Show(sFailList+"发送失败！");
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// The same button is the CancelButton and has DialogResult Cancel, so Escape also
			// closes the dialog.
			this.Close();
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFireBusinessError(Object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Shows the business error text, with the operation info as the caption.
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// 选择不选
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miClearSelect_Click(object sender, System.EventArgs e)
		{
			// Unchecks every item that is currently listed.
			for(int i=0;i<clbEmployee.Items.Count;i++)
			{
				clbEmployee.SetItemChecked(i,false);
			}
		}

		/// <summary>
		///  选择所有
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miSelectAll_Click(object sender, System.EventArgs e)
		{
			// Checks every listed item; also used after each list reload.
			for(int i=0;i<clbEmployee.Items.Count;i++)
			{
				clbEmployee.SetItemChecked(i,true);
			}
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			SelectEmployeeForm frm = new SelectEmployeeForm();
			frm.ShowDialog();
			if(frm.SelectIDs!= null && frm.SelectIDs.Length>0)
			{
				// Builds an IN list of quoted IDs with single quotes doubled. For example, IDs 3
				// and O'B give employeeid in('3','O''B'). If no IDs are returned, the current list
				// is left unchanged.
				string cond = "employeeid in('"+Convert.ToString(frm.SelectIDs[0]).Replace("'","''")+"'";
				for(int i=1;i<frm.SelectIDs.Length;i++)
				{
					cond += ",'"+Convert.ToString(frm.SelectIDs[i]).Replace("'","''")+"'";
				}cond +=")";
				DataView dv = _employeebi.QueryAllByCondition(cond);
				clbEmployee.DataSource = dv;
				clbEmployee.ValueMember = "mobile";
				clbEmployee.DisplayMember = "employeename";
				miSelectAll_Click(null,null);
			}
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSaveConfig_Click(object sender, System.EventArgs e)
		{
			// Writes the three values under the same names InitControls reads; the password is
			// stored exactly as typed.
			_parambi.UpdateValue("网关账号",txtAccount.Text);
			_parambi.UpdateValue("网关密码",txtPwd.Text);
			_parambi.UpdateValue("员工短信内容",txtContent.Text);
			MessageBox.Show("保存成功！");
		}

	}
}
