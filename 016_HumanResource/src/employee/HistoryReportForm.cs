/*
 * Builds a per-department staffing history report for a chosen period and lets the user drill into
 * the hires and departures behind one summary row. Load binds the period and org-level combos.
 * Checking departments in the tree, changing the turnover formula or pressing the report button
 * all run btnReport_Click, which fills the summary grid from EmployeeBI. Selecting a summary row
 * rebuilds SQL filter strings from the same period and level controls and loads the two detail
 * grids. The business objects in the fields are shared by all these handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using humanresource.business.bi;
using etier.business.bi;
using etier.windows.ui;
using HumanResource.Util;
using HumanResource.common;
using static humanresource.business.ABusinessFactory;

namespace HumanResource.employee
{
	/// <summary>
	/// 人事异动历史报表
	/// </summary>
	public class HistoryReportForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage3;
		private etier.windows.ui.janus.JanusDataGrid dgEmployeeAdded;
		private System.Windows.Forms.DateTimePicker dtpHistory;
		private System.Windows.Forms.TabControl tabcontrol1;
		private System.Windows.Forms.Panel pnlTransfer;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlRight;
		private HumanResource.common.PrivilegeDeptTreeView tvDept;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label txtToday;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Button btnReport;
		private etier.windows.ui.janus.JanusDataGrid dgEmployee;
        private System.Windows.Forms.ComboBox comboBox1;
        private etier.windows.ui.janus.JanusDataGrid dgEmployeeLeave;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnConfigRate;
		
		/// <summary>
		/// Business objects created once per form; every query and parameter update below goes
		/// through these instances.
		/// </summary>
		humanresource.business.bi.EmployeeBI _employeebi = BusinessFactory.EmployeeBI;
		humanresource.business.bi.TransferBI _transferbi = BusinessFactory.TransferBI;
		etier.business.bi.DepartmentBI _deptbi = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI();
		etier.business.bi.SystemParamBI _systemparambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpEnddate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbDeptLevel;
        etier.business.bi.OrgLevelBI _orglevelbi = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HistoryReportForm()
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HistoryReportForm));
            this.dtpHistory = new System.Windows.Forms.DateTimePicker();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnConfigRate = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.btnReport = new System.Windows.Forms.Button();
            this.txtToday = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlTransfer = new System.Windows.Forms.Panel();
            this.tabcontrol1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dgEmployeeAdded = new etier.windows.ui.janus.JanusDataGrid();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgEmployeeLeave = new etier.windows.ui.janus.JanusDataGrid();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.dgEmployee = new etier.windows.ui.janus.JanusDataGrid();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpEnddate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDeptLevel = new System.Windows.Forms.ComboBox();
            this.pnlTop.SuspendLayout();
            this.pnlTransfer.SuspendLayout();
            this.tabcontrol1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEmployeeAdded)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEmployeeLeave)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEmployee)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpHistory
            // 
            this.dtpHistory.CustomFormat = "yyyy-MM";
            this.dtpHistory.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpHistory.Location = new System.Drawing.Point(400, 16);
            this.dtpHistory.Name = "dtpHistory";
            this.dtpHistory.Size = new System.Drawing.Size(104, 21);
            this.dtpHistory.TabIndex = 2;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.cmbDeptLevel);
            this.pnlTop.Controls.Add(this.label3);
            this.pnlTop.Controls.Add(this.dtpEnddate);
            this.pnlTop.Controls.Add(this.label2);
            this.pnlTop.Controls.Add(this.btnConfigRate);
            this.pnlTop.Controls.Add(this.btnPrint);
            this.pnlTop.Controls.Add(this.comboBox1);
            this.pnlTop.Controls.Add(this.btnReport);
            this.pnlTop.Controls.Add(this.txtToday);
            this.pnlTop.Controls.Add(this.label4);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.dtpHistory);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(912, 80);
            this.pnlTop.TabIndex = 4;
            // 
            // btnConfigRate
            // 
            this.btnConfigRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfigRate.Location = new System.Drawing.Point(824, 16);
            this.btnConfigRate.Name = "btnConfigRate";
            this.btnConfigRate.TabIndex = 11;
            this.btnConfigRate.Text = "离职率公式";
            this.btnConfigRate.Click += new System.EventHandler(this.btnConfigRate_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(728, 16);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.TabIndex = 10;
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] {
                                                           "月份",
                                                           "年度",
                                                           "选择日期"});
            this.comboBox1.Location = new System.Drawing.Point(296, 16);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(96, 20);
            this.comboBox1.TabIndex = 9;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // btnReport
            // 
            this.btnReport.Location = new System.Drawing.Point(640, 16);
            this.btnReport.Name = "btnReport";
            this.btnReport.TabIndex = 8;
            this.btnReport.Text = "统计";
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // txtToday
            // 
            this.txtToday.ForeColor = System.Drawing.Color.Blue;
            this.txtToday.Location = new System.Drawing.Point(88, 16);
            this.txtToday.Name = "txtToday";
            this.txtToday.Size = new System.Drawing.Size(104, 23);
            this.txtToday.TabIndex = 7;
            this.txtToday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(24, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 23);
            this.label4.TabIndex = 6;
            this.label4.Text = "今天：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(216, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 5;
            this.label1.Text = "统计周期：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlTransfer
            // 
            this.pnlTransfer.Controls.Add(this.tabcontrol1);
            this.pnlTransfer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTransfer.Location = new System.Drawing.Point(0, 253);
            this.pnlTransfer.Name = "pnlTransfer";
            this.pnlTransfer.Size = new System.Drawing.Size(717, 224);
            this.pnlTransfer.TabIndex = 7;
            // 
            // tabcontrol1
            // 
            this.tabcontrol1.Controls.Add(this.tabPage3);
            this.tabcontrol1.Controls.Add(this.tabPage1);
            this.tabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcontrol1.Location = new System.Drawing.Point(0, 0);
            this.tabcontrol1.Name = "tabcontrol1";
            this.tabcontrol1.SelectedIndex = 0;
            this.tabcontrol1.Size = new System.Drawing.Size(717, 224);
            this.tabcontrol1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dgEmployeeAdded);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(709, 199);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "入职人员记录";
            // 
            // dgEmployeeAdded
            // 
            this.dgEmployeeAdded.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgEmployeeAdded.AlternatingColors = true;
            this.dgEmployeeAdded.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgEmployeeAdded.BackColor = System.Drawing.Color.GhostWhite;
            this.dgEmployeeAdded.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgEmployeeAdded.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
            this.dgEmployeeAdded.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgEmployeeAdded.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgEmployeeAdded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgEmployeeAdded.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgEmployeeAdded.FilterText = "";
            this.dgEmployeeAdded.Font = new System.Drawing.Font("宋体", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.dgEmployeeAdded.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgEmployeeAdded.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgEmployeeAdded.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgEmployeeAdded.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgEmployeeAdded.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
            this.dgEmployeeAdded.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgEmployeeAdded.GroupTotals = Janus.Windows.GridEX.GroupTotals.Auto;
            this.dgEmployeeAdded.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgEmployeeAdded.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgEmployeeAdded.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgEmployeeAdded.IsShowOrder = false;
            this.dgEmployeeAdded.Location = new System.Drawing.Point(0, 0);
            this.dgEmployeeAdded.ModuleName = null;
            this.dgEmployeeAdded.Name = "dgEmployeeAdded";
            this.dgEmployeeAdded.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgEmployeeAdded.RecordNavigator = true;
            this.dgEmployeeAdded.RecordNavigatorText = "记录:|到";
            this.dgEmployeeAdded.ReportFooter = "";
            this.dgEmployeeAdded.ReportHeader = "";
            this.dgEmployeeAdded.ReportModuleName = null;
            this.dgEmployeeAdded.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgEmployeeAdded.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgEmployeeAdded.Size = new System.Drawing.Size(709, 199);
            this.dgEmployeeAdded.TabIndex = 3;
            this.dgEmployeeAdded.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgEmployeeAdded.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgEmployeeLeave);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(709, 199);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "离职人员记录";
            // 
            // dgEmployeeLeave
            // 
            this.dgEmployeeLeave.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgEmployeeLeave.AlternatingColors = true;
            this.dgEmployeeLeave.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgEmployeeLeave.BackColor = System.Drawing.Color.GhostWhite;
            this.dgEmployeeLeave.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgEmployeeLeave.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
            this.dgEmployeeLeave.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgEmployeeLeave.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgEmployeeLeave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgEmployeeLeave.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgEmployeeLeave.FilterText = "";
            this.dgEmployeeLeave.Font = new System.Drawing.Font("宋体", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.dgEmployeeLeave.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgEmployeeLeave.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgEmployeeLeave.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgEmployeeLeave.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgEmployeeLeave.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
            this.dgEmployeeLeave.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgEmployeeLeave.GroupTotals = Janus.Windows.GridEX.GroupTotals.Auto;
            this.dgEmployeeLeave.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgEmployeeLeave.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgEmployeeLeave.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgEmployeeLeave.IsShowOrder = false;
            this.dgEmployeeLeave.Location = new System.Drawing.Point(0, 0);
            this.dgEmployeeLeave.ModuleName = null;
            this.dgEmployeeLeave.Name = "dgEmployeeLeave";
            this.dgEmployeeLeave.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgEmployeeLeave.RecordNavigator = true;
            this.dgEmployeeLeave.RecordNavigatorText = "记录:|到";
            this.dgEmployeeLeave.ReportFooter = "";
            this.dgEmployeeLeave.ReportHeader = "";
            this.dgEmployeeLeave.ReportModuleName = null;
            this.dgEmployeeLeave.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgEmployeeLeave.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgEmployeeLeave.Size = new System.Drawing.Size(709, 199);
            this.dgEmployeeLeave.TabIndex = 2;
            this.dgEmployeeLeave.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgEmployeeLeave.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.tvDept);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 80);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(192, 477);
            this.pnlLeft.TabIndex = 9;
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
            this.tvDept.Location = new System.Drawing.Point(0, 0);
            this.tvDept.Name = "tvDept";
            this.tvDept.OrderFieldName = "ordernumber";
            this.tvDept.ParentFieldName = "parentdeptid";
            this.tvDept.RoleID = null;
            this.tvDept.RootID = "1";
            this.tvDept.RootImageIndex = 0;
            this.tvDept.SelectedID = null;
            this.tvDept.SelectedImageIndex = 2;
            this.tvDept.SelectedText = null;
            this.tvDept.SingleChecked = false;
            this.tvDept.Size = new System.Drawing.Size(192, 477);
            this.tvDept.TabIndex = 1;
            this.tvDept.TextFieldName = "deptname";
            this.tvDept.UncheckedAccessType = null;
            this.tvDept.UserID = null;
            this.tvDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeDept_AfterCheck);
            this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.treeDept_FireCheckAll);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(192, 80);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 477);
            this.splitter1.TabIndex = 10;
            this.splitter1.TabStop = false;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.dgEmployee);
            this.pnlRight.Controls.Add(this.splitter2);
            this.pnlRight.Controls.Add(this.pnlTransfer);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(195, 80);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(717, 477);
            this.pnlRight.TabIndex = 11;
            // 
            // dgEmployee
            // 
            this.dgEmployee.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgEmployee.AlternatingColors = true;
            this.dgEmployee.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgEmployee.BackColor = System.Drawing.Color.GhostWhite;
            this.dgEmployee.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgEmployee.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
            this.dgEmployee.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgEmployee.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgEmployee.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgEmployee.FilterText = "";
            this.dgEmployee.Font = new System.Drawing.Font("宋体", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.dgEmployee.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgEmployee.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgEmployee.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgEmployee.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgEmployee.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
            this.dgEmployee.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgEmployee.GroupTotals = Janus.Windows.GridEX.GroupTotals.Auto;
            this.dgEmployee.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgEmployee.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgEmployee.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgEmployee.IsShowOrder = false;
            this.dgEmployee.Location = new System.Drawing.Point(0, 0);
            this.dgEmployee.ModuleName = null;
            this.dgEmployee.Name = "dgEmployee";
            this.dgEmployee.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgEmployee.RecordNavigator = true;
            this.dgEmployee.RecordNavigatorText = "记录:|到";
            this.dgEmployee.ReportFooter = "";
            this.dgEmployee.ReportHeader = "";
            this.dgEmployee.ReportModuleName = null;
            this.dgEmployee.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgEmployee.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgEmployee.Size = new System.Drawing.Size(717, 250);
            this.dgEmployee.TabIndex = 2;
            this.dgEmployee.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgEmployee.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgEmployee.SelectionChanged += new System.EventHandler(this.dgEmployee_SelectionChanged);
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 250);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(717, 3);
            this.splitter2.TabIndex = 8;
            this.splitter2.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(504, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 17);
            this.label2.TabIndex = 12;
            this.label2.Text = "-";
            // 
            // dtpEnddate
            // 
            this.dtpEnddate.CustomFormat = "yyyy-MM-dd";
            this.dtpEnddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnddate.Location = new System.Drawing.Point(520, 16);
            this.dtpEnddate.Name = "dtpEnddate";
            this.dtpEnddate.Size = new System.Drawing.Size(104, 21);
            this.dtpEnddate.TabIndex = 13;
            this.dtpEnddate.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(216, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 23);
            this.label3.TabIndex = 14;
            this.label3.Text = "统计范围：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbDeptLevel
            // 
            this.cmbDeptLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeptLevel.Items.AddRange(new object[] {
                                                              "月份",
                                                              "年度",
                                                              "选择日期"});
            this.cmbDeptLevel.Location = new System.Drawing.Point(296, 48);
            this.cmbDeptLevel.Name = "cmbDeptLevel";
            this.cmbDeptLevel.Size = new System.Drawing.Size(96, 20);
            this.cmbDeptLevel.TabIndex = 15;
            // 
            // HistoryReportForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(912, 557);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HistoryReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "人事异动历史分析";
            this.Load += new System.EventHandler(this.HistoryReportForm_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTransfer.ResumeLayout(false);
            this.tabcontrol1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgEmployeeAdded)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgEmployeeLeave)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgEmployee)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The date controls and the level combo must be filled before any report runs, because
		/// every query reads their text.
		/// </summary>
		private void HistoryReportForm_Load(object sender, System.EventArgs e)
		{
            txtToday.Text = DateTime.Now.ToString("yyyy-MM-dd");
            // The designer items of comboBox1 are replaced by this binding, and the period
            // handlers compare its displayed text, so the bound items must render as 月份, 年度 or
            // 选择日期 for the date format to switch.
            this.comboBox1.DataSource = HistoryPeriodType.Types;
            this.comboBox1.SelectedIndex = 0;
            // When no levels come back, the designer placeholder items stay with nothing selected,
            // so SelectedIndex is -1 and the report and drill-down use per-department mode.
            System.Data.DataView dvuser = _orglevelbi.QueryByCondition(null);
            if (dvuser != null && dvuser.Count > 0)
            {
                this.cmbDeptLevel.DataSource = dvuser;
                this.cmbDeptLevel.DisplayMember = "orglevelname";
                this.cmbDeptLevel.ValueMember = "orglevelid";
            }
		}

		/// <summary>
		/// While tvDept.IsChecking is set the handler returns, so the report runs only when that
		/// flag is clear.
		/// </summary>
		private void treeDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (tvDept.IsChecking) 
			{
				return;
			}

			this.btnReport_Click(null,null);
		}

		private void treeDept_FireCheckAll(object sender, bool bChecked)
		{
			this.btnReport_Click(null,null);
		}

		/// <summary>
		/// RetrieveStructure rebuilds the columns from the returned data each time, so the result
		/// must contain a 离职率 column or the format line fails.
		/// </summary>
		private void btnReport_Click(object sender, System.EventArgs e)
		{
            dgEmployee.DataSource = _employeebi.QueryHistoryReport(tvDept.QueryString,comboBox1.Text,dtpHistory.Text,dtpEnddate.Text,cmbDeptLevel.SelectedIndex);
			dgEmployee.RetrieveStructure();
            // Format p shows the ratio as a percentage, so 0.05 prints as 5%.
            dgEmployee.RootTable.Columns["离职率"].FormatString = "p";
		}

        /// <summary>
        /// Only the date-range mode shows the end picker; month and year modes derive their end
        /// from dtpHistory in dgEmployee_SelectionChanged.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBox1.Text == "月份")
            {
                dtpHistory.CustomFormat = "yyyy-MM";
                dtpEnddate.Visible = false;
            }
            else if(comboBox1.Text == "年度")
            {
                dtpHistory.CustomFormat = "yyyy";
                dtpEnddate.Visible = false;
            }
            else if (comboBox1.Text == "选择日期")
            {
                dtpHistory.CustomFormat = "yyyy-MM-dd";
                dtpEnddate.Visible = true;
            }
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            GridEXPrintDocument doc = dgEmployee.PrintDocument;
            // The header joins the picker text and the period name, so a monthly report reads as
            // the yyyy-MM text followed by 月份.
            doc.PageHeaderLeft = "\r\n统计期间：" + dtpHistory.Text + comboBox1.Text;
            doc.PageHeaderCenter = "人员动态周报表";
            dgEmployee.Print();
        }

        private void btnConfigRate_Click(object sender, System.EventArgs e)
        {
            eTierSetTextForm pForm = new eTierSetTextForm();
            pForm.Text = "设置离职率公式";
            // An empty or missing parameter falls back to a formula that divides leavers by
            // opening headcount and yields 0 when the opening headcount is 0.
            string strFormula = _systemparambi.QueryValueByName("离职率公式");
            if (strFormula == null || strFormula.Length == 0)
            {
                pForm.TextValue = "iif(期初人数>0,离职人数/期初人数,0)";
            }
            else
            {
                pForm.TextValue = strFormula;
            }

            if (pForm.ShowDialog() == DialogResult.OK)
            {
                // The report reruns right after saving so the grid's 离职率 column reflects the new
                // formula.
                _systemparambi.UpdateValue("离职率公式", pForm.TextValue);
                this.btnReport_Click(null, null);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL string literal; null
        /// becomes an empty string.
        /// </summary>
        private static string SqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void dgEmployee_SelectionChanged(object sender, EventArgs e)
        {
            // With no current row both detail grids are cleared and nothing is queried.
            if (dgEmployee.Row < 0) {
                dgEmployeeAdded.DataSource = null;
                dgEmployeeLeave.DataSource = null;
                return;
            }

            string strEndDate = null;
            if (comboBox1.Text == "月份")
            {
                // Appending -01 gives the first day of the chosen month; adding a month and
                // formatting yyyy-MM makes the end string name the next month, so month 12 rolls
                // to month 01 of the following year.
                DateTime dt = DateTime.Parse(dtpHistory.Text + "-01");
                dt = dt.AddMonths(1);
                strEndDate = dt.ToString("yyyy-MM");
            }
            else if (comboBox1.Text == "年度")
            {
                DateTime dt = DateTime.Parse(dtpHistory.Text + "-01-01");
                dt = dt.AddYears(1);
                strEndDate = dt.ToString("yyyy");
            }
            else
            {
                // In date-range mode the end picker text is used as entered.
                strEndDate = dtpEnddate.Text;
            }

            string strCondition = null;
            string strDept = null;
            int nLevel = cmbDeptLevel.SelectedIndex;
            if (nLevel >= 0)
            {
                // Level mode needs the grid column at position nLevel to be keyed by the selected
                // level name; otherwise the method returns and the detail grids keep their
                // previous data.
                if (dgEmployee.RootTable.Columns[nLevel].Key != cmbDeptLevel.Text)
                {
                    return;
                }

                // Chains one condition per level from the row's values, so nLevel 1 gives
                // parent1name equal to the first level column's value and parent2name equal to the
                // second's.
                strDept = "parent1name='" + SqlValue(dgEmployee.GetValue(cmbDeptLevel.GetItemText(cmbDeptLevel.Items[0]))) + "'";
                for (int i = 2; i <= nLevel + 1; i++)
                {
                    string strItem = cmbDeptLevel.GetItemText(cmbDeptLevel.Items[i - 1]);
                    strDept += " and parent" + i + "name='" + SqlValue(dgEmployee.GetValue(strItem)) + "'";
                }
                strCondition = "deptid in (select deptid from u_parentdepts where " + strDept + ") and startdate>='" + dtpHistory.Text + "' and startdate<'" + strEndDate + "'";
            }
            else
            {
                // Without a level the row's own deptid selects exactly one department.
                strCondition = "deptid='" + SqlValue(dgEmployee.GetValue("deptid")) + "' and startdate>='" + dtpHistory.Text + "' and startdate<='" + strEndDate + "'";
            }
            dgEmployeeAdded.DataSource = _employeebi.QueryAllByCondition(strCondition);
            dgEmployeeAdded.RetrieveStructure();
            if (nLevel >= 0)
            {
                // Departures reuse the same department filter but test outdate instead of
                // startdate.
                strCondition = "deptid in (select deptid from u_parentdepts where " + strDept + ") and outdate>='" + dtpHistory.Text + "' and outdate<='" + strEndDate + "'";
            }
            else
            {
                strCondition = "deptid='" + SqlValue(dgEmployee.GetValue("deptid")) + "' and outdate>='" + dtpHistory.Text + "' and outdate<='" + strEndDate + "'";
            }
            dgEmployeeLeave.DataSource = _employeebi.QueryAllByCondition(strCondition);
            dgEmployeeLeave.RetrieveStructure();
        }
    }
}
