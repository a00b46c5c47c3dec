/*
 * Windows Forms dialog that records one employee transfer. For a new transfer it copies the
 * employee's current department, position, pay and status into both the "before" and "after"
 * fields; for an existing transfer it loads the stored record, and the user then edits the "after"
 * side. On Load, handlers are wired, then InitControls sets up the lists before InitValues fills
 * them, so the combo data sources exist before values are selected. Save runs ValidateValues and
 * then SaveValues. SaveValues writes the transfer and the employee inside one database
 * transaction, then handles the attached document and can repeat the write in other selected
 * account databases. The fields employeeid, olddeptid, newdeptid and _dvemployee carry state
 * between these handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Summary description for TransferModifyForm.
	/// </summary>
	public class TransferModifyForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by several steps: InitValues reads the employee through it, ValidateValues sets
		/// EMPLOYEENO on it for the uniqueness check, and SaveValues overwrites its fields before
		/// Update. It therefore holds whatever was last assigned.
		/// </summary>
		private humanresource.business.bi.EmployeeBI employeeBI = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		/// <summary>
		/// Receives a copy of the employee row, with employeeid renamed to empid, when a new
		/// transfer is saved through the grid path.
		/// </summary>
		private humanresource.business.bi.CustomerColumnBI _customercolumnbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmployeeCustomerColumnBI();

        /// <summary>
        /// Holds the transfer record. Its IDValue is exposed as the form's IDValue; a null or empty
        /// ID means a new transfer in both InitValues and SaveValues.
        /// </summary>
        private humanresource.business.bi.TransferBI transferBI = humanresource.business.ABusinessFactory.BusinessFactory.TransferBI;

		/// <summary>
		/// Maps a department id plus a position name to a dept-position id. It is used for
		/// salary-level lookups, the headcount alarm, the initial position pay, and inserting
		/// positions that the department lacks.
		/// </summary>
		private humanresource.business.bi.DeptPositionBI deptPositionBI = humanresource.business.ABusinessFactory.BusinessFactory.DeptPositionBI;

		private etier.business.bi.DepartmentBI _deptbi = humanresource.business.ABusinessFactory.BusinessFactory.DepartmentBI;

		//职务序列
		private humanresource.business.bi.PositionLevelBI _positionlevelbi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePositionLevelBI();
		//薪级工资
		private humanresource.business.bi.SalaryLevelBI _salarylevelbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateSalaryLevelBI();

		/// <summary>
		/// Detail rows keyed by transfer id. They back the custom-item grid and are written back
		/// with UpdateRows on save.
		/// </summary>
		private humanresource.business.bi.TransferDetailBI _transferdetail = humanresource.business.ABusinessFactory.BusinessFactory.CreateTransferDetailBI();

		/// <summary>
		/// Stores the file linked to a transfer under the category "异动文档", keyed by the transfer
		/// id.
		/// </summary>
		private humanresource.business.bi.DocumentBI _documentbi = humanresource.business.ABusinessFactory.BusinessFactory.DocumentBI;

		/// <summary>
		/// Reference salary table, queried by salary-level range when btnSelectPosition_Click
		/// creates a new department position.
		/// </summary>
		private humanresource.business.bi.SalaryLevelRefBI _salarylevelrefbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateSalaryLevelRefBI();

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtEmployeeNO;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtEmployeeName;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dtTransferDate;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Button btnNewSelect;
		private System.Windows.Forms.ComboBox cmbNewPos;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.TextBox txtNewDeptName;
		private System.Windows.Forms.Label label5;
		private etier.windows.ui.eTierCategoryControl typTransferType;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cmbOldSalary;
		private System.Windows.Forms.ComboBox cmbNewSalary;
		private System.Windows.Forms.TextBox txtOldPosition;
		private System.Windows.Forms.TextBox txtOldDept;
		private etier.windows.ui.eTierNumTextBox txtNewBenefitFactor;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private etier.windows.ui.eTierNumTextBox txtNewPositionFactor;
		private etier.windows.ui.eTierNumTextBox txtNewBasesalary;
		private System.Windows.Forms.Label label12;
		private etier.windows.ui.eTierNumTextBox txtOldBenefitFactor;
		private System.Windows.Forms.Label label9;
		private etier.windows.ui.eTierNumTextBox txtOldBaseSalary;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label8;
		private etier.windows.ui.eTierNumTextBox txtOldPositionFactor;
		private System.Windows.Forms.TextBox txtOldPositiontype;
		private System.Windows.Forms.Label label17;
		private etier.windows.ui.eTierCategoryControl typNewPositiontype;
		private System.Windows.Forms.Label label16;
		private etier.windows.ui.eTierCategoryControl typNewStatus;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtOldEmployeeType;
		private System.Windows.Forms.Label label18;
		private etier.windows.ui.eTierCategoryControl typNewEmployeeType;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtOldStatus;
		private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.GroupBox groupBox2;
        private etier.windows.ui.janus.JanusDataGrid dgCustomeColumn;
        private System.Windows.Forms.CheckBox chbGenerateNewNo;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnDeleteFile;
        private System.Windows.Forms.Button btnSelectDocument;
        private System.Windows.Forms.TextBox txtDocumentname;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnSelectPosition;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker dtpLastTransferdate;

		/// <summary>
		/// Set by a caller through EmployeeID, by the employee picker, or from the loaded transfer
		/// record. It is the key for RefreshEmployeeDV and for every save.
		/// </summary>
		private string employeeid;
		/// <summary>
		/// Reset to false on Load and set to true once transferBI.Update succeeds; callers read it
		/// through IsUpdated.
		/// </summary>
		private bool bUpdated;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 异动原部门ID
		/// </summary>
		private string olddeptid="";

		/// <summary>
		/// Target department. For a fresh employee it starts equal to olddeptid and is changed by
		/// btnNewSelect_Click; GetNewPosList and the salary lookups query with it.
		/// </summary>
		private string newdeptid="";

		/// <summary>
		/// View over the single employee row selected by employeeid. Its columns seed the
		/// transfer-item drop-down and supply before-values, and SaveValues writes the new values
		/// into row 0.
		/// </summary>
		private System.Data.DataView _dvemployee = null;

		/// <summary>
		/// 文档路径
		/// </summary>
		private string _filePath = null;

		/// <summary>
		/// Only builds the controls; data loads on the Load event, so EmployeeID or IDValue must be
		/// set before the form is shown.
		/// </summary>
		public TransferModifyForm()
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
			// True when called through Dispose(), so the owned components are released; on the
			// finalizer path only the base cleanup runs.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TransferModifyForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtEmployeeNO = new System.Windows.Forms.TextBox();
            this.btnSelectEmployee = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEmployeeName = new System.Windows.Forms.TextBox();
            this.btnSelectPosition = new System.Windows.Forms.Button();
            this.txtOldStatus = new System.Windows.Forms.TextBox();
            this.txtOldEmployeeType = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.typNewEmployeeType = new etier.windows.ui.eTierCategoryControl();
            this.label19 = new System.Windows.Forms.Label();
            this.txtOldPositiontype = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.typNewPositiontype = new etier.windows.ui.eTierCategoryControl();
            this.label16 = new System.Windows.Forms.Label();
            this.typNewStatus = new etier.windows.ui.eTierCategoryControl();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtNewBenefitFactor = new etier.windows.ui.eTierNumTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtNewPositionFactor = new etier.windows.ui.eTierNumTextBox();
            this.txtNewBasesalary = new etier.windows.ui.eTierNumTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtOldBenefitFactor = new etier.windows.ui.eTierNumTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtOldBaseSalary = new etier.windows.ui.eTierNumTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtOldPositionFactor = new etier.windows.ui.eTierNumTextBox();
            this.txtOldDept = new System.Windows.Forms.TextBox();
            this.txtOldPosition = new System.Windows.Forms.TextBox();
            this.cmbNewSalary = new System.Windows.Forms.ComboBox();
            this.cmbOldSalary = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.typTransferType = new etier.windows.ui.eTierCategoryControl();
            this.label5 = new System.Windows.Forms.Label();
            this.btnNewSelect = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbNewPos = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.txtNewDeptName = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.dtTransferDate = new System.Windows.Forms.DateTimePicker();
            this.label29 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgCustomeColumn = new etier.windows.ui.janus.JanusDataGrid();
            this.chbGenerateNewNo = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnDeleteFile = new System.Windows.Forms.Button();
            this.btnSelectDocument = new System.Windows.Forms.Button();
            this.txtDocumentname = new System.Windows.Forms.TextBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dtpLastTransferdate = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomeColumn)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "工   号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtEmployeeNO
            // 
            this.txtEmployeeNO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmployeeNO.Location = new System.Drawing.Point(112, 16);
            this.txtEmployeeNO.Name = "txtEmployeeNO";
            this.txtEmployeeNO.ReadOnly = true;
            this.txtEmployeeNO.Size = new System.Drawing.Size(144, 21);
            this.txtEmployeeNO.TabIndex = 1;
            this.txtEmployeeNO.Text = "";
            // 
            // btnSelectEmployee
            // 
            this.btnSelectEmployee.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectEmployee.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectEmployee.Image")));
            this.btnSelectEmployee.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectEmployee.Location = new System.Drawing.Point(456, 16);
            this.btnSelectEmployee.Name = "btnSelectEmployee";
            this.btnSelectEmployee.Size = new System.Drawing.Size(54, 22);
            this.btnSelectEmployee.TabIndex = 1;
            this.btnSelectEmployee.Text = "选择";
            this.btnSelectEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(280, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "员工姓名";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEmployeeName
            // 
            this.txtEmployeeName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmployeeName.Location = new System.Drawing.Point(352, 16);
            this.txtEmployeeName.Name = "txtEmployeeName";
            this.txtEmployeeName.ReadOnly = true;
            this.txtEmployeeName.Size = new System.Drawing.Size(144, 21);
            this.txtEmployeeName.TabIndex = 1;
            this.txtEmployeeName.Text = "";
            // 
            // btnSelectPosition
            // 
            this.btnSelectPosition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectPosition.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectPosition.Image")));
            this.btnSelectPosition.Location = new System.Drawing.Point(480, 48);
            this.btnSelectPosition.Name = "btnSelectPosition";
            this.btnSelectPosition.Size = new System.Drawing.Size(24, 21);
            this.btnSelectPosition.TabIndex = 141;
            this.btnSelectPosition.TabStop = false;
            this.btnSelectPosition.Click += new System.EventHandler(this.btnSelectPosition_Click);
            // 
            // txtOldStatus
            // 
            this.txtOldStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOldStatus.Location = new System.Drawing.Point(96, 144);
            this.txtOldStatus.Name = "txtOldStatus";
            this.txtOldStatus.ReadOnly = true;
            this.txtOldStatus.Size = new System.Drawing.Size(160, 21);
            this.txtOldStatus.TabIndex = 140;
            this.txtOldStatus.Text = "";
            // 
            // txtOldEmployeeType
            // 
            this.txtOldEmployeeType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOldEmployeeType.Location = new System.Drawing.Point(96, 112);
            this.txtOldEmployeeType.Name = "txtOldEmployeeType";
            this.txtOldEmployeeType.ReadOnly = true;
            this.txtOldEmployeeType.Size = new System.Drawing.Size(160, 21);
            this.txtOldEmployeeType.TabIndex = 139;
            this.txtOldEmployeeType.Text = "";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(16, 112);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(66, 17);
            this.label18.TabIndex = 138;
            this.label18.Text = "前员工类型";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // typNewEmployeeType
            // 
            this.typNewEmployeeType.FormHeight = 0;
            this.typNewEmployeeType.IsReadonly = false;
            this.typNewEmployeeType.IsSort = false;
            this.typNewEmployeeType.KindName = null;
            this.typNewEmployeeType.Location = new System.Drawing.Point(344, 112);
            this.typNewEmployeeType.Name = "typNewEmployeeType";
            this.typNewEmployeeType.NotIsOnly = false;
            this.typNewEmployeeType.Size = new System.Drawing.Size(160, 21);
            this.typNewEmployeeType.TabIndex = 137;
            this.typNewEmployeeType.TypeName = "";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(272, 112);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(72, 23);
            this.label19.TabIndex = 136;
            this.label19.Text = "后员工类型";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOldPositiontype
            // 
            this.txtOldPositiontype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOldPositiontype.Location = new System.Drawing.Point(96, 80);
            this.txtOldPositiontype.Name = "txtOldPositiontype";
            this.txtOldPositiontype.ReadOnly = true;
            this.txtOldPositiontype.Size = new System.Drawing.Size(160, 21);
            this.txtOldPositiontype.TabIndex = 135;
            this.txtOldPositiontype.Text = "";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(16, 80);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(66, 17);
            this.label17.TabIndex = 134;
            this.label17.Text = "调动前工种";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // typNewPositiontype
            // 
            this.typNewPositiontype.FormHeight = 0;
            this.typNewPositiontype.IsReadonly = false;
            this.typNewPositiontype.IsSort = false;
            this.typNewPositiontype.KindName = null;
            this.typNewPositiontype.Location = new System.Drawing.Point(344, 80);
            this.typNewPositiontype.Name = "typNewPositiontype";
            this.typNewPositiontype.NotIsOnly = false;
            this.typNewPositiontype.Size = new System.Drawing.Size(160, 21);
            this.typNewPositiontype.TabIndex = 133;
            this.typNewPositiontype.TypeName = "";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(272, 80);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(72, 23);
            this.label16.TabIndex = 132;
            this.label16.Text = "调动后工种";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // typNewStatus
            // 
            this.typNewStatus.FormHeight = 0;
            this.typNewStatus.IsReadonly = false;
            this.typNewStatus.IsSort = false;
            this.typNewStatus.KindName = null;
            this.typNewStatus.Location = new System.Drawing.Point(344, 144);
            this.typNewStatus.Name = "typNewStatus";
            this.typNewStatus.NotIsOnly = false;
            this.typNewStatus.Size = new System.Drawing.Size(160, 21);
            this.typNewStatus.TabIndex = 131;
            this.typNewStatus.TypeName = "";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(272, 144);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 23);
            this.label11.TabIndex = 129;
            this.label11.Text = "后员工状态";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(16, 144);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 23);
            this.label15.TabIndex = 128;
            this.label15.Text = "前员工状态";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNewBenefitFactor
            // 
            this.txtNewBenefitFactor.Decimals = -1;
            this.txtNewBenefitFactor.DecimalValue = new decimal(new int[] {
                                                                              1,
                                                                              0,
                                                                              0,
                                                                              0});
            this.txtNewBenefitFactor.DoubleValue = 1;
            this.txtNewBenefitFactor.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txtNewBenefitFactor.IntValue = 1;
            this.txtNewBenefitFactor.Location = new System.Drawing.Point(336, 112);
            this.txtNewBenefitFactor.Name = "txtNewBenefitFactor";
            this.txtNewBenefitFactor.Size = new System.Drawing.Size(160, 21);
            this.txtNewBenefitFactor.TabIndex = 118;
            this.txtNewBenefitFactor.Text = "1";
            this.txtNewBenefitFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(264, 112);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(72, 23);
            this.label14.TabIndex = 117;
            this.label14.Text = "后效益系数";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(264, 48);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(72, 23);
            this.label13.TabIndex = 115;
            this.label13.Text = "后岗薪系数";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNewPositionFactor
            // 
            this.txtNewPositionFactor.Decimals = -1;
            this.txtNewPositionFactor.DecimalValue = new decimal(new int[] {
                                                                               1,
                                                                               0,
                                                                               0,
                                                                               0});
            this.txtNewPositionFactor.DoubleValue = 1;
            this.txtNewPositionFactor.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txtNewPositionFactor.IntValue = 1;
            this.txtNewPositionFactor.Location = new System.Drawing.Point(336, 48);
            this.txtNewPositionFactor.Name = "txtNewPositionFactor";
            this.txtNewPositionFactor.Size = new System.Drawing.Size(160, 21);
            this.txtNewPositionFactor.TabIndex = 116;
            this.txtNewPositionFactor.Text = "1";
            this.txtNewPositionFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtNewBasesalary
            // 
            this.txtNewBasesalary.Decimals = -1;
            this.txtNewBasesalary.DecimalValue = new decimal(new int[] {
                                                                           0,
                                                                           0,
                                                                           0,
                                                                           0});
            this.txtNewBasesalary.DoubleValue = 0;
            this.txtNewBasesalary.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txtNewBasesalary.IntValue = 0;
            this.txtNewBasesalary.Location = new System.Drawing.Point(336, 80);
            this.txtNewBasesalary.Name = "txtNewBasesalary";
            this.txtNewBasesalary.Size = new System.Drawing.Size(160, 21);
            this.txtNewBasesalary.TabIndex = 114;
            this.txtNewBasesalary.Text = "0";
            this.txtNewBasesalary.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(264, 80);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 23);
            this.label12.TabIndex = 113;
            this.label12.Text = "后基本工资";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOldBenefitFactor
            // 
            this.txtOldBenefitFactor.Decimals = -1;
            this.txtOldBenefitFactor.DecimalValue = new decimal(new int[] {
                                                                              1,
                                                                              0,
                                                                              0,
                                                                              0});
            this.txtOldBenefitFactor.DoubleValue = 1;
            this.txtOldBenefitFactor.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txtOldBenefitFactor.IntValue = 1;
            this.txtOldBenefitFactor.Location = new System.Drawing.Point(88, 112);
            this.txtOldBenefitFactor.Name = "txtOldBenefitFactor";
            this.txtOldBenefitFactor.Size = new System.Drawing.Size(160, 21);
            this.txtOldBenefitFactor.TabIndex = 112;
            this.txtOldBenefitFactor.Text = "1";
            this.txtOldBenefitFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 23);
            this.label9.TabIndex = 111;
            this.label9.Text = "前效益系数";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOldBaseSalary
            // 
            this.txtOldBaseSalary.Decimals = -1;
            this.txtOldBaseSalary.DecimalValue = new decimal(new int[] {
                                                                           0,
                                                                           0,
                                                                           0,
                                                                           0});
            this.txtOldBaseSalary.DoubleValue = 0;
            this.txtOldBaseSalary.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txtOldBaseSalary.IntValue = 0;
            this.txtOldBaseSalary.Location = new System.Drawing.Point(88, 80);
            this.txtOldBaseSalary.Name = "txtOldBaseSalary";
            this.txtOldBaseSalary.Size = new System.Drawing.Size(160, 21);
            this.txtOldBaseSalary.TabIndex = 109;
            this.txtOldBaseSalary.Text = "0";
            this.txtOldBaseSalary.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 80);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 23);
            this.label10.TabIndex = 107;
            this.label10.Text = "前基本工资";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 23);
            this.label8.TabIndex = 108;
            this.label8.Text = "前岗薪系数";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOldPositionFactor
            // 
            this.txtOldPositionFactor.Decimals = -1;
            this.txtOldPositionFactor.DecimalValue = new decimal(new int[] {
                                                                               1,
                                                                               0,
                                                                               0,
                                                                               0});
            this.txtOldPositionFactor.DoubleValue = 1;
            this.txtOldPositionFactor.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txtOldPositionFactor.IntValue = 1;
            this.txtOldPositionFactor.Location = new System.Drawing.Point(88, 48);
            this.txtOldPositionFactor.Name = "txtOldPositionFactor";
            this.txtOldPositionFactor.Size = new System.Drawing.Size(160, 21);
            this.txtOldPositionFactor.TabIndex = 110;
            this.txtOldPositionFactor.Text = "1";
            this.txtOldPositionFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOldDept
            // 
            this.txtOldDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOldDept.Location = new System.Drawing.Point(96, 16);
            this.txtOldDept.Name = "txtOldDept";
            this.txtOldDept.ReadOnly = true;
            this.txtOldDept.Size = new System.Drawing.Size(160, 21);
            this.txtOldDept.TabIndex = 67;
            this.txtOldDept.Text = "";
            // 
            // txtOldPosition
            // 
            this.txtOldPosition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOldPosition.Location = new System.Drawing.Point(96, 48);
            this.txtOldPosition.Name = "txtOldPosition";
            this.txtOldPosition.ReadOnly = true;
            this.txtOldPosition.Size = new System.Drawing.Size(160, 21);
            this.txtOldPosition.TabIndex = 66;
            this.txtOldPosition.Text = "";
            // 
            // cmbNewSalary
            // 
            this.cmbNewSalary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewSalary.Location = new System.Drawing.Point(336, 16);
            this.cmbNewSalary.Name = "cmbNewSalary";
            this.cmbNewSalary.Size = new System.Drawing.Size(160, 20);
            this.cmbNewSalary.TabIndex = 65;
            // 
            // cmbOldSalary
            // 
            this.cmbOldSalary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOldSalary.Enabled = false;
            this.cmbOldSalary.Location = new System.Drawing.Point(88, 16);
            this.cmbOldSalary.Name = "cmbOldSalary";
            this.cmbOldSalary.Size = new System.Drawing.Size(160, 20);
            this.cmbOldSalary.TabIndex = 64;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(264, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 23);
            this.label7.TabIndex = 63;
            this.label7.Text = "调动后薪级";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 23);
            this.label6.TabIndex = 62;
            this.label6.Text = "调动前薪级";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // typTransferType
            // 
            this.typTransferType.FormHeight = 0;
            this.typTransferType.IsReadonly = false;
            this.typTransferType.IsSort = false;
            this.typTransferType.KindName = null;
            this.typTransferType.Location = new System.Drawing.Point(352, 48);
            this.typTransferType.Name = "typTransferType";
            this.typTransferType.NotIsOnly = false;
            this.typTransferType.Size = new System.Drawing.Size(160, 21);
            this.typTransferType.TabIndex = 61;
            this.typTransferType.TypeName = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(280, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 17);
            this.label5.TabIndex = 60;
            this.label5.Text = "调动类型";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnNewSelect
            // 
            this.btnNewSelect.BackColor = System.Drawing.SystemColors.Control;
            this.btnNewSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnNewSelect.Image")));
            this.btnNewSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewSelect.Location = new System.Drawing.Point(448, 16);
            this.btnNewSelect.Name = "btnNewSelect";
            this.btnNewSelect.Size = new System.Drawing.Size(54, 22);
            this.btnNewSelect.TabIndex = 4;
            this.btnNewSelect.Text = "选择";
            this.btnNewSelect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNewSelect.Click += new System.EventHandler(this.btnNewSelect_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(272, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 17);
            this.label3.TabIndex = 58;
            this.label3.Text = "调动后职务";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbNewPos
            // 
            this.cmbNewPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewPos.Location = new System.Drawing.Point(344, 48);
            this.cmbNewPos.Name = "cmbNewPos";
            this.cmbNewPos.Size = new System.Drawing.Size(136, 20);
            this.cmbNewPos.TabIndex = 5;
            this.cmbNewPos.SelectedIndexChanged += new System.EventHandler(this.cmbNewPos_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 17);
            this.label4.TabIndex = 56;
            this.label4.Text = "调动前职务";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(272, 16);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(72, 23);
            this.label33.TabIndex = 51;
            this.label33.Text = "调动后部门";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNewDeptName
            // 
            this.txtNewDeptName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNewDeptName.Location = new System.Drawing.Point(344, 16);
            this.txtNewDeptName.Name = "txtNewDeptName";
            this.txtNewDeptName.ReadOnly = true;
            this.txtNewDeptName.Size = new System.Drawing.Size(152, 21);
            this.txtNewDeptName.TabIndex = 52;
            this.txtNewDeptName.Text = "";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(16, 16);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(80, 23);
            this.label32.TabIndex = 48;
            this.label32.Text = "调动前部门";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(16, 176);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(80, 23);
            this.label34.TabIndex = 50;
            this.label34.Text = "调动原因";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDesc
            // 
            this.txtDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDesc.Location = new System.Drawing.Point(96, 176);
            this.txtDesc.Multiline = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(408, 40);
            this.txtDesc.TabIndex = 6;
            this.txtDesc.Text = "";
            // 
            // dtTransferDate
            // 
            this.dtTransferDate.CustomFormat = "yyyy-MM-dd";
            this.dtTransferDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTransferDate.Location = new System.Drawing.Point(112, 48);
            this.dtTransferDate.Name = "dtTransferDate";
            this.dtTransferDate.Size = new System.Drawing.Size(144, 21);
            this.dtTransferDate.TabIndex = 0;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(24, 48);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(54, 17);
            this.label29.TabIndex = 44;
            this.label29.Text = "调动日期";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(456, 560);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "取消";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(368, 560);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrint.Location = new System.Drawing.Point(280, 560);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgCustomeColumn);
            this.groupBox2.Location = new System.Drawing.Point(24, 368);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(520, 112);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "其它异动项目";
            // 
            // dgCustomeColumn
            // 
            this.dgCustomeColumn.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgCustomeColumn.AllowColumnDrag = false;
            this.dgCustomeColumn.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgCustomeColumn.AlternatingColors = true;
            this.dgCustomeColumn.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgCustomeColumn.BackColor = System.Drawing.Color.GhostWhite;
            this.dgCustomeColumn.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgCustomeColumn.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgCustomeColumn.CardWidth = 454;
            this.dgCustomeColumn.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgCustomeColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgCustomeColumn.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.TabToNextColumn;
            this.dgCustomeColumn.FilterText = "";
            this.dgCustomeColumn.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgCustomeColumn.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgCustomeColumn.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgCustomeColumn.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgCustomeColumn.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgCustomeColumn.GroupByBoxVisible = false;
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
            this.dgCustomeColumn.Size = new System.Drawing.Size(514, 92);
            this.dgCustomeColumn.TabIndex = 2;
            this.dgCustomeColumn.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.NextControl;
            this.dgCustomeColumn.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // chbGenerateNewNo
            // 
            this.chbGenerateNewNo.Location = new System.Drawing.Point(32, 560);
            this.chbGenerateNewNo.Name = "chbGenerateNewNo";
            this.chbGenerateNewNo.TabIndex = 6;
            this.chbGenerateNewNo.Text = "产生新工号";
            this.chbGenerateNewNo.CheckedChanged += new System.EventHandler(this.chbGenerateNewNo_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnDeleteFile);
            this.groupBox3.Controls.Add(this.btnSelectDocument);
            this.groupBox3.Controls.Add(this.txtDocumentname);
            this.groupBox3.Controls.Add(this.btnOpen);
            this.groupBox3.Location = new System.Drawing.Point(24, 488);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(520, 64);
            this.groupBox3.TabIndex = 57;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "关联文档";
            // 
            // btnDeleteFile
            // 
            this.btnDeleteFile.BackColor = System.Drawing.SystemColors.Control;
            this.btnDeleteFile.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteFile.Image")));
            this.btnDeleteFile.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnDeleteFile.Location = new System.Drawing.Point(400, 24);
            this.btnDeleteFile.Name = "btnDeleteFile";
            this.btnDeleteFile.Size = new System.Drawing.Size(56, 23);
            this.btnDeleteFile.TabIndex = 54;
            this.btnDeleteFile.Text = "删除";
            this.btnDeleteFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDeleteFile.Click += new System.EventHandler(this.btnDeleteFile_Click);
            // 
            // btnSelectDocument
            // 
            this.btnSelectDocument.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectDocument.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectDocument.Image")));
            this.btnSelectDocument.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSelectDocument.Location = new System.Drawing.Point(344, 24);
            this.btnSelectDocument.Name = "btnSelectDocument";
            this.btnSelectDocument.Size = new System.Drawing.Size(56, 23);
            this.btnSelectDocument.TabIndex = 51;
            this.btnSelectDocument.Text = "选择";
            this.btnSelectDocument.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectDocument.Click += new System.EventHandler(this.btnSelectDocument_Click);
            // 
            // txtDocumentname
            // 
            this.txtDocumentname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDocumentname.Location = new System.Drawing.Point(8, 24);
            this.txtDocumentname.Name = "txtDocumentname";
            this.txtDocumentname.ReadOnly = true;
            this.txtDocumentname.Size = new System.Drawing.Size(336, 21);
            this.txtDocumentname.TabIndex = 50;
            this.txtDocumentname.Text = "";
            // 
            // btnOpen
            // 
            this.btnOpen.BackColor = System.Drawing.SystemColors.Control;
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnOpen.Location = new System.Drawing.Point(456, 24);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(56, 23);
            this.btnOpen.TabIndex = 52;
            this.btnOpen.Text = "打开";
            this.btnOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOpen.Visible = false;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(16, 112);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(536, 248);
            this.tabControl1.TabIndex = 58;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtOldPositiontype);
            this.tabPage1.Controls.Add(this.txtOldDept);
            this.tabPage1.Controls.Add(this.txtOldPosition);
            this.tabPage1.Controls.Add(this.typNewEmployeeType);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.btnNewSelect);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.typNewPositiontype);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.cmbNewPos);
            this.tabPage1.Controls.Add(this.typNewStatus);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.label33);
            this.tabPage1.Controls.Add(this.txtNewDeptName);
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.txtOldEmployeeType);
            this.tabPage1.Controls.Add(this.txtOldStatus);
            this.tabPage1.Controls.Add(this.btnSelectPosition);
            this.tabPage1.Controls.Add(this.label34);
            this.tabPage1.Controls.Add(this.txtDesc);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(528, 223);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本信息";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cmbNewSalary);
            this.tabPage2.Controls.Add(this.cmbOldSalary);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.txtNewBenefitFactor);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.txtNewPositionFactor);
            this.tabPage2.Controls.Add(this.txtNewBasesalary);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.txtOldBenefitFactor);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.txtOldBaseSalary);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.txtOldPositionFactor);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(528, 231);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "薪酬信息";
            // 
            // dtpLastTransferdate
            // 
            this.dtpLastTransferdate.CustomFormat = "yyyy-MM-dd";
            this.dtpLastTransferdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLastTransferdate.Location = new System.Drawing.Point(112, 80);
            this.dtpLastTransferdate.Name = "dtpLastTransferdate";
            this.dtpLastTransferdate.Size = new System.Drawing.Size(144, 21);
            this.dtpLastTransferdate.TabIndex = 62;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(24, 80);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(79, 17);
            this.label20.TabIndex = 63;
            this.label20.Text = "上次调动日期";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TransferModifyForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(570, 599);
            this.Controls.Add(this.dtpLastTransferdate);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.btnSelectEmployee);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.chbGenerateNewNo);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.typTransferType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dtTransferDate);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.txtEmployeeName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtEmployeeNO);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferModifyForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "调动管理";
            this.Load += new System.EventHandler(this.TransferModifyForm_Load);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomeColumn)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// When this is non-empty at load, InitControls disables the employee picker and InitValues
		/// pre-fills the form from this employee.
		/// </summary>
		public string EmployeeID
		{
			set
			{
				employeeid = value;
			}
			get
			{
				return (employeeid);
			}		
		}

		public bool IsUpdated
		{
			set
			{
				bUpdated = value;
			}
			get
			{
				return(bUpdated);
			}
		}

		/// <summary>
		/// Delegates to transferBI. A non-empty value switches InitValues to edit mode and stops
		/// SaveValues from treating the save as a new transfer.
		/// </summary>
		public string IDValue 
		{
			get 
			{
				return this.transferBI.IDValue;
			}
			set
			{
				this.transferBI.IDValue = value;
			}
		}

		/// <summary>
		/// Plain accessor for newdeptid; setting it does not reload the position list.
		/// </summary>
		public string NewDeptID 
		{
			get 
			{
				return this.newdeptid;
			}
			set
			{
				this.newdeptid = value;	
			}
		}

		public string NewDeptName 
		{ 
			get 
			{
				return this.txtNewDeptName.Text;
			}
			set
			{
				this.txtNewDeptName.Text = value;
			}
		}

		public string NewPosition 
		{ 
			get 
			{
				return this.cmbNewPos.Text;
			}
			set
			{
				cmbNewPos.Text = value;
			}
		}

		/// <summary>
		/// Doubles every single quote so the text can sit inside a single-quoted SQL literal, e.g.
		/// a'b becomes a''b. Null is returned unchanged, and string concatenation then turns it
		/// into empty text.
		/// </summary>
		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private void InitControls()
		{
			// With a preset employee the picker is disabled, so the transfer stays tied to that
			// employee.
			if((employeeid != null)&&(employeeid.Length != 0))
			{
                btnSelectEmployee.Enabled = false;
			}
			// On first load newdeptid is still "", so this binds the list for an empty department
			// id; InitValues reloads it once the department is known.
			GetNewPosList();
			this.typTransferType.BasicTypes = HumanResource.Util.TransferType.Types;
			this.typTransferType.KindName = "调动类型";
			// Both salary combos show the level name and use the salary amount as their value.
			// Assigning a parsed pay to SelectedValue therefore picks the level whose salary
			// equals it.
			this.cmbNewSalary.DisplayMember = "salarylevelname";
			this.cmbNewSalary.ValueMember = "salary";
			this.cmbOldSalary.DisplayMember = "salarylevelname";
			this.cmbOldSalary.ValueMember = "salary";
			this.typNewStatus.BasicTypes = HumanResource.Util.EmployeeState.States;
			this.typNewStatus.KindName = "当前状态";
			this.typNewEmployeeType.KindName = "员工类型";
            this.typNewPositiontype.KindName = "工种类型";
            // When the AttType business parameter is anything other than "无", the grid and the
            // new-number option are disabled. SaveValues checks dgCustomeColumn.Enabled and then
            // updates the employee field by field instead of row-wise.
            if (humanresource.business.ABusinessParams.BusinessParams.AttType != "无")
            {
                this.dgCustomeColumn.Enabled = false;
                this.chbGenerateNewNo.Enabled = false;
            }
		}

		private void RefreshEmployeeDV()
		{
			// Called after load, after picking an employee and after a successful save, so the row
			// reflects the latest stored employee.
			this._dvemployee = this.employeeBI.QueryAllByCondition("employeeid='"+EscapeSqlValue(this.employeeid)+"'");
		}

		private void InitValues()
		{
            // New transfer: the employee's current values go into both the old and new fields, so
            // the "after" side starts out as "no change".
            if (IDValue == null || IDValue.Length == 0)
			{
				// Only null is tested here; with no employee the number and name are simply
				// cleared.
				if(employeeid != null)
				{
					this.employeeBI.EMPLOYEEID = employeeid;
					if(employeeBI.Retrieve())
					{
                        // For a new transfer the last transfer date is computed from the
                        // employee's earlier transfers.
                        this.dtpLastTransferdate.Text = this.transferBI.GetLastTransferDate(this.employeeBI.EMPLOYEEID);

						txtEmployeeNO.Text = employeeBI.EMPLOYEENO;
						txtEmployeeName.Text = employeeBI.EMPLOYEENAME;
						// Both department ids start as the employee's current department.
						olddeptid = newdeptid = employeeBI.DEPTID;
						txtOldDept.Text = this.txtNewDeptName.Text = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI().GetParentDeptString(olddeptid);
						// The positions are reloaded for newdeptid before cmbNewPos.Text is set,
						// so the employee's position name can match an item. That selection change
						// also fills cmbNewSalary through cmbNewPos_SelectedIndexChanged.
						GetNewPosList();
						txtOldPosition.Text = cmbNewPos.Text = employeeBI.POSITIONNAME;
						// The old salary levels come from the dept-position id for the old
						// department plus the current position name.
						this.cmbOldSalary.DataSource = this._salarylevelbi.QueryByDeptPositionID(deptPositionBI.GetIDBy(olddeptid,employeeBI.POSITIONNAME));
						if(employeeBI.POSITIONPAY != null && employeeBI.POSITIONPAY.Length != 0)
						{
							// Decimal.Parse throws on non-numeric pay text. The chained assignment
							// gives the same parsed value to both combos, and each selects only if
							// its list has that salary.
							cmbNewSalary.SelectedValue = cmbOldSalary.SelectedValue = Decimal.Parse(employeeBI.POSITIONPAY);
						}
						
						txtOldBaseSalary.Text = txtNewBasesalary.Text = employeeBI.BASESALARY;
						txtOldBenefitFactor.Text = txtNewBenefitFactor.Text = employeeBI.BASESALARYFACTOR;
						txtOldPositionFactor.Text = txtNewPositionFactor.Text = employeeBI.POSITIONPAYFACTOR;
                        txtOldPositiontype.Text = typNewPositiontype.TypeName = employeeBI.POSITIONTYPE;
						txtOldStatus.Text = typNewStatus.TypeName = employeeBI.STATUS;
						txtOldEmployeeType.Text = typNewEmployeeType.TypeName = employeeBI.EMPLOYEETYPE;
					}
				}
				else
				{
					this.txtEmployeeNO.Text = string.Empty;
					this.txtEmployeeName.Text = string.Empty;
				}

				this.txtDesc.Text = "";
			}
			else 
			{
				// Edit mode: the "before" side comes from the stored transfer rather than the
				// employee's current data, so re-opening shows what was recorded.
				if(transferBI.Retrieve())
				{
					//revserve information from employeeBI
					this.employeeBI.EMPLOYEEID = this.transferBI.EMPLOYEEID;
                    this.employeeid = this.transferBI.EMPLOYEEID;
                    if (this.employeeBI.Retrieve())
                    {
                        // The stored last transfer date is shown instead of being recomputed.
                        this.dtpLastTransferdate.Text = this.transferBI.LASTTRANSFERDATE;

                        this.txtEmployeeNO.Text = this.employeeBI.EMPLOYEENO;
                        this.txtEmployeeName.Text = this.employeeBI.EMPLOYEENAME;

                        olddeptid = this.transferBI.OLDDEPTID;
                        this.txtOldDept.Text = transferBI.OLDDEPTNAME;
                        this.txtOldPosition.Text = transferBI.OLDPOSITION;
                        this.txtOldEmployeeType.Text = transferBI.OLDEMPLOYEETYPE;
                        this.txtOldStatus.Text = transferBI.OLDEMPLOYEESTATUS;
                        this.txtOldPositiontype.Text = transferBI.OLDPOSITIONTYPE;
                        this.cmbOldSalary.DataSource = this._salarylevelbi.QueryByDeptPositionID(deptPositionBI.GetIDBy(olddeptid, transferBI.OLDPOSITION));
                        if (transferBI.OLDPOSITIONPAY != null && transferBI.OLDPOSITIONPAY.Length != 0)
                        {
                            this.cmbOldSalary.SelectedValue = Decimal.Parse(transferBI.OLDPOSITIONPAY);
                        }
                        
                        olddeptid = this.transferBI.OLDDEPTID;
                        this.txtNewDeptName.Text = transferBI.NEWDEPTNAME;
                        newdeptid = this.transferBI.NEWDEPTID;
                        // The positions are reloaded for the stored target department before the
                        // stored position name is set.
                        GetNewPosList();
                        this.cmbNewPos.Text = transferBI.NEWPOSITION;

                        this.dtTransferDate.Text = transferBI.TRANSFERDATE;
                        this.typTransferType.TypeName = transferBI.TRANSFERTYPE;
                        this.txtDesc.Text = transferBI.DESCRIPTION;

                        if (transferBI.NEWPOSITIONPAY != null && transferBI.NEWPOSITIONPAY.Length != 0)
                        {
                            this.cmbNewSalary.SelectedValue = Decimal.Parse(transferBI.NEWPOSITIONPAY);
                        }

                        this.txtNewBasesalary.Text = transferBI.NEWBASESALARY;
                        this.txtNewBenefitFactor.Text = transferBI.NEWBASESALARYFACTOR;
                        this.txtNewPositionFactor.Text = transferBI.NEWPOSITIONFACTOR;
                        this.txtOldBaseSalary.Text = transferBI.OLDBASESALARY;
                        this.txtOldBenefitFactor.Text = transferBI.OLDBASESALARYFACTOR;
                        this.txtOldPositionFactor.Text = transferBI.OLDPOSITIONFACTOR;

                        this.typNewStatus.TypeName = transferBI.NEWEMPLOYEESTATUS;
                        this.typNewPositiontype.TypeName = transferBI.NEWPOSITIONTYPE;
                        this.typNewEmployeeType.TypeName = transferBI.NEWEMPLOYEETYPE;

                        // If a document is already linked, its name is shown and the open button
                        // is revealed. SaveValues later uses that visibility to decide whether a
                        // cleared name means deleting the link.
                        string documentname = this._documentbi.GetAssociatedFileName("异动文档", IDValue);
                        if (documentname != null)
                        {
                            this.txtDocumentname.Text = documentname;
                            this.btnOpen.Visible = true;
                        }
                    }
				}
			}
			// Runs in both modes; the item list below reads _dvemployee's columns.
			this.RefreshEmployeeDV();

			// The grid binds to whatever detail rows QueryByTransferID returns for the current id.
			System.Data.DataView dvTransferDetail = this._transferdetail.QueryByTransferID(this.IDValue);
			if (dvTransferDetail != null)
			{
				this.dgCustomeColumn.DataSource = dvTransferDetail;
				// RetrieveStructure makes the grid build its columns from the bound view.
				this.dgCustomeColumn.RetrieveStructure();

				// Builds a two-column list of caption and column name for the employee columns,
				// offered as selectable transfer items.
				System.Data.DataTable dvEmpDetailColumn = new System.Data.DataTable("EmployeeColumns");
                dvEmpDetailColumn.Columns.Add("中文列名");
                dvEmpDetailColumn.Columns.Add("英文列名");

                // The local variable now refers to the drop-down's list; the grid keeps its own
                // reference to the detail view.
                dvTransferDetail = dvEmpDetailColumn.DefaultView;
                for (int i = 0; i < _dvemployee.Table.Columns.Count; i++)
				{
                    // employeeid, deptid, deptname and accountno are never offered as items;
                    // employeeid and deptid are written directly in SaveValues.
                    if (_dvemployee.Table.Columns[i].ColumnName != "employeeid" && _dvemployee.Table.Columns[i].ColumnName != "deptid"
                        && _dvemployee.Table.Columns[i].ColumnName != "deptname" && _dvemployee.Table.Columns[i].ColumnName != "accountno")
                    {
                        System.Data.DataRowView row = dvTransferDetail.AddNew();
                        row["中文列名"] = _dvemployee.Table.Columns[i].Caption;
                        row["英文列名"] = _dvemployee.Table.Columns[i].ColumnName;
                        row.EndEdit();
                    }
				}
                // The drop-down on the transferitem column shows and stores the caption.
                // ddgrid_SelectionChanged then fills dbitem and beforevalue from the chosen entry.
                Janus.Windows.GridEX.GridEXDropDown ddgrid = this.dgCustomeColumn.AddDropDown("transferitem", dvTransferDetail, "中文列名", "中文列名", "异动项目");
                ddgrid.SelectionChanged += new EventHandler(ddgrid_SelectionChanged);
			}
		}
		
		private void SaveValues()
		{
            // Copies the form into transferBI. In edit mode, transferBI still holds the retrieved
            // record, so the ID is kept.
            this.transferBI.EMPLOYEEID = this.employeeid;
            this.transferBI.OLDDEPTID = this.olddeptid;
            this.transferBI.OLDDEPTNAME = this.txtOldDept.Text;
            this.transferBI.OLDPOSITION = this.txtOldPosition.Text;
            this.transferBI.NEWDEPTID = this.newdeptid;
            this.transferBI.NEWDEPTNAME = this.txtNewDeptName.Text;
            this.transferBI.NEWPOSITION = this.cmbNewPos.Text;
            // Stored as yyyy-MM-dd, the same pattern the picker displays.
            this.transferBI.TRANSFERDATE = this.dtTransferDate.Value.ToString("yyyy-MM-dd");
            this.transferBI.DESCRIPTION = this.txtDesc.Text;
            this.transferBI.TRANSFERTYPE = this.typTransferType.TypeName;

            this.transferBI.LASTTRANSFERDATE = this.dtpLastTransferdate.Text;

			// The pay fields are assigned only when a level is selected; otherwise transferBI
			// keeps any value it already held.
			if(this.cmbOldSalary.SelectedValue != null)
			{
				this.transferBI.OLDPOSITIONPAY = cmbOldSalary.SelectedValue.ToString();
			}

			if(this.cmbNewSalary.SelectedValue != null)
			{
				this.transferBI.NEWPOSITIONPAY = cmbNewSalary.SelectedValue.ToString();
			}
			// Pay given to the employee: the selected new level's salary; else the selected dept
			// position's initial pay; else "0". For example, with no level selected and a position
			// selected, GetInitialPositionPay receives that position's deptpositionid.
			string newpositionpay = string.Empty;
			if (this.cmbNewSalary.SelectedValue == null)
			{
				if (this.cmbNewPos.SelectedValue != null)
				{
					newpositionpay = deptPositionBI.GetInitialPositionPay(this.cmbNewPos.SelectedValue.ToString()).ToString();
				}
				else 
				{
					newpositionpay = "0";
				}
			}
			else 
			{
				newpositionpay = this.cmbNewSalary.SelectedValue.ToString();
			}
			this.transferBI.NEWBASESALARY = this.txtNewBasesalary.Text;
			this.transferBI.NEWBASESALARYFACTOR = this.txtNewBenefitFactor.Text;
			this.transferBI.NEWPOSITIONFACTOR = this.txtNewPositionFactor.Text;
			this.transferBI.OLDBASESALARY = this.txtOldBaseSalary.Text;
			this.transferBI.OLDBASESALARYFACTOR = this.txtOldBenefitFactor.Text;
			this.transferBI.OLDPOSITIONFACTOR = this.txtOldPositionFactor.Text;
			this.transferBI.OLDEMPLOYEESTATUS = this.txtOldStatus.Text;
			this.transferBI.NEWEMPLOYEESTATUS = this.typNewStatus.TypeName;
			this.transferBI.OLDPOSITIONTYPE = this.txtOldPositiontype.Text;
			this.transferBI.NEWPOSITIONTYPE = this.typNewPositiontype.TypeName;
			this.transferBI.OLDEMPLOYEETYPE = this.txtOldEmployeeType.Text;
			this.transferBI.NEWEMPLOYEETYPE = this.typNewEmployeeType.TypeName;
			// The transaction spans the transfer write and the employee write. transactionopen
			// tells the catch block whether a rollback is still needed after the commit point.
			etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();
			bool transactionopen = true;
			try
			{

			// Captured before Update because, afterwards, IDValue is used as the saved transfer's
			// id for the detail rows.
			bool isnewiddvalue = this.IDValue == null || this.IDValue.Length == 0;
			if(isnewiddvalue)
			{
                // Only for new transfers, the user may adjust the payroll account set. The dialog
                // runs inside the open transaction, before the transfer is written.
                if (System.Windows.Forms.MessageBox.Show("是否调整工资帐套？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    TransferAccountForm dlgTransferAccount = new TransferAccountForm();
                    dlgTransferAccount.EmployeeID = this.transferBI.EMPLOYEEID;
                    dlgTransferAccount.ShowDialog();
                }                
			}
			// A false result goes to the else branch at the end, which rolls back.
			if(this.transferBI.Update())
			{
				this.bUpdated = true;
				// Grid path: the employee row in _dvemployee is edited directly, so custom items
				// can set any listed column.
				if(this.dgCustomeColumn.Enabled)
				{
                    // Pay columns are added to the loaded table so they can be set below; a
                    // successful save reloads the view, which gives a fresh table.
                    this._dvemployee.Table.Columns.Add("positionpay");
                    this._dvemployee.Table.Columns.Add("basesalary");
                    this._dvemployee.Table.Columns.Add("basesalaryfactor");
                    this._dvemployee.Table.Columns.Add("positionpayfactor");

                    // Row 0 is taken to be the employee, since the view was queried by employeeid.
                    this._dvemployee[0]["employeeid"] = this.employeeid;
                    this._dvemployee[0]["deptid"] = this.newdeptid;
                    this._dvemployee[0]["positionname"] = this.cmbNewPos.Text;
                    this._dvemployee[0]["positionpay"] = newpositionpay;
                    this._dvemployee[0]["basesalary"] = this.txtNewBasesalary.Text;
                    this._dvemployee[0]["basesalaryfactor"] = this.txtNewBenefitFactor.Text;
                    this._dvemployee[0]["positionpayfactor"] = this.txtNewPositionFactor.Text;
                    this._dvemployee[0]["status"] = this.typNewStatus.TypeName;
                    this._dvemployee[0]["positiontype"] = this.typNewPositiontype.TypeName;
                    this._dvemployee[0]["employeetype"] = this.typNewEmployeeType.TypeName;
                    System.Data.DataView dv = (System.Data.DataView)this.dgCustomeColumn.DataSource;
                    // Walks backwards so deleting a blank row does not shift the positions of rows
                    // not yet visited.
                    for (int i = dv.Count - 1; i >= 0; i--)
                    {
                        // Rows with no item are dropped. Every other row is linked to the transfer
                        // id, and its aftervalue is copied into the employee column named by
                        // dbitem; e.g. dbitem employeeno with aftervalue N sets the employee
                        // number to N.
                        if (dv[i]["transferitem"].ToString().Trim().Length == 0)
                        {
                            dv[i].Delete();
                        }
                        else
                        {
                            dv[i]["transferid"] = this.transferBI.IDValue;
                            dv[i].EndEdit();

                            this._dvemployee[0][dv[i]["dbitem"].ToString()] = dv[i]["aftervalue"];
                        }
                    }
                    this._dvemployee[0].EndEdit();

                    // The copy is taken before startdate is removed, so the custom-column update
                    // still receives startdate.
                    System.Data.DataView dvcustomer = this._dvemployee.Table.Copy().DefaultView;

                    this._dvemployee.Table.Columns.Remove("startdate");
                    // Employee tables are changed only for a new transfer; editing an old transfer
                    // rewrites its detail rows alone.
                    if (isnewiddvalue)
                    {
                        this.employeeBI.UpdateRows(this._dvemployee);
                        dvcustomer.Table.Columns["employeeid"].ColumnName = "empid";
                        this._customercolumnbi.UpdateRows(dvcustomer);
                    }

                    this._transferdetail.UpdateRows(dv);
				}
				else 
				{
					// Field path, used when the grid is disabled. The employee is updated only for
					// a new transfer, and a failed update rolls back and leaves the method.
					this.employeeBI.EMPLOYEEID = this.employeeid;
					this.employeeBI.DEPTID = this.newdeptid;
					this.employeeBI.POSITIONNAME = this.cmbNewPos.Text;
					this.employeeBI.POSITIONPAY = newpositionpay;
					this.employeeBI.BASESALARY = this.txtNewBasesalary.Text;
					this.employeeBI.BASESALARYFACTOR = this.txtNewBenefitFactor.Text;
					this.employeeBI.POSITIONPAYFACTOR = this.txtNewPositionFactor.Text;
					this.employeeBI.STATUS = this.typNewStatus.TypeName;
					this.employeeBI.POSITIONTYPE = this.typNewPositiontype.TypeName;
					this.employeeBI.EMPLOYEETYPE = this.typNewEmployeeType.TypeName;
					if(isnewiddvalue)
					{
						if(!this.employeeBI.Update())
						{
							etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
							return;
						}
					}
				}
				// Commit point; the document and extra-database steps below run outside the
				// transaction.
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				transactionopen = false;

				// A newly chosen file is stored against the transfer; if that fails, the shown
				// name is cleared. A visible open button with an emptied name means the user
				// removed the file, so the link is deleted.
				if(_filePath != null && _filePath.Length > 0)
				{
					if(!this._documentbi.UpdateAssociatedFile("异动文档",IDValue,this.transferBI.EMPLOYEEID,this._filePath))
					{
						this.txtDocumentname.Text = "";
					}
					else
					{
						this.btnOpen.Visible = true;
					}
				}
				else if(this.btnOpen.Visible && this.txtDocumentname.Text.Length==0)
				{
					this._documentbi.DeleteAssociatedFile("异动文档",IDValue);
					this.btnOpen.Visible = false;
				}

				// When the global "是否B帐套" flag is true, the user picks other databases, and the
				// transfer and employee changes are repeated in each one except the current
				// database.
				if(etier.util.system.GlobalParams.Values["是否B帐套"] != null && (bool)etier.util.system.GlobalParams.Values["是否B帐套"])
				{
					string curDB = etier.util.system.GlobalParams.Values["数据库名称"].ToString();
					string connectiionstring = etier.util.system.GlobalParams.dbConnectionString;
					
					SelectBAccountForm dlgSelectBAccount = new SelectBAccountForm();
					if(dlgSelectBAccount.ShowDialog() == DialogResult.OK)
					{
						foreach(string dbname in dlgSelectBAccount.DBNames)
						{
							if(dbname != curDB)
							{
								try 
								{
									// Every occurrence of the current database name in the
									// connection string is replaced with the target name, e.g.
									// curDB "A" and dbname "B" turns "...A..." into "...B...". The
									// factory is then reset so the next business calls connect
									// there.
									etier.util.system.GlobalParams.dbConnectionString = connectiionstring.Replace(curDB,dbname);
									etier.db.DBAccessFactory.Reset();

									this.transferBI.EMPLOYEEID = this.employeeid;
									this.transferBI.OLDDEPTID = this.olddeptid;
									this.transferBI.OLDDEPTNAME = this.txtOldDept.Text;
									this.transferBI.OLDPOSITION = this.txtOldPosition.Text;
									this.transferBI.NEWDEPTID = this.newdeptid;
									this.transferBI.NEWDEPTNAME = this.txtNewDeptName.Text;
									this.transferBI.NEWPOSITION = this.cmbNewPos.Text;
									this.transferBI.TRANSFERDATE = this.dtTransferDate.Value.ToString("yyyy-MM-dd");
									this.transferBI.DESCRIPTION = this.txtDesc.Text;
									this.transferBI.TRANSFERTYPE = this.typTransferType.TypeName;
									if(this.cmbOldSalary.SelectedValue != null)
									{
										this.transferBI.OLDPOSITIONPAY = cmbOldSalary.SelectedValue.ToString();
									}

									if(this.cmbNewSalary.SelectedValue != null)
									{
										this.transferBI.NEWPOSITIONPAY = cmbNewSalary.SelectedValue.ToString();
									}
									this.transferBI.NEWBASESALARY = this.txtNewBasesalary.Text;
									this.transferBI.NEWBASESALARYFACTOR = this.txtNewBenefitFactor.Text;
									this.transferBI.NEWPOSITIONFACTOR = this.txtNewPositionFactor.Text;
									this.transferBI.OLDBASESALARY = this.txtOldBaseSalary.Text;
									this.transferBI.OLDBASESALARYFACTOR = this.txtOldBenefitFactor.Text;
									this.transferBI.OLDPOSITIONFACTOR = this.txtOldPositionFactor.Text;
									this.transferBI.OLDEMPLOYEESTATUS = this.txtOldStatus.Text;
									this.transferBI.NEWEMPLOYEESTATUS = this.typNewStatus.TypeName;
									this.transferBI.OLDPOSITIONTYPE = this.txtOldPositiontype.Text;
									this.transferBI.NEWPOSITIONTYPE = this.typNewPositiontype.TypeName;
									this.transferBI.OLDEMPLOYEETYPE = this.txtOldEmployeeType.Text;
									this.transferBI.NEWEMPLOYEETYPE = this.typNewEmployeeType.TypeName;
									// Whenever IDValue is not null, any record with that id in the
									// target is deleted and NewID is set, so Insert writes the
									// transfer under the same id.
									if(this.IDValue != null)
									{
                                        this.transferBI.Delete();
                                        this.transferBI.NewID = this.IDValue;
									}

									if(this.transferBI.Insert())
									{
										this.employeeBI.EMPLOYEEID = this.employeeid;
										this.employeeBI.DEPTID = this.newdeptid;
										this.employeeBI.POSITIONNAME = this.cmbNewPos.Text;
										this.employeeBI.POSITIONPAY = newpositionpay;
										this.employeeBI.BASESALARY = this.txtNewBasesalary.Text;
										this.employeeBI.BASESALARYFACTOR = this.txtNewBenefitFactor.Text;
										this.employeeBI.POSITIONPAYFACTOR = this.txtNewPositionFactor.Text;
										this.employeeBI.STATUS = this.typNewStatus.TypeName;
										this.employeeBI.POSITIONTYPE = this.typNewPositiontype.TypeName;
										this.employeeBI.EMPLOYEETYPE = this.typNewEmployeeType.TypeName;
										// The result here is not checked; exceptions are reported
										// per database, and the loop moves on to the next.
										this.employeeBI.Update();
									}
								}
                                catch (System.Exception exc)
								{
                                    System.Windows.Forms.MessageBox.Show(exc.Message, dbname + "更新失败");
								}
							}
						}
						// The original connection is restored once every selected database has
						// been processed.
						etier.util.system.GlobalParams.dbConnectionString = connectiionstring;
						etier.db.DBAccessFactory.Reset();
                        System.Windows.Forms.MessageBox.Show("所有帐套更新完成!");
					}
				}
				// Closing is optional; RefreshEmployeeDV runs in either case.
				if( System.Windows.Forms.MessageBox.Show("保存成功，是否关闭？","提示",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
				{
					this.Close();
				}
				this.RefreshEmployeeDV();
			}
			else 
			{
				// Rollback when transferBI.Update returns false; any message comes from the
				// FireBusinessError handler.
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
			}
			}
			catch
			{
				// Rolls back only if the commit has not happened, then rethrows the original
				// exception.
				if(transactionopen)
				{
					etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				}
				throw;
			}
		}

		private bool ValidateValues()
		{
			// The checks run in order; the first failure shows a message and stops the save.
			if(this.txtEmployeeName.Text.Trim().Length == 0)
			{
                System.Windows.Forms.MessageBox.Show("请选择员工！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				return false;
            }
            if (this.txtNewDeptName.Text.Trim().Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("请选择调动名称的部门！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }
            
            if (this.dgCustomeColumn.DataSource != null)
            {
                System.Data.DataView dvTransferColumn = (System.Data.DataView)this.dgCustomeColumn.DataSource;
                // If the grid carries a non-empty new employee number, ChcekWorkNoOnly checks it
                // with the current number set on employeeBI; a false result blocks the save.
                System.Data.DataRow[] rows = dvTransferColumn.Table.Select("dbitem='employeeno'");
                if (rows.Length > 0)
                {
                    string newemployeeno = rows[0]["aftervalue"].ToString();
                    if (newemployeeno.Length > 0)
                    {
                        this.employeeBI.EMPLOYEENO = this.txtEmployeeNO.Text;
                        if (!this.employeeBI.ChcekWorkNoOnly(newemployeeno))
                        {
                            System.Windows.Forms.MessageBox.Show("新的工号已经有员工使用，请确认！", "提示");
                            return false;
                        }
                    }
                }
            }


            //在职人数。暂时只控制岗位人数
            string strCondition;

            // Counts other employees already in the target department and position, then adds one
            // for this employee. With 4 others, IsShowAlarm receives 5.
            strCondition = "deptid='" + EscapeSqlValue(newdeptid)
                + "' and positionname='" + EscapeSqlValue(this.cmbNewPos.Text)
                + "' and employeeid<>'" + EscapeSqlValue(this.EmployeeID) + "'";
            int nEmployeeNum = this.employeeBI.GetCountByCondition(strCondition) + 1;
            if (deptPositionBI.IsShowAlarm(this.newdeptid, this.cmbNewPos.Text, nEmployeeNum))
            {
                System.Windows.Forms.MessageBox.Show("调入到的部门和职务编制已满！", "员工调动失败");
                return false;
            }    
            
            return true;
		}

		private void GetNewPosList()
		{
			try
			{
                System.Data.DataView dvPosition = this.deptPositionBI.QueryByDeptID(newdeptid);
				// Cleared first so the binding is rebuilt for the new view. The text shown is the
				// position name, and the value is deptpositionid, which btnSelectPosition_Click
				// and GetInitialPositionPay use.
				this.cmbNewPos.DataSource = null;
				this.cmbNewPos.DataSource = dvPosition;
				this.cmbNewPos.DisplayMember = "positionname";
				this.cmbNewPos.ValueMember = "deptpositionid";
			}
			catch(System.Exception e)
			{
                // Query errors are shown to the user and not rethrown, which leaves the list
                // empty.
                System.Windows.Forms.MessageBox.Show(e.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Attached to transferBI and employeeBI in the Load handler, so their business errors
		/// appear as message boxes.
		/// </summary>
		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			//显示错误信息
			System.Windows.Forms.MessageBox.Show(e.ErrMsg, e.OperateInfo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
		}

		private void btnNewSelect_Click(object sender, System.EventArgs e)
		{
			SelectDepartmentForm dlgDepartment = new SelectDepartmentForm();
			dlgDepartment.ShowDialog();

			// IsSelected is false when the dialog was cancelled, which leaves the current target
			// unchanged.
			if(dlgDepartment.IsSelected)
			{
				// Shows the department's path text, stores the id, reloads the positions and
				// regenerates the employee number, since the number prefix depends on the
				// department. The call has an effect only when the checkbox is ticked.
				this.txtNewDeptName.Text = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI().GetParentDeptString(dlgDepartment.DeptID);
				newdeptid = dlgDepartment.DeptID;
				this.GetNewPosList();
                this.chbGenerateNewNo_CheckedChanged(null, null);
            }
		}

		private void TransferModifyForm_Load(object sender, System.EventArgs e)
		{
			// The handlers are attached before InitValues so errors during loading are shown.
			this.transferBI.FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
			this.employeeBI.FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
			this.bUpdated=false;
			this.InitControls();
			this.InitValues();
			// Subscribed last, so the TypeName assignments in InitValues do not trigger the
			// probation-date prompt.
			this.typNewStatus.TypeNameChanged+=new EventHandler(typNewStatus_TypeNameChanged);
		}

		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			SelectEmployeeForm dlgEmployee = new SelectEmployeeForm();
			dlgEmployee.ShowDialog();
			// Stays null when nothing was picked, and the form is then unchanged. Otherwise the
			// fill mirrors InitValues' new-transfer branch.
			humanresource.business.bi.EmployeeBI empbi = dlgEmployee.EmployeeBI;
			if(empbi != null)
			{
                this.dtpLastTransferdate.Text = this.transferBI.GetLastTransferDate(empbi.EMPLOYEEID);
				this.employeeid = empbi.EMPLOYEEID;
				this.txtEmployeeNO.Text = empbi.EMPLOYEENO;
				this.txtEmployeeName.Text = empbi.EMPLOYEENAME;
				this.olddeptid = this.newdeptid = empbi.DEPTID;
				this.txtOldDept.Text =this.txtNewDeptName.Text = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI().GetParentDeptString(olddeptid);
				this.GetNewPosList();
				this.txtOldPosition.Text =this.cmbNewPos.Text = empbi.POSITIONNAME;
				this.cmbOldSalary.DataSource = this._salarylevelbi.QueryByDeptPositionID(deptPositionBI.GetIDBy(olddeptid,empbi.POSITIONNAME));
				if(empbi.POSITIONPAY != null && empbi.POSITIONPAY.Length != 0)
				{
					// Decimal.Parse throws on non-numeric pay text. The chained assignment gives
					// the same parsed value to both salary combos.
					this.cmbOldSalary.SelectedValue = this.cmbNewSalary.SelectedValue = Decimal.Parse(empbi.POSITIONPAY);
				}
				
				this.txtOldBaseSalary.Text =this.txtNewBasesalary.Text = empbi.BASESALARY;
				this.txtOldBenefitFactor.Text =this.txtNewBenefitFactor.Text = empbi.BASESALARYFACTOR;
				this.txtOldPositionFactor.Text =this.txtNewPositionFactor.Text = empbi.POSITIONPAYFACTOR;
				this.txtOldPositiontype.Text = this.typNewPositiontype.TypeName = empbi.POSITIONTYPE;
				// Refreshed before the status assignment, because setting typNewStatus.TypeName
				// can fire typNewStatus_TypeNameChanged, which reads _dvemployee.
				this.RefreshEmployeeDV();
				this.txtOldStatus.Text = this.typNewStatus.TypeName = empbi.STATUS;
				this.txtOldEmployeeType.Text = this.typNewEmployeeType.TypeName = empbi.EMPLOYEETYPE;
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// SaveValues runs only when every check passes.
			if(this.ValidateValues())
			{
				this.SaveValues();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmbNewPos_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rebinding replaces the new salary list with the levels of the newly selected
			// department position, so any earlier salary choice is lost.
			this.cmbNewSalary.DisplayMember = "salarylevelname";
			this.cmbNewSalary.ValueMember = "salary";
			this.cmbNewSalary.DataSource = this._salarylevelbi.QueryByDeptPositionID(deptPositionBI.GetIDBy(newdeptid,this.cmbNewPos.Text));
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
            // Only a saved transfer can be printed; the report receives the transfer rows queried
            // by id.
            if (IDValue != null && IDValue.Length != 0)
            {
                System.Data.DataView dvtransfer = this.transferBI.QueryByCondition("transferid = '" + EscapeSqlValue(IDValue) + "'");
                HumanResource.report.ReportForm report = new HumanResource.report.ReportForm();
                report.DV = dvtransfer;
                report.ReportPath = @"\crEmpTransfer.rpt";
                report.ShowDialog();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请先保存员工调动！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
		}

		private void typNewStatus_TypeNameChanged(object sender, System.EventArgs e)
		{
			// Only when the new status becomes "试用" for a loaded employee whose row has a "转正日期"
			// column. The date is stored only in _dvemployee and is written out only when
			// SaveValues sends that row through employeeBI.UpdateRows.
			if(this.typNewStatus.TypeName == "试用" && this.employeeid != null && this.employeeid.Length > 0 && this._dvemployee != null 
				&& this._dvemployee.Count > 0 && this._dvemployee.Table.Columns.IndexOf("转正日期")>=0 )
			{
                SimpleSelectDateForm dlgdate = new SimpleSelectDateForm();
				dlgdate.Text = "请输入转正日期";
                if (dlgdate.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					this._dvemployee[0]["转正日期"] = dlgdate.SelectedDate;
				}
			}
		}

		private void ddgrid_SelectionChanged(object sender, System.EventArgs e)
		{
			try 
			{
                // Fills the grid's current row with the chosen item's caption, column name and the
                // employee's current value for that column. Any exception is ignored, and the row
                // stays as it was.
                Janus.Windows.GridEX.GridEXDropDown dd = (Janus.Windows.GridEX.GridEXDropDown)sender;
				object col = dd.GetValue("英文列名");
				object aftname = dd.GetValue("中文列名");
				if(col != null && col.ToString().Length>0)
				{
					this.dgCustomeColumn.SetValue("transferitem",aftname);
					this.dgCustomeColumn.SetValue("dbitem",col);
					this.dgCustomeColumn.SetValue("beforevalue", this._dvemployee[0][col.ToString()]);
				}
			}
            catch
            {
            }
		}

		private void chbGenerateNewNo_CheckedChanged(object sender, System.EventArgs e)
		{
            // Acts only when ticked and an employee row is loaded; unticking does not remove a
            // number row already added.
            if (chbGenerateNewNo.Checked && this._dvemployee != null && this._dvemployee.Count > 0)
			{
				System.Data.DataView dv = (System.Data.DataView)this.dgCustomeColumn.DataSource;
                if (dv != null)
                {
                    System.Data.DataRow[] rows = dv.Table.Select("dbitem='employeeno'");
                    System.Data.DataRow workrow;
                    // Reuses an existing employeeno item row, or adds one carrying the current
                    // number as its before-value.
                    if (rows.Length > 0)
                    {
                        workrow = rows[0];
                    }
                    else
                    {
                        System.Data.DataRowView rownew = dv.AddNew();
                        rownew["dbitem"] = "employeeno";
                        rownew["transferitem"] = "员工工号";
                        rownew["beforevalue"] = _dvemployee[0]["employeeno"];
                        rownew.EndEdit();
                        workrow = rownew.Row;
                    }

                    // The variable now holds the department's prefix settings. The number is the
                    // prefix plus a zero-padded sequence; e.g. prefix "HR", digit 4 and
                    // GetNewEmployeeNo returning 27 give "HR0027".
                    dv = this.employeeBI.GetDeptPrefix(this.newdeptid);
                    if (dv != null && dv.Count > 0)
                    {
                        string prefix = dv[0]["prefix"].ToString();
                        int digit = int.Parse(dv[0]["digit"].ToString());
                        workrow["aftervalue"] = prefix + this.employeeBI.GetNewEmployeeNo(prefix).ToString(new string('0', digit));
                        workrow.EndEdit();
                    }
                    else
                    {
                        // A department with no prefix settings leaves the new number empty, so
                        // ValidateValues skips the uniqueness check.
                        workrow["aftervalue"] = "";
                        workrow.EndEdit();
                    }
                }
			}            
		}

		private void btnSelectDocument_Click(object sender, System.EventArgs e)
		{
			try 
			{
				System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
				dlg.FilterIndex = 2;
				dlg.RestoreDirectory = true;
				// Only the local path is recorded here; SaveValues stores the file after the
				// commit.
				if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if(dlg.FileName != null && dlg.FileName.Length != 0)
					{
						this.txtDocumentname.Text = dlg.FileName;
						this._filePath = dlg.FileName;
					}
				}
			}
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
		}

		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			// OpenAssociatedFile supplies a local file name, which Process.Start opens with the
			// program the shell associates with it.
			string fileName = this._documentbi.OpenAssociatedFile("异动文档",this.IDValue);
			if(fileName != null && fileName.Length > 0)
			{
				System.Diagnostics.Process.Start(fileName);
			}
		}

		private void btnDeleteFile_Click(object sender, System.EventArgs e)
		{
			// Clears only the pending path and the shown name; SaveValues deletes the stored link
			// when the open button is visible and the name is empty.
			this.txtDocumentname.Text = "";
			this._filePath = null;
		}

        private void btnSelectPosition_Click(object sender, EventArgs e)
        {
            // A target department is needed, since the chosen position is looked up in, or added
            // to, that department.
            if (this.newdeptid == null || this.newdeptid.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("请先选择调动到的部门！", "提示");
                return;
            }
            PositionConfigForm dlgpc = new PositionConfigForm();
            dlgpc.IsSelect = true;
            if (dlgpc.ShowDialog() == DialogResult.OK)
            {
                string posname = dlgpc.PositionName;
                string posid = dlgpc.PositionID;
                string poslevelid = dlgpc.PositionLevelID;
                string poslevel = dlgpc.PositionLevel;

                if (dlgpc.PositionName != null && dlgpc.PositionName.Length > 0)
                {
                    System.Data.DataView dv = (System.Data.DataView)this.cmbNewPos.DataSource;
                    if (dv != null)
                    {
                        // If the department already has this position name, it is selected, and
                        // its SelectedIndexChanged reloads the salary levels.
                        System.Data.DataRow[] drs = dv.Table.Select("positionname='" + posname + "'");
                        if (drs.Length > 0)
                        {
                            this.cmbNewPos.SelectedValue = drs[0]["deptpositionid"];
                        }
                        else
                        {
                            // Otherwise the position is inserted into the department, with the
                            // level name as its description, before any salary levels are created.
                            this.deptPositionBI.DEPTID = this.newdeptid;
                            this.deptPositionBI.POSITIONNAME = posname;
                            this.deptPositionBI.DESCRIPTION = poslevel;
                            if (this.deptPositionBI.Insert())
                            {
                                // "1=2" is never true, so this returns an empty view with the
                                // salary-level schema, used as the target for new rows.
                                dv = this._salarylevelbi.QueryByCondition("1=2");
                                if (dv != null)
                                {
                                    this._positionlevelbi.IDValue = poslevelid;
                                    if (this._positionlevelbi.Retrieve())
                                    {
                                        string bottomsalarylevel = this._positionlevelbi.BOTTOMSALARYLEVEL;
                                        string topsalarylevel = this._positionlevelbi.TOPSALARYLEVEL;

                                        // The range comes from the position level; if either bound
                                        // is empty, no salary levels are created.
                                        if (bottomsalarylevel.Length > 0 && topsalarylevel.Length > 0)
                                        {
                                            string strcondition = "salarylevel>=" + bottomsalarylevel + " and salarylevel<=" + topsalarylevel;

                                            System.Data.DataView dvsalary = this._salarylevelrefbi.QueryByCondition(strcondition);
                                            if (dvsalary != null && dvsalary.Count > 0)
                                            {
                                                for (int i = 0; i < dvsalary.Count; i++)
                                                {
                                                    // Levels are named by their order in the query
                                                    // result; if three reference rows are returned, they
                                                    // are named "1", "2" and "3" with their reference
                                                    // salaries.
                                                    System.Data.DataRowView row = dv.AddNew();
                                                    row["salarylevelid"] = System.DBNull.Value;
                                                    row["deptpositionid"] = this.deptPositionBI.DEPTPOSITIONID;
                                                    row["salarylevelname"] = (i + 1).ToString();
                                                    row["salary"] = dvsalary[i]["salary"].ToString();
                                                    row["description"] = dvsalary[i]["description"].ToString();
                                                    row.EndEdit();
                                                }
                                                this._salarylevelbi.UpdateRows(dv);
                                            }
                                        }
                                    }
                                }
                                // Rebinding and selecting the new dept-position id triggers
                                // cmbNewPos_SelectedIndexChanged, which loads the levels just
                                // saved.
                                this.cmbNewPos.DataSource = this.deptPositionBI.QueryByDeptID(this.newdeptid);
                                this.cmbNewPos.SelectedValue = this.deptPositionBI.IDValue;
                            }
                        }
                    }
                }
            }
        }
	}
}
