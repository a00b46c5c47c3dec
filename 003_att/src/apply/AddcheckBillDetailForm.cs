/*
 * A Windows Forms dialog for entering make-up attendance sign-in records. It works in two modes.
 * In new mode the user picks employees and one or more dates, then sets up to six check times, and
 * saving inserts one record per date per checked employee. In edit mode, IDValue is set before the
 * form loads: it retrieves one record, locks the employee and date controls, and saving updates
 * that record. SaveValue and btnSave_Click tell the modes apart by clbEmployee.Enabled, which
 * InitValue turns off only in edit mode. _aldates is shared by lbDates, the add and delete
 * buttons, and SaveValue.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data ;
using etier.util;
using etier.util.system ;
using att.business.bi;
using static att.business.ABOFactory;
using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;
using HumanResource;

namespace att.apply
{
	/// <summary>
	/// DetailForm 的摘要说明。
	/// </summary>
	public class AddcheckBillDetailForm : System.Windows.Forms.Form
	{
		#region 控件定义
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.MenuItem miSelectAll;
		private System.Windows.Forms.MenuItem miClearSelect;
		#endregion

		private System.Windows.Forms.CheckedListBox clbEmployee;

		#region Variable
		/// <summary>
		/// Set true only after a successful save and reset on Load, so a caller can read IsUpdated
		/// after the dialog closes to learn whether anything was written.
		/// </summary>
		private bool _bUpdated = false;
		/// <summary>
		/// One business object carries the field values for the retrieved record in edit mode, and
		/// is reused for every insert in new mode.
		/// </summary>
		private AddCheckBillBI _addcheckbillbi = BOFactory.GetAddCheckBillBI();
		private EmployeeBI _employeebi = BusinessFactory.EmployeeBI;
		private AttParamBI _attparambi = BOFactory.GetAttParamBI();
		private EmployeeShiftBI _employeeshiftbi = BOFactory.GetEmployeeShiftBI();
		/// <summary>
		/// Date strings in the picker's yyyy-MM-dd text form. The list is bound to lbDates and
		/// looped over by SaveValue; a caller may replace it through SelectDates before Load binds
		/// it.
		/// </summary>
		private ArrayList _aldates = new ArrayList();
		#endregion
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.DateTimePicker dtpcheckdate;
		private System.Windows.Forms.CheckBox chbchecktime2;
		private System.Windows.Forms.DateTimePicker dtpchecktime1;
		private System.Windows.Forms.CheckBox chbchecktime3;
		private System.Windows.Forms.CheckBox chbchecktime4;
		private System.Windows.Forms.CheckBox chbchecktime5;
		private System.Windows.Forms.DateTimePicker dtpchecktime2;
		private System.Windows.Forms.DateTimePicker dtpchecktime3;
		private System.Windows.Forms.DateTimePicker dtpchecktime4;
		private System.Windows.Forms.DateTimePicker dtpchecktime5;
		private System.Windows.Forms.DateTimePicker dtpchecktime6;
		private System.Windows.Forms.CheckBox chbchecktime6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.ContextMenu cmSelectAllEmployees;
		private System.Windows.Forms.GroupBox gbEmployee;
		private System.Windows.Forms.CheckBox chbchecktime1;
		private System.Windows.Forms.Button btnAddDate;
		private System.Windows.Forms.ListBox lbDates;
		private System.Windows.Forms.Button btnDeleteDates;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private etier.windows.ui.eTierCategoryControl typaddchecktype;
		private System.ComponentModel.IContainer components;
		#region Constructor
		public AddcheckBillDetailForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		#endregion

		#region 释放资源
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.clbEmployee = new System.Windows.Forms.CheckedListBox();
			this.cmSelectAllEmployees = new System.Windows.Forms.ContextMenu();
			this.miSelectAll = new System.Windows.Forms.MenuItem();
			this.miClearSelect = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.typaddchecktype = new etier.windows.ui.eTierCategoryControl();
			this.dtpchecktime1 = new System.Windows.Forms.DateTimePicker();
			this.chbchecktime1 = new System.Windows.Forms.CheckBox();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dtpchecktime6 = new System.Windows.Forms.DateTimePicker();
			this.dtpchecktime5 = new System.Windows.Forms.DateTimePicker();
			this.dtpchecktime4 = new System.Windows.Forms.DateTimePicker();
			this.dtpchecktime3 = new System.Windows.Forms.DateTimePicker();
			this.dtpchecktime2 = new System.Windows.Forms.DateTimePicker();
			this.chbchecktime6 = new System.Windows.Forms.CheckBox();
			this.chbchecktime5 = new System.Windows.Forms.CheckBox();
			this.chbchecktime4 = new System.Windows.Forms.CheckBox();
			this.chbchecktime3 = new System.Windows.Forms.CheckBox();
			this.chbchecktime2 = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.dtpcheckdate = new System.Windows.Forms.DateTimePicker();
			this.gbEmployee = new System.Windows.Forms.GroupBox();
			this.btnSelectEmployee = new System.Windows.Forms.Button();
			this.btnAddDate = new System.Windows.Forms.Button();
			this.lbDates = new System.Windows.Forms.ListBox();
			this.btnDeleteDates = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.gbEmployee.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(424, 496);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "取消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point(344, 496);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 23);
			this.btnSave.TabIndex = 1;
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
			this.clbEmployee.Size = new System.Drawing.Size(226, 324);
			this.clbEmployee.TabIndex = 81;
			// 
			// cmSelectAllEmployees
			// 
			this.cmSelectAllEmployees.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{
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
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.typaddchecktype);
			this.groupBox1.Controls.Add(this.dtpchecktime1);
			this.groupBox1.Controls.Add(this.chbchecktime1);
			this.groupBox1.Controls.Add(this.txtDesc);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.dtpchecktime6);
			this.groupBox1.Controls.Add(this.dtpchecktime5);
			this.groupBox1.Controls.Add(this.dtpchecktime4);
			this.groupBox1.Controls.Add(this.dtpchecktime3);
			this.groupBox1.Controls.Add(this.dtpchecktime2);
			this.groupBox1.Controls.Add(this.chbchecktime6);
			this.groupBox1.Controls.Add(this.chbchecktime5);
			this.groupBox1.Controls.Add(this.chbchecktime4);
			this.groupBox1.Controls.Add(this.chbchecktime3);
			this.groupBox1.Controls.Add(this.chbchecktime2);
			this.groupBox1.Location = new System.Drawing.Point(256, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 344);
			this.groupBox1.TabIndex = 83;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "设置补签时间";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 23);
			this.label2.TabIndex = 118;
			this.label2.Text = "补签类型";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// typaddchecktype
			// 
			this.typaddchecktype.FormHeight = 0;
			this.typaddchecktype.IsReadonly = false;
			this.typaddchecktype.IsSort = false;
			this.typaddchecktype.KindName = null;
			this.typaddchecktype.Location = new System.Drawing.Point(112, 24);
			this.typaddchecktype.Name = "typaddchecktype";
			this.typaddchecktype.NotIsOnly = false;
			this.typaddchecktype.Size = new System.Drawing.Size(128, 21);
			this.typaddchecktype.TabIndex = 117;
			this.typaddchecktype.TypeName = "";
			// 
			// dtpchecktime1
			// 
			this.dtpchecktime1.CustomFormat = "HH:mm";
			this.dtpchecktime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpchecktime1.Location = new System.Drawing.Point(112, 56);
			this.dtpchecktime1.Name = "dtpchecktime1";
			this.dtpchecktime1.ShowUpDown = true;
			this.dtpchecktime1.Size = new System.Drawing.Size(128, 21);
			this.dtpchecktime1.TabIndex = 90;
			// 
			// chbchecktime1
			// 
			this.chbchecktime1.Checked = true;
			this.chbchecktime1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbchecktime1.Location = new System.Drawing.Point(16, 56);
			this.chbchecktime1.Name = "chbchecktime1";
			this.chbchecktime1.TabIndex = 103;
			this.chbchecktime1.Text = "签卡时间1";
			this.chbchecktime1.CheckedChanged += new System.EventHandler(this.chbchecktime1_CheckedChanged);
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(16, 272);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(224, 64);
			this.txtDesc.TabIndex = 102;
			this.txtDesc.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 248);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 23);
			this.label4.TabIndex = 101;
			this.label4.Text = "备注";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpchecktime6
			// 
			this.dtpchecktime6.CustomFormat = "HH:mm";
			this.dtpchecktime6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpchecktime6.Location = new System.Drawing.Point(112, 216);
			this.dtpchecktime6.Name = "dtpchecktime6";
			this.dtpchecktime6.ShowUpDown = true;
			this.dtpchecktime6.Size = new System.Drawing.Size(128, 21);
			this.dtpchecktime6.TabIndex = 100;
			this.dtpchecktime6.Visible = false;
			// 
			// dtpchecktime5
			// 
			this.dtpchecktime5.CustomFormat = "HH:mm";
			this.dtpchecktime5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpchecktime5.Location = new System.Drawing.Point(112, 184);
			this.dtpchecktime5.Name = "dtpchecktime5";
			this.dtpchecktime5.ShowUpDown = true;
			this.dtpchecktime5.Size = new System.Drawing.Size(128, 21);
			this.dtpchecktime5.TabIndex = 99;
			this.dtpchecktime5.Visible = false;
			// 
			// dtpchecktime4
			// 
			this.dtpchecktime4.CustomFormat = "HH:mm";
			this.dtpchecktime4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpchecktime4.Location = new System.Drawing.Point(112, 152);
			this.dtpchecktime4.Name = "dtpchecktime4";
			this.dtpchecktime4.ShowUpDown = true;
			this.dtpchecktime4.Size = new System.Drawing.Size(128, 21);
			this.dtpchecktime4.TabIndex = 98;
			this.dtpchecktime4.Visible = false;
			// 
			// dtpchecktime3
			// 
			this.dtpchecktime3.CustomFormat = "HH:mm";
			this.dtpchecktime3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpchecktime3.Location = new System.Drawing.Point(112, 120);
			this.dtpchecktime3.Name = "dtpchecktime3";
			this.dtpchecktime3.ShowUpDown = true;
			this.dtpchecktime3.Size = new System.Drawing.Size(128, 21);
			this.dtpchecktime3.TabIndex = 97;
			this.dtpchecktime3.Visible = false;
			// 
			// dtpchecktime2
			// 
			this.dtpchecktime2.CustomFormat = "HH:mm";
			this.dtpchecktime2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpchecktime2.Location = new System.Drawing.Point(112, 88);
			this.dtpchecktime2.Name = "dtpchecktime2";
			this.dtpchecktime2.ShowUpDown = true;
			this.dtpchecktime2.Size = new System.Drawing.Size(128, 21);
			this.dtpchecktime2.TabIndex = 96;
			this.dtpchecktime2.Visible = false;
			// 
			// chbchecktime6
			// 
			this.chbchecktime6.Location = new System.Drawing.Point(16, 216);
			this.chbchecktime6.Name = "chbchecktime6";
			this.chbchecktime6.TabIndex = 95;
			this.chbchecktime6.Text = "签卡时间6";
			this.chbchecktime6.CheckedChanged += new System.EventHandler(this.chbchecktime6_CheckedChanged);
			// 
			// chbchecktime5
			// 
			this.chbchecktime5.Location = new System.Drawing.Point(16, 184);
			this.chbchecktime5.Name = "chbchecktime5";
			this.chbchecktime5.TabIndex = 94;
			this.chbchecktime5.Text = "签卡时间5";
			this.chbchecktime5.CheckedChanged += new System.EventHandler(this.chbchecktime5_CheckedChanged);
			// 
			// chbchecktime4
			// 
			this.chbchecktime4.Location = new System.Drawing.Point(16, 152);
			this.chbchecktime4.Name = "chbchecktime4";
			this.chbchecktime4.TabIndex = 93;
			this.chbchecktime4.Text = "签卡时间4";
			this.chbchecktime4.CheckedChanged += new System.EventHandler(this.chbchecktime4_CheckedChanged);
			// 
			// chbchecktime3
			// 
			this.chbchecktime3.Location = new System.Drawing.Point(16, 120);
			this.chbchecktime3.Name = "chbchecktime3";
			this.chbchecktime3.TabIndex = 92;
			this.chbchecktime3.Text = "签卡时间3";
			this.chbchecktime3.CheckedChanged += new System.EventHandler(this.chbchecktime3_CheckedChanged);
			// 
			// chbchecktime2
			// 
			this.chbchecktime2.Location = new System.Drawing.Point(16, 88);
			this.chbchecktime2.Name = "chbchecktime2";
			this.chbchecktime2.TabIndex = 89;
			this.chbchecktime2.Text = "签卡时间2";
			this.chbchecktime2.CheckedChanged += new System.EventHandler(this.chbchecktime2_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 86;
			this.label1.Text = "签卡日期";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpcheckdate
			// 
			this.dtpcheckdate.CustomFormat = "yyyy-MM-dd";
			this.dtpcheckdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpcheckdate.Location = new System.Drawing.Point(80, 32);
			this.dtpcheckdate.Name = "dtpcheckdate";
			this.dtpcheckdate.Size = new System.Drawing.Size(112, 21);
			this.dtpcheckdate.TabIndex = 84;
			this.dtpcheckdate.ValueChanged += new System.EventHandler(this.dtpcheckdate_ValueChanged);
			// 
			// gbEmployee
			// 
			this.gbEmployee.Controls.Add(this.clbEmployee);
			this.gbEmployee.Location = new System.Drawing.Point(16, 136);
			this.gbEmployee.Name = "gbEmployee";
			this.gbEmployee.Size = new System.Drawing.Size(232, 344);
			this.gbEmployee.TabIndex = 84;
			this.gbEmployee.TabStop = false;
			this.gbEmployee.Text = "选择的员工";
			// 
			// btnSelectEmployee
			// 
			this.btnSelectEmployee.Location = new System.Drawing.Point(24, 496);
			this.btnSelectEmployee.Name = "btnSelectEmployee";
			this.btnSelectEmployee.Size = new System.Drawing.Size(96, 23);
			this.btnSelectEmployee.TabIndex = 85;
			this.btnSelectEmployee.Text = "重新选择员工";
			this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
			// 
			// btnAddDate
			// 
			this.btnAddDate.Location = new System.Drawing.Point(200, 32);
			this.btnAddDate.Name = "btnAddDate";
			this.btnAddDate.Size = new System.Drawing.Size(40, 23);
			this.btnAddDate.TabIndex = 88;
			this.btnAddDate.Text = "->";
			this.toolTip1.SetToolTip(this.btnAddDate, "加入补签日期");
			this.btnAddDate.Click += new System.EventHandler(this.btnAddDate_Click);
			// 
			// lbDates
			// 
			this.lbDates.ItemHeight = 12;
			this.lbDates.Location = new System.Drawing.Point(248, 32);
			this.lbDates.MultiColumn = true;
			this.lbDates.Name = "lbDates";
			this.lbDates.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.lbDates.Size = new System.Drawing.Size(232, 76);
			this.lbDates.Sorted = true;
			this.lbDates.TabIndex = 89;
			// 
			// btnDeleteDates
			// 
			this.btnDeleteDates.Location = new System.Drawing.Point(200, 64);
			this.btnDeleteDates.Name = "btnDeleteDates";
			this.btnDeleteDates.Size = new System.Drawing.Size(40, 23);
			this.btnDeleteDates.TabIndex = 90;
			this.btnDeleteDates.Text = "×-";
			this.toolTip1.SetToolTip(this.btnDeleteDates, "删除补签日期");
			this.btnDeleteDates.Click += new System.EventHandler(this.btnDeleteDates_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnDeleteDates);
			this.groupBox2.Controls.Add(this.lbDates);
			this.groupBox2.Controls.Add(this.dtpcheckdate);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.btnAddDate);
			this.groupBox2.Location = new System.Drawing.Point(16, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(496, 120);
			this.groupBox2.TabIndex = 91;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选择补签日期";
			// 
			// AddcheckBillDetailForm
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(530, 535);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnSelectEmployee);
			this.Controls.Add(this.gbEmployee);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddcheckBillDetailForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "员工补签记录";
			this.Load += new System.EventHandler(this.AddcheckBillDetailForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.gbEmployee.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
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
		public string IDValue
		{
			get 
			{
				return _addcheckbillbi.IDValue;
			}
			set
			{
				_addcheckbillbi.IDValue = value;
			}
		}

		public string CurrentDate
		{
			set
			{
				dtpcheckdate.Text = value;
			}
		}

		public ArrayList SelectDates
		{
			set
			{
				_aldates = value;
			}
			get
			{
				return _aldates;
			}		
		}

		/// <summary>
		/// Takes a comma-separated id list and loads those employees. Null or empty input is
		/// ignored.
		/// </summary>
		public string EmployeeIDs
		{
			set
			{
				if(value != null && value.Length > 0)
				{
					// Unquoted input gets each id wrapped in quotes, e.g. E01,E02 becomes
					// 'E01','E02'. Input that already contains a quote is used as given.
					if(value.IndexOf("'") < 0)
					{
						value = "'"+value.Replace(",","','")+"'";
					}

					DataView dvemployee = _employeebi.QueryAllByCondition("employeeid in("+value+")");
					clbEmployee.DataSource = dvemployee;
					clbEmployee.ValueMember = "employeeid";
					clbEmployee.DisplayMember = "employeename";
				}
			}
		}
		#endregion

		#region Method

		//初始化
		private void InitControls()
		{
			typaddchecktype.KindName = "补签类型";
			// In new mode with an empty employee list, the selector opens at once. With a
			// preloaded list, every employee is checked instead, which also fills the times from
			// the shift.
			lbDates.DataSource = _aldates;
			if(IDValue == null || IDValue.Length == 0)
			{
				if(clbEmployee.Items.Count == 0)
				{
					btnSelectEmployee_Click(null, null);
				}
				else
				{
					miSelectAll_Click(null, null);
				}
			}
		}

		//保存
		private bool SaveValue()
		{

			// A disabled employee list marks edit mode. Unchecked time slots are stored as empty
			// strings, which InitValue reads back as unchecked.
			if(!clbEmployee.Enabled)//修改
			{
				_addcheckbillbi.CHECKDATE = dtpcheckdate.Text;
				_addcheckbillbi.ADDCHECKTYPE = typaddchecktype.TypeName;
				_addcheckbillbi.CHECKTIME1 = this.chbchecktime1.Checked?dtpchecktime1.Text:"";
				_addcheckbillbi.CHECKTIME2 = this.chbchecktime2.Checked?dtpchecktime2.Text:"";
				_addcheckbillbi.CHECKTIME3 = this.chbchecktime3.Checked?dtpchecktime3.Text:"";
				_addcheckbillbi.CHECKTIME4 = this.chbchecktime4.Checked?dtpchecktime4.Text:"";
				_addcheckbillbi.CHECKTIME5 = this.chbchecktime5.Checked?dtpchecktime5.Text:"";
				_addcheckbillbi.CHECKTIME6 = this.chbchecktime6.Checked?dtpchecktime6.Text:"";
				_addcheckbillbi.DESCRIPTION = this.txtDesc.Text;
				if(_addcheckbillbi.Update())
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				// Read once per save. When the parameter is not "是", each record inserted below is
				// audited at once under the logged-in user.
				string strhavecheck = _attparambi.QueryValueByName("补签需要审核");
				// With no dates added, the picker's current date is used, and it is added to the
				// shared _aldates list itself.
				if(_aldates.Count == 0)
				{
					_aldates.Add(dtpcheckdate.Text);
				}
				// Every date is crossed with every checked employee, e.g. 2 dates and 3 employees
				// give 6 Insert calls. A failed insert is not audited, and the method still
				// returns true.
				for(int i=0;i<_aldates.Count;i++)
				{
					for(int j=0;j<clbEmployee.CheckedItems.Count;j++)
					{
						// CheckedItems hold DataRowView entries because the data source is a
						// DataView.
						_addcheckbillbi.EMPLOYEEID = ((DataRowView)clbEmployee.CheckedItems[j])["employeeid"].ToString();
						_addcheckbillbi.CHECKDATE = _aldates[i].ToString();
						_addcheckbillbi.ADDCHECKTYPE = typaddchecktype.TypeName;
						_addcheckbillbi.CHECKTIME1 = this.chbchecktime1.Checked?dtpchecktime1.Text:"";
						_addcheckbillbi.CHECKTIME2 = this.chbchecktime2.Checked?dtpchecktime2.Text:"";
						_addcheckbillbi.CHECKTIME3 = this.chbchecktime3.Checked?dtpchecktime3.Text:"";
						_addcheckbillbi.CHECKTIME4 = this.chbchecktime4.Checked?dtpchecktime4.Text:"";
						_addcheckbillbi.CHECKTIME5 = this.chbchecktime5.Checked?dtpchecktime5.Text:"";
						_addcheckbillbi.CHECKTIME6 = this.chbchecktime6.Checked?dtpchecktime6.Text:"";
						_addcheckbillbi.DESCRIPTION = this.txtDesc.Text;
						if(_addcheckbillbi.Insert())
						{
							if(strhavecheck != "是")
							{
								_addcheckbillbi.Audit(AppGlobalParams.loginBI.Username);
							}
						}
					}
				}
				return true;
			}
	
		}

		//初始化数据
		private void InitValue(string idvalue)
		{
			// With no id, only the description is cleared and the form stays in new mode.
			if(idvalue != null && idvalue.Length > 0)
			{
				_addcheckbillbi.IDValue = idvalue;
				if(_addcheckbillbi.Retrieve())
				{
					DataView dvemployee = _employeebi.QuerySimpleByCondition("employeeid ='"+_addcheckbillbi.EMPLOYEEID.Replace("'","''")+"'");
					clbEmployee.DataSource = dvemployee;
					clbEmployee.ValueMember = "employeeid";
					clbEmployee.DisplayMember = "employeename";
					// Checking the single employee also fires dtpcheckdate_ValueChanged, which
					// fills the times from the shift. Setting dtpcheckdate.Text below can fire it
					// again, so the stored times must be assigned after both, as they are here, or
					// the shift times would win.
					miSelectAll_Click(null, null);
					clbEmployee.Enabled = false;
					btnSelectEmployee.Enabled = false;
					lbDates.Enabled = false;
					btnAddDate.Enabled = false;
					btnDeleteDates.Enabled = false;
					this.dtpcheckdate.Text = _addcheckbillbi.CHECKDATE;
					// Each slot is checked only when its stored time is non-empty. Setting Checked
					// raises CheckedChanged, which shows or hides the matching picker.
					this.chbchecktime1.Checked = _addcheckbillbi.CHECKTIME1.Length>0;
					this.dtpchecktime1.Text = _addcheckbillbi.CHECKTIME1;
					this.chbchecktime2.Checked = _addcheckbillbi.CHECKTIME2.Length>0;
					this.dtpchecktime2.Text = _addcheckbillbi.CHECKTIME2;
					this.chbchecktime3.Checked = _addcheckbillbi.CHECKTIME3.Length>0;
					this.dtpchecktime3.Text = _addcheckbillbi.CHECKTIME3;
					this.chbchecktime4.Checked = _addcheckbillbi.CHECKTIME4.Length>0;
					this.dtpchecktime4.Text = _addcheckbillbi.CHECKTIME4;
					this.chbchecktime5.Checked = _addcheckbillbi.CHECKTIME5.Length>0;
					this.dtpchecktime5.Text = _addcheckbillbi.CHECKTIME5;
					this.chbchecktime6.Checked = _addcheckbillbi.CHECKTIME6.Length>0;
					this.dtpchecktime6.Text = _addcheckbillbi.CHECKTIME6;
					this.txtDesc.Text = _addcheckbillbi.DESCRIPTION;
					this.typaddchecktype.TypeName = _addcheckbillbi.ADDCHECKTYPE;
				}
			}
			else
			{
				txtDesc.Text = "";
			}
		}

		//数据验证
		private bool ValidateValues()
		{
			// Dates need no check here because SaveValue falls back to the picker date.
			if(clbEmployee.CheckedItems.Count <= 0)
			{
				MessageBox.Show("请选择员工！","提示");
				return false;
			}

			return true;
		}

		#endregion

		#region Event Handler
		private void AddcheckBillDetailForm_Load(object sender, System.EventArgs e)
		{
			// Business errors raised by the record object are shown as message boxes through
			// OnFireBusinessError.
			_addcheckbillbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);

			_bUpdated = false;
			this.InitControls();
			// Runs after InitControls. When an id is present, InitControls skipped its new-mode
			// branch, and this call switches the form into edit mode.
			this.InitValue(_addcheckbillbi.IDValue);
		}
		
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(ValidateValues())
			{
				if(this.SaveValue())
				{
					_bUpdated = true;
					// In new mode the user may continue. Clearing IDValue and calling
					// miClearSelect_Click unchecks the employees and empties the dates, but keeps
					// the employee list, type, times and description for the next entry.
					if(clbEmployee.Enabled)
					{
						if(MessageBox.Show("保存成功，是否继续增加员工补签记录？","提示",MessageBoxButtons.YesNo)==DialogResult.Yes)
						{
							IDValue = null;
							miClearSelect_Click(null,null);
						}
						else
						{
							this.Close();
						}
					}
					else
					{
						this.Close();
					}
				}
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void miClearSelect_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbEmployee.Items.Count;i++)
			{
				clbEmployee.SetItemChecked(i,false);
			}
			// An ArrayList raises no change events. Setting DataSource to null and back forces
			// lbDates to show the cleared list.
			this._aldates.Clear();
			lbDates.DataSource = null;
			lbDates.DataSource = this._aldates;
		}

		private void miSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbEmployee.Items.Count;i++)
			{
				clbEmployee.SetItemChecked(i,true);
			}
			// After checking everyone, the time pickers are refreshed from the first employee's
			// shift for the current date.
			this.dtpcheckdate_ValueChanged(null,null);
		}

		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			SelectEmployeeForm selectemployeeform = new SelectEmployeeForm();
			selectemployeeform.IsSelectAll = false;
			// Only employees that have a row in t_attuserinfo can be picked.
			selectemployeeform.Condition = "(employeeid in (select EMPLOYEEID from t_attuserinfo))";
			selectemployeeform.ShowDialog();
			if(selectemployeeform.SelectIDs != null && selectemployeeform.SelectIDs.Length > 0)
			{
				// Builds the IN list with single quotes doubled, e.g. ids A and B give employeeid
				// in('A','B').
				string strcondition = "employeeid in('"+selectemployeeform.SelectIDs[0].Replace("'","''") +"'";
				for(int i = 1;i<selectemployeeform.SelectIDs.Length;i++)
				{
					strcondition = strcondition + ",'"+selectemployeeform.SelectIDs[i].Replace("'","''")+"'";
				}
				strcondition+=")";
				DataView dvsetemployee = _employeebi.QueryAllByCondition(strcondition);
				DataView dvemployee = (DataView)clbEmployee.DataSource;

				// When employees are already listed and some are checked, the new picks are merged
				// into the existing view, skipping any employeeid already present. Otherwise the
				// list is replaced. Either way, all entries end up checked.
				if(dvemployee != null && dvemployee.Count >0 && clbEmployee.CheckedItems.Count>0)
				{
					for(int i=0;i<dvsetemployee.Count;i++)
					{
						if(dvemployee.Table.Select("employeeid='"+dvsetemployee[i]["employeeid"].ToString().Replace("'","''")+"'").Length==0)
						{
							DataRowView drv = dvemployee.AddNew();
							drv["employeeid"] = dvsetemployee[i]["employeeid"];
							drv["employeename"] = dvsetemployee[i]["employeename"];
							drv.EndEdit();
						}
					}
				}
				else
				{
					clbEmployee.DataSource = dvsetemployee;
					clbEmployee.ValueMember = "employeeid";
					clbEmployee.DisplayMember = "employeename";
				}
				miSelectAll_Click(null,null);
			}
		}
		#endregion

		/// <summary>
		/// A time picker is visible only while its slot is checked. SaveValue stores an empty
		/// string for an unchecked slot.
		/// </summary>
		private void chbchecktime1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dtpchecktime1.Visible = chbchecktime1.Checked;
		}

		private void chbchecktime2_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dtpchecktime2.Visible = chbchecktime2.Checked;
		}

		private void chbchecktime3_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dtpchecktime3.Visible = chbchecktime3.Checked;
		}

		private void chbchecktime4_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dtpchecktime4.Visible = chbchecktime4.Checked;
		}

		private void chbchecktime5_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dtpchecktime5.Visible = chbchecktime5.Checked;
		}

		private void chbchecktime6_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dtpchecktime6.Visible = chbchecktime6.Checked;
		}

		/// <summary>
		/// Fills the six time slots from the shift of the first listed employee only, for the
		/// single day chosen. The columns map 上班1 to slot 1, 下班1 to slot 2, and so on through 下班3
		/// to slot 6. An empty column unchecks its slot, and when no shift row is found the times
		/// are left unchanged.
		/// </summary>
		private void dtpcheckdate_ValueChanged(object sender, System.EventArgs e)
		{
			if(clbEmployee.Items.Count >0)
			{
				// Selecting index 0 makes SelectedValue the first employee's id for the query.
				clbEmployee.SelectedIndex = 0;
				DataView dvshiftdetail = _employeeshiftbi.QueryEmployeeShiftDetail(dtpcheckdate.Value,dtpcheckdate.Value,clbEmployee.SelectedValue.ToString());
				if(dvshiftdetail != null && dvshiftdetail.Count > 0)
				{
					if(dvshiftdetail[0]["上班1"].ToString().Length > 0)
					{
						this.dtpchecktime1.Text = dvshiftdetail[0]["上班1"].ToString();
						chbchecktime1.Checked = true;
					}
					else
					{
						chbchecktime1.Checked = false;
					}
					if(dvshiftdetail[0]["下班1"].ToString().Length > 0)
					{
						this.dtpchecktime2.Text = dvshiftdetail[0]["下班1"].ToString();
						chbchecktime2.Checked = true;
					}
					else
					{
						chbchecktime2.Checked = false;
					}
					if(dvshiftdetail[0]["上班2"].ToString().Length > 0)
					{
						this.dtpchecktime3.Text = dvshiftdetail[0]["上班2"].ToString();
						chbchecktime3.Checked = true;
					}
					else
					{
						chbchecktime3.Checked = false;
					}
					if(dvshiftdetail[0]["下班2"].ToString().Length > 0)
					{
						this.dtpchecktime4.Text = dvshiftdetail[0]["下班2"].ToString();
						chbchecktime4.Checked = true;
					}
					else
					{
						chbchecktime4.Checked = false;
					}
					if(dvshiftdetail[0]["上班3"].ToString().Length > 0)
					{
						this.dtpchecktime5.Text = dvshiftdetail[0]["上班3"].ToString();
						chbchecktime5.Checked = true;
					}
					else
					{
						chbchecktime5.Checked = false;
					}
					if(dvshiftdetail[0]["下班3"].ToString().Length > 0)
					{
						this.dtpchecktime6.Text = dvshiftdetail[0]["下班3"].ToString();
						chbchecktime6.Checked = true;
					}
					else
					{
						chbchecktime6.Checked = false;
					}
				}
			}
		}

		private void btnDeleteDates_Click(object sender, System.EventArgs e)
		{
			// Removal happens on a copy while lbDates.SelectedItems is read. Then the copy
			// replaces _aldates, and binding the new list refreshes the box.
			ArrayList aldates = (ArrayList)_aldates.Clone();
			if(lbDates.SelectedItems != null && lbDates.SelectedItems.Count>0)
			{
				for(int i=0;i<lbDates.SelectedItems.Count;i++)
				{
					// Dates are stored as strings, so each selected item is removed by its text.
					aldates.Remove(lbDates.SelectedItems[i].ToString());
				}
				_aldates = aldates;
				lbDates.DataSource = _aldates;
			}
		}

		private void btnAddDate_Click(object sender, System.EventArgs e)
		{
			// A date already in the list is ignored, so each date appears once and yields one
			// record per employee.
			if(_aldates.IndexOf(dtpcheckdate.Text)<0)
			{
				this._aldates.Add(dtpcheckdate.Text);
				
				// Resetting to null first is needed because the same list object is rebound.
				lbDates.DataSource = null;
				lbDates.DataSource = this._aldates;
			}
			
		}
	}
}
