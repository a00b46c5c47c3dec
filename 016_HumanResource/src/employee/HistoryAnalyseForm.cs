/*
 * Rebuilds a past view of departments and employees for a chosen date range by undoing recorded
 * changes. Changing the start date undoes department changes made since that date, loads the
 * result into the department tree and clears the employee grids. Checking departments or pressing
 * the analyse button loads employees active in the range and rolls each one back through its
 * transfers in the range. It also lists those transfers and the employees who started in the range
 * on tabs. The pickers' Text values are pasted into query conditions, so the queries rely on their
 * yyyy-MM-dd custom format.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace HumanResource.employee
{
	/// <summary>
	/// HistoryAnalyseForm 的摘要说明。
	/// </summary>
	public class HistoryAnalyseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage3;
		private etier.windows.ui.janus.JanusDataGrid dgEmployee;
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		private humanresource.business.bi.TransferBI _transferbi = humanresource.business.ABusinessFactory.BusinessFactory.TransferBI;
		private etier.windows.ui.janus.JanusDataGrid dgEmployeeAdded;
		private System.Windows.Forms.Button btnAnalyse;
		private System.Windows.Forms.TabControl tabcontrol1;
		private etier.windows.ui.janus.JanusDataGrid dgEmployeeTransfered;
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
		private System.Windows.Forms.TabPage tabPage2;
		private etier.windows.ui.janus.JanusDataGrid dgDeptChange;
		private etier.business.bi.DepartmentBI _deptbi = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI();
		private humanresource.business.bi.DeptChangeBI _deptchangebi = humanresource.business.ABusinessFactory.BusinessFactory.CreateDeptChangeBI();
		private etier.business.bi.ParentDeptsBI _parentdeptbi = etier.business.ABusinessFactory.BusinessFactory.CreateParentDeptsBI();
		private etier.business.bi.OrgLevelBI _orglevelbi = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
		private etier.business.bi.QueryNodeBI _querynodebi = etier.business.ABusinessFactory.BusinessFactory.CreateQueryNodeBI();
		private System.Windows.Forms.Button btnReport;	
		private System.Windows.Forms.DateTimePicker dtpHistoryStart;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtpEnddate;

		private System.ComponentModel.IContainer components = null;
		public HistoryAnalyseForm()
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HistoryAnalyseForm));
			this.dtpHistoryStart = new System.Windows.Forms.DateTimePicker();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.btnReport = new System.Windows.Forms.Button();
			this.txtToday = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnAnalyse = new System.Windows.Forms.Button();
			this.pnlTransfer = new System.Windows.Forms.Panel();
			this.tabcontrol1 = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.dgEmployeeAdded = new etier.windows.ui.janus.JanusDataGrid();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.dgEmployeeTransfered = new etier.windows.ui.janus.JanusDataGrid();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.dgDeptChange = new etier.windows.ui.janus.JanusDataGrid();
			this.dgEmployee = new etier.windows.ui.janus.JanusDataGrid();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpEnddate = new System.Windows.Forms.DateTimePicker();
			this.pnlTop.SuspendLayout();
			this.pnlTransfer.SuspendLayout();
			this.tabcontrol1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgEmployeeAdded)).BeginInit();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgEmployeeTransfered)).BeginInit();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgDeptChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgEmployee)).BeginInit();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// dtpHistoryStart
			// 
			this.dtpHistoryStart.CustomFormat = "yyyy-MM-dd";
			this.dtpHistoryStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpHistoryStart.Location = new System.Drawing.Point(304, 16);
			this.dtpHistoryStart.Name = "dtpHistoryStart";
			this.dtpHistoryStart.Size = new System.Drawing.Size(104, 21);
			this.dtpHistoryStart.TabIndex = 2;
			this.dtpHistoryStart.ValueChanged += new System.EventHandler(this.dtpHistory_ValueChanged);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.dtpEnddate);
			this.pnlTop.Controls.Add(this.label2);
			this.pnlTop.Controls.Add(this.btnReport);
			this.pnlTop.Controls.Add(this.txtToday);
			this.pnlTop.Controls.Add(this.label4);
			this.pnlTop.Controls.Add(this.label1);
			this.pnlTop.Controls.Add(this.btnAnalyse);
			this.pnlTop.Controls.Add(this.dtpHistoryStart);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(912, 56);
			this.pnlTop.TabIndex = 4;
			// 
			// btnReport
			// 
			this.btnReport.Location = new System.Drawing.Point(648, 16);
			this.btnReport.Name = "btnReport";
			this.btnReport.TabIndex = 8;
			this.btnReport.Text = "人事分析表";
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
			this.label1.Location = new System.Drawing.Point(224, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 5;
			this.label1.Text = "历史日期从：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnAnalyse
			// 
			this.btnAnalyse.Location = new System.Drawing.Point(560, 16);
			this.btnAnalyse.Name = "btnAnalyse";
			this.btnAnalyse.TabIndex = 4;
			this.btnAnalyse.Text = "查看历史";
			this.btnAnalyse.Click += new System.EventHandler(this.btnAnalyse_Click);
			// 
			// pnlTransfer
			// 
			this.pnlTransfer.Controls.Add(this.tabcontrol1);
			this.pnlTransfer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlTransfer.Location = new System.Drawing.Point(0, 277);
			this.pnlTransfer.Name = "pnlTransfer";
			this.pnlTransfer.Size = new System.Drawing.Size(717, 224);
			this.pnlTransfer.TabIndex = 7;
			// 
			// tabcontrol1
			// 
			this.tabcontrol1.Controls.Add(this.tabPage3);
			this.tabcontrol1.Controls.Add(this.tabPage1);
			this.tabcontrol1.Controls.Add(this.tabPage2);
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
			this.tabPage3.Text = "新入人员记录";
			// 
			// dgEmployeeAdded
			// 
			this.dgEmployeeAdded.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgEmployeeAdded.AlternatingColors = true;
			this.dgEmployeeAdded.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgEmployeeAdded.BackColor = System.Drawing.Color.GhostWhite;
			this.dgEmployeeAdded.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgEmployeeAdded.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgEmployeeAdded.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgEmployeeAdded.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgEmployeeAdded.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgEmployeeAdded.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgEmployeeAdded.FilterText = "";
			this.dgEmployeeAdded.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(134)));
			this.dgEmployeeAdded.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgEmployeeAdded.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgEmployeeAdded.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgEmployeeAdded.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgEmployeeAdded.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
			this.dgEmployeeAdded.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgEmployeeAdded.GroupTotals = Janus.Windows.GridEX.GroupTotals.ExpandedInGroupHeader;
			this.dgEmployeeAdded.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgEmployeeAdded.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgEmployeeAdded.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgEmployeeAdded.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgEmployeeAdded.IsShowOrder = false;
			this.dgEmployeeAdded.Location = new System.Drawing.Point(0, 0);
			this.dgEmployeeAdded.Name = "dgEmployeeAdded";
			this.dgEmployeeAdded.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgEmployeeAdded.RecordNavigator = true;
			this.dgEmployeeAdded.RecordNavigatorText = "记录:|到";
			this.dgEmployeeAdded.ReportFooter = "";
			this.dgEmployeeAdded.ReportHeader = "";
			this.dgEmployeeAdded.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgEmployeeAdded.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgEmployeeAdded.Size = new System.Drawing.Size(709, 199);
			this.dgEmployeeAdded.TabIndex = 3;
			this.dgEmployeeAdded.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgEmployeeAdded.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.dgEmployeeTransfered);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(709, 199);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "人员异动记录";
			// 
			// dgEmployeeTransfered
			// 
			this.dgEmployeeTransfered.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgEmployeeTransfered.AlternatingColors = true;
			this.dgEmployeeTransfered.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgEmployeeTransfered.BackColor = System.Drawing.Color.GhostWhite;
			this.dgEmployeeTransfered.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgEmployeeTransfered.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgEmployeeTransfered.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgEmployeeTransfered.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgEmployeeTransfered.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgEmployeeTransfered.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgEmployeeTransfered.FilterText = "";
			this.dgEmployeeTransfered.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(134)));
			this.dgEmployeeTransfered.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgEmployeeTransfered.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgEmployeeTransfered.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgEmployeeTransfered.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgEmployeeTransfered.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
			this.dgEmployeeTransfered.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgEmployeeTransfered.GroupTotals = Janus.Windows.GridEX.GroupTotals.ExpandedInGroupHeader;
			this.dgEmployeeTransfered.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgEmployeeTransfered.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgEmployeeTransfered.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgEmployeeTransfered.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgEmployeeTransfered.IsShowOrder = false;
			this.dgEmployeeTransfered.Location = new System.Drawing.Point(0, 0);
			this.dgEmployeeTransfered.Name = "dgEmployeeTransfered";
			this.dgEmployeeTransfered.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgEmployeeTransfered.RecordNavigator = true;
			this.dgEmployeeTransfered.RecordNavigatorText = "记录:|到";
			this.dgEmployeeTransfered.ReportFooter = "";
			this.dgEmployeeTransfered.ReportHeader = "";
			this.dgEmployeeTransfered.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgEmployeeTransfered.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgEmployeeTransfered.Size = new System.Drawing.Size(709, 199);
			this.dgEmployeeTransfered.TabIndex = 2;
			this.dgEmployeeTransfered.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgEmployeeTransfered.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.dgDeptChange);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(709, 199);
			this.tabPage2.TabIndex = 3;
			this.tabPage2.Text = "部门异动记录";
			// 
			// dgDeptChange
			// 
			this.dgDeptChange.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgDeptChange.AlternatingColors = true;
			this.dgDeptChange.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgDeptChange.BackColor = System.Drawing.Color.GhostWhite;
			this.dgDeptChange.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgDeptChange.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgDeptChange.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgDeptChange.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgDeptChange.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgDeptChange.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgDeptChange.FilterText = "";
			this.dgDeptChange.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(134)));
			this.dgDeptChange.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgDeptChange.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgDeptChange.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgDeptChange.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgDeptChange.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
			this.dgDeptChange.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgDeptChange.GroupTotals = Janus.Windows.GridEX.GroupTotals.ExpandedInGroupHeader;
			this.dgDeptChange.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgDeptChange.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgDeptChange.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgDeptChange.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgDeptChange.IsShowOrder = false;
			this.dgDeptChange.Location = new System.Drawing.Point(0, 0);
			this.dgDeptChange.Name = "dgDeptChange";
			this.dgDeptChange.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgDeptChange.RecordNavigator = true;
			this.dgDeptChange.RecordNavigatorText = "记录:|到";
			this.dgDeptChange.ReportFooter = "";
			this.dgDeptChange.ReportHeader = "";
			this.dgDeptChange.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgDeptChange.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgDeptChange.Size = new System.Drawing.Size(709, 199);
			this.dgDeptChange.TabIndex = 4;
			this.dgDeptChange.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgDeptChange.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			// 
			// dgEmployee
			// 
			this.dgEmployee.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgEmployee.AlternatingColors = true;
			this.dgEmployee.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgEmployee.BackColor = System.Drawing.Color.GhostWhite;
			this.dgEmployee.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgEmployee.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgEmployee.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgEmployee.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgEmployee.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgEmployee.FilterText = "";
			this.dgEmployee.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(134)));
			this.dgEmployee.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgEmployee.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgEmployee.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgEmployee.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgEmployee.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
			this.dgEmployee.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgEmployee.GroupTotals = Janus.Windows.GridEX.GroupTotals.ExpandedInGroupHeader;
			this.dgEmployee.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgEmployee.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgEmployee.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgEmployee.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgEmployee.IsShowOrder = false;
			this.dgEmployee.Location = new System.Drawing.Point(0, 0);
			this.dgEmployee.Name = "dgEmployee";
			this.dgEmployee.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgEmployee.RecordNavigator = true;
			this.dgEmployee.RecordNavigatorText = "记录:|到";
			this.dgEmployee.ReportFooter = "";
			this.dgEmployee.ReportHeader = "";
			this.dgEmployee.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgEmployee.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgEmployee.Size = new System.Drawing.Size(717, 274);
			this.dgEmployee.TabIndex = 2;
			this.dgEmployee.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgEmployee.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.tvDept);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 56);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(192, 501);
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
			this.tvDept.Size = new System.Drawing.Size(192, 501);
			this.tvDept.TabIndex = 1;
			this.tvDept.TextFieldName = "deptname";
			this.tvDept.UncheckedAccessType = null;
			this.tvDept.UserID = null;
			this.tvDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeDept_AfterCheck);
			this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.treeDept_FireCheckAll);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(192, 56);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 501);
			this.splitter1.TabIndex = 10;
			this.splitter1.TabStop = false;
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.Add(this.dgEmployee);
			this.pnlRight.Controls.Add(this.splitter2);
			this.pnlRight.Controls.Add(this.pnlTransfer);
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRight.Location = new System.Drawing.Point(195, 56);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(717, 501);
			this.pnlRight.TabIndex = 11;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.Location = new System.Drawing.Point(0, 274);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(717, 3);
			this.splitter2.TabIndex = 8;
			this.splitter2.TabStop = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(408, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 23);
			this.label2.TabIndex = 9;
			this.label2.Text = "到：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtpEnddate
			// 
			this.dtpEnddate.CustomFormat = "yyyy-MM-dd";
			this.dtpEnddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEnddate.Location = new System.Drawing.Point(440, 16);
			this.dtpEnddate.Name = "dtpEnddate";
			this.dtpEnddate.Size = new System.Drawing.Size(104, 21);
			this.dtpEnddate.TabIndex = 10;
			// 
			// HistoryAnalyseForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(912, 557);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.pnlTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "HistoryAnalyseForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "人事异动历史分析";
			this.Load += new System.EventHandler(this.HistoryAnalyseForm_Load);
			this.pnlTop.ResumeLayout(false);
			this.pnlTransfer.ResumeLayout(false);
			this.tabcontrol1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgEmployeeAdded)).EndInit();
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgEmployeeTransfered)).EndInit();
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgDeptChange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgEmployee)).EndInit();
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void btnAnalyse_Click(object sender, System.EventArgs e)
		{
			// Selects employees who started on or before the end date and who left on or after the
			// start date or have no leave date, limited by the tree's QueryString to the checked
			// departments.
			DataView dv = _employeebi.QueryAllByCondition(
				"startdate<='" + this.dtpEnddate.Text + "' and (outdate>='" + this.dtpHistoryStart.Text + 
				"' or outdate is null or outdate='') and " + this.tvDept.QueryString);
			// Selects the transfers dated inside the range for the same departments.
			DataView dvTmp = _transferbi.QueryAllByCondition("transferdate>='" + this.dtpHistoryStart.Text + 
				"' and transferdate<='" + this.dtpEnddate.Text + "' and " + this.tvDept.QueryString);
			dvTmp.Sort = "transferdate";
			// Sorted by date and walked from the last row back, so the earliest transfer's old
			// values are written last and the row ends as it stood at the range start. Example:
			// transfers A→B on 03-01 and B→C on 05-01 set the department to B, then to A.
			for(int i = dvTmp.Count - 1;i>=0;i--)
			{
				// The filter narrows dv to this employee, and only the first matching row is
				// edited.
				dv.RowFilter = "employeeid='" + dvTmp[i]["employeeid"] + "'";
				if(dv.Count > 0)
				{
					dv[0].BeginEdit();
					// For a 复职 transfer, the start date becomes the last 10 characters of the
					// description; a shorter description makes Substring throw.
					if(dvTmp[i]["transfertype"].ToString() == "复职"){
						string desp = dvTmp[i]["description"].ToString();
						dv[0]["startdate"] = desp.Substring(desp.Length - 10,10);
					}
					// Each field that the transfer changed is set back to the transfer's old
					// value, undoing the move for this row.
					if(dvTmp[i]["newdeptid"] != dvTmp[i]["olddeptid"]){
						dv[0]["deptid"] = dvTmp[i]["olddeptid"];
						dv[0]["deptname"] = dvTmp[i]["olddeptname"];
					}
					if(dvTmp[i]["newemployeestatus"] != dvTmp[i]["oldemployeestatus"]){
						dv[0]["status"] = dvTmp[i]["oldemployeestatus"];
					}
					if(dvTmp[i]["newemployeetype"] != dvTmp[i]["oldemployeetype"]){
						dv[0]["employeetype"] = dvTmp[i]["oldemployeetype"];
					}
					if(dvTmp[i]["newposition"] != dvTmp[i]["oldposition"]){
						dv[0]["positionname"] = dvTmp[i]["oldposition"];
					}
					if(dvTmp[i]["newpositiontype"] != dvTmp[i]["oldpositiontype"]){
						dv[0]["positiontype"] = dvTmp[i]["oldpositiontype"];
					}
					dv[0].EndEdit();
				}
			}
			// Clears the per-employee filter so the grid shows every selected employee, not just
			// the last one matched.
			dv.RowFilter = null;
			dgEmployeeTransfered.DataSource = dvTmp;
			dgEmployeeTransfered.RetrieveStructure();

			//收录新进职员信息
			DataView dvAdd = _employeebi.QueryByCondition(
				"startdate>='" + this.dtpHistoryStart.Text + 
				"' and startdate<='" + this.dtpEnddate.Text + "' and " + this.tvDept.QueryString);
			dgEmployeeAdded.DataSource = dvAdd;
			dgEmployeeAdded.RetrieveStructure();

			dgEmployee.DataSource = dv;
			dgEmployee.RetrieveStructure();
		}

		private void HistoryAnalyseForm_Load(object sender, System.EventArgs e)
		{
			// Shows today's date in the same yyyy-MM-dd form the pickers use.
			txtToday.Text = DateTime.Now.ToString("yyyy-MM-dd");
		}

		private void treeDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// No reload happens while the tree reports IsChecking; a check-all raises FireCheckAll
			// instead, which reloads once.
			if(!tvDept.IsChecking)
				btnAnalyse_Click(null,null);
		}

		private void treeDept_FireCheckAll(object sender, bool bChecked)
		{
			btnAnalyse_Click(null,null);
		}

		private void btnReport_Click(object sender, System.EventArgs e)
		{
			// Opens the report form modally; it receives nothing from this form.
			HistoryReportForm frm = new HistoryReportForm();
			frm.ShowDialog();
		}

		private void dtpHistory_ValueChanged(object sender, System.EventArgs e)
		{
			// 判断日期是否有效
			if(dtpEnddate.Value < dtpHistoryStart.Value)
				dtpEnddate.Value = dtpHistoryStart.Value;

			// Starts from all departments as they are now, then undoes each change since the start
			// date, walking the change rows from last to first in query order.
			DataView dv = _deptbi.QueryByCondition(null);
			DataView dvTmp = _deptchangebi.QueryByCondition("changedate>='" + this.dtpHistoryStart.Text + "'");
			for(int i = dvTmp.Count - 1;i>=0;i--)
			{
				if(dvTmp[i]["changetype"].ToString() == "新增")
				{
					// A department added since the start date did not exist yet, so its row is
					// deleted.
					dv.RowFilter = "deptid='" + dvTmp[i]["deptid"] + "'";
					if(dv.Count > 0)
					{
						dv.Delete(0);
					}
				}
				else if(dvTmp[i]["changetype"].ToString() == "删除")
				{
					// A department deleted since then is added back with the fields recorded in
					// the change row.
					DataRowView dr = dv.AddNew();
					dr["deptid"] = dvTmp[i]["deptid"];
					dr["deptname"] = dvTmp[i]["deptname"];
					dr["description"] = dvTmp[i]["description"];
					dr["manager"] = dvTmp[i]["manager"];
					dr["parentdeptid"] = dvTmp[i]["parentdeptid"];
					dr["parentmanager"] = dvTmp[i]["parentmanager"];
					dr["status"] = dvTmp[i]["status"];
					dr["telephone"] = dvTmp[i]["telephone"];
					dr.EndEdit();
				}
				else if(dvTmp[i]["changetype"].ToString() == "修改")
				{
					// A modified department gets the fields recorded in the change row written
					// over its current values.
					dv.RowFilter = "deptid='" + dvTmp[i]["deptid"] + "'";
					if(dv.Count > 0)
					{
						DataRowView dr = dv[0];
						dr["deptid"] = dvTmp[i]["deptid"];
						dr["deptname"] = dvTmp[i]["deptname"];
						dr["description"] = dvTmp[i]["description"];
						dr["manager"] = dvTmp[i]["manager"];
						dr["parentdeptid"] = dvTmp[i]["parentdeptid"];
						dr["parentmanager"] = dvTmp[i]["parentmanager"];
						dr["status"] = dvTmp[i]["status"];
						dr["telephone"] = dvTmp[i]["telephone"];
						dr.EndEdit();
					}
				}
			}
			dv.RowFilter = null;
			// The tree is rebuilt from the reconstructed list, so checked departments reflect the
			// start date.
			this.tvDept.DataSource = dv;

			dgDeptChange.DataSource = dvTmp;
			dgDeptChange.RetrieveStructure();

			// The employee grids are cleared because they were built for the previous date and
			// department selection; analysing again fills them.
			dgEmployee.DataSource = null;
			dgEmployeeAdded.DataSource = null;
			dgEmployeeTransfered.DataSource = null;
		}
	}
}
