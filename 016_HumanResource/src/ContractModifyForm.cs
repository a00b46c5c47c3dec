/*
 * Shows one employee contract in a fixed dialog where it can be created, edited, deleted and
 * printed, using the contract, employee, document and system-parameter business objects. On Load,
 * InitControls sets up lookups and defaults. InitValues then either fills blank defaults (when
 * IDValue is empty) or reads the contract, its employee, its alerts and its attached document into
 * the controls, and ends by loading the custom-field grid. Saving runs ValidateValues and then
 * SaveValues, which copies the controls back into contractBI, writes the custom fields, uploads a
 * newly chosen file, matches the two reminder flags for the logged-in user and closes the form.
 * IsUpdated tells the caller whether a save or a delete succeeded.
 */
namespace HumanResource
{
    #region "using"
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using etier.business;
    using humanresource.business;
    using etier.business.bi;
    using humanresource.business.bi;
    using Janus.Windows.GridEX;
    using Janus.Windows.CalendarCombo;
    using HumanResource.report;
    using etier.windows.ui;
    using System.Collections.Generic;
    using etier.windows.ui.janus;
    using humanresource.business.bo;
    #endregion

	/// <summary>
	/// 合同信息的新增、编辑与删除
	/// </summary>
	public class ContractModifyForm : System.Windows.Forms.Form
	{
		#region init form object
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtEmployeeNO;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtEmployeeName;
		private System.Windows.Forms.GroupBox groupBox1;
		private Janus.Windows.CalendarCombo.CalendarCombo dtEnd;
		private Janus.Windows.CalendarCombo.CalendarCombo dtBegin;
		private Janus.Windows.CalendarCombo.CalendarCombo dtSign;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox txtContractName;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.CheckBox ckRemind;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtDocumentname;
		private System.Windows.Forms.Button btnSelectDocument;
		private System.Windows.Forms.Button btnOpen;
		/// <summary>
		/// Category picker whose KindName InitControls sets to 合同类型; its TypeName holds the chosen
		/// contract type, which ValidateValues requires and SaveValues stores.
		/// </summary>
		private etier.windows.ui.eTierCategoryControl ContractType;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtFileNo;
		private System.Windows.Forms.Label label6;
		private Janus.Windows.CalendarCombo.CalendarCombo dtTryoutEnd;
		private System.Windows.Forms.CheckBox chbTryoutRemind;
		private System.Windows.Forms.CheckBox chbHasTryout;
		private System.Windows.Forms.CheckBox chbHasNotEnddate;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
        /// <summary>
        /// Tryout length in months, seeded from the 默认试用期 system parameter and written back to it
        /// after each successful save; InitValues parses its text as an int to place dtTryoutEnd.
        /// </summary>
        private etier.windows.ui.eTierNumTextBox txtTryoutLength;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.ContextMenu cmPrint;
		private System.Windows.Forms.MenuItem miPrint1;
		private System.Windows.Forms.MenuItem miPrint2;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Single-card grid that edits the contract's custom fields through _dvcustomercolumn.
        /// </summary>
        private JanusDataGrid dgCustomeColumn;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chbNotValid;
        private System.Windows.Forms.MenuItem miPrint3;
		private System.ComponentModel.Container components = null;
		#endregion

		#region "business logic member"
		private LoginBI loginBI = humanresource.business.ABusinessFactory.BusinessFactory.LoginBI;
		/// <summary>
		/// contractBI also carries the current record id that IDValue reads and writes.
		/// </summary>
		private ContractBI contractBI = humanresource.business.ABusinessFactory.BusinessFactory.ContractBI;
		private EmployeeBI employeeBI = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		private DocumentBI documentbi = humanresource.business.ABusinessFactory.BusinessFactory.DocumentBI;
		private etier.business.bi.SystemParamBI _parambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
        /// <summary>
        /// Custom-field access for contracts; GetTableValue and GatTableStructure supply the grid's
        /// data and column types.
        /// </summary>
        private CustomerColumnBI _customercolumnBI = new ContractCustomerColumnBO();
        /// <summary>
        /// Set by GetCustomerColumn and saved by UpdateCustomerColumn, which reads its first row.
        /// </summary>
        private System.Data.DataView _dvcustomercolumn = null;
        #endregion

        /// <summary>
        /// Reset to false on Load and set true after a successful save or delete; exposed through
        /// IsUpdated.
        /// </summary>
        private bool bUpdated = false;
        /// <summary>
        /// Path of a file picked with btnSelectDocument but not yet stored; only SaveValues uploads
        /// it, and InitValues clears it.
        /// </summary>
        private string filePath = null;
        /// <summary>
        /// Employee for the contract, given by the caller through EmployeeID or set by the employee
        /// picker, and copied into contractBI on save when not null.
        /// </summary>
        private string employeeid = null;

        /// <summary>
        /// 员工id,仅用于新增记录时使用
        /// </summary>
        public string EmployeeID
        {
            get
            {
                return this.employeeid;
            }
            set
            {
                this.employeeid = value;
            }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string StartDate
        {
            // Writes the calendar text directly; in new mode InitValues also assigns dtBegin
            // during Load, so what shows depends on whether this runs before or after Load.
            set
            {
                this.dtBegin.Text = value;
            }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string EndDate
        {
            // Same as StartDate but for dtEnd, which InitValues sets to one year from now in new
            // mode.
            set
            {
                this.dtEnd.Text = value;
            }
        }
		
        #region constructor & destructor
		public ContractModifyForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container only on explicit disposal, not from a
			// finalizer.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ContractModifyForm));
			this.label1 = new System.Windows.Forms.Label();
			this.txtEmployeeNO = new System.Windows.Forms.TextBox();
			this.btnSelectEmployee = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtEmployeeName = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtTryoutLength = new etier.windows.ui.eTierNumTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ckRemind = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.dtEnd = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.chbHasNotEnddate = new System.Windows.Forms.CheckBox();
			this.chbHasTryout = new System.Windows.Forms.CheckBox();
			this.dtTryoutEnd = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.chbTryoutRemind = new System.Windows.Forms.CheckBox();
			this.txtFileNo = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.ContractType = new etier.windows.ui.eTierCategoryControl();
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnSelectDocument = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtDocumentname = new System.Windows.Forms.TextBox();
			this.dtBegin = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.dtSign = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.label33 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.txtContractName = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.cmPrint = new System.Windows.Forms.ContextMenu();
			this.miPrint1 = new System.Windows.Forms.MenuItem();
			this.miPrint2 = new System.Windows.Forms.MenuItem();
			this.miPrint3 = new System.Windows.Forms.MenuItem();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.dgCustomeColumn = new etier.windows.ui.janus.JanusDataGrid();
			this.chbNotValid = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCustomeColumn)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "工    号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtEmployeeNO
			// 
			this.txtEmployeeNO.Location = new System.Drawing.Point(96, 28);
			this.txtEmployeeNO.Name = "txtEmployeeNO";
			this.txtEmployeeNO.ReadOnly = true;
			this.txtEmployeeNO.Size = new System.Drawing.Size(176, 21);
			this.txtEmployeeNO.TabIndex = 0;
			this.txtEmployeeNO.Text = "";
			// 
			// btnSelectEmployee
			// 
			this.btnSelectEmployee.BackColor = System.Drawing.SystemColors.Control;
			this.btnSelectEmployee.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectEmployee.Image")));
			this.btnSelectEmployee.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnSelectEmployee.Location = new System.Drawing.Point(512, 27);
			this.btnSelectEmployee.Name = "btnSelectEmployee";
			this.btnSelectEmployee.Size = new System.Drawing.Size(56, 23);
			this.btnSelectEmployee.TabIndex = 0;
			this.btnSelectEmployee.Text = "选择";
			this.btnSelectEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(289, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "员工姓名";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtEmployeeName
			// 
			this.txtEmployeeName.Location = new System.Drawing.Point(368, 28);
			this.txtEmployeeName.Name = "txtEmployeeName";
			this.txtEmployeeName.ReadOnly = true;
			this.txtEmployeeName.Size = new System.Drawing.Size(200, 21);
			this.txtEmployeeName.TabIndex = 2;
			this.txtEmployeeName.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.chbNotValid);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.txtTryoutLength);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.panel1);
			this.groupBox1.Controls.Add(this.chbHasNotEnddate);
			this.groupBox1.Controls.Add(this.chbHasTryout);
			this.groupBox1.Controls.Add(this.dtTryoutEnd);
			this.groupBox1.Controls.Add(this.chbTryoutRemind);
			this.groupBox1.Controls.Add(this.txtFileNo);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.ContractType);
			this.groupBox1.Controls.Add(this.btnOpen);
			this.groupBox1.Controls.Add(this.btnSelectDocument);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.txtDocumentname);
			this.groupBox1.Controls.Add(this.dtBegin);
			this.groupBox1.Controls.Add(this.dtSign);
			this.groupBox1.Controls.Add(this.label33);
			this.groupBox1.Controls.Add(this.label32);
			this.groupBox1.Controls.Add(this.txtContractName);
			this.groupBox1.Controls.Add(this.label31);
			this.groupBox1.Controls.Add(this.label30);
			this.groupBox1.Controls.Add(this.label34);
			this.groupBox1.Controls.Add(this.txtDesc);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtEmployeeNO);
			this.groupBox1.Controls.Add(this.btnSelectEmployee);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtEmployeeName);
			this.groupBox1.Location = new System.Drawing.Point(16, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(584, 344);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(520, 88);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 23);
			this.label7.TabIndex = 59;
			this.label7.Text = "个月";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTryoutLength
			// 
			this.txtTryoutLength.Decimals = -1;
			this.txtTryoutLength.DecimalValue = new decimal(new int[] {
																		  0,
																		  0,
																		  0,
																		  0});
			this.txtTryoutLength.DoubleValue = 0;
			this.txtTryoutLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtTryoutLength.IntValue = 0;
			this.txtTryoutLength.Location = new System.Drawing.Point(456, 88);
			this.txtTryoutLength.Name = "txtTryoutLength";
			this.txtTryoutLength.Size = new System.Drawing.Size(56, 21);
			this.txtTryoutLength.TabIndex = 58;
			this.txtTryoutLength.Text = "0";
			this.txtTryoutLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(368, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 23);
			this.label3.TabIndex = 57;
			this.label3.Text = "默认试用期";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.ckRemind);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.dtEnd);
			this.panel1.Location = new System.Drawing.Point(192, 144);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(376, 32);
			this.panel1.TabIndex = 56;
			// 
			// ckRemind
			// 
			this.ckRemind.Checked = true;
			this.ckRemind.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckRemind.Location = new System.Drawing.Point(288, 8);
			this.ckRemind.Name = "ckRemind";
			this.ckRemind.Size = new System.Drawing.Size(80, 24);
			this.ckRemind.TabIndex = 6;
			this.ckRemind.Text = "到期提醒";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(96, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 23);
			this.label6.TabIndex = 53;
			this.label6.Text = "结束时间";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtEnd
			// 
			this.dtEnd.BindableValue = new System.DateTime(2009, 8, 12, 0, 0, 0, 0);
			this.dtEnd.CustomFormat = "yyyy-MM-dd";
			this.dtEnd.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
			// 
			// dtEnd.DropDownCalendar
			// 
			this.dtEnd.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dtEnd.DropDownCalendar.Name = "";
			this.dtEnd.DropDownCalendar.Size = new System.Drawing.Size(164, 168);
			this.dtEnd.DropDownCalendar.TabIndex = 0;
			this.dtEnd.Location = new System.Drawing.Point(176, 8);
			this.dtEnd.Name = "dtEnd";
			this.dtEnd.Size = new System.Drawing.Size(112, 21);
			this.dtEnd.TabIndex = 5;
			this.dtEnd.Value = new System.DateTime(2009, 8, 12, 0, 0, 0, 0);
			// 
			// chbHasNotEnddate
			// 
			this.chbHasNotEnddate.Location = new System.Drawing.Point(96, 152);
			this.chbHasNotEnddate.Name = "chbHasNotEnddate";
			this.chbHasNotEnddate.TabIndex = 55;
			this.chbHasNotEnddate.Text = "无限期合同";
			this.chbHasNotEnddate.CheckedChanged += new System.EventHandler(this.chbHasNotEnddate_CheckedChanged);
			// 
			// chbHasTryout
			// 
			this.chbHasTryout.Checked = true;
			this.chbHasTryout.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbHasTryout.Location = new System.Drawing.Point(288, 120);
			this.chbHasTryout.Name = "chbHasTryout";
			this.chbHasTryout.Size = new System.Drawing.Size(80, 24);
			this.chbHasTryout.TabIndex = 54;
			this.chbHasTryout.Text = "试用至";
			this.chbHasTryout.CheckedChanged += new System.EventHandler(this.chbHasTryout_CheckedChanged);
			// 
			// dtTryoutEnd
			// 
			this.dtTryoutEnd.BindableValue = new System.DateTime(2009, 8, 12, 0, 0, 0, 0);
			this.dtTryoutEnd.CustomFormat = "yyyy-MM-dd";
			this.dtTryoutEnd.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
			// 
			// dtTryoutEnd.DropDownCalendar
			// 
			this.dtTryoutEnd.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dtTryoutEnd.DropDownCalendar.Name = "";
			this.dtTryoutEnd.DropDownCalendar.Size = new System.Drawing.Size(164, 168);
			this.dtTryoutEnd.DropDownCalendar.TabIndex = 0;
			this.dtTryoutEnd.Location = new System.Drawing.Point(368, 120);
			this.dtTryoutEnd.Name = "dtTryoutEnd";
			this.dtTryoutEnd.Size = new System.Drawing.Size(112, 21);
			this.dtTryoutEnd.TabIndex = 51;
			this.dtTryoutEnd.Value = new System.DateTime(2009, 8, 12, 0, 0, 0, 0);
			// 
			// chbTryoutRemind
			// 
			this.chbTryoutRemind.Checked = true;
			this.chbTryoutRemind.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbTryoutRemind.Location = new System.Drawing.Point(480, 120);
			this.chbTryoutRemind.Name = "chbTryoutRemind";
			this.chbTryoutRemind.Size = new System.Drawing.Size(88, 24);
			this.chbTryoutRemind.TabIndex = 52;
			this.chbTryoutRemind.Text = "到期提醒";
			// 
			// txtFileNo
			// 
			this.txtFileNo.Location = new System.Drawing.Point(96, 216);
			this.txtFileNo.Name = "txtFileNo";
			this.txtFileNo.Size = new System.Drawing.Size(176, 21);
			this.txtFileNo.TabIndex = 9;
			this.txtFileNo.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 216);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 23);
			this.label5.TabIndex = 50;
			this.label5.Text = "档案编号";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ContractType
			// 
			this.ContractType.FormHeight = 0;
			this.ContractType.IsReadonly = false;
			this.ContractType.IsSort = false;
			this.ContractType.KindName = null;
			this.ContractType.Location = new System.Drawing.Point(96, 56);
			this.ContractType.Name = "ContractType";
			this.ContractType.NotIsOnly = false;
			this.ContractType.Size = new System.Drawing.Size(176, 21);
			this.ContractType.TabIndex = 1;
			this.ContractType.TypeName = "";
			// 
			// btnOpen
			// 
			this.btnOpen.BackColor = System.Drawing.SystemColors.Control;
			this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
			this.btnOpen.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnOpen.Location = new System.Drawing.Point(512, 184);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(56, 23);
			this.btnOpen.TabIndex = 8;
			this.btnOpen.Text = "打开";
			this.btnOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnSelectDocument
			// 
			this.btnSelectDocument.BackColor = System.Drawing.SystemColors.Control;
			this.btnSelectDocument.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectDocument.Image")));
			this.btnSelectDocument.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnSelectDocument.Location = new System.Drawing.Point(456, 184);
			this.btnSelectDocument.Name = "btnSelectDocument";
			this.btnSelectDocument.Size = new System.Drawing.Size(56, 23);
			this.btnSelectDocument.TabIndex = 7;
			this.btnSelectDocument.Text = "选择";
			this.btnSelectDocument.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSelectDocument.Click += new System.EventHandler(this.btnSelectDocument_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 184);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 23);
			this.label4.TabIndex = 49;
			this.label4.Text = "关联文件";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDocumentname
			// 
			this.txtDocumentname.Location = new System.Drawing.Point(96, 184);
			this.txtDocumentname.Name = "txtDocumentname";
			this.txtDocumentname.ReadOnly = true;
			this.txtDocumentname.Size = new System.Drawing.Size(360, 21);
			this.txtDocumentname.TabIndex = 6;
			this.txtDocumentname.Text = "";
			// 
			// dtBegin
			// 
			this.dtBegin.BindableValue = new System.DateTime(2009, 8, 12, 0, 0, 0, 0);
			this.dtBegin.CustomFormat = "yyyy-MM-dd";
			this.dtBegin.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
			// 
			// dtBegin.DropDownCalendar
			// 
			this.dtBegin.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dtBegin.DropDownCalendar.Name = "";
			this.dtBegin.DropDownCalendar.Size = new System.Drawing.Size(164, 168);
			this.dtBegin.DropDownCalendar.TabIndex = 0;
			this.dtBegin.Location = new System.Drawing.Point(96, 120);
			this.dtBegin.Name = "dtBegin";
			this.dtBegin.Size = new System.Drawing.Size(176, 21);
			this.dtBegin.TabIndex = 4;
			this.dtBegin.Value = new System.DateTime(2009, 8, 12, 0, 0, 0, 0);
			// 
			// dtSign
			// 
			this.dtSign.BindableValue = new System.DateTime(2009, 8, 12, 0, 0, 0, 0);
			this.dtSign.CustomFormat = "yyyy-MM-dd";
			this.dtSign.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
			// 
			// dtSign.DropDownCalendar
			// 
			this.dtSign.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dtSign.DropDownCalendar.Name = "";
			this.dtSign.DropDownCalendar.Size = new System.Drawing.Size(164, 168);
			this.dtSign.DropDownCalendar.TabIndex = 0;
			this.dtSign.Location = new System.Drawing.Point(368, 56);
			this.dtSign.Name = "dtSign";
			this.dtSign.Size = new System.Drawing.Size(144, 21);
			this.dtSign.TabIndex = 2;
			this.dtSign.Value = new System.DateTime(2009, 8, 12, 0, 0, 0, 0);
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(16, 120);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(80, 23);
			this.label33.TabIndex = 41;
			this.label33.Text = "开始时间";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(16, 88);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(80, 23);
			this.label32.TabIndex = 38;
			this.label32.Text = "合同名称";
			this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtContractName
			// 
			this.txtContractName.Location = new System.Drawing.Point(96, 88);
			this.txtContractName.Name = "txtContractName";
			this.txtContractName.Size = new System.Drawing.Size(256, 21);
			this.txtContractName.TabIndex = 3;
			this.txtContractName.Text = "";
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(289, 56);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(72, 23);
			this.label31.TabIndex = 34;
			this.label31.Text = "签订时间";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(16, 56);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(80, 23);
			this.label30.TabIndex = 33;
			this.label30.Text = "合同类型";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(16, 248);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(80, 23);
			this.label34.TabIndex = 40;
			this.label34.Text = "备注";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(96, 248);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(472, 80);
			this.txtDesc.TabIndex = 10;
			this.txtDesc.Text = "";
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(520, 504);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
			this.btnDelete.Location = new System.Drawing.Point(440, 504);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "删除";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnAdd.Location = new System.Drawing.Point(360, 504);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "新增";
			this.btnAdd.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point(280, 504);
			this.btnSave.Name = "btnSave";
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(32, 504);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.TabIndex = 5;
			this.btnPrint.Text = "打印";
			this.btnPrint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPrint_MouseDown);
			// 
			// cmPrint
			// 
			this.cmPrint.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.miPrint1,
																					this.miPrint2,
																					this.miPrint3});
			// 
			// miPrint1
			// 
			this.miPrint1.Index = 0;
			this.miPrint1.Text = "模板一";
			this.miPrint1.Click += new System.EventHandler(this.miPrint1_Click);
			// 
			// miPrint2
			// 
			this.miPrint2.Index = 1;
			this.miPrint2.Text = "模板二";
			this.miPrint2.Click += new System.EventHandler(this.miPrint2_Click);
			// 
			// miPrint3
			// 
			this.miPrint3.Index = 2;
			this.miPrint3.Text = "模板三";
			this.miPrint3.Click += new System.EventHandler(this.miPrint3_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dgCustomeColumn);
			this.groupBox2.Location = new System.Drawing.Point(17, 352);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(584, 144);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "自定义信息";
			// 
			// dgCustomeColumn
			// 
			this.dgCustomeColumn.AlternatingColors = true;
			this.dgCustomeColumn.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgCustomeColumn.AutoFocus = true;
			this.dgCustomeColumn.BackColor = System.Drawing.Color.GhostWhite;
			this.dgCustomeColumn.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgCustomeColumn.CardWidth = 552;
			this.dgCustomeColumn.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgCustomeColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgCustomeColumn.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
			this.dgCustomeColumn.FilterText = "";
			this.dgCustomeColumn.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgCustomeColumn.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgCustomeColumn.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgCustomeColumn.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgCustomeColumn.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgCustomeColumn.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgCustomeColumn.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgCustomeColumn.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgCustomeColumn.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgCustomeColumn.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgCustomeColumn.IsShowOrder = false;
			this.dgCustomeColumn.Location = new System.Drawing.Point(3, 17);
			this.dgCustomeColumn.ModuleName = null;
			this.dgCustomeColumn.Name = "dgCustomeColumn";
			this.dgCustomeColumn.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgCustomeColumn.RecordNavigator = true;
			this.dgCustomeColumn.RecordNavigatorText = "记录:|到";
			this.dgCustomeColumn.ReportFooter = "";
			this.dgCustomeColumn.ReportHeader = "";
			this.dgCustomeColumn.ReportModuleName = null;
			this.dgCustomeColumn.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgCustomeColumn.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgCustomeColumn.Size = new System.Drawing.Size(578, 124);
			this.dgCustomeColumn.TabIndex = 2;
			this.dgCustomeColumn.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.ColumnNavigation;
			this.dgCustomeColumn.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgCustomeColumn.View = Janus.Windows.GridEX.View.SingleCard;
			// 
			// chbNotValid
			// 
			this.chbNotValid.Location = new System.Drawing.Point(368, 216);
			this.chbNotValid.Name = "chbNotValid";
			this.chbNotValid.TabIndex = 60;
			this.chbNotValid.Text = "失效";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(288, 216);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 23);
			this.label8.TabIndex = 62;
			this.label8.Text = "状态：";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ContractModifyForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(618, 543);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ContractModifyForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "合同信息";
			this.Load += new System.EventHandler(this.TrainingModifyForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgCustomeColumn)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region private member

		#region methods for initControls,initValues,saveValues
		#endregion

        /// <summary>
        /// 记录是否已经被更新
        /// </summary>
        public bool IsUpdated
        {
            set
            {
                bUpdated = value;
            }
            get
            {
                return bUpdated;
            }
        }

        /// <summary>
        /// 记录的id值
        /// </summary>
        public string IDValue
        {
            set
            {
                // Null or empty means a new record: InitValues then shows defaults, delete
                // refuses, and printing asks for a save first.
                this.contractBI.IDValue = value;
            }
            get
            {
                return this.contractBI.IDValue;
            }
        }

		#region initcontrols & initvalues
		private void InitControls()
		{
			// Ties the category picker to the 合同类型 kind so it lists contract types.
			ContractType.KindName = "合同类型";
            // Loads the default tryout length before InitValues, which parses this text to compute
            // the tryout end date.
            this.txtTryoutLength.Text = this._parambi.QueryValueByName("默认试用期");

            // When the caller fixed the employee, the picker is disabled so the contract stays
            // with that employee.
            if (this.employeeid != null && this.employeeid.Length != 0)
            {
                this.btnSelectEmployee.Enabled = false;
            }

            // The print button shows only if the first template workbook exists at this relative
            // path, resolved against the process's current directory.
            if(System.IO.File.Exists("report/合同模版一.xls"))
                btnPrint.Visible = true;
            else btnPrint.Visible = false;
		}

        /// <summary>
        /// 添加/编辑时,初始化各控件内容
        /// </summary>
		private void InitValues()
		{
			// Drops any file chosen for a previous record so a later save does not attach it here;
			// btnOpen reappears only if a stored document is found.
			filePath = null;
			btnOpen.Visible = false;
			if (this.IDValue == null || this.IDValue.Length == 0)
			{
                #region 如果当前是处于创建情况,employeeid有不为空的值,则员工信息一栏中置入员工信息.
                // In new mode a preset employee is read back to show its number and name; without
                // one the employee fields are blanked.
                if (this.employeeid != null)
                {
                    this.employeeBI.EMPLOYEEID = this.employeeid;
                    if (this.employeeBI.Retrieve())
                    {
                        this.txtEmployeeNO.Text = this.employeeBI.EMPLOYEENO;
                        this.txtEmployeeName.Text = this.employeeBI.EMPLOYEENAME;
                    }
                }
                else
                {
                    this.txtEmployeeNO.Text = string.Empty;
                    this.txtEmployeeName.Text = string.Empty;
                }
                #endregion

                #region 给各项缺省时间赋值
                this.txtContractName.Text = "";
				this.txtDesc.Text = "";
				this.txtFileNo.Text = "";
                this.txtDocumentname.Text = string.Empty;

                // Defaults: begin and sign dates today, end date one year later.
                this.dtBegin.Value = DateTime.Now;
                this.dtSign.Value = DateTime.Now;

                this.dtEnd.Value = DateTime.Now.AddYears(1);

                // Tryout end is today plus the default length; with 默认试用期 set to 3, a form opened
                // on the 10th of a month shows the 10th three months later.
                this.dtTryoutEnd.Value = DateTime.Now.AddMonths(System.Int32.Parse(this.txtTryoutLength.Text));
                #endregion
			}
			else
			{
				// Edit mode reads the contract, then its employee; the controls are filled only
				// when both reads succeed.
				this.contractBI.CONTRACTID = this.IDValue;
				if(contractBI.Retrieve())
				{
					this.employeeBI.EMPLOYEEID = this.contractBI.EMPLOYEEID;
					if(this.employeeBI.Retrieve())
					{
						this.txtEmployeeNO.Text = this.employeeBI.EMPLOYEENO;
						this.txtEmployeeName.Text = this.employeeBI.EMPLOYEENAME;

						this.txtDesc.Text = contractBI.DESCRIPTION;
                        this.txtContractName.Text = contractBI.CONTRACTNAME;
						this.ContractType.TypeName = contractBI.CONTRACTTYPE;

						this.dtBegin.Text = contractBI.STARTDATE;
                        this.dtSign.Text = contractBI.SIGNDATE;
						this.txtFileNo.Text = contractBI.FILENO;
						// DIFFNUMBER holds the tryout end date as text; empty means no tryout, and
						// unchecking chbHasTryout hides the tryout date and reminder through its
						// CheckedChanged handler.
						if(contractBI.DIFFNUMBER != null && contractBI.DIFFNUMBER.Length>0)
						{
							this.chbHasTryout.Checked = true;
							this.dtTryoutEnd.Text = contractBI.DIFFNUMBER;
						}
						else
                            this.chbHasTryout.Checked = false;

						// Setting chbHasNotEnddate fires its handler, which hides panel1 and
						// clears ckRemind; only contracts with an end date get their stored end
						// date and contract-alert state.
						if(contractBI.HASENDDATE=="是")
						    this.chbHasNotEnddate.Checked = true;
                        else
                        {
                            this.chbHasNotEnddate.Checked = false;
                            this.dtEnd.Text = contractBI.ENDDATE;

                            this.ckRemind.Checked = this.contractBI.IsContractAlert(loginBI.Userid);
                        }

                        // Runs after chbHasTryout was set because that box's handler copies its
                        // own state into chbTryoutRemind; this line then replaces it with the
                        // stored alert state for the logged-in user.
                        this.chbTryoutRemind.Checked = this.contractBI.IsTryoutEndAlert(loginBI.Userid);

                        // Only the exact text 失效 counts as invalid, the same value SaveValues
                        // writes.
                        this.chbNotValid.Checked = contractBI.STATUS == "失效";

						// The attached document's name is shown and btnOpen made visible only when
						// the document record can be read.
						if(contractBI.DOCUMENTID != null && contractBI.DOCUMENTID.Length !=0)
						{
							this.documentbi.DOCUMENTID = contractBI.DOCUMENTID;
							if(documentbi.Retrieve())
							{
								this.txtDocumentname.Text = this.documentbi.DOCUMENTNAME;
								btnOpen.Visible = true;
							}
						}

					}
				}
			}

            // Runs in both modes; in new mode the custom-field view is requested with the empty
            // IDValue.
            this.GetCustomerColumn();
		}

        /// <summary>
        /// 保存编辑的各项值
        /// </summary>
		private void SaveValues()
		{
			// Copies the current id into contractBI before the other fields are written.
			this.contractBI.CONTRACTID = this.IDValue;
			// Taken from employeeid, which only the EmployeeID property and the employee picker
			// set; when it is null the employee id already held by contractBI is kept.
			if (employeeid != null)
				this.contractBI.EMPLOYEEID = employeeid;
				
            // A blank contract name is replaced by the employee name, a space and the contract
            // type, giving "<employee name> <type>".
            string sTemp = this.txtContractName.Text.Trim();
            if (sTemp.Length == 0)
                this.contractBI.CONTRACTNAME = this.txtEmployeeName.Text + " " + this.ContractType.TypeName;
            else
                this.contractBI.CONTRACTNAME = sTemp;
			this.contractBI.DESCRIPTION = this.txtDesc.Text;
			this.contractBI.CONTRACTTYPE = this.ContractType.TypeName;
			// Dates are stored as yyyy-MM-dd strings.
			this.contractBI.STARTDATE = this.dtBegin.Value.ToString("yyyy-MM-dd");
			// HASENDDATE is 是 for an open-ended contract, with ENDDATE emptied; otherwise it is 否
			// and the end date comes from dtEnd.
			if(this.chbHasNotEnddate.Checked)
			{
				this.contractBI.HASENDDATE = "是";
				this.contractBI.ENDDATE = "";
			}
			else
			{
				this.contractBI.HASENDDATE = "否";
				this.contractBI.ENDDATE = this.dtEnd.Value.ToString("yyyy-MM-dd");
			}

            this.contractBI.SIGNDATE = this.dtSign.Value.ToString("yyyy-MM-dd");
            this.contractBI.FILENO = this.txtFileNo.Text;
			// The tryout end is stored as the calendar's display text in its yyyy-MM-dd custom
			// format; empty means no tryout, matching how InitValues reads DIFFNUMBER.
			if(chbHasTryout.Checked)
			    this.contractBI.DIFFNUMBER = this.dtTryoutEnd.Text;
			else
                this.contractBI.DIFFNUMBER = "";

            // STATUS is 失效 when the contract is marked invalid, otherwise empty.
            this.contractBI.STATUS= this.chbNotValid.Checked?"失效":"";

			// Everything below runs only after the contract row is written, so the custom fields,
			// file and alerts refer to a stored contract.
			if(this.contractBI.Update())
			{
                #region 更新自定义字段
                // Failures are shown to the user inside UpdateCustomerColumn and the save
                // continues.
                this.UpdateCustomerColumn();
                #endregion

                bUpdated = true;
				// A newly picked file is uploaded now; if the upload fails the shown name is
				// cleared, otherwise btnOpen is made visible.
				if( filePath!= null && filePath.Length !=0)
				{
					// 更新附件,不响应记录已被更新的事件
					if(!contractBI.UpdateAssociatedFile(filePath))
						this.txtDocumentname.Text = "";
					else
						btnOpen.Visible = true;
				}


                #region 记录到期提醒

                // Each reminder box is set to match what the alert call did: with ckRemind checked
                // but SetContractAlert returning false, the box ends unchecked; with it unchecked
                // and CancelContractAlert failing, it ends checked.
                if (this.ckRemind.Checked)
                {
                    if (this.contractBI.SetContractAlert(loginBI.Userid))
                    {
                        this.ckRemind.Checked = true;
                    }
                    else
                    {
                        this.ckRemind.Checked = false;
                    }
                }
                else
                {
                    if (this.contractBI.CancelContractAlert(loginBI.Userid))
                    {
                        this.ckRemind.Checked = false;
                    }
                    else
                    {
                        this.ckRemind.Checked = true;
                    }
                }

                // Same matching for the logged-in user's tryout-end alert.
                if (this.chbTryoutRemind.Checked)
                {
                    if (this.contractBI.SetTryoutEndAlert(this.loginBI.Userid))
                    {
                        this.chbTryoutRemind.Checked = true;
                    }
                    else
                    {
                        this.chbTryoutRemind.Checked = false;
                    }
                }
                else
                {
                    if (this.contractBI.CancelTryoutEndAlert(this.loginBI.Userid))
                    {
                        this.chbTryoutRemind.Checked = false;
                    }
                    else
                    {
                        this.chbTryoutRemind.Checked = true;
                    }
                }
                #endregion

                // 更新默认试用期
                this._parambi.UpdateValue("默认试用期", this.txtTryoutLength.Text);

                // Closing here ends the edit; bUpdated is already true for the caller.
                MessageBox.Show("保存成功！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
                this.Close();
			}
        }

        /// <summary>
        /// 保存前检验输入值的有效性
        /// </summary>
        /// <returns>true:有效, false:无效</returns>
		private bool ValidateValues()
		{
            // An employee counts as chosen when the read-only name box is non-empty, which only
            // the picker or InitValues fills.
            if (this.txtEmployeeName.Text.Trim().Length == 0)
			{
				MessageBox.Show("请选择员工！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}

            // A contract type is required; the employee check runs first, so one message is shown
            // per attempt.
            if (this.ContractType.TypeName == null || this.ContractType.TypeName.Length == 0)
            {
                MessageBox.Show("请选择合同类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

			return true;
        }
		#endregion methods for initControls,initValues,saveValues

        #region 自定义字段相关处理

        // 自定义字段值
        private void GetCustomerColumn()
        {
            // Loads the custom-field rows for this contract and forbids adding or deleting rows,
            // so the single-card grid only edits what was returned.
            _dvcustomercolumn = _customercolumnBI.GetTableValue(this.IDValue);
            this._dvcustomercolumn.AllowDelete = false;
            this._dvcustomercolumn.AllowNew = false;
            dgCustomeColumn.DataSource = this._dvcustomercolumn;
            // Builds the grid columns from the view; the first column, the contract key that
            // UpdateCustomerColumn fills, is hidden.
            dgCustomeColumn.RetrieveStructure();

            dgCustomeColumn.RootTable.Columns[0].Visible = false;

            // The structure view lists each custom field with its datatype, dbcolumnname and
            // chinesename; dbcolumnname must match a column of the value view for the lookups
            // below.
            System.Data.DataView dv = _customercolumnBI.GatTableStructure();
            for (int i = 0; i < dv.Count; i++)
            {
                // Date fields get a calendar drop-down edited in the cell.
                if (dv[i]["datatype"].ToString() == "日期类型")
                {
                    dgCustomeColumn.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].EditType = EditType.CalendarDropDown;
                    dgCustomeColumn.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].FormatMode = FormatMode.Automatic;
                    dgCustomeColumn.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].EditTarget = EditTarget.Cell;
                }
                else if (dv[i]["datatype"].ToString() == "小类类型")
                {
                    dgCustomeColumn.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].EditType = EditType.DropDownList;
                    dgCustomeColumn.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].HasValueList = true;
                    GridEXValueListItemCollection items = dgCustomeColumn.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].ValueList;
                    // Existing items are cleared first so reloading the grid, as after 新增, does
                    // not duplicate entries.
                    if (items.Count > 0)
                    {
                        items.Clear();
                    }
                    // The field's chinesename is used as the category kind; each type name becomes
                    // both the stored value and the shown text.
                    System.Data.DataView dvtype = etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI().QueryByKindName(dv[i]["chinesename"].ToString());
                    for (int j = 0; j < dvtype.Count; j++)
                    {
                        items.Add(new GridEXValueListItem(dvtype[j]["typename"], dvtype[j]["typename"].ToString()));
                    }
                }
                else if (dv[i]["datatype"].ToString() == "数字类型")
                {
                    // Numeric fields default to 0 with no format string.
                    dgCustomeColumn.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].DefaultValue = 0;
                    dgCustomeColumn.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].FormatString = "";
                }
            }
        }

        /// <summary>
        /// 更新自定义字段
        /// </summary>
        /// <returns></returns>
        private bool UpdateCustomerColumn()
        {
            bool bResult = false;
            try
            {
                // An empty key in the first row is filled with the current IDValue, and EndEdit
                // commits that change before the view is saved; the view needs at least one row,
                // and any exception is shown in a message with false returned.
                if (this._dvcustomercolumn[0][0].ToString().Length == 0)
                {
                    this._dvcustomercolumn[0][0] = this.IDValue;
                    this._dvcustomercolumn[0].EndEdit();
                }
                this._customercolumnBI.UpdateValue(this._dvcustomercolumn);
                bResult = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return bResult;
        }

        #endregion

		#region Fire Business Error
		private void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Shows the business object's error text with the operation as the caption; Load
			// attaches it to contractBI and documentbi.
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void reminderBI_FireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		#endregion

		#endregion

		#region events handler
		private void TrainingModifyForm_Load(object sender, System.EventArgs e)
		{
			// 当BusinessError发生,触发FireBusinessError事件
			contractBI.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
			documentbi.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
            // Handlers are attached before InitValues so errors raised while reading the record
            // are shown.
            bUpdated = false;
			this.InitControls();
			this.InitValues();
            // Attached only after InitValues so that loading an invalid contract does not clear
            // the reminder states just read.
            this.chbNotValid.CheckedChanged += new EventHandler(chbNotValid_CheckedChanged);
		}

		// 选择员工
		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			// The picker is modal; its EmployeeBI is null when nothing was chosen, which leaves
			// the current employee unchanged.
			SelectEmployeeForm seForm = new SelectEmployeeForm();
			seForm.ShowDialog();
            EmployeeBI selectedEmployeeBI = seForm.EmployeeBI;
			if(selectedEmployeeBI != null)
			{
                // Setting employeeid here makes SaveValues assign the contract to this employee.
                this.employeeid = selectedEmployeeBI.EMPLOYEEID;
				this.txtEmployeeNO.Text = selectedEmployeeBI.EMPLOYEENO;
				this.txtEmployeeName.Text = selectedEmployeeBI.EMPLOYEENAME;
			}
		}

        /// <summary>
        /// 选择关联文件
        /// </summary>
		private void btnSelectDocument_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only records the chosen path; the file is uploaded on the next successful save.
				OpenFileDialog dlgOpenfile = new OpenFileDialog();
				dlgOpenfile.FilterIndex=2;
				dlgOpenfile.RestoreDirectory=true;
				if(dlgOpenfile.ShowDialog()==DialogResult.OK)
				{
					if(dlgOpenfile.FileName != null && dlgOpenfile.FileName.Length !=0)
					{
						this.txtDocumentname.Text = dlgOpenfile.FileName;
						this.filePath = dlgOpenfile.FileName;
					}
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

        /// <summary>
        /// 打开关联文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			// Opens the document stored with contractBI, not a file picked but not yet saved;
			// OpenFile returns a local file name, which Process.Start opens with its associated
			// program.
			documentbi.DOCUMENTID = contractBI.DOCUMENTID;
			string sFilename = documentbi.OpenFile();
			if(sFilename!= null && sFilename.Length !=0)
				System.Diagnostics.Process.Start(sFilename);
		}
		private void cmbContractType_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
		}
		private void chbHasTryout_CheckedChanged(object sender, System.EventArgs e)
		{
			// The tryout date and its reminder are visible only with a tryout, and the reminder
			// follows the box, so unchecking it also cancels the tryout alert on save.
			this.chbTryoutRemind.Visible = this.chbHasTryout.Checked;
			this.chbTryoutRemind.Checked = this.chbHasTryout.Checked;
			this.dtTryoutEnd.Visible = this.chbHasTryout.Checked;
		}

		private void chbHasNotEnddate_CheckedChanged(object sender, System.EventArgs e)
		{
			// panel1 holds the end date and its reminder; an open-ended contract hides them and
			// clears ckRemind so the contract alert is cancelled on save.
			this.panel1.Visible = !this.chbHasNotEnddate.Checked;
			if(!panel1.Visible)
			{
				this.ckRemind.Checked = false;
			}
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			// Asks before discarding unsaved edits.
			DialogResult rs = MessageBox.Show("您正要转入新增记录, 您正在编辑的信息将丢失, 确认吗?","新增",MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
			if(rs != DialogResult.OK)
				return;

			// Clearing the id switches to new mode; employeeid is kept, so InitValues shows the
			// same employee.
			this.IDValue="";
			this.InitValues();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// With no stored record there is nothing to delete.
			if(this.IDValue ==null || this.IDValue.Length ==0)
			{
				MessageBox.Show("没有可以删除的记录，记录可能为空！","删除失败",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			this.contractBI.CONTRACTID = this.IDValue;
			if(this.contractBI.Delete())
			{
				MessageBox.Show("记录" + this.IDValue + "已经成功删除！","删除成功",MessageBoxButtons.OK,MessageBoxIcon.Information);
				// Marks the change for the caller before closing.
				bUpdated = true;
				this.Close();
			}
		}

		/// <summary>
		/// 保存记录
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// SaveValues runs only when both required fields are present.
			if(this.ValidateValues())
			{
				this.SaveValues();
			}
		}

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

		private void btnPrint_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Reports are built from the stored record, so the template menu opens only for a
			// saved contract, at the mouse position on the button.
			if(this.IDValue != null && this.IDValue.Length > 0)
				cmPrint.Show(this.btnPrint, new Point(e.X,e.Y));
			else
				MessageBox.Show("当前记录没有保存，请先保存？","提示");
		}

		private void miPrint1_Click(object sender, System.EventArgs e)
		{
			// Each template item passes the current id to its report generator in ExportReport.
			ExportReport.GeneratorContractReport1(this.IDValue);
		}

		private void miPrint2_Click(object sender, System.EventArgs e)
		{
			ExportReport.GeneratorContractReport2(this.IDValue);
		}
        #endregion

        private void miPrint3_Click(object sender, EventArgs e)
        {
            ExportReport.GeneratorContractReport3(this.IDValue);
        }

        private void chbNotValid_CheckedChanged(object sender, EventArgs e)
        {
            // Marking the contract invalid clears both reminders so saving cancels them; clearing
            // the mark leaves them off.
            if (chbNotValid.Checked)
                ckRemind.Checked = chbTryoutRemind.Checked = false;
        }
    }
}
