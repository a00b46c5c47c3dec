/*
 * Windows Forms dialog that registers lost consumption cards on consumption machines and cancels
 * such registrations. On load, `InitControls` picks the mode. If `IDValue` names a lost-card
 * record that `Retrieve` finds, the form shows that record's user, date, cause and registered
 * machines and locks user selection. Otherwise it opens the user-selection dialog. The register
 * button validates the checked users and machines and sends each checked user's enroll and card
 * numbers to every machine that connects. It then updates the loaded record, or inserts one record
 * per user and marks that user's card status. The cancel button works only with a loaded record:
 * it re-uploads the employee's user info and fingerprints to the registered machines, then saves
 * the replace date and card status. `IsUpdated` tells the caller whether anything was saved.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using HumanResource.common;
using etier.business;
using etier.windows.ui;
using att.business.function;
using att.business.bi;
using static att.business.ABOFactory;

namespace att.consume
{
	public class LostRegisterForm : System.Windows.Forms.Form
	{
		#region 控件定义

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ContextMenu cmSelectAllDays;
		private System.Windows.Forms.MenuItem miSelectAll;
		private System.Windows.Forms.MenuItem miClearSelect;
		private System.Windows.Forms.CheckedListBox clbUserInfos;
		private System.Windows.Forms.Button btnSelectUser;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckedListBox clbAllMachines;
		private System.Windows.Forms.GroupBox groupBox4;
		private eTierNumTextBox txtbalance;
		private System.Windows.Forms.TextBox txticcardno;
		private System.Windows.Forms.TextBox txtemployeename;
		private System.Windows.Forms.TextBox txtemployeeno;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtLostCause;
		private System.Windows.Forms.DateTimePicker dtpLostDate;
		private System.Windows.Forms.Button btnRegisterLost;
		private System.Windows.Forms.Button btnCancelRegister;
		private System.Windows.Forms.ListBox lbRegisteredMachines;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region 字段定义
		/// <summary>
		/// Set true only after a successful register or cancel; the caller reads it through
		/// IsUpdated.
		/// </summary>
		private bool _bUpdated = false;
		private AttUserInfoBI _attuserinfobi = BOFactory.GetAttUserInfoBI();
		private AttFingerPrintBI _attfingerprintbi = BOFactory.GetAttFingerPrintBI();
		private ConsumeMachineBI _consumemachinebi = BOFactory.GetConsumeMachineBI();
		/// <summary>
		/// Holds the current lost-card record; whether its IDValue is set decides between editing
		/// an existing record and creating new ones.
		/// </summary>
		private LostCardBI _lostcardbi = BOFactory.GetLostCardBI();
		#endregion

		public LostRegisterForm()
		{
			// 
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnRegisterLost = new System.Windows.Forms.Button();
			this.clbUserInfos = new System.Windows.Forms.CheckedListBox();
			this.cmSelectAllDays = new System.Windows.Forms.ContextMenu();
			this.miSelectAll = new System.Windows.Forms.MenuItem();
			this.miClearSelect = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnSelectUser = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.clbAllMachines = new System.Windows.Forms.CheckedListBox();
			this.btnCancelRegister = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtbalance = new etier.windows.ui.eTierNumTextBox();
			this.txticcardno = new System.Windows.Forms.TextBox();
			this.txtemployeename = new System.Windows.Forms.TextBox();
			this.txtemployeeno = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtLostCause = new System.Windows.Forms.TextBox();
			this.dtpLostDate = new System.Windows.Forms.DateTimePicker();
			this.lbRegisteredMachines = new System.Windows.Forms.ListBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRegisterLost
			// 
			this.btnRegisterLost.BackColor = System.Drawing.SystemColors.Control;
			this.btnRegisterLost.Location = new System.Drawing.Point(240, 424);
			this.btnRegisterLost.Name = "btnRegisterLost";
			this.btnRegisterLost.Size = new System.Drawing.Size(72, 23);
			this.btnRegisterLost.TabIndex = 1;
			this.btnRegisterLost.Text = "挂失处理";
			this.btnRegisterLost.Click += new System.EventHandler(this.btnRegisterLost_Click);
			// 
			// clbUserInfos
			// 
			this.clbUserInfos.CheckOnClick = true;
			this.clbUserInfos.ColumnWidth = 100;
			this.clbUserInfos.ContextMenu = this.cmSelectAllDays;
			this.clbUserInfos.Dock = System.Windows.Forms.DockStyle.Left;
			this.clbUserInfos.Location = new System.Drawing.Point(3, 17);
			this.clbUserInfos.MultiColumn = true;
			this.clbUserInfos.Name = "clbUserInfos";
			this.clbUserInfos.Size = new System.Drawing.Size(202, 372);
			this.clbUserInfos.TabIndex = 81;
			this.clbUserInfos.SelectedIndexChanged += new System.EventHandler(this.clbUserInfos_SelectedIndexChanged);
			// 
			// cmSelectAllDays
			// 
			this.cmSelectAllDays.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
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
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lbRegisteredMachines);
			this.groupBox1.Location = new System.Drawing.Point(360, 272);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(120, 136);
			this.groupBox1.TabIndex = 83;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "已挂失消费机";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.clbUserInfos);
			this.groupBox2.Location = new System.Drawing.Point(16, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(208, 392);
			this.groupBox2.TabIndex = 84;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "挂失的用户信息";
			// 
			// btnSelectUser
			// 
			this.btnSelectUser.Location = new System.Drawing.Point(24, 424);
			this.btnSelectUser.Name = "btnSelectUser";
			this.btnSelectUser.TabIndex = 86;
			this.btnSelectUser.Text = "选择用户";
			this.btnSelectUser.Click += new System.EventHandler(this.btnSelectUser_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.clbAllMachines);
			this.groupBox3.Location = new System.Drawing.Point(232, 272);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(120, 136);
			this.groupBox3.TabIndex = 87;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "所有消费机";
			// 
			// clbAllMachines
			// 
			this.clbAllMachines.Dock = System.Windows.Forms.DockStyle.Left;
			this.clbAllMachines.Location = new System.Drawing.Point(3, 17);
			this.clbAllMachines.Name = "clbAllMachines";
			this.clbAllMachines.Size = new System.Drawing.Size(114, 116);
			this.clbAllMachines.TabIndex = 80;
			// 
			// btnCancelRegister
			// 
			this.btnCancelRegister.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancelRegister.Location = new System.Drawing.Point(368, 424);
			this.btnCancelRegister.Name = "btnCancelRegister";
			this.btnCancelRegister.Size = new System.Drawing.Size(72, 23);
			this.btnCancelRegister.TabIndex = 88;
			this.btnCancelRegister.Text = "解挂处理";
			this.btnCancelRegister.Click += new System.EventHandler(this.btnCancelRegister_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.txtbalance);
			this.groupBox4.Controls.Add(this.txticcardno);
			this.groupBox4.Controls.Add(this.txtemployeename);
			this.groupBox4.Controls.Add(this.txtemployeeno);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Controls.Add(this.label3);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Location = new System.Drawing.Point(232, 16);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(248, 152);
			this.groupBox4.TabIndex = 89;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "用户信息";
			// 
			// txtbalance
			// 
			this.txtbalance.Decimals = -1;
			this.txtbalance.DecimalValue = new Decimal(new int[] {
																	 0,
																	 0,
																	 0,
																	 0});
			this.txtbalance.DoubleValue = 0;
			this.txtbalance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
			this.txtbalance.IntValue = 0;
			this.txtbalance.Location = new System.Drawing.Point(96, 120);
			this.txtbalance.Name = "txtbalance";
			this.txtbalance.ReadOnly = true;
			this.txtbalance.Size = new System.Drawing.Size(104, 21);
			this.txtbalance.TabIndex = 116;
			this.txtbalance.Text = "0";
			this.txtbalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txticcardno
			// 
			this.txticcardno.Location = new System.Drawing.Point(96, 56);
			this.txticcardno.Name = "txticcardno";
			this.txticcardno.ReadOnly = true;
			this.txticcardno.Size = new System.Drawing.Size(104, 21);
			this.txticcardno.TabIndex = 115;
			this.txticcardno.Text = "";
			// 
			// txtemployeename
			// 
			this.txtemployeename.Location = new System.Drawing.Point(96, 88);
			this.txtemployeename.Name = "txtemployeename";
			this.txtemployeename.ReadOnly = true;
			this.txtemployeename.Size = new System.Drawing.Size(104, 21);
			this.txtemployeename.TabIndex = 114;
			this.txtemployeename.Text = "";
			// 
			// txtemployeeno
			// 
			this.txtemployeeno.Location = new System.Drawing.Point(96, 24);
			this.txtemployeeno.Name = "txtemployeeno";
			this.txtemployeeno.ReadOnly = true;
			this.txtemployeeno.Size = new System.Drawing.Size(104, 21);
			this.txtemployeeno.TabIndex = 0;
			this.txtemployeeno.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 23);
			this.label8.TabIndex = 112;
			this.label8.Text = "员工工号";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 23);
			this.label5.TabIndex = 105;
			this.label5.Text = "卡余额";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 23);
			this.label3.TabIndex = 91;
			this.label3.Text = "员工姓名";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 86;
			this.label1.Text = "卡号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(240, 176);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 23);
			this.label4.TabIndex = 122;
			this.label4.Text = "挂失日期";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(240, 208);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 23);
			this.label6.TabIndex = 123;
			this.label6.Text = "挂失原因";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLostCause
			// 
			this.txtLostCause.Location = new System.Drawing.Point(328, 208);
			this.txtLostCause.Multiline = true;
			this.txtLostCause.Name = "txtLostCause";
			this.txtLostCause.Size = new System.Drawing.Size(152, 48);
			this.txtLostCause.TabIndex = 124;
			this.txtLostCause.Text = "";
			// 
			// dtpLostDate
			// 
			this.dtpLostDate.CustomFormat = "yyyy-MM-dd";
			this.dtpLostDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpLostDate.Location = new System.Drawing.Point(328, 176);
			this.dtpLostDate.Name = "dtpLostDate";
			this.dtpLostDate.Size = new System.Drawing.Size(152, 21);
			this.dtpLostDate.TabIndex = 125;
			// 
			// lbRegisteredMachines
			// 
			this.lbRegisteredMachines.Dock = System.Windows.Forms.DockStyle.Left;
			this.lbRegisteredMachines.ItemHeight = 12;
			this.lbRegisteredMachines.Location = new System.Drawing.Point(3, 17);
			this.lbRegisteredMachines.Name = "lbRegisteredMachines";
			this.lbRegisteredMachines.Size = new System.Drawing.Size(114, 112);
			this.lbRegisteredMachines.TabIndex = 0;
			// 
			// LostRegisterForm
			// 
			this.AcceptButton = this.btnRegisterLost;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(498, 463);
			this.Controls.Add(this.dtpLostDate);
			this.Controls.Add(this.txtLostCause);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.btnCancelRegister);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnSelectUser);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnRegisterLost);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LostRegisterForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "消费挂失登记";
			this.Load += new System.EventHandler(this.LostRegisterForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public bool IsUpdated   
		{			
			get
			{
				return _bUpdated;
			}
			set
			{
				_bUpdated = value;
			}
		}

		/// <summary>
		/// Forwards to the lost-card business object; set a non-empty id before the form loads so
		/// InitControls retrieves that record and the cancel button has something to act on.
		/// </summary>
		public String IDValue
		{
			get
			{
				return _lostcardbi.IDValue;
			}
			set
			{
				_lostcardbi.IDValue = value;
			}
		}

		/// <summary>
		/// 转义条件中的字符串值
		/// </summary>
		private static String QuoteValue(String value)
		{
			// Doubles single quotes so the value can sit inside a quoted condition, e.g. O'Neil
			// becomes O''Neil; null gives an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// 初始化挂失登记数据
		/// </summary>
		/// <returns></returns>
		private bool RegisterLostUsers()
		{
			// Collects comma-prefixed machine ids, e.g. ",3,7", trimmed later to "3,7", the form
			// InitControls puts inside "in(...)".
			String strlostmachines = "";
			String strnomsg="";
			//取选中的消费机
			if(clbAllMachines.CheckedItems.Count <=0)
			{
				MessageBox.Show("请在所有消费机中选择要挂失处理的消费机！");	
				return false;
			}
			for(int i = 0;i <clbAllMachines.CheckedItems.Count ;i++)
			{							
				DataRowView dr=(DataRowView)clbAllMachines.CheckedItems[i];				
				// Each checked machine gets its own control object, and the error handler is
				// attached so its connect or upload errors appear in a message box.
				IConsumeControl iconsm= BOFactory.GetConsumeControl(dr["consumemachineid"].ToString()); 
				((etier.business.common.BaseBI)iconsm).FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);				
				if(iconsm.Connect())
				{
					//如果人员信息存在,连接成功
					for( int k = 0;k <clbUserInfos.CheckedItems.Count ;k++)
					{
						DataRowView drcur=(DataRowView)clbUserInfos.CheckedItems[k];
						// Sends every checked user's enroll number and card number to this one
						// connected machine.
						iconsm.SetLostUserInfo(drcur["enrollno"].ToString(), drcur["cardno"].ToString());
					}
					strlostmachines += "," + dr["consumemachineid"].ToString() ;
				}
				else
				{
					// Failures are collected instead of stopping the loop, so the remaining
					// machines are still tried.
					strnomsg += dr["machinename"].ToString() + "连接失败 ";
				}
			}
			// With at least one success, the failure list (if any) is shown and the leading comma
			// is removed.
			if(strlostmachines.Length >0)
			{
				if(strnomsg.Length >0)
				{
					MessageBox.Show(strnomsg);
				}
				else
				{
					MessageBox.Show("所有消费机上传完成！");
				}
				strlostmachines = strlostmachines.Substring(1);
			}
			else
			{
				// Only when no machine connected is the user asked; answering yes saves the record
				// with an empty machine list.
				if(MessageBox.Show("所有消费机挂失登记都失败，是否继续登记？","提示",MessageBoxButtons.YesNo)!=DialogResult.Yes)
				{					
					return false;
				}
			}
			//保存挂失登记数据
			if(IDValue != null && IDValue.Length >0)
			{
				//保存挂失登记表
				_lostcardbi.MACHINEIDS = strlostmachines;				
				// Existing record: only the machine list and description are rewritten; the lost
				// date and user stay as retrieved.
				_lostcardbi.DESCRIPTION = txtLostCause.Text;
				_lostcardbi.Update();
			}
			else
			{
				//保存用户信息上的卡状态
				_attuserinfobi = BOFactory.GetAttUserInfoBI();
				// New registration: one insert per checked user, reusing the same business object
				// and overwriting its fields each pass.
				for( int i = 0;i <clbUserInfos.CheckedItems.Count ;i++)
				{
					DataRowView dr=(DataRowView)clbUserInfos.CheckedItems[i];
					_lostcardbi.DESCRIPTION = txtLostCause.Text;
					_lostcardbi.EMPLOYEEID = dr["employeeid"].ToString();
					_lostcardbi.LOSTCARDNO = dr["cardno"].ToString();
					_lostcardbi.LOSTDATE = dtpLostDate.Text;
					_lostcardbi.MACHINEIDS = strlostmachines;
					if(_lostcardbi.Insert())
					{
						_attuserinfobi.IDValue = dr["attuserinfoid"].ToString();
						// Card status is changed only when the insert reports success; the cancel
						// path sets it back to "已发卡".
						_attuserinfobi.CARDSTATUS = "已挂失";
						_attuserinfobi.Update();
					}
					
				}					
			}
			return true;
		}

		/// <summary>
		/// Chooses edit or new mode, fills the machine list, and checks all users; runs once from
		/// Load.
		/// </summary>
		private void InitControls()
		{
			DataView dv;
			
			//挂失处理登记
			if(_lostcardbi.IDValue != null && _lostcardbi.Retrieve())
			{
				//显示用户列表
				dv = _attuserinfobi.QueryByCondition("employeeid='" + QuoteValue(_lostcardbi.EMPLOYEEID) + "'");
				// In edit mode the list holds every user-info row for the record's employee.
				clbUserInfos.DataSource = dv;
				clbUserInfos.DisplayMember="employeename";
				clbUserInfos.ValueMember = "attuserinfoid";
				if(dv.Count >0)
				{
					txtbalance.Text = dv[0]["amount"].ToString();                 
					txtemployeename.Text = dv[0]["employeename"].ToString();
					txtemployeeno.Text = dv[0]["employeeno"].ToString();   
					txticcardno.Text = dv[0]["cardno"].ToString();   
				}
				//原挂失信息
				dtpLostDate.Text = _lostcardbi.LOSTDATE;
				txtLostCause.Text = _lostcardbi.DESCRIPTION;
				//挂失机器列表
				if(_lostcardbi.MACHINEIDS.Length >0)
				{
					// MACHINEIDS is the comma list saved by RegisterLostUsers, inserted into the
					// condition without quoting.
					dv = _consumemachinebi.QueryByCondition("consumemachineid in(" + _lostcardbi.MACHINEIDS + ")");
					lbRegisteredMachines.DataSource = dv;
					lbRegisteredMachines.DisplayMember = "machinename";
					lbRegisteredMachines.ValueMember = "spec";
				}

				// The registered user is fixed in edit mode, so both the list and the select
				// button are disabled.
				btnSelectUser.Enabled = false;
				clbUserInfos.Enabled = false;
			}
			else
			{
				// New mode opens the selection dialog at once; if it is cancelled, the user list
				// stays empty and validation will refuse to register.
				btnSelectUser_Click(null,null);
			}

			//消费机列表
			dv = _consumemachinebi.QueryByCondition(null);
			// An empty or null query leaves the machine list unbound.
			if(dv != null && dv.Count >0)
			{
				clbAllMachines.DataSource = dv;
				clbAllMachines.DisplayMember="machinename";
				clbAllMachines.ValueMember = "spec";
			}

			// Checks every user row so a registration covers all listed users unless some are
			// unchecked.
			miSelectAll_Click(null,null);
		}

		#region 事件处理
		private void LostRegisterForm_Load(object sender, System.EventArgs e)
		{		
			// Only the user-info object is hooked here; machine controls get the handler as each
			// is created.
			_attuserinfobi.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
			
			_bUpdated = false;
			InitControls();
		}

		private void btnRegisterLost_Click(object sender, System.EventArgs e)
		{
			// Short-circuit order matters: RegisterLostUsers, which contacts machines and saves,
			// runs only after both lists have checked items.
			if(ValidateValues() && RegisterLostUsers())
			{
				_bUpdated = true;
				// Setting DialogResult closes the form when shown modally.
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private bool ValidateValues()
		{
			if(clbUserInfos.CheckedItems.Count <=0)
			{
				MessageBox.Show("请选择需要挂失的用户信息！","提示");
				return false;
			}
			if(clbAllMachines.CheckedItems.Count <=0)
			{
				MessageBox.Show("请选择挂失消费机设备！","提示");
				return false;
			}

			return true;
		}

		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Shared by all business objects and machine controls to show their error text with
			// the operation as the caption.
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void miClearSelect_Click(object sender, System.EventArgs e)
		{
			for( int i=0;i < clbUserInfos.Items.Count ;i++)
				clbUserInfos.SetItemChecked(i,false);
		}

		private void miSelectAll_Click(object sender, System.EventArgs e)
		{
			for( int i=0;i < clbUserInfos.Items.Count ;i++)
				clbUserInfos.SetItemChecked(i,true);
		}

		private void btnSelectUser_Click(object sender, System.EventArgs e)
		{
			//选择用户
			HumanResource.common.SelectWithPrivilegeDialog dlgSelectWithPrivilege = new HumanResource.common.SelectWithPrivilegeDialog();
			dlgSelectWithPrivilege.BusinessInterface = _attuserinfobi;
			if( dlgSelectWithPrivilege.ShowDialog() == DialogResult.OK )
			{
				// Builds a condition like "attuserinfoid in (12,15)" from the chosen ids, joined
				// without quotes.
				String strCondition="attuserinfoid in (" + dlgSelectWithPrivilege.SelectIDs[0];
				for( int k = 1; k< dlgSelectWithPrivilege.SelectIDs.Length;k++)
					strCondition += "," + dlgSelectWithPrivilege.SelectIDs[k];
				strCondition += ")";
				DataView dv = _attuserinfobi.QueryByCondition(strCondition);
				clbUserInfos.DataSource = dv;
				clbUserInfos.DisplayMember="employeename";
				clbUserInfos.ValueMember = "attuserinfoid";
			}
		}

		/// <summary>
		/// Does nothing unless a lost-card record is loaded.
		/// </summary>
		private void btnCancelRegister_Click(object sender, System.EventArgs e)
		{
			//取消登记
			if(IDValue != null && IDValue.Length >0)
			{
				//将选中的挂失机器列表发送新的用户信息上传
				if(clbUserInfos.CheckedItems.Count ==0)
				{
					MessageBox.Show("登记的一卡通用户不存在，解除挂失失败！");
					return ;
				}
				String strnomsgs = "";
				//取已挂失的消费机
				if(lbRegisteredMachines.Items.Count <=0)
				{
					MessageBox.Show("不存在已经挂失的消费机，解除挂失失败！");	
					return;
				}
				//获取挂失人员信息列表
				DataView dvattuserinfos = _attuserinfobi.QueryByCondition("employeeid='" + QuoteValue(_lostcardbi.EMPLOYEEID) + "'");

				//取人员指纹
				DataView dvattfingers = _attfingerprintbi.QueryByCondition("employeeid='" + QuoteValue(_lostcardbi.EMPLOYEEID) + "'");
                                
				// Every registered machine receives the employee's full user info and
				// fingerprints; failed connections are only reported.
				for(int i = 0;i <lbRegisteredMachines.Items.Count ;i++)
				{							
					DataRowView dr=(DataRowView)lbRegisteredMachines.Items[i];
					
					IConsumeControl iconsm= BOFactory.GetConsumeControl(dr["consumemachineid"].ToString()); 
					((etier.business.common.BaseBI)iconsm).FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);					
					if(iconsm.Connect())
					{
						//如果人员信息存在,连接成功
						iconsm.UploadUserInfo(dvattuserinfos  , dvattfingers );
					}
					else
					{
						strnomsgs += dr["machinename"].ToString() + "连接失败 ";					
					}
				}
				if(strnomsgs.Length >0)
				{
					MessageBox.Show(strnomsgs);
				}
				else
				{
					MessageBox.Show("所有消费机解挂处理完成！");
				}
				
				//保存解除挂失信息
				_lostcardbi.REPLACEDATE = DateTime.Now.ToString("yyyy-MM-dd");
				// Card status is restored on the first user-info row for the employee.
				_attuserinfobi.IDValue = dvattuserinfos[0]["attuserinfoid"].ToString();
				_attuserinfobi.CARDSTATUS = "已发卡";
				_attuserinfobi.Update();

				// Saves the record with REPLACEDATE set to today as yyyy-MM-dd.
				_lostcardbi.Update();
				this.IsUpdated = true;
				this.Close();

			}
		}
		#endregion

		/// <summary>
		/// Fills the detail boxes from the selected row, or resets them when nothing is selected
		/// (index -1).
		/// </summary>
		private void clbUserInfos_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(clbUserInfos.SelectedIndex >= 0)
			{
				DataRowView dr = (DataRowView)clbUserInfos.SelectedItem;
				txtbalance.Text = dr["amount"].ToString();                 
				txtemployeename.Text = dr["employeename"].ToString();
				txtemployeeno.Text = dr["employeeno"].ToString();   
				txticcardno.Text = dr["cardno"].ToString();
			}
			else
			{
				txtbalance.Text = "0";                 
				txtemployeename.Text = "";
				txtemployeeno.Text = "";   
				txticcardno.Text = "";
			}
		}
	}
}
