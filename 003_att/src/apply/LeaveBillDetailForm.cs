/*
 * Records leave, holiday or business-trip bills, either by editing one existing bill or by
 * inserting one bill per checked employee. On load the form binds the leave types. It then either
 * reads the bill named by IDValue into the controls and locks the employee list, or prepares a new
 * bill and asks for employees. The date and time pickers are joined into start and end strings,
 * checked against existing bills for overlap, and written through the shared leave-bill business
 * object. Changing a date or the highlighted employee pulls that employee's shift times into the
 * time pickers, and the check boxes keep at most one start picker and one end picker enabled.
 */
namespace att.apply
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms; 
	using System.Data; 
	using att.business.bi; 
	using static att.business.ABOFactory; 
	using etier.business;
	using etier.business.common; 

	/// <summary>
	/// 员工请假/休假/出差登记表单类
	/// </summary>
	public class LeaveBillDetailForm : System.Windows.Forms.Form
	{
		#region 内部成员
		/// <summary>
		/// 必需的设计器变量
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool _bUpdated = false; 		//表明数据是否在表单中被修改，如修改过打开表单的页面，需要重新查询
		
		/// <summary>
		/// Holds the bill being worked on. IDValue selects the record, Retrieve fills its fields
		/// and Update writes them back, so the properties, InitValue and SaveValue all share this
		/// one instance.
		/// </summary>
		private AttLeaveBillBI _attleavebillbi=BOFactory.GetAttLeaveBillBI();
		private humanresource.business.bi.EmployeeBI _employeebi=humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		private AttParamBI _attparambi=BOFactory.GetAttParamBI();
		private AttLeaveTypeBI _attleavetypebi=BOFactory.GetAttLeaveTypeBI();
		/// <summary>
		/// Supplies per-day shift rows whose 上班1-3 and 下班1-3 columns feed the start and end time
		/// pickers.
		/// </summary>
		private EmployeeShiftBI _employeeshiftbi=att.business.ABOFactory.BOFactory.GetEmployeeShiftBI();

		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.MenuItem miSelectAll;
		private System.Windows.Forms.MenuItem miClearSelect;
		private System.Windows.Forms.CheckedListBox clbEmployee;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ContextMenu cmSelectAllEmployees;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbleavetype;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txttimeradio;
		private System.Windows.Forms.TextBox txtcountdays;
		private System.Windows.Forms.TextBox txtreason;
		private System.Windows.Forms.TextBox txtdescription;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtleavebillno;
		private System.Windows.Forms.TextBox txtcountminutes;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DateTimePicker dtpstartdate;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.DateTimePicker dtpintime1;
		private System.Windows.Forms.DateTimePicker dtpintime3;
		private System.Windows.Forms.DateTimePicker dtpintime2;
		private System.Windows.Forms.DateTimePicker dtpouttime1;
		private System.Windows.Forms.DateTimePicker dtpouttime3;
		private System.Windows.Forms.DateTimePicker dtpouttime2;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.CheckBox chbintime1;
		private System.Windows.Forms.CheckBox chbintime2;
		private System.Windows.Forms.CheckBox chbintime3;
		private System.Windows.Forms.CheckBox chbouttime1;
		private System.Windows.Forms.CheckBox chbouttime3;
		private System.Windows.Forms.CheckBox chbouttime2;
		#endregion

		#region 构造函数和析构函数
		public LeaveBillDetailForm()
		{
			// Windows 窗体设计器支持所必需的
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.clbEmployee = new System.Windows.Forms.CheckedListBox();
			this.cmSelectAllEmployees = new System.Windows.Forms.ContextMenu();
			this.miSelectAll = new System.Windows.Forms.MenuItem();
			this.miClearSelect = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chbouttime3 = new System.Windows.Forms.CheckBox();
			this.chbouttime2 = new System.Windows.Forms.CheckBox();
			this.chbouttime1 = new System.Windows.Forms.CheckBox();
			this.chbintime3 = new System.Windows.Forms.CheckBox();
			this.chbintime2 = new System.Windows.Forms.CheckBox();
			this.chbintime1 = new System.Windows.Forms.CheckBox();
			this.dtpintime1 = new System.Windows.Forms.DateTimePicker();
			this.dtpouttime1 = new System.Windows.Forms.DateTimePicker();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.dtpouttime3 = new System.Windows.Forms.DateTimePicker();
			this.dtpouttime2 = new System.Windows.Forms.DateTimePicker();
			this.dtpintime3 = new System.Windows.Forms.DateTimePicker();
			this.dtpintime2 = new System.Windows.Forms.DateTimePicker();
			this.dtpstartdate = new System.Windows.Forms.DateTimePicker();
			this.dtpenddate = new System.Windows.Forms.DateTimePicker();
			this.txtcountminutes = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtleavebillno = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtcountdays = new System.Windows.Forms.TextBox();
			this.txttimeradio = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtreason = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbleavetype = new System.Windows.Forms.ComboBox();
			this.txtdescription = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnSelectEmployee = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(528, 440);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "取消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point(448, 440);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 23);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "确定";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// clbEmployee
			// 
			this.clbEmployee.ColumnWidth = 80;
			this.clbEmployee.ContextMenu = this.cmSelectAllEmployees;
			this.clbEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbEmployee.Location = new System.Drawing.Point(3, 17);
			this.clbEmployee.MultiColumn = true;
			this.clbEmployee.Name = "clbEmployee";
			this.clbEmployee.Size = new System.Drawing.Size(202, 388);
			this.clbEmployee.TabIndex = 81;
			this.clbEmployee.SelectedIndexChanged += new System.EventHandler(this.clbEmployee_SelectedIndexChanged);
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
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chbouttime3);
			this.groupBox1.Controls.Add(this.chbouttime2);
			this.groupBox1.Controls.Add(this.chbouttime1);
			this.groupBox1.Controls.Add(this.chbintime3);
			this.groupBox1.Controls.Add(this.chbintime2);
			this.groupBox1.Controls.Add(this.chbintime1);
			this.groupBox1.Controls.Add(this.dtpintime1);
			this.groupBox1.Controls.Add(this.dtpouttime1);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.dtpouttime3);
			this.groupBox1.Controls.Add(this.dtpouttime2);
			this.groupBox1.Controls.Add(this.dtpintime3);
			this.groupBox1.Controls.Add(this.dtpintime2);
			this.groupBox1.Controls.Add(this.dtpstartdate);
			this.groupBox1.Controls.Add(this.dtpenddate);
			this.groupBox1.Controls.Add(this.txtcountminutes);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txtleavebillno);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.txtcountdays);
			this.groupBox1.Controls.Add(this.txttimeradio);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.txtreason);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.cmbleavetype);
			this.groupBox1.Controls.Add(this.txtdescription);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(232, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(384, 416);
			this.groupBox1.TabIndex = 83;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "设置请假/休假信息";
			// 
			// chbouttime3
			// 
			this.chbouttime3.Location = new System.Drawing.Point(272, 192);
			this.chbouttime3.Name = "chbouttime3";
			this.chbouttime3.Size = new System.Drawing.Size(16, 24);
			this.chbouttime3.TabIndex = 131;
			this.chbouttime3.CheckedChanged += new System.EventHandler(this.chbouttime3_CheckedChanged);
			// 
			// chbouttime2
			// 
			this.chbouttime2.Location = new System.Drawing.Point(272, 160);
			this.chbouttime2.Name = "chbouttime2";
			this.chbouttime2.Size = new System.Drawing.Size(16, 24);
			this.chbouttime2.TabIndex = 130;
			this.chbouttime2.CheckedChanged += new System.EventHandler(this.chbouttime3_CheckedChanged);
			// 
			// chbouttime1
			// 
			this.chbouttime1.Checked = true;
			this.chbouttime1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbouttime1.Location = new System.Drawing.Point(272, 128);
			this.chbouttime1.Name = "chbouttime1";
			this.chbouttime1.Size = new System.Drawing.Size(16, 24);
			this.chbouttime1.TabIndex = 129;
			this.chbouttime1.CheckedChanged += new System.EventHandler(this.chbouttime3_CheckedChanged);
			// 
			// chbintime3
			// 
			this.chbintime3.Location = new System.Drawing.Point(88, 192);
			this.chbintime3.Name = "chbintime3";
			this.chbintime3.Size = new System.Drawing.Size(16, 24);
			this.chbintime3.TabIndex = 128;
			this.chbintime3.CheckedChanged += new System.EventHandler(this.chbintime1_CheckedChanged);
			// 
			// chbintime2
			// 
			this.chbintime2.Location = new System.Drawing.Point(88, 160);
			this.chbintime2.Name = "chbintime2";
			this.chbintime2.Size = new System.Drawing.Size(16, 24);
			this.chbintime2.TabIndex = 127;
			this.chbintime2.CheckedChanged += new System.EventHandler(this.chbintime1_CheckedChanged);
			// 
			// chbintime1
			// 
			this.chbintime1.Checked = true;
			this.chbintime1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbintime1.Location = new System.Drawing.Point(88, 128);
			this.chbintime1.Name = "chbintime1";
			this.chbintime1.Size = new System.Drawing.Size(16, 24);
			this.chbintime1.TabIndex = 126;
			this.chbintime1.CheckedChanged += new System.EventHandler(this.chbintime1_CheckedChanged);
			// 
			// dtpintime1
			// 
			this.dtpintime1.CustomFormat = "HH:mm";
			this.dtpintime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpintime1.Location = new System.Drawing.Point(104, 128);
			this.dtpintime1.Name = "dtpintime1";
			this.dtpintime1.ShowUpDown = true;
			this.dtpintime1.Size = new System.Drawing.Size(88, 21);
			this.dtpintime1.TabIndex = 116;
			// 
			// dtpouttime1
			// 
			this.dtpouttime1.CustomFormat = "HH:mm";
			this.dtpouttime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpouttime1.Location = new System.Drawing.Point(288, 128);
			this.dtpouttime1.Name = "dtpouttime1";
			this.dtpouttime1.ShowUpDown = true;
			this.dtpouttime1.Size = new System.Drawing.Size(80, 21);
			this.dtpouttime1.TabIndex = 121;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(200, 128);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 23);
			this.label11.TabIndex = 125;
			this.label11.Text = "结束时间";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 128);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 23);
			this.label10.TabIndex = 124;
			this.label10.Text = "开始时间";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtpouttime3
			// 
			this.dtpouttime3.CustomFormat = "HH:mm";
			this.dtpouttime3.Enabled = false;
			this.dtpouttime3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpouttime3.Location = new System.Drawing.Point(288, 192);
			this.dtpouttime3.Name = "dtpouttime3";
			this.dtpouttime3.ShowUpDown = true;
			this.dtpouttime3.Size = new System.Drawing.Size(80, 21);
			this.dtpouttime3.TabIndex = 123;
			// 
			// dtpouttime2
			// 
			this.dtpouttime2.CustomFormat = "HH:mm";
			this.dtpouttime2.Enabled = false;
			this.dtpouttime2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpouttime2.Location = new System.Drawing.Point(288, 160);
			this.dtpouttime2.Name = "dtpouttime2";
			this.dtpouttime2.ShowUpDown = true;
			this.dtpouttime2.Size = new System.Drawing.Size(80, 21);
			this.dtpouttime2.TabIndex = 122;
			// 
			// dtpintime3
			// 
			this.dtpintime3.CustomFormat = "HH:mm";
			this.dtpintime3.Enabled = false;
			this.dtpintime3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpintime3.Location = new System.Drawing.Point(104, 192);
			this.dtpintime3.Name = "dtpintime3";
			this.dtpintime3.ShowUpDown = true;
			this.dtpintime3.Size = new System.Drawing.Size(88, 21);
			this.dtpintime3.TabIndex = 120;
			// 
			// dtpintime2
			// 
			this.dtpintime2.CustomFormat = "HH:mm";
			this.dtpintime2.Enabled = false;
			this.dtpintime2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpintime2.Location = new System.Drawing.Point(104, 160);
			this.dtpintime2.Name = "dtpintime2";
			this.dtpintime2.ShowUpDown = true;
			this.dtpintime2.Size = new System.Drawing.Size(88, 21);
			this.dtpintime2.TabIndex = 119;
			// 
			// dtpstartdate
			// 
			this.dtpstartdate.CustomFormat = "yyyy-MM-dd";
			this.dtpstartdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpstartdate.Location = new System.Drawing.Point(88, 96);
			this.dtpstartdate.Name = "dtpstartdate";
			this.dtpstartdate.ShowUpDown = true;
			this.dtpstartdate.Size = new System.Drawing.Size(104, 21);
			this.dtpstartdate.TabIndex = 2;
			this.dtpstartdate.Leave += new System.EventHandler(this.dtpendtime_Leave);
			this.dtpstartdate.ValueChanged += new System.EventHandler(this.dtpstartdate_ValueChanged);
			// 
			// dtpenddate
			// 
			this.dtpenddate.CustomFormat = "yyyy-MM-dd";
			this.dtpenddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpenddate.Location = new System.Drawing.Point(272, 96);
			this.dtpenddate.Name = "dtpenddate";
			this.dtpenddate.ShowUpDown = true;
			this.dtpenddate.Size = new System.Drawing.Size(96, 21);
			this.dtpenddate.TabIndex = 3;
			this.dtpenddate.Leave += new System.EventHandler(this.dtpendtime_Leave);
			this.dtpenddate.ValueChanged += new System.EventHandler(this.dtpenddate_ValueChanged);
			// 
			// txtcountminutes
			// 
			this.txtcountminutes.Location = new System.Drawing.Point(272, 224);
			this.txtcountminutes.Name = "txtcountminutes";
			this.txtcountminutes.Size = new System.Drawing.Size(96, 21);
			this.txtcountminutes.TabIndex = 5;
			this.txtcountminutes.Text = "0";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(200, 224);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 23);
			this.label9.TabIndex = 114;
			this.label9.Text = "请假分数";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtleavebillno
			// 
			this.txtleavebillno.Location = new System.Drawing.Point(88, 32);
			this.txtleavebillno.Name = "txtleavebillno";
			this.txtleavebillno.Size = new System.Drawing.Size(104, 21);
			this.txtleavebillno.TabIndex = 0;
			this.txtleavebillno.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 32);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 23);
			this.label8.TabIndex = 112;
			this.label8.Text = "请假单号";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtcountdays
			// 
			this.txtcountdays.Location = new System.Drawing.Point(88, 224);
			this.txtcountdays.Name = "txtcountdays";
			this.txtcountdays.Size = new System.Drawing.Size(104, 21);
			this.txtcountdays.TabIndex = 4;
			this.txtcountdays.Text = "0";
			// 
			// txttimeradio
			// 
			this.txttimeradio.Location = new System.Drawing.Point(272, 64);
			this.txttimeradio.Name = "txttimeradio";
			this.txttimeradio.Size = new System.Drawing.Size(96, 21);
			this.txttimeradio.TabIndex = 6;
			this.txttimeradio.Text = "0";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(200, 64);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 23);
			this.label7.TabIndex = 109;
			this.label7.Text = "工时比率";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtreason
			// 
			this.txtreason.Location = new System.Drawing.Point(16, 280);
			this.txtreason.Multiline = true;
			this.txtreason.Name = "txtreason";
			this.txtreason.Size = new System.Drawing.Size(352, 40);
			this.txtreason.TabIndex = 7;
			this.txtreason.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 256);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 23);
			this.label6.TabIndex = 107;
			this.label6.Text = "请假原因";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 224);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 23);
			this.label5.TabIndex = 105;
			this.label5.Text = "请假天数";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(200, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 23);
			this.label2.TabIndex = 104;
			this.label2.Text = "结束日期";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbleavetype
			// 
			this.cmbleavetype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbleavetype.Location = new System.Drawing.Point(88, 64);
			this.cmbleavetype.Name = "cmbleavetype";
			this.cmbleavetype.Size = new System.Drawing.Size(104, 20);
			this.cmbleavetype.TabIndex = 1;
			// 
			// txtdescription
			// 
			this.txtdescription.Location = new System.Drawing.Point(16, 352);
			this.txtdescription.Multiline = true;
			this.txtdescription.Name = "txtdescription";
			this.txtdescription.Size = new System.Drawing.Size(352, 48);
			this.txtdescription.TabIndex = 102;
			this.txtdescription.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 328);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 23);
			this.label4.TabIndex = 101;
			this.label4.Text = "备注";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 23);
			this.label3.TabIndex = 91;
			this.label3.Text = "开始日期";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 86;
			this.label1.Text = "请假类型";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.clbEmployee);
			this.groupBox2.Location = new System.Drawing.Point(16, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(208, 416);
			this.groupBox2.TabIndex = 84;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选择的员工";
			// 
			// btnSelectEmployee
			// 
			this.btnSelectEmployee.Location = new System.Drawing.Point(32, 440);
			this.btnSelectEmployee.Name = "btnSelectEmployee";
			this.btnSelectEmployee.Size = new System.Drawing.Size(96, 23);
			this.btnSelectEmployee.TabIndex = 85;
			this.btnSelectEmployee.Text = "重新选择员工";
			this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
			// 
			// LeaveBillDetailForm
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(626, 479);
			this.Controls.Add(this.btnSelectEmployee);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LeaveBillDetailForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "员工请假/休假/出差登记";
			this.Load += new System.EventHandler(this.LeaveBillDetailForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 属性
		/// <summary>
		/// Set to true after a successful save, so the caller can tell it must query its list
		/// again.
		/// </summary>
		public bool IsUpdated
		{
			get{return _bUpdated;}
			set{_bUpdated=value;}
		}
		/// <summary>
		/// A null or empty ID at Load means a new bill; any other value makes InitValue load that
		/// bill and put the form into single-record edit.
		/// </summary>
		public string IDValue
		{
			get{return _attleavebillbi.IDValue;}
			set{_attleavebillbi.IDValue=value;}
		}
		/// <summary>
		/// Setting Text on both pickers parses the string as a date. If this is done before Load,
		/// it fires the ValueChanged handlers, which look up shifts only once employees are bound.
		/// </summary>
		public string CurrentDate
		{
			set{dtpstartdate.Text=value;
				dtpenddate.Text=value;
			}
		}
		/// <summary>
		/// 设置员工编号,员工编号如果为空,则不初始化员工信息
		/// </summary>
		public string EmployeeID
		{
			// Binds the employee list to the one matching employee. If this is set before Load on
			// a new bill, InitControls checks that employee instead of opening the selection
			// dialog.
			set
			{clbEmployee.DataSource=_employeebi.QueryAllByCondition("employeeid='"+SqlText(value)+"'");
				clbEmployee.ValueMember="employeeid";
				clbEmployee.DisplayMember="employeename";
			}
		}
		#endregion 属性

		#region 内部方法
		/// <summary>
		/// 将值转换为可放入查询条件单引号中的文本
		/// </summary>
		private static string SqlText(object value)
		{
			// Doubles single quotes so a value can sit inside quotes in a query condition; for
			// example, ab'c becomes ab''c.
			return Convert.ToString(value).Replace("'","''");
		}

		/// <summary>
		/// 初始化页面控件
		/// </summary>
		private void InitControls()
		{
			if(IDValue==null || IDValue.Length==0)
			{
				// A new bill with no preset employees opens the selector at once; if employees are
				// preset, all of them are checked.
				if(clbEmployee.Items.Count==0)
					btnSelectEmployee_Click(null,null);
				else
					miSelectAll_Click(null,null);
			}

			cmbleavetype.DisplayMember="attleavetype";
			cmbleavetype.ValueMember="timeratio";
			// DisplayMember and ValueMember are set before DataSource, and the change handler is
			// attached only after binding. Because of this, the first selected type does not
			// overwrite the time ratio; the ratio follows the type only when the user or InitValue
			// changes the selection.
			cmbleavetype.DataSource=_attleavetypebi.QueryByCondition(null);
			cmbleavetype.SelectedIndexChanged+=new EventHandler(cmbleavetype_SelectedIndexChanged);
		}

		/// <summary>
		/// 保存编辑页面数据方法
		/// </summary>
		private bool SaveValue()
		{
			//针对请假单是否同时需要考勤人审核按钮完成
            string LeaveVerify = _attparambi.QueryValueByName("请假需要审核");

			// The start time comes from whichever start picker is enabled, tested in the order 1,
			// 2, 3. For example, with box 2 checked and its picker showing 13:30, startdate
			// becomes the start date text plus " 13:30". If every box is cleared, the time is
			// 00:00.
			string startdate,enddate;//开始时间和结束时间 因为加入了时制，因此开始时间和结束时间通过时间选择控件动态计算出来
			if(dtpintime1.Enabled)
				startdate=dtpstartdate.Text+" "+dtpintime1.Text;
			else if(dtpintime2.Enabled)
				startdate=dtpstartdate.Text+" "+dtpintime2.Text;
			else if(dtpintime3.Enabled)
				startdate=dtpstartdate.Text+" "+dtpintime3.Text;
			else
				startdate=dtpstartdate.Text+" 00:00";

			// The end time is chosen the same way, from the enabled end picker.
			if(dtpouttime1.Enabled)
				enddate=dtpenddate.Text+" "+dtpouttime1.Text;
			else if(dtpouttime2.Enabled)
				enddate=dtpenddate.Text+" "+dtpouttime2.Text;
			else if(dtpouttime3.Enabled)
				enddate=dtpenddate.Text+" "+dtpouttime3.Text;
			else
				enddate=dtpenddate.Text+" 00:00";
				
			// A disabled employee list marks edit mode, which InitValue sets. In that mode the
			// loaded record is updated in place, and its overlap test leaves out the bill itself
			// by attleavebillid.
			if(clbEmployee.Enabled==false)
			{
				//判断当前保存的请假记录的时间是否已经和已有的请假记录冲突
				if(startdate!=enddate && _attleavebillbi.GetCountByCondition("('"+startdate+"' between starttime and endtime or '"+enddate+"' between starttime and endtime or starttime between '"+startdate+"' and '"+enddate+"') and employeeid='"+SqlText(_attleavebillbi.EMPLOYEEID)+"' and attleavebillid<>"+_attleavebillbi.IDValue)>0)
				{
					MessageBox.Show("员工在"+startdate+"至"+enddate+"有请假记录！","保存失败");
					return false;
				}
				else
				{
					// The leave type is stored as its display text, not as the bound time ratio.
					_attleavebillbi.LEAVETYPE=cmbleavetype.Text;
					_attleavebillbi.STARTTIME=startdate;
					_attleavebillbi.ENDTIME=enddate;
					_attleavebillbi.COUNTDAYS=txtcountdays.Text;
					_attleavebillbi.REASON=txtreason.Text;
					_attleavebillbi.DESCRIPTION=txtdescription.Text;
					_attleavebillbi.LEAVEBILLNO=txtleavebillno.Text;
					_attleavebillbi.TIMERADIO=txttimeradio.Text;
					_attleavebillbi.COUNTMINUTES=txtcountminutes.Text;
					// An existing status is kept and only a blank one is set to the initial state;
					// the audit parameter is not read on update.
					if(_attleavebillbi.STATUS==null || _attleavebillbi.STATUS.Length==0)
						_attleavebillbi.STATUS="初始状态";
					if(_attleavebillbi.Update())
						return true;
					else
						return false;
				}
			}
			
			// The always-false condition returns an empty view with the bill table's columns,
			// which serves as a buffer for the new rows.
			DataView dv=_attleavebillbi.QueryByCondition("1=2");
			// Builds an IN list of the checked employee IDs; for example, E1, E2 and E3 give
			// employeeid in ('E1','E2','E3'). btnSave_Click runs ValidateValues first, so at least
			// one employee is checked.
			string condition="employeeid in ('"+SqlText(((DataRowView)clbEmployee.CheckedItems[0])["employeeid"]);
			int i;
			for(i=1;i<clbEmployee.CheckedItems.Count;i++)
				condition+="','"+SqlText(((DataRowView)clbEmployee.CheckedItems[i])["employeeid"]);
			condition+="')";
			
			// Two ranges overlap when the new start or end falls inside an existing bill, or when
			// an existing bill starts inside the new range; the last case also covers a bill lying
			// wholly within the new one. The test is skipped when the start and end strings are
			// equal.
			if(startdate!=enddate && _attleavebillbi.GetCountByCondition("('"+startdate+"' between starttime and endtime or '"+enddate +"' between starttime and endtime or starttime between '"+startdate+"' and '"+enddate+"') and "+condition)>0)
			{
				MessageBox.Show("选中的员工中在"+startdate+"至"+enddate+"有请假记录！","保存失败");
				return false;
			}

			for(i=0;i<clbEmployee.CheckedItems.Count;i++)
			{
				DataRowView drv=dv.AddNew();
				drv["employeeid"]=((DataRowView)clbEmployee.CheckedItems[i])["employeeid"];
				drv["leavetype"]=cmbleavetype.Text;
				drv["starttime"]=startdate;
				drv["endtime"]=enddate;
				drv["countdays"]=txtcountdays.Text;
				drv["reason"]=txtreason.Text;
				drv["description"]=txtdescription.Text;
				drv["leavebillno"]=txtleavebillno.Text;
				drv["timeradio"]=txttimeradio.Text;
				drv["countminutes"]=txtcountminutes.Text;
				// Unless the 请假需要审核 parameter is exactly "是", new bills are saved as already
				// audited, with the logged-in user as auditor.
				if(LeaveVerify!="是")	//请假单不需要审核的情况下自动设置状态为 已审核
				{
					drv["status"]="已审核";
					drv["auditor"]=etier.util.system.AppGlobalParams.loginBI.Username;
				}
				else
					drv["status"]="初始状态";
				
				// EndEdit commits the row into the view so that InsertRows sees it.
				drv.EndEdit();
			}
			// All the rows go in through one InsertRows call, and its result becomes the save
			// result.
			return _attleavebillbi.InsertRows(dv);
			
		}

		/// <summary>
		/// 对编辑窗口中的控制进行初始化
		/// </summary>
		private void InitValue(string idvalue)
		{
			if(idvalue!=null && idvalue.Length!=0)
			{
				_attleavebillbi.IDValue=idvalue;
				// If Retrieve fails, the controls keep their defaults.
				if(_attleavebillbi.Retrieve())
				{
					DataView dv=_employeebi.QueryAllByCondition("employeeid='"+SqlText(_attleavebillbi.EMPLOYEEID)+"'");
					clbEmployee.DataSource=dv;
					clbEmployee.ValueMember="employeeid";
					clbEmployee.DisplayMember="employeename";
					miSelectAll_Click(null,null);
					// The disabled list is the edit-mode flag that SaveValue checks, and it also
					// stops the employee from being changed.
					clbEmployee.Enabled=false;
					btnSelectEmployee.Enabled=false;
					// Setting the type text fires the type handler, which overwrites the time
					// ratio; the stored ratio is written back further down.
					cmbleavetype.Text=_attleavebillbi.LEAVETYPE;
					DateTime dttemp=DateTime.Parse(_attleavebillbi.STARTTIME);
					dtpstartdate.Value=dttemp;
					// Setting the date can fire dtpstartdate_ValueChanged, which loads shift times
					// into the start pickers. The stored time is written afterwards so that it
					// wins, and picker 1 is the one checked by default, so saving again keeps the
					// stored time.
					dtpintime1.Value=dttemp;
					dttemp=DateTime.Parse(_attleavebillbi.ENDTIME);
					dtpenddate.Value=dttemp;
					dtpouttime1.Value=dttemp;
					txtcountdays.Text=_attleavebillbi.COUNTDAYS;
					txtreason.Text=_attleavebillbi.REASON;
					txtdescription.Text=_attleavebillbi.DESCRIPTION;
					txtleavebillno.Text=_attleavebillbi.LEAVEBILLNO;
					txttimeradio.Text=_attleavebillbi.TIMERADIO;
					txtcountminutes.Text=_attleavebillbi.COUNTMINUTES;
				}
			}
			else
			{
				txtcountdays.Text="0";
				txtcountminutes.Text="0";
				// A new bill number is the current time to the second; for example, a form opened
				// at 14:05:09 gets a number ending in 140509.
				txtleavebillno.Text=DateTime.Now.ToString("yyyyMMddHHmmss");
				txttimeradio.Text="0";
			}
		}
		/// <summary>
		/// 验证页面数据是否合法的方法
		/// </summary>
		private bool ValidateValues()
		{
			// SaveValue reads CheckedItems[0] on the insert path, so at least one checked employee
			// is required. In edit mode, InitValue checks the single employee.
			if(clbEmployee.CheckedItems.Count<=0)
			{
				MessageBox.Show("请选择员工！","提示");
				return false;
			}

			return true;
		}
		#endregion

		#region 事件响应函数
		/// <summary>
		/// Load事件
		/// </summary>
		private void LeaveBillDetailForm_Load(object sender, System.EventArgs e)
		{
			// Business-layer errors are shown as message boxes for as long as the form is open.
			_attleavebillbi.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
			_bUpdated=false;
			// InitControls runs before InitValue so that the leave-type list is bound before
			// InitValue sets its text.
			InitControls();
			InitValue(_attleavebillbi.IDValue);
		}

		/// <summary>
		/// 保存按钮 响应 函数
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(ValidateValues() && SaveValue())
			{
				_bUpdated=true;

				// Only insert mode offers to add more. Answering yes clears IDValue and the checks
				// but keeps the listed employees and the entered values for the next batch.
				if(clbEmployee.Enabled && MessageBox.Show("保存成功，是否继续增加员工请假记录？","提示",MessageBoxButtons.YesNo)==DialogResult.Yes)
				{
					IDValue=null;
					miClearSelect_Click(null,null);
				}
				else
					Close();
			}
		}

		/// <summary>
		/// “关闭”按钮的Click响应函数
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// 响应业务层触发的错误信息事件
		/// </summary>
		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void miClearSelect_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbEmployee.Items.Count;i++)
				clbEmployee.SetItemChecked(i,false);
		}

		private void miSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbEmployee.Items.Count;i++)
				clbEmployee.SetItemChecked(i,true);
		}

		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			// The dialog is modal, and if it returns no IDs the list is left unchanged.
			HumanResource.SelectEmployeeForm f=new HumanResource.SelectEmployeeForm();
			f.ShowDialog();
			if(f.SelectIDs!=null && f.SelectIDs.Length>0)
			{
				string condition="employeeid in('"+SqlText(f.SelectIDs[0])+"'";
				for(int i=1;i<f.SelectIDs.Length;i++)
					condition+=",'"+SqlText(f.SelectIDs[i])+"'";
				condition+=")";

				DataView dv=_employeebi.QueryAllByCondition(condition);
				DataView olddv=(DataView)clbEmployee.DataSource;
				// If employees are already listed and some are checked, the new ones are appended
				// to the bound table, and IDs already present are skipped. Otherwise the list is
				// replaced by the new selection.
				if(olddv!=null && olddv.Count>0 && clbEmployee.CheckedItems.Count>0)
				{
					for(int i=0;i<dv.Count;i++)
					{
						if(olddv.Table.Select("employeeid='"+SqlText(dv[i]["employeeid"])+"'").Length==0)
						{
							DataRowView drv=olddv.AddNew();
							drv["employeeid"]=dv[i]["employeeid"];
							drv["employeename"]=dv[i]["employeename"];
							drv.EndEdit();
						}
					}
				}
				else
				{
					clbEmployee.DataSource=dv;
					clbEmployee.ValueMember="employeeid";
					clbEmployee.DisplayMember="employeename";
				}
				// Every listed employee ends up checked, including earlier ones that had been
				// unchecked.
				miSelectAll_Click(null,null);
			}
		}
		#endregion 事件响应函数

		private void cmbleavetype_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The bound value member is timeratio, so the ratio box follows the chosen type.
			if(cmbleavetype.SelectedValue!=null)
				txttimeradio.Text=cmbleavetype.SelectedValue.ToString();
		}

		private void dtpendtime_Leave(object sender, System.EventArgs e)
		{
			// Keeps the start date no later than the end date by moving the other picker to match
			// the one just left. For example, leaving the start picker set past the end date moves
			// the end date up to it.
			if(dtpstartdate.Value>dtpenddate.Value)
			{
				if(sender==dtpstartdate)
					dtpenddate.Value=dtpstartdate.Value;
				else
					dtpstartdate.Value=dtpenddate.Value;
			}
		}

		private void dtpstartdate_ValueChanged(object sender, EventArgs e)
		{
			if(clbEmployee.Items.Count>0)
			{
				// Shift times are looked up for the highlighted employee, not for the checked
				// ones. If nothing is highlighted, the first employee is highlighted, and that
				// change itself fires clbEmployee_SelectedIndexChanged.
				if(clbEmployee.SelectedIndex<0)
					clbEmployee.SelectedIndex=0;
				// Queries that employee's shift for the start date only; an empty column leaves
				// the matching picker unchanged.
				DataView dv=_employeeshiftbi.QueryEmployeeShiftDetail(dtpstartdate.Value,dtpstartdate.Value,clbEmployee.SelectedValue.ToString());
				if(dv!=null && dv.Count>0)
				{
					if(dv[0]["上班1"].ToString().Length>0)
						dtpintime1.Text=dv[0]["上班1"].ToString();
					if(dv[0]["上班2"].ToString().Length>0)
						dtpintime2.Text=dv[0]["上班2"].ToString();
					if(dv[0]["上班3"].ToString().Length>0)
						dtpintime3.Text=dv[0]["上班3"].ToString();
				}
			}
		}
		private void dtpenddate_ValueChanged(object sender, EventArgs e)
		{
			if(clbEmployee.Items.Count>0)
			{
				if(clbEmployee.SelectedIndex<0)
					clbEmployee.SelectedIndex=0;
				// Mirrors the start lookup, using the end date and the 下班 columns.
				DataView dv=_employeeshiftbi.QueryEmployeeShiftDetail(dtpenddate.Value,dtpenddate.Value,clbEmployee.SelectedValue.ToString());
				if(dv!=null && dv.Count>0)
				{
					if(dv[0]["下班1"].ToString().Length>0)
						dtpouttime1.Text=dv[0]["下班1"].ToString();
					if(dv[0]["下班2"].ToString().Length>0)
						dtpouttime2.Text=dv[0]["下班2"].ToString();
					if(dv[0]["下班3"].ToString().Length>0)
						dtpouttime3.Text=dv[0]["下班3"].ToString();
				}
			}
		}

		/// <summary>
		/// Handles all three start boxes. Checking one enables its picker and clears the other two,
		/// whose own change events then disable their pickers, so at most one start picker stays
		/// enabled. Clearing a box only disables its picker.
		/// </summary>
		private void chbintime1_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox chb=(CheckBox)sender;
			if(chb.Checked)	//选中，增加相应的开始时间选择控件
			{
				if(chbintime1.Equals(chb))
				{
					dtpintime1.Enabled=true;
					chbintime2.Checked=false;
					chbintime3.Checked=false;
				}
				else if(chbintime2.Equals(chb))
				{
					dtpintime2.Enabled=true;
					chbintime1.Checked=false;
					chbintime3.Checked=false;
				}
				else if(chbintime3.Equals(chb))
				{
					dtpintime3.Enabled=true;
					chbintime1.Checked=false;
					chbintime2.Checked=false;
				}
			}
			else//取消选择，相应的开始时间选择控件设置为不可用
			{
				if(chbintime1.Equals(chb))
					dtpintime1.Enabled=false;
				else if(chbintime2.Equals(chb))
					dtpintime2.Enabled=false;
				else if(chbintime3.Equals(chb))
					dtpintime3.Enabled=false;
			}
		}

		/// <summary>
		/// Gives the three end boxes, all wired to this handler, the same one-at-a-time behaviour.
		/// </summary>
		private void chbouttime3_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox chb=(CheckBox)sender;
			if(chb.Checked)	//选中，增加相应的结束时间选择控件
			{
				if(chbouttime1.Equals(chb))
				{
					dtpouttime1.Enabled=true;
					chbouttime2.Checked=false;
					chbouttime3.Checked=false;
				}
				else if(chbouttime2.Equals(chb))
				{
					dtpouttime2.Enabled=true;
					chbouttime1.Checked=false;
					chbouttime3.Checked=false;
				}
				else if(chbouttime3.Equals(chb))
				{
					dtpouttime3.Enabled=true;
					chbouttime1.Checked=false;
					chbouttime2.Checked=false;
				}
			}
			else//取消选择，相应的结束时间选择控件设置为不可用
			{
				if(chbouttime1.Equals(chb))
					dtpouttime1.Enabled=false;
				else if(chbouttime2.Equals(chb))
					dtpouttime2.Enabled=false;
				else if(chbouttime3.Equals(chb))
					dtpouttime3.Enabled=false;
			}
		}

		private void clbEmployee_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Refreshes the start and end shift times whenever a different employee is
			// highlighted.
			dtpstartdate_ValueChanged(null,null);
			dtpenddate_ValueChanged(null,null);
		}
	}
}
