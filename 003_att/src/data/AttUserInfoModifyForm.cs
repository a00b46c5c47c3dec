/*
 * Creates or edits an attendance user record and can push it to attendance, consume and card-issue
 * devices. A caller that sets IDValue before showing the form gets edit mode: Load retrieves that
 * attendance row and its employee and locks the employee fields. With no IDValue the employee
 * fields unlock, and saving first inserts a new employee, then gives it the department's shift.
 * The Save, register and issue buttons all run ValidateValues and then SaveValue before any device
 * is contacted, so uploads read the row just written. IsUpdated and HasShift report the outcome
 * back to the caller.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using etier.util;
using etier.business.common;

using static att.business.ABOFactory;
using att.business.bi;
using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;
using att.business.function;
using att.util;

namespace att.data
{
	public class AttUserInfoModifyForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set to true only by btnSave_Click after a successful save, and reset on Load. Device
		/// buttons that also save leave it unchanged.
		/// </summary>
		private bool				_bUpdated = false;
		/// <summary>
		/// Written only by SaveValue, and only when a new employee was inserted and its department
		/// has a shift row to copy.
		/// </summary>
		private bool                _bHasShift = false;
		public bool HasShift
		{
			get { return _bHasShift; }
			set { _bHasShift = value; }
		}
		/// <summary>
		/// These business objects live as long as the form. _attuserinfobi and _employeebi carry
		/// the current record's IDValue from Load through saving and the device calls.
		/// </summary>
		private AttUserInfoBI	_attuserinfobi = BOFactory.GetAttUserInfoBI();
		private EmployeeBI _employeebi = BusinessFactory.EmployeeBI;
		private AttMachineBI _attmachinebi = BOFactory.GetAttMachineBI();
		private ConsumeMachineBI _consumemachinebi = BOFactory.GetConsumeMachineBI();
		private IssueMachineBI _issuemachinebi = BOFactory.GetIssueMachineBI();
		/// <summary>
		/// Reads and writes the system parameter that decides whether the enrollment number mirrors
		/// the card number.
		/// </summary>
		private etier.business.bi.SystemParamBI _parambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
		private AttFingerPrintBI _attfingerprintbi = BOFactory.GetAttFingerPrintBI();

        /// <summary>
        /// Both shift objects are used only when SaveValue creates a new employee.
        /// </summary>
        private EmployeeShiftBI _employeeshiftbi = BOFactory.GetEmployeeShiftBI();
        private DeptShiftBI _deptshiftbi = BOFactory.GetDeptShiftBI();

		#region Windows Form Designer generated code
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

        public bool IsUpdated
        {
            get { return _bUpdated; }
            set { _bUpdated = value; }
        }

        /// <summary>
        /// Delegates to the attendance business object. An empty or null value selects new-user
        /// mode in InitValue, SaveValue and ValidateValues alike.
        /// </summary>
        public string IDValue
        {
            get { return _attuserinfobi.IDValue; }
            set { _attuserinfobi.IDValue = value; }
        }

        /// <summary>
        /// Holds a value only after InitValue has retrieved an employee or SaveValue has inserted
        /// one.
        /// </summary>
        public string EmployeeID
        {
            get { return _employeebi.IDValue; }
        }

		public AttUserInfoModifyForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// Returns false if the employee insert fails, without writing the attendance row. A failed
		/// shift insert does not stop the save; it is only recorded in _bHasShift. The attendance
		/// fields are then copied from the controls, and Update's result is returned for both new
		/// and existing users.
		/// </summary>
		private bool SaveValue()
		{
            if (IDValue == null || IDValue.Length == 0)
            {
				_employeebi.DEPTID = tvDept.SelectedID;
				_employeebi.EMPLOYEENO = txtemployeeno.Text;
				_employeebi.EMPLOYEENAME = txtemployeename.Text;
				_employeebi.POSITIONNAME = txtposition.Text;
				_employeebi.STARTDATE = dtpStartDate.Text;
				_employeebi.IDCARDNO = txtidcard.Text;
				_employeebi.SEX = cmbSex.Text;

                // 新增员工信息
				if (_employeebi.Insert())
				{
					_attuserinfobi.EMPLOYEEID = _employeebi.IDValue;
					// The department ID is used directly as the key for looking up the
					// department's shift.
					_deptshiftbi.IDValue = _employeebi.DEPTID;


					// 部门班次
					if (_deptshiftbi.Retrieve())
					{
						// The shift row gets fixed literal bounds, not the employee's start date
						// from dtpStartDate.
						_employeeshiftbi.ENDDATE = "2060-01-01";
						_employeeshiftbi.SHIFTID = _deptshiftbi.SHIFTID;
                        _employeeshiftbi.STARTDATE = "2009-01-01";
                        _employeeshiftbi.EMPLOYEEID = _employeebi.IDValue;

                        _bHasShift = _employeeshiftbi.Insert();
					}
				}
				else
				{
					return false;
				}
			}

			_attuserinfobi.ENROLLNO = txtenrollno.Text;
			_attuserinfobi.CARDNO = txtcardno.Text;
			_attuserinfobi.AMOUNT = txtamount.Text;
			_attuserinfobi.PASSWORD = txtpassword.Text;
			_attuserinfobi.PRIVILEGE = cmbprivilege.Text;
			_attuserinfobi.DESCRIPTION = txtdescription.Text;
			_attuserinfobi.CARDSTATUS = txtCardStatus.Text;

			if (_attuserinfobi.Update())
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// If either Retrieve fails, the controls keep their designer defaults. In edit mode the
		/// department tree is disabled, so an employee's department cannot be changed here.
		/// </summary>
		private void InitValue(string idvalue)
		{
			if (idvalue != null && idvalue.Length > 0)
			{
				_attuserinfobi.IDValue = idvalue;
				if (_attuserinfobi.Retrieve())
				{
					_employeebi.IDValue = _attuserinfobi.EMPLOYEEID;
					if (_employeebi.Retrieve())
					{
						txtemployeename.Text = _employeebi.EMPLOYEENAME;
						txtemployeeno.Text = _employeebi.EMPLOYEENO;
						txtidcard.Text = _employeebi.IDCARDNO;
						txtposition.Text = _employeebi.POSITIONNAME;
						cmbSex.Text = _employeebi.SEX;
						dtpStartDate.Text = _employeebi.STARTDATE;
						tvDept.SelectedID = _employeebi.DEPTID;
						tvDept.Enabled = false;
					}


					txtenrollno.Text = _attuserinfobi.ENROLLNO;
					// Reads chbEqualCardno, so InitControls must already have set it from the
					// system parameter. Assigning txtcardno.Text also fires txtcardno_TextChanged,
					// which copies the same value back to the enrollment box.
					if ((this.chbEqualCardno.Checked) && (_attuserinfobi.CARDNO.Trim().Length == 0))
					{
						txtcardno.Text = txtenrollno.Text;
					}
					else
					{
						txtcardno.Text = _attuserinfobi.CARDNO;
					}
					txtamount.Text = _attuserinfobi.AMOUNT;
					txtpassword.Text = _attuserinfobi.PASSWORD;
					cmbprivilege.Text = _attuserinfobi.PRIVILEGE;
                    txtdescription.Text = _attuserinfobi.DESCRIPTION;
					txtCardStatus.Text = _attuserinfobi.CARDSTATUS;

					// Compares against the exact status text that btnIssue_Click writes after a
					// successful issue.
					if (_attuserinfobi.CARDSTATUS == "已发卡")
					{
						txtcardno.ReadOnly = true;
					}
				}
			}
			else
			{
				txtemployeename.ReadOnly = false;
				txtemployeeno.ReadOnly = false;
				txtidcard.ReadOnly = false;
				cmbSex.Enabled = true;
				txtposition.ReadOnly = false;
				dtpStartDate.Enabled = true;

				// The handler is attached only for new users, so browsing the tree while editing
				// never generates a new employee number.
				tvDept.AfterSelect += new TreeViewEventHandler(tvDept_AfterSelect);
			}
		}

		/// <summary>
		/// Each device combo is bound only when its query returns rows. Otherwise its SelectedItem
		/// stays null and the matching device buttons do nothing. The handlers read ID columns from
		/// the selected DataRowView, not the "spec" ValueMember.
		/// </summary>
		private void InitControls()
		{
			tvDept.SelectedID = etier.business.util.Department.ROOTID;

			cmbprivilege.DataSource = PrivilegeType.AllTypes;

			// Setting Checked from code does not raise Click, so the confirmation prompt and
			// parameter write in chbEqualCardno_Click do not run here.
			if (_parambi.QueryValueByName("注册号是否等于卡号") == "是")
			{
				chbEqualCardno.Checked = true;
			}
			else
			{
				chbEqualCardno.Checked = false;
			}

			DataView dvmachine = _attmachinebi.QueryByCondition(null);
			if (dvmachine != null && dvmachine.Count > 0)
			{
				cmbMachine.DisplayMember = "machinename";
				cmbMachine.ValueMember = "spec";
				cmbMachine.DataSource = dvmachine;
			}


			DataView dvconsumemachine = _consumemachinebi.QueryByCondition(null);
			if (dvconsumemachine != null && dvconsumemachine.Count > 0)
			{
				cmbConsumeMachine.DisplayMember = "machinename";
				cmbConsumeMachine.ValueMember = "spec";
				cmbConsumeMachine.DataSource = dvconsumemachine;
			}

			DataView dvissuemachine = _issuemachinebi.QueryByCondition(null);
			if (dvissuemachine != null && dvissuemachine.Count > 0)
			{
				cmbIssueMachine.DisplayMember = "machinename";
				cmbIssueMachine.ValueMember = "spec";
				cmbIssueMachine.DataSource = dvissuemachine;
			}

		}
		/// <summary>
		/// Disposes the designer container, which owns tvDept because it was built with
		/// this.components.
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AttUserInfoModifyForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cmbSex = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtidcard = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtposition = new System.Windows.Forms.TextBox();
			this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
			this.label11 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.btnReadCardno = new System.Windows.Forms.Button();
			this.chbEqualCardno = new System.Windows.Forms.CheckBox();
			this.txtCardStatus = new System.Windows.Forms.TextBox();
			this.btnDeleteFromConsume = new System.Windows.Forms.Button();
			this.btnDeleteFromMachine = new System.Windows.Forms.Button();
			this.btnIssue = new System.Windows.Forms.Button();
			this.cmbIssueMachine = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.btnAddToConsume = new System.Windows.Forms.Button();
			this.cmbConsumeMachine = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.btnAddToMachine = new System.Windows.Forms.Button();
			this.txtamount = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtcardno = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtpassword = new System.Windows.Forms.TextBox();
			this.txtenrollno = new System.Windows.Forms.TextBox();
			this.cmbprivilege = new System.Windows.Forms.ComboBox();
			this.txtemployeeno = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtemployeename = new System.Windows.Forms.TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.txtdescription = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.cmbMachine = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cmbSex);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.txtidcard);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.txtposition);
			this.groupBox1.Controls.Add(this.dtpStartDate);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.btnReadCardno);
			this.groupBox1.Controls.Add(this.chbEqualCardno);
			this.groupBox1.Controls.Add(this.txtCardStatus);
			this.groupBox1.Controls.Add(this.btnDeleteFromConsume);
			this.groupBox1.Controls.Add(this.btnDeleteFromMachine);
			this.groupBox1.Controls.Add(this.btnIssue);
			this.groupBox1.Controls.Add(this.cmbIssueMachine);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.btnAddToConsume);
			this.groupBox1.Controls.Add(this.cmbConsumeMachine);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.btnAddToMachine);
			this.groupBox1.Controls.Add(this.txtamount);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtcardno);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtpassword);
			this.groupBox1.Controls.Add(this.txtenrollno);
			this.groupBox1.Controls.Add(this.cmbprivilege);
			this.groupBox1.Controls.Add(this.txtemployeeno);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.txtemployeename);
			this.groupBox1.Controls.Add(this.label34);
			this.groupBox1.Controls.Add(this.txtdescription);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label30);
			this.groupBox1.Controls.Add(this.label29);
			this.groupBox1.Controls.Add(this.cmbMachine);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(256, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(488, 440);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "登记信息";
			// 
			// cmbSex
			// 
			this.cmbSex.Items.AddRange(new object[] {
														"男",
														"女"});
			this.cmbSex.Location = new System.Drawing.Point(328, 96);
			this.cmbSex.Name = "cmbSex";
			this.cmbSex.Size = new System.Drawing.Size(144, 20);
			this.cmbSex.TabIndex = 5;
			this.cmbSex.Text = "男";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(264, 96);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(29, 17);
			this.label13.TabIndex = 100;
			this.label13.Text = "性别";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtidcard
			// 
			this.txtidcard.Location = new System.Drawing.Point(88, 96);
			this.txtidcard.Name = "txtidcard";
			this.txtidcard.ReadOnly = true;
			this.txtidcard.Size = new System.Drawing.Size(144, 21);
			this.txtidcard.TabIndex = 4;
			this.txtidcard.Text = "";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(16, 96);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(42, 17);
			this.label12.TabIndex = 98;
			this.label12.Text = "身份证";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtposition
			// 
			this.txtposition.Location = new System.Drawing.Point(88, 64);
			this.txtposition.Name = "txtposition";
			this.txtposition.ReadOnly = true;
			this.txtposition.Size = new System.Drawing.Size(144, 21);
			this.txtposition.TabIndex = 2;
			this.txtposition.Text = "";
			// 
			// dtpStartDate
			// 
			this.dtpStartDate.CustomFormat = "yyyy-MM-dd";
			this.dtpStartDate.Enabled = false;
			this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStartDate.Location = new System.Drawing.Point(328, 64);
			this.dtpStartDate.Name = "dtpStartDate";
			this.dtpStartDate.Size = new System.Drawing.Size(144, 21);
			this.dtpStartDate.TabIndex = 3;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(264, 64);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(54, 17);
			this.label11.TabIndex = 95;
			this.label11.Text = "入司日期";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(16, 64);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(29, 17);
			this.label8.TabIndex = 94;
			this.label8.Text = "职务";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnReadCardno
			// 
			this.btnReadCardno.Location = new System.Drawing.Point(400, 368);
			this.btnReadCardno.Name = "btnReadCardno";
			this.btnReadCardno.Size = new System.Drawing.Size(64, 23);
			this.btnReadCardno.TabIndex = 18;
			this.btnReadCardno.Text = "读卡号";
			this.btnReadCardno.Click += new System.EventHandler(this.btnReadCardno_Click);
			// 
			// chbEqualCardno
			// 
			this.chbEqualCardno.Location = new System.Drawing.Point(184, 144);
			this.chbEqualCardno.Name = "chbEqualCardno";
			this.chbEqualCardno.Size = new System.Drawing.Size(80, 24);
			this.chbEqualCardno.TabIndex = 92;
			this.chbEqualCardno.Text = "等于卡号";
			this.chbEqualCardno.Click += new System.EventHandler(this.chbEqualCardno_Click);
			// 
			// txtCardStatus
			// 
			this.txtCardStatus.Location = new System.Drawing.Point(328, 208);
			this.txtCardStatus.Name = "txtCardStatus";
			this.txtCardStatus.ReadOnly = true;
			this.txtCardStatus.Size = new System.Drawing.Size(144, 21);
			this.txtCardStatus.TabIndex = 11;
			this.txtCardStatus.Text = "";
			// 
			// btnDeleteFromConsume
			// 
			this.btnDeleteFromConsume.Location = new System.Drawing.Point(400, 400);
			this.btnDeleteFromConsume.Name = "btnDeleteFromConsume";
			this.btnDeleteFromConsume.Size = new System.Drawing.Size(64, 23);
			this.btnDeleteFromConsume.TabIndex = 21;
			this.btnDeleteFromConsume.Text = "清除登记";
			this.btnDeleteFromConsume.Visible = false;
			this.btnDeleteFromConsume.Click += new System.EventHandler(this.btnDeleteFromConsume_Click);
			// 
			// btnDeleteFromMachine
			// 
			this.btnDeleteFromMachine.Location = new System.Drawing.Point(400, 336);
			this.btnDeleteFromMachine.Name = "btnDeleteFromMachine";
			this.btnDeleteFromMachine.Size = new System.Drawing.Size(64, 23);
			this.btnDeleteFromMachine.TabIndex = 15;
			this.btnDeleteFromMachine.Text = "清除登记";
			this.btnDeleteFromMachine.Click += new System.EventHandler(this.btnDeleteFromMachine_Click);
			// 
			// btnIssue
			// 
			this.btnIssue.Location = new System.Drawing.Point(336, 368);
			this.btnIssue.Name = "btnIssue";
			this.btnIssue.Size = new System.Drawing.Size(64, 23);
			this.btnIssue.TabIndex = 17;
			this.btnIssue.Text = "发卡";
			this.btnIssue.Click += new System.EventHandler(this.btnIssue_Click);
			// 
			// cmbIssueMachine
			// 
			this.cmbIssueMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbIssueMachine.Location = new System.Drawing.Point(88, 368);
			this.cmbIssueMachine.Name = "cmbIssueMachine";
			this.cmbIssueMachine.Size = new System.Drawing.Size(248, 20);
			this.cmbIssueMachine.TabIndex = 16;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 368);
			this.label7.Name = "label7";
			this.label7.TabIndex = 86;
			this.label7.Text = "发卡设备";
			// 
			// btnAddToConsume
			// 
			this.btnAddToConsume.Location = new System.Drawing.Point(336, 400);
			this.btnAddToConsume.Name = "btnAddToConsume";
			this.btnAddToConsume.Size = new System.Drawing.Size(64, 23);
			this.btnAddToConsume.TabIndex = 20;
			this.btnAddToConsume.Text = "登记";
			this.btnAddToConsume.Visible = false;
			this.btnAddToConsume.Click += new System.EventHandler(this.btnAddToConsume_Click);
			// 
			// cmbConsumeMachine
			// 
			this.cmbConsumeMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbConsumeMachine.Location = new System.Drawing.Point(88, 400);
			this.cmbConsumeMachine.Name = "cmbConsumeMachine";
			this.cmbConsumeMachine.Size = new System.Drawing.Size(248, 20);
			this.cmbConsumeMachine.TabIndex = 19;
			this.cmbConsumeMachine.Visible = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 400);
			this.label6.Name = "label6";
			this.label6.TabIndex = 83;
			this.label6.Text = "消费设备";
			this.label6.Visible = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(264, 208);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(42, 17);
			this.label5.TabIndex = 81;
			this.label5.Text = "卡状态";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnAddToMachine
			// 
			this.btnAddToMachine.Location = new System.Drawing.Point(336, 336);
			this.btnAddToMachine.Name = "btnAddToMachine";
			this.btnAddToMachine.Size = new System.Drawing.Size(64, 23);
			this.btnAddToMachine.TabIndex = 14;
			this.btnAddToMachine.Text = "登记";
			this.btnAddToMachine.Click += new System.EventHandler(this.btnAddToMachine_Click);
			// 
			// txtamount
			// 
			this.txtamount.Location = new System.Drawing.Point(88, 208);
			this.txtamount.Name = "txtamount";
			this.txtamount.ReadOnly = true;
			this.txtamount.Size = new System.Drawing.Size(144, 21);
			this.txtamount.TabIndex = 10;
			this.txtamount.Text = "0";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 208);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 17);
			this.label2.TabIndex = 77;
			this.label2.Text = "余额";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtcardno
			// 
			this.txtcardno.Location = new System.Drawing.Point(328, 144);
			this.txtcardno.Name = "txtcardno";
			this.txtcardno.Size = new System.Drawing.Size(144, 21);
			this.txtcardno.TabIndex = 7;
			this.txtcardno.Text = "";
			this.txtcardno.TextChanged += new System.EventHandler(this.txtcardno_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(264, 144);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 17);
			this.label1.TabIndex = 75;
			this.label1.Text = "卡号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtpassword
			// 
			this.txtpassword.Location = new System.Drawing.Point(88, 176);
			this.txtpassword.Name = "txtpassword";
			this.txtpassword.PasswordChar = '*';
			this.txtpassword.Size = new System.Drawing.Size(144, 21);
			this.txtpassword.TabIndex = 8;
			this.txtpassword.Text = "";
			// 
			// txtenrollno
			// 
			this.txtenrollno.Location = new System.Drawing.Point(88, 144);
			this.txtenrollno.Name = "txtenrollno";
			this.txtenrollno.Size = new System.Drawing.Size(96, 21);
			this.txtenrollno.TabIndex = 6;
			this.txtenrollno.Text = "";
			// 
			// cmbprivilege
			// 
			this.cmbprivilege.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbprivilege.Location = new System.Drawing.Point(328, 176);
			this.cmbprivilege.Name = "cmbprivilege";
			this.cmbprivilege.Size = new System.Drawing.Size(144, 20);
			this.cmbprivilege.TabIndex = 9;
			// 
			// txtemployeeno
			// 
			this.txtemployeeno.Location = new System.Drawing.Point(88, 32);
			this.txtemployeeno.Name = "txtemployeeno";
			this.txtemployeeno.ReadOnly = true;
			this.txtemployeeno.Size = new System.Drawing.Size(144, 21);
			this.txtemployeeno.TabIndex = 0;
			this.txtemployeeno.Text = "";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(264, 176);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 17);
			this.label4.TabIndex = 69;
			this.label4.Text = "权限";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtemployeename
			// 
			this.txtemployeename.Location = new System.Drawing.Point(328, 32);
			this.txtemployeename.Name = "txtemployeename";
			this.txtemployeename.ReadOnly = true;
			this.txtemployeename.Size = new System.Drawing.Size(144, 21);
			this.txtemployeename.TabIndex = 1;
			this.txtemployeename.Text = "";
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(16, 240);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(29, 17);
			this.label34.TabIndex = 58;
			this.label34.Text = "备注";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtdescription
			// 
			this.txtdescription.Location = new System.Drawing.Point(88, 240);
			this.txtdescription.Multiline = true;
			this.txtdescription.Name = "txtdescription";
			this.txtdescription.Size = new System.Drawing.Size(384, 72);
			this.txtdescription.TabIndex = 12;
			this.txtdescription.Text = "";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.ForeColor = System.Drawing.Color.Blue;
			this.label10.Location = new System.Drawing.Point(16, 144);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(66, 17);
			this.label10.TabIndex = 56;
			this.label10.Text = "考勤登记号";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(16, 176);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(29, 17);
			this.label9.TabIndex = 54;
			this.label9.Text = "密码";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.ForeColor = System.Drawing.Color.Blue;
			this.label30.Location = new System.Drawing.Point(264, 32);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(54, 17);
			this.label30.TabIndex = 29;
			this.label30.Text = "员工姓名";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.ForeColor = System.Drawing.Color.Blue;
			this.label29.Location = new System.Drawing.Point(16, 32);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(54, 17);
			this.label29.TabIndex = 28;
			this.label29.Text = "员工工号";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbMachine
			// 
			this.cmbMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMachine.Location = new System.Drawing.Point(88, 336);
			this.cmbMachine.Name = "cmbMachine";
			this.cmbMachine.Size = new System.Drawing.Size(248, 20);
			this.cmbMachine.TabIndex = 13;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 336);
			this.label3.Name = "label3";
			this.label3.TabIndex = 79;
			this.label3.Text = "考勤设备";
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(656, 472);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "取消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point(568, 472);
			this.btnSave.Name = "btnSave";
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "确定";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// tvDept
			// 
			this.tvDept.AccessFieldName = null;
			this.tvDept.CheckBoxes = true;
			this.tvDept.DataSource = null;
			this.tvDept.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvDept.HasSetRootID = false;
			this.tvDept.HideSelection = false;
			this.tvDept.IDFieldName = "deptid";
			this.tvDept.IsChecking = false;
			this.tvDept.IsInitializing = false;
			this.tvDept.Location = new System.Drawing.Point(3, 17);
			this.tvDept.Name = "tvDept";
			this.tvDept.OrderFieldName = "ordernumber";
			this.tvDept.ParentFieldName = "parentdeptid";
			this.tvDept.RoleID = null;
			this.tvDept.RootID = null;
			this.tvDept.RootImageIndex = 0;
			this.tvDept.SelectedID = null;
			this.tvDept.SelectedImageIndex = 2;
			this.tvDept.SelectedText = null;
			this.tvDept.SingleChecked = true;
			this.tvDept.Size = new System.Drawing.Size(226, 420);
			this.tvDept.TabIndex = 2;
			this.tvDept.TextFieldName = "deptname";
			this.tvDept.UncheckedAccessType = null;
			this.tvDept.UserID = null;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tvDept);
			this.groupBox2.Location = new System.Drawing.Point(16, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(232, 440);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "部门信息";
			// 
			// AttUserInfoModifyForm
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(762, 511);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AttUserInfoModifyForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "用户登记信息";
			this.Load += new System.EventHandler(this.AttUserInfoModifyForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox txtdescription;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtpassword;
		private System.Windows.Forms.TextBox txtenrollno;
		private System.Windows.Forms.ComboBox cmbprivilege;
		private System.Windows.Forms.TextBox txtemployeeno;
		private System.Windows.Forms.TextBox txtemployeename;
		private System.Windows.Forms.TextBox txtcardno;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtamount;

		private System.Windows.Forms.ComboBox cmbMachine;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnAddToMachine;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnIssue;
		private System.Windows.Forms.TextBox txtCardStatus;
		private System.Windows.Forms.ComboBox cmbConsumeMachine;
		private System.Windows.Forms.ComboBox cmbIssueMachine;
		private System.Windows.Forms.Button btnDeleteFromMachine;
		private System.Windows.Forms.Button btnDeleteFromConsume;
		private System.Windows.Forms.Button btnAddToConsume;
		private System.Windows.Forms.CheckBox chbEqualCardno;
		private System.Windows.Forms.Button btnReadCardno;
		private System.Windows.Forms.GroupBox groupBox2;
        private Label label8;
        private Label label11;
        private DateTimePicker dtpStartDate;
        private Label label12;
        private Label label13;
		private HumanResource.common.PrivilegeDeptTreeView tvDept;
        private TextBox txtposition;
        private TextBox txtidcard;
        private ComboBox cmbSex;
        #endregion

        /// <summary>
        /// Shared handler for errors raised by both business objects and by every device control
        /// the buttons create; each error is shown as an information message box.
        /// </summary>
        private void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// InitControls must run before InitValue. The privilege list has to be bound before
		/// cmbprivilege.Text is assigned, and the equal-card checkbox has to be set before
		/// InitValue reads it.
		/// </summary>
		private void AttUserInfoModifyForm_Load(object sender, System.EventArgs e)
		{			
			_attuserinfobi.FireBusinessError     += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
			_employeebi.FireBusinessError        += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);

			_bUpdated = false;

			// 初始化控件
			InitControls();
			// 用传入的 IDValue 初始化值
			InitValue(IDValue);
		}

		/// <summary>
		/// The form closes only when validation and saving both succeed; any failure leaves it open
		/// for correction.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (ValidateValues())
			{
				if (SaveValue())
				{
					_bUpdated = true;
					Close();
				}
			}
		}

        /// <summary>
        /// btnClose is also the CancelButton with DialogResult.Cancel, so IsUpdated keeps whatever
        /// value Load gave it.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// This method has side effects: it may fill and normalise txtenrollno before the
		/// uniqueness checks. The employee number, name and ID-card checks apply only to new users.
		/// For example, an enrollment box of "007" becomes "7", and the duplicate query then looks
		/// for enrollno='7'.
		/// </summary>
		private bool ValidateValues()
		{
			if (IDValue == null || IDValue.Length == 0)
			{
				if (txtemployeeno.Text.Trim().Length == 0)
				{
					MessageBox.Show("员工工号不能为空", "验证失败");
					txtemployeeno.Focus();
					return false;
				}
				if (txtemployeename.Text.Trim().Length == 0)
				{
					MessageBox.Show("员工姓名不能为空", "验证失败");
					txtemployeename.Focus();
					return false;
				}

				// Single quotes are doubled so the typed text stays inside the quoted literal; for
				// example, O'B becomes O''B.
				if (_employeebi.GetCountByCondition("employeeno='" + txtemployeeno.Text.Replace("'", "''") + "'") > 0)
				{
					MessageBox.Show("员工工号'" + txtemployeeno.Text + "'已经存在！", "验证失败");
					txtemployeeno.Focus();
					return false;
				}

				// The ID-card number is optional and is checked for duplicates only when one is
				// entered.
				if (txtidcard.Text.Trim().Length > 0 && 
					_employeebi.GetCountByCondition("idcardno='" + txtidcard.Text.Replace("'", "''") + "'") > 0)
				{
					MessageBox.Show("身份证号'" + txtidcard.Text + "'已经存在！", "验证失败");
					txtidcard.Focus();
					return false;
				}
			}
			// An empty enrollment number defaults to the employee number. In edit mode that box
			// was already filled from the record.
			if (txtenrollno.Text.Trim().Length == 0)
			{
				txtenrollno.Text = txtemployeeno.Text;
			}
			// This tests only the exact string "0". It runs before parsing, so only that literal
			// is rejected here.
			if (txtenrollno.Text == "0")
			{
				MessageBox.Show("登记号不能为0", "验证失败");
				txtenrollno.Focus();
				return false;
			}

			try
			{
				// int.Parse rejects non-digit text and values beyond the int range, and the catch
				// turns either into a message. Surrounding spaces are accepted, so " 0012" becomes
				// "12".
				txtenrollno.Text = int.Parse(txtenrollno.Text).ToString();
			}
			catch
			{
				MessageBox.Show("登记号一定要为数值", "验证失败");
				txtenrollno.Focus();
				return false;
			}

			string strCon = "enrollno='" + txtenrollno.Text + "'";

			// On an edit, "attuserinfoid<>" leaves out the record's own row, so saving an
			// unchanged number or card passes. A new user is checked against every row.
			if (IDValue != null && IDValue.Length > 0)
			{
				//修改用户
				strCon = strCon + " and attuserinfoid<>" + this.IDValue;
			}
			if (_attuserinfobi.GetCountByCondition(strCon) > 0)
			{
				MessageBox.Show("登记号'" + txtenrollno.Text + "'已经存在！", "验证失败");
				return false;
			}
			// An empty card number skips this check, so any number of users may have no card.
			if (txtcardno.Text.Trim().Length > 0)
			{
				strCon = "cardno='" + txtcardno.Text.Replace("'", "''") + "'";
				if (this.IDValue != null && this.IDValue.Length > 0)
				{
					strCon = strCon + " and attuserinfoid<>" + this.IDValue;
				}
				if (_attuserinfobi.GetCountByCondition(strCon) > 0)
				{
					MessageBox.Show("卡号'" + txtcardno.Text + "'已经存在！", "验证失败");
					return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// Runs validation and the save first so the device receives the stored row, then queries
		/// that row back by IDValue. Disconnect is reached only when Connect succeeded.
		/// </summary>
		private void btnAddToMachine_Click(object sender, System.EventArgs e)
		{
			if (ValidateValues())
			{
				if (SaveValue())
				{
					System.Data.DataRowView drv = (System.Data.DataRowView) cmbMachine.SelectedItem;
					if (drv != null)
					{
						// 获取考勤机连接
						DataView dv = _attuserinfobi.QueryByCondition("attuserinfoid='" + this._attuserinfobi.IDValue + "'");

						// The control object is chosen by the selected row's attmachineid column.
						att.business.function.IMachineControl machine = BOFactory.GetMachineControl(drv["attmachineid"].ToString());
						machine.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);

						if (machine.Connect())
						{
                            // The cast requires the returned control object to also be a Form. It
                            // is shown only while the upload runs.
                            Form machineForm = (Form)(machine);
                            
                            machineForm.Show();

							// Fingerprint templates are selected by EMPLOYEEID and uploaded
							// together with the user row.
							DataView dvfp = _attfingerprintbi.QueryByCondition("employeeid='" + this._attuserinfobi.EMPLOYEEID + "'");
							
							machine.UploadUserInfo(dv, dvfp);
							machineForm.Hide();
							
						
						machine.Disconnect();
						
                            
                        }
						else
						{
							MessageBox.Show(cmbMachine.Text + "连接失败 ");
						}
					}
				}
			}
		}




		/// <summary>
		/// Neither validates nor saves first. It deletes whatever number is currently in the
		/// enrollment box from the selected attendance device.
		/// </summary>
		private void btnDeleteFromMachine_Click(object sender, System.EventArgs e)
		{
			if (txtenrollno.Text.Length > 0)
			{
				System.Data.DataRowView drv = (System.Data.DataRowView) cmbMachine.SelectedItem;
				if (drv != null)
				{
					IMachineControl machine = BOFactory.GetMachineControl(drv["attmachineid"].ToString());
					machine.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);

					if (machine.Connect())
					{
						if (machine.DeleteUserInfo(txtenrollno.Text))
						{
							MessageBox.Show("清除登记成功！");
						}			
						machine.Disconnect();
					}
					else
					{
						MessageBox.Show(cmbMachine.Text + "连接失败 ");
					}
				}
			}
			else
			{
				MessageBox.Show("员工登记号不能为空！","清除登记失败");
			}
		}

		/// <summary>
		/// A card is issued only when a card number exists and the status is empty or the cancelled
		/// text. After the device issues the card, the status and card lock are applied and
		/// SaveValue runs again so the new status is stored; the result of that second save is
		/// ignored.
		/// </summary>
		private void btnIssue_Click(object sender, System.EventArgs e)
		{
			if (ValidateValues())
			{
				if (SaveValue())
				{
					if (txtcardno.Text.Length == 0)
					{
						// Reads the number from the issue device. If the equal-card option is
						// checked, txtcardno_TextChanged also copies it into the enrollment box
						// after validation has already run.
						btnReadCardno_Click(null, null);
					}
					if (txtcardno.Text.Length > 0 && (txtCardStatus.Text.Length == 0 || txtCardStatus.Text == "已注销"))
					{
						System.Data.DataRowView drv = (System.Data.DataRowView) cmbIssueMachine.SelectedItem;
						if (drv != null)
						{
							att.business.function.IIssueControl m = BOFactory.GetIssueControl(drv["issuemachineid"].ToString());
							m.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
							m.GetMachineSpec();
							if (m.Connect())
							{
								// The balance comes from the read-only amount box, whose designer
								// default is "0", parsed as a decimal.
								if (m.Issue(txtemployeeno.Text, txtcardno.Text, txtemployeename.Text, decimal.Parse(txtamount.Text)))
								{
									txtCardStatus.Text = "已发卡";
									txtcardno.ReadOnly = true;

									SaveValue();
									MessageBox.Show("员工发卡成功！");
								}

								m.Disconnect();
							}
							else
							{
								MessageBox.Show(cmbIssueMachine.Text + "连接失败 ");
							}
						}
					}
					else
					{
						MessageBox.Show("卡号为空或者员工已经发卡！","发卡失败");
					}
				}
			}
		}

		/// <summary>
		/// Follows the same save-then-upload sequence as btnAddToMachine_Click, without
		/// fingerprints or showing a form. The designer leaves this button hidden.
		/// </summary>
		private void btnAddToConsume_Click(object sender, System.EventArgs e)
		{
			if (ValidateValues())
			{
				if (SaveValue())
				{
					System.Data.DataRowView drv = (System.Data.DataRowView) cmbConsumeMachine.SelectedItem;
					if (drv != null)
					{
						DataView dv = _attuserinfobi.QueryByCondition("attuserinfoid='" + this._attuserinfobi.IDValue + "'");

						att.business.function.IConsumeControl machine = BOFactory.GetConsumeControl(drv["consumemachineid"].ToString());
						machine.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
						if (machine.Connect())
						{
							if (machine.UploadUserInfo(dv))
							{
								MessageBox.Show("成功登记用户到消费机！");
							}				
							machine.Disconnect();
						}
						else
						{
							MessageBox.Show(cmbConsumeMachine.Text + "连接失败 ");
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes the user from a consume device by enrollment and card number. Like the add
		/// button, it is hidden in the designer.
		/// </summary>
		private void btnDeleteFromConsume_Click(object sender, System.EventArgs e)
		{
			if (txtenrollno.Text.Length > 0)
			{
				System.Data.DataRowView drv = (System.Data.DataRowView) cmbMachine.SelectedItem;
				if (drv != null)
				{
					att.business.function.IConsumeControl machine = BOFactory.GetConsumeControl(drv["consumemachineid"].ToString());
					machine.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
					if (machine.Connect())
					{
						if (machine.DeleteUserInfo(txtenrollno.Text, txtcardno.Text))
						{
							MessageBox.Show("清除登记成功！");
						}				
						machine.Disconnect();
					}
					else
					{
						MessageBox.Show(cmbConsumeMachine.Text + "连接失败 ");
					}
				}
			}
			else
			{
				MessageBox.Show("员工登记号不能为空！","清除登记失败");
			}
		}

		/// <summary>
		/// While the option is checked, every change to the card box is mirrored into the
		/// enrollment box, whether typed, read from a card or set in InitValue.
		/// </summary>
		private void txtcardno_TextChanged(object sender, System.EventArgs e)
		{
			if (chbEqualCardno.Checked)
			{
				txtenrollno.Text = txtcardno.Text;
			}
		}

		/// <summary>
		/// Only the card number from ReadCard is used; the employee, name and amount outputs are
		/// discarded. btnIssue_Click calls this with null arguments, which the body never reads.
		/// </summary>
		private void btnReadCardno_Click(object sender, System.EventArgs e)
		{
			System.Data.DataRowView drv = (System.Data.DataRowView) cmbIssueMachine.SelectedItem;
			if (drv != null)
			{
                att.business.function.IIssueControl machine = BOFactory.GetIssueControl(drv["issuemachineid"].ToString());
				machine.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
				if (machine.Connect())
				{
					string strCardno = string.Empty;
					string strEmployeeID = string.Empty;
					string strEmployeeName = string.Empty;
					decimal decAmount = 0;
					// The text box is updated only when ReadCard reports success, so a failed read
					// leaves the previous card number in place.
					if (machine.ReadCard(ref strEmployeeID, ref strCardno, ref strEmployeeName, ref decAmount))
					{
						txtcardno.Text = strCardno;
					}					
					machine.Disconnect();
				}
				else
				{
					MessageBox.Show(cmbIssueMachine.Text + "连接失败 ");
				}
			}
		}

		/// <summary>
		/// Click fires after Checked has toggled, so Checked already holds the new state. Declining
		/// the prompt reverts it. The choice is stored as a system-wide parameter, so later forms
		/// start in the same state.
		/// </summary>
		private void chbEqualCardno_Click(object sender, System.EventArgs e)
		{
			if (this.chbEqualCardno.Checked)
			{
				if (MessageBox.Show("如果考勤机不需要登记号（如依时利考勤机），才选中此选项，是否继续？", "警告", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					txtenrollno.ReadOnly = true;
					txtenrollno.Text = txtcardno.Text;
					_parambi.UpdateValue("注册号是否等于卡号", "是");
				}
				else
				{
					chbEqualCardno.Checked = false;
				}
			}
			else
			{
				txtenrollno.ReadOnly = false;
				_parambi.UpdateValue("注册号是否等于卡号", "否");
			}
		}

		/// <summary>
		/// Proposes an employee number from the department's prefix and digit width. With prefix
		/// "A", digit 4 and a returned number of 12, the format "0000" gives "A0012". A longer
		/// number is not truncated: 12345 stays "A12345". An empty prefix, zero width or any
		/// exception leaves the box unchanged.
		/// </summary>
		private void tvDept_AfterSelect(object sender, TreeViewEventArgs e)
		{
				try
				{
					DataView dv = _employeebi.GetDeptPrefix(tvDept.SelectedID);
					if (dv != null && dv.Count > 0)
					{
						string prefix = dv[0]["prefix"].ToString();
						if (prefix != null && prefix.Length > 0)
						{
							int digit = int.Parse(dv[0]["digit"].ToString());

							string strLastEmployeeno = _employeebi.GetNewEmployeeNo(prefix).ToString(); 

							if (digit > 0)
							{
								string format = new string('0', digit);
								txtemployeeno.Text = prefix + int.Parse(strLastEmployeeno).ToString(format);
							}
						}
					}
				}
				catch
				{ 
				}
		}
	}
}
