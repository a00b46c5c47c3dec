/*
 * Lets the user pick a month range, departments and extra query conditions, and shows the matching
 * monthly attendance report rows in an editable grid, with toolbar actions to generate, add, save,
 * delete, recalculate, import, lock and print them. Load binds the two month lists and restores
 * two per-user preferences. Each toolbar click is dispatched by the button's Tag after a role
 * privilege check. Most actions end in InitDataGrid, which rebuilds the SQL-style filter,
 * requeries and rebuilds the grid columns. InitDataGrid also rebuilds _abnormalcondition from each
 * column's extended properties; the abnormal-record filter and the red painting in
 * dgMain_DrawGridArea use those same properties.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using att.common;
using att.business.bi;
using etier.business.bi;
using humanresource.business.bi;

namespace att.data
{
	/// <summary>
	/// MonthReportMainForm 的摘要说明。
	/// </summary>
	public class MonthReportMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Bound to the DataView returned by AttMonthReportBI.QueryByCondition; SaveData,
		/// BatchInput, chbHideEmpty_CheckedChanged and dgMain_DrawGridArea all cast DataSource back
		/// to DataView.
		/// </summary>
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBar toolBar2;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnQuery;
		private System.Windows.Forms.ToolBarButton btnGenerateReport;
		private System.Windows.Forms.ToolBarButton tbbAddRecord;
		private System.Windows.Forms.ToolBarButton tbbChangeRecord;
		private System.Windows.Forms.ToolBarButton tbbDeleteRecord;
		private System.Windows.Forms.ToolBarButton tbbItemConfig;
		private System.Windows.Forms.ToolBarButton tbbRecalculate;
		private System.Windows.Forms.ToolBarButton tbbLockdate;
		private System.Windows.Forms.ToolBarButton tbbexit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		/// <summary>
		/// The start month's Text is the workmonth used by generate, recalculate and import, and
		/// its SelectedItem is a month-config DataRowView that supplies startdate and enddate.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbstartmonth;
		/// <summary>
		/// Used only as the upper bound of the month range in InitDataGrid and in the print header.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbendmonth;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Its QueryString is ANDed into the grid filter when non-empty, and it receives the
		/// queried view as ReferenceColumns.
		/// </summary>
		private HumanResource.common.QueryTreeView tvQuery;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnQuery1;
		private System.Windows.Forms.Splitter splitter2;
		/// <summary>
		/// Its QueryString is always appended after " and " in InitDataGrid and GenerateReport, so
		/// the department filter is part of every query.
		/// </summary>
		private HumanResource.common.PrivilegeAllDeptTreeView tvDept;
		private System.Windows.Forms.ToolBarButton tbbprint;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton tbbBathInput;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.ToolBarButton tbbImport;
		private System.Windows.Forms.CheckBox chbHideEmpty;
		/// <summary>
		/// Starts checked but hidden; it becomes visible only while chbHasColor is checked, and
		/// then blanks every cell that is not painted red.
		/// </summary>
		private System.Windows.Forms.CheckBox chbHideNormal;
		private System.Windows.Forms.CheckBox chbHasColor;
        /// <summary>
        /// When checked, InitDataGrid adds _abnormalcondition to the query so only rows with at
        /// least one abnormal item are returned.
        /// </summary>
        private System.Windows.Forms.CheckBox chbAbnoralFilter;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Business objects are created once per form instance by the field initializers, before
        /// the constructor body runs.
        /// </summary>
        private AttMonthReportBI _attmonthreportbi = (AttMonthReportBI)att.business.ABOFactory.BOFactory.GetAttMonthReportBI();
        private AttDailyReportBI _attdailyreportbi = (AttDailyReportBI)att.business.ABOFactory.BOFactory.GetAttDailyReportBI();
        private MonthConfigBI _monthconfigbi = (MonthConfigBI)att.business.ABOFactory.BOFactory.GetMonthConfigBI();

        /// <summary>
        /// Stores two per-user preferences, compared against and written as the literal values seen
        /// in Load and the checkbox handlers.
        /// </summary>
        private UserParamBI _userparambi = etier.business.ABusinessFactory.BusinessFactory.CreateUserParamBI();
        private SystemParamBI _parambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();

        //异常条件，如att01>1 or att02<-1 or att03=2 or att05>2
        private string _abnormalcondition = "";

		/// <summary>
		/// Only builds the controls; all data binding waits for MonthReportMainForm_Load.
		/// </summary>
		public MonthReportMainForm()
		{
			// Windows 窗体设计器支持所必需的
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit dispose, not when called from a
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

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MonthReportMainForm));
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.btnGenerateReport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbbAddRecord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbbBathInput = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbbChangeRecord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbbDeleteRecord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbbItemConfig = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tbbRecalculate = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
            this.tbbImport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbbLockdate = new System.Windows.Forms.ToolBarButton();
            this.tbbprint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.tbbexit = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.tvQuery = new HumanResource.common.QueryTreeView(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnQuery1 = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.tvDept = new HumanResource.common.PrivilegeAllDeptTreeView(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.chbHideEmpty = new System.Windows.Forms.CheckBox();
            this.chbHideNormal = new System.Windows.Forms.CheckBox();
            this.chbHasColor = new System.Windows.Forms.CheckBox();
            this.chbAbnoralFilter = new System.Windows.Forms.CheckBox();
            this.cmbendmonth = new System.Windows.Forms.ComboBox();
            this.cmbstartmonth = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnQuery = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgMain
            // 
            this.dgMain.AlternatingColors = true;
            this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.FilterText = "";
            this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.BelowDetails;
            this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgMain.IsShowOrder = false;
            this.dgMain.Location = new System.Drawing.Point(212, 96);
            this.dgMain.ModuleName = null;
            this.dgMain.Name = "dgMain";
            this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgMain.RecordNavigator = true;
            this.dgMain.RecordNavigatorText = "记录:|到";
            this.dgMain.ReportFooter = "";
            this.dgMain.ReportHeader = "";
            this.dgMain.ReportModuleName = null;
            this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgMain.Size = new System.Drawing.Size(772, 438);
            this.dgMain.TabIndex = 7;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
            // 
            // toolBar2
            // 
            this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.btnGenerateReport,
            this.toolBarButton1,
            this.tbbAddRecord,
            this.toolBarButton7,
            this.tbbBathInput,
            this.toolBarButton2,
            this.tbbChangeRecord,
            this.toolBarButton3,
            this.tbbDeleteRecord,
            this.toolBarButton5,
            this.tbbItemConfig,
            this.toolBarButton4,
            this.tbbRecalculate,
            this.toolBarButton10,
            this.tbbImport,
            this.toolBarButton6,
            this.tbbLockdate,
            this.tbbprint,
            this.toolBarButton8,
            this.tbbexit});
            this.toolBar2.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar2.DropDownArrows = true;
            this.toolBar2.ImageList = this.imageList1;
            this.toolBar2.Location = new System.Drawing.Point(0, 0);
            this.toolBar2.Name = "toolBar2";
            this.toolBar2.ShowToolTips = true;
            this.toolBar2.Size = new System.Drawing.Size(984, 28);
            this.toolBar2.TabIndex = 8;
            this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar2.Wrappable = false;
            this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // btnGenerateReport
            // 
            this.btnGenerateReport.ImageIndex = 1;
            this.btnGenerateReport.Tag = "生成报表";
            this.btnGenerateReport.Text = "生成报表";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbAddRecord
            // 
            this.tbbAddRecord.ImageIndex = 0;
            this.tbbAddRecord.Tag = "生成记录";
            this.tbbAddRecord.Text = "生成记录";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbBathInput
            // 
            this.tbbBathInput.ImageIndex = 1;
            this.tbbBathInput.Tag = "批量录入";
            this.tbbBathInput.Text = "批量录入";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbChangeRecord
            // 
            this.tbbChangeRecord.ImageIndex = 3;
            this.tbbChangeRecord.Tag = "保存修改";
            this.tbbChangeRecord.Text = "保存修改";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbDeleteRecord
            // 
            this.tbbDeleteRecord.ImageIndex = 2;
            this.tbbDeleteRecord.Tag = "删除记录";
            this.tbbDeleteRecord.Text = "删除记录";
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbItemConfig
            // 
            this.tbbItemConfig.ImageIndex = 1;
            this.tbbItemConfig.Tag = "项目配置";
            this.tbbItemConfig.Text = "项目配置";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbRecalculate
            // 
            this.tbbRecalculate.ImageIndex = 1;
            this.tbbRecalculate.Tag = "重新计算";
            this.tbbRecalculate.Text = "重新计算";
            // 
            // toolBarButton10
            // 
            this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbImport
            // 
            this.tbbImport.ImageIndex = 1;
            this.tbbImport.Tag = "导入Excel";
            this.tbbImport.Text = "导入Excel";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbLockdate
            // 
            this.tbbLockdate.ImageIndex = 7;
            this.tbbLockdate.Tag = "锁定月份";
            this.tbbLockdate.Text = "锁定月份";
            // 
            // tbbprint
            // 
            this.tbbprint.ImageIndex = 6;
            this.tbbprint.Tag = "打印";
            this.tbbprint.Text = "打印";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbexit
            // 
            this.tbbexit.ImageIndex = 4;
            this.tbbexit.Tag = "exit";
            this.tbbexit.Text = "退出";
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitter1
            // 
            this.splitter1.BindingControl = this.panel2;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.IsControlOnLeft = true;
            this.splitter1.IsControlOnTop = true;
            this.splitter1.IsControlVisible = true;
            this.splitter1.Location = new System.Drawing.Point(200, 28);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(12, 506);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tvQuery);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.splitter2);
            this.panel2.Controls.Add(this.tvDept);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 506);
            this.panel2.TabIndex = 12;
            // 
            // tvQuery
            // 
            this.tvQuery.CheckBoxes = true;
            this.tvQuery.DataSource = null;
            this.tvQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvQuery.Location = new System.Drawing.Point(0, 211);
            this.tvQuery.Name = "tvQuery";
            this.tvQuery.QueryName = null;
            this.tvQuery.ReferenceColumns = null;
            this.tvQuery.SelectedImageIndex = 1;
            this.tvQuery.Size = new System.Drawing.Size(200, 239);
            this.tvQuery.TabIndex = 16;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.btnQuery1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 450);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 56);
            this.panel4.TabIndex = 17;
            // 
            // btnQuery1
            // 
            this.btnQuery1.BackColor = System.Drawing.SystemColors.Control;
            this.btnQuery1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnQuery1.Location = new System.Drawing.Point(48, 16);
            this.btnQuery1.Name = "btnQuery1";
            this.btnQuery1.Size = new System.Drawing.Size(104, 23);
            this.btnQuery1.TabIndex = 7;
            this.btnQuery1.Text = "按条件查询--〉";
            this.btnQuery1.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 208);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(200, 3);
            this.splitter2.TabIndex = 15;
            this.splitter2.TabStop = false;
            // 
            // tvDept
            // 
            this.tvDept.AccessFieldName = null;
            this.tvDept.CheckBoxes = true;
            this.tvDept.DataSource = null;
            this.tvDept.Dock = System.Windows.Forms.DockStyle.Top;
            this.tvDept.HasSetRootID = false;
            this.tvDept.HideSelection = false;
            this.tvDept.IDFieldName = "deptid";
            this.tvDept.IsChecking = false;
            this.tvDept.IsInitializing = false;
            this.tvDept.Location = new System.Drawing.Point(0, 0);
            this.tvDept.ModuleID = null;
            this.tvDept.ModuleName = null;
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
            this.tvDept.Size = new System.Drawing.Size(200, 208);
            this.tvDept.TabIndex = 14;
            this.tvDept.TextFieldName = "deptname";
            this.tvDept.UncheckedAccessType = null;
            this.tvDept.UserID = null;
            this.tvDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvDept_AfterCheck);
            this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.tvDept_FireCheckAll);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chbHideEmpty);
            this.panel1.Controls.Add(this.chbHideNormal);
            this.panel1.Controls.Add(this.chbHasColor);
            this.panel1.Controls.Add(this.chbAbnoralFilter);
            this.panel1.Controls.Add(this.cmbendmonth);
            this.panel1.Controls.Add(this.cmbstartmonth);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(212, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(772, 68);
            this.panel1.TabIndex = 11;
            // 
            // chbHideEmpty
            // 
            this.chbHideEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbHideEmpty.Location = new System.Drawing.Point(648, 40);
            this.chbHideEmpty.Name = "chbHideEmpty";
            this.chbHideEmpty.TabIndex = 62;
            this.chbHideEmpty.Text = "隐藏空列";
            this.chbHideEmpty.CheckedChanged += new System.EventHandler(this.chbHideEmpty_CheckedChanged);
            // 
            // chbHideNormal
            // 
            this.chbHideNormal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbHideNormal.Checked = true;
            this.chbHideNormal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbHideNormal.Location = new System.Drawing.Point(648, 8);
            this.chbHideNormal.Name = "chbHideNormal";
            this.chbHideNormal.TabIndex = 61;
            this.chbHideNormal.Text = "隐藏正常值";
            this.chbHideNormal.Visible = false;
            this.chbHideNormal.CheckedChanged += new System.EventHandler(this.chbHideNormal_CheckedChanged);
            // 
            // chbHasColor
            // 
            this.chbHasColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbHasColor.Location = new System.Drawing.Point(544, 8);
            this.chbHasColor.Name = "chbHasColor";
            this.chbHasColor.TabIndex = 60;
            this.chbHasColor.Text = "异常显示红色";
            this.chbHasColor.CheckedChanged += new System.EventHandler(this.chbHasColor_CheckedChanged);
            // 
            // chbAbnoralFilter
            // 
            this.chbAbnoralFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbAbnoralFilter.Location = new System.Drawing.Point(544, 40);
            this.chbAbnoralFilter.Name = "chbAbnoralFilter";
            this.chbAbnoralFilter.TabIndex = 59;
            this.chbAbnoralFilter.Text = "隐藏正常记录";
            this.chbAbnoralFilter.CheckedChanged += new System.EventHandler(this.chbAbnoralFilter_CheckedChanged);
            // 
            // cmbendmonth
            // 
            this.cmbendmonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbendmonth.Location = new System.Drawing.Point(152, 8);
            this.cmbendmonth.Name = "cmbendmonth";
            this.cmbendmonth.Size = new System.Drawing.Size(104, 20);
            this.cmbendmonth.TabIndex = 14;
            // 
            // cmbstartmonth
            // 
            this.cmbstartmonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbstartmonth.Location = new System.Drawing.Point(16, 8);
            this.cmbstartmonth.Name = "cmbstartmonth";
            this.cmbstartmonth.Size = new System.Drawing.Size(104, 20);
            this.cmbstartmonth.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(128, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 23);
            this.label1.TabIndex = 7;
            this.label1.Text = "到";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(264, 8);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.TabIndex = 12;
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // MonthReportMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(984, 534);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolBar2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MonthReportMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "月报表管理";
            this.Load += new System.EventHandler(this.MonthReportMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		    
		#region 按钮操作

        /// <summary>
        /// Generates the report for the start month, covering the departments checked in tvDept.
        /// </summary>
        private void GenerateReport()
        {

            // Counts existing rows for the month; if there are any, the user must confirm, because
            // regeneration overwrites them, including manual edits.
            int count = _attmonthreportbi.GetCountByCondition("workmonth='" + this.cmbstartmonth.Text + "'");
            if (count > 0)
            {
                if (MessageBox.Show("本月已生成考勤记录，重新生成会覆盖原有数据，包括手动修改过的项目，是否继续？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            }
            // The date range comes from the selected month-config row; a null SelectedItem throws,
            // and the toolbar handler's catch shows the message. On success the grid is reloaded
            // and then Recalculate opens its own item-selection dialog.
            if (_attmonthreportbi.GenerateMonthReport(this.cmbstartmonth.Text, ((DataRowView)this.cmbstartmonth.SelectedItem)["startdate"].ToString(), ((DataRowView)this.cmbstartmonth.SelectedItem)["enddate"].ToString(), tvDept.QueryString))
            {
                InitDataGrid();
                Recalculate();
            }

        }

        /// <summary>
        /// 添加单个员工的月报
        /// </summary>
        private void AddEmployee()
        {
            // The subquery limits the picker to employees who exist in the attendance user table.
            HumanResource.SelectEmployeeForm dlg = new HumanResource.SelectEmployeeForm();
            dlg.Condition = "(employeeid in (select EMPLOYEEID from t_attuserinfo))";
            dlg.ShowDialog();
            if (dlg.SelectIDs != null && dlg.SelectIDs.Length > 0)
            {
                SelectMonthDateForm dlgdate = new SelectMonthDateForm();
                // The date dialog is preset from the start month only when one is selected;
                // otherwise the user must choose the month and dates.
                if (this.cmbstartmonth.Text != null && this.cmbstartmonth.Text.Length > 0)
                {
                    dlgdate.SelectedMonth = this.cmbstartmonth.Text;
                    dlgdate.StartDate = ((DataRowView)this.cmbstartmonth.SelectedItem)["startdate"].ToString();
                    dlgdate.EndDate = ((DataRowView)this.cmbstartmonth.SelectedItem)["enddate"].ToString();
                }
                if (dlgdate.ShowDialog() == DialogResult.OK)
                {
                    // Makes one record-generation call per selected employee and ignores each
                    // result; the grid is reloaded once after the loop.
                    for (int i = 0; i < dlg.SelectIDs.Length; i++)
                    {
                        _attmonthreportbi.GenerateMonthReportRecord(dlgdate.SelectedMonth, dlgdate.StartDate, dlgdate.EndDate, dlg.SelectIDs[i]);
                    }
                    this.InitDataGrid();
                }
            }
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        private void SaveData()
        {
            // UpdateRows receives the whole bound view, so every pending row change in it is
            // persisted in one call.
            DataView dv = (DataView)dgMain.DataSource;
            if (_attmonthreportbi.UpdateRows(dv))
            {
                MessageBox.Show("保存成功！");
            }
        }

        /// <summary>
        /// 删除选中的月报表记录
        /// </summary>
        private void DeleteRecord()
        {
            // The user confirms before the selection is even checked, so with no selected rows the
            // confirmation is shown and nothing happens.
            if (MessageBox.Show("是否要删除选中的考勤月报表记录？", "删除", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (this.dgMain.SelectedItems.Count > 0)
                {
                    // Builds an IN list from the selected rows' ids; for example ids 12 and 15
                    // become "attmonthreportid in (12,15)".
                    string condition = "attmonthreportid in (";
                    for (int i = 0; i < this.dgMain.SelectedItems.Count; i++)
                    {
                        object attmonthreportid = this.dgMain.SelectedItems[i].GetRow().Cells["attmonthreportid"].Value;
                        if (attmonthreportid != null)
                        {
                            condition += attmonthreportid.ToString() + ",";
                        }
                    }
                    // If no id was appended there is no comma, LastIndexOf returns -1, and the
                    // delete is skipped.
                    int iIndex = condition.LastIndexOf(',');
                    if (iIndex > 0)
                    {
                        condition = condition.Substring(0, iIndex) + ")";
                        if (_attmonthreportbi.DeleteByCondition(condition))
                        {
                            this.InitDataGrid();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 项目配置
        /// </summary>
        private void ConfigItem()
        {
            // Item configuration can add or change report columns, so the grid is reloaded only
            // when the dialog reports an update.
            MonthReportItemMainForm dlg = new MonthReportItemMainForm();
            dlg.ShowDialog();
            if (dlg.IsUpdated) InitDataGrid();
        }

        /// <summary>
        /// 导入Excel考勤表
        /// </summary>
        private void ImportAttendance()
        {
            // The import dialog targets the start month.
            MonthReportImportForm dlg = new MonthReportImportForm();
            dlg.SetAttMonth(this.cmbstartmonth.Text);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.InitDataGrid();
            }
        }

        /// <summary>
        /// 批量录入
        /// </summary>
        private void BatchInput()
        {
            // Sets one value in the current column for every row of the current view, then saves.
            DataView dv = (DataView)dgMain.DataSource;
            if (dgMain.CurrentColumn != null)
            {
                string sColKey = dgMain.CurrentColumn.Key;
                // Only item columns whose key starts with "att" are eligible; other columns are
                // silently ignored.
                if (sColKey.IndexOf("att") == 0)
                {
                    HumanResource.common.SetValueForm dlg = new HumanResource.common.SetValueForm();
                    dlg.ItemName = dgMain.CurrentColumn.Caption;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        decimal value = dlg.GetValue();
                        // SetValue and UpdateData commit the value in the grid's current row; the
                        // loop then writes it into each row of the view. For example, value 2 on
                        // column att03 sets att03 to 2 on all queried rows before SaveData
                        // persists them.
                        dgMain.SetValue(sColKey, value);
                        dgMain.UpdateData();
                        for (int i = 0; i < dv.Count; i++)
                        {
                            dv[i][sColKey] = value;
                        }
                        this.SaveData();
                    }
                }
            }
        }

        /// <summary>
        /// 重新计算
        /// </summary>
        private void Recalculate()
        {
            // CalculatedEmployee selects the scope: 0 means all employees in the user's permitted
            // departments for the month, 1 means the selected grid rows, and any other value means
            // every row in the grid.
            SelectMonthItemsForm dlg = new SelectMonthItemsForm();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string condition = "workmonth='" + this.cmbstartmonth.Text + "'";
                bool brtn = false;
                if (dlg.CalculatedEmployee == 0)    //所有人员
                {
                    // The department condition comes from the login user's privileges, not from
                    // tvDept.
                    string deptcondition = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI().GetDeptConditionByUserID(etier.util.system.AppGlobalParams.loginBI.Userid);
                    brtn = _attmonthreportbi.RecalculateItem(condition + " and " + deptcondition, dlg.SelectedItems);
                }
                else if (dlg.CalculatedEmployee == 1) //当前选择行
                {
                    string attmonthids = "";
                    for (int i = 0; i < this.dgMain.SelectedItems.Count; i++)
                    {
                        string sql = this.dgMain.SelectedItems[i].GetRow().Cells["attmonthreportid"].Text;
                        if (sql != null && sql.Length > 0) attmonthids += sql + ",";
                    }
                    if (attmonthids.Length > 0)
                    {
                        // Trims the trailing comma; for example "7,9," becomes "ATTMONTHREPORTID
                        // in(7,9)".
                        condition += " and ATTMONTHREPORTID in(" + attmonthids.Substring(0, attmonthids.Length - 1) + ")";
                        brtn = _attmonthreportbi.RecalculateItem(condition, dlg.SelectedItems);
                    }
                }
                else
                {
                    string attmonthids = "";
                    // GetRows covers the grid's rows as currently shown, so rows hidden by the
                    // grid's own filter are not included.
                    int iRowCount = this.dgMain.GetRows().Length;

                    for (int i = 0; i < iRowCount; i++)
                    {
                        string sql = this.dgMain.GetRow(i).Cells["attmonthreportid"].Text;
                        if (sql != null && sql.Length > 0) attmonthids += sql + ",";
                    }
                    if (attmonthids.Length > 0)
                    {
                        condition += " and ATTMONTHREPORTID in(" + attmonthids.Substring(0, attmonthids.Length - 1) + ")";
                        brtn = _attmonthreportbi.RecalculateItem(condition, dlg.SelectedItems);
                    }
                }

                // brtn stays false when no ids were collected, so there is then no message and no
                // reload.
                if (brtn)
                {
                    MessageBox.Show("重新计算成功！");
                    InitDataGrid();
                }
            }
        }

        /// <summary>
        /// 初始化DataGrid控件
        /// </summary>
        private void InitDataGrid()
        {
            // Produces "workmonth>='<start>' ... workmonth<='<end>' and <department query>";
            // string comparison works as a range only if workmonth values sort lexically.
            string condition = "workmonth>='" + this.cmbstartmonth.Text + "'and workmonth<='" + this.cmbendmonth.Text + "' and " + this.tvDept.QueryString;
            string querycondition = this.tvQuery.QueryString;
            if (querycondition != null && querycondition.Length > 0)
            {
                condition += " and " + querycondition;
            }
            // _abnormalcondition is rebuilt further down after the query, so this filter uses the
            // condition left by the previous call. The first call after the form opens has an
            // empty condition, so the filter is skipped then.
            if (this.chbAbnoralFilter.Checked && this._abnormalcondition.Length > 0)
            {
                condition += " and (" + _abnormalcondition + ")";
            }

            DataView dataview = _attmonthreportbi.QueryByCondition(condition);

            // On a null view the grid is cleared and _abnormalcondition keeps its old value.
            if (dataview == null)
            {
                this.dgMain.DataSource = null;
                return;
            }
            // Columns before att00 are fixed employee and month fields and become read-only; if
            // att00 is absent IndexOf returns -1 and nothing is locked.
            int iCol = dataview.Table.Columns.IndexOf("att00");
            for (int i = 0; i < iCol; i++)
            {
                dataview.Table.Columns[i].ReadOnly = true;
            }

            this.dgMain.DataSource = dataview;
            this.tvQuery.ReferenceColumns = dataview;

            // RetrieveStructure rebuilds the grid columns from the view in table order, so
            // RootTable.Columns[i] lines up with Table.Columns[i], which the loop below relies on.
            // It also resets visibility and formatting applied earlier.
            this.dgMain.RetrieveStructure();

            if (dataview != null)
            {
                // Item columns run from att00 up to, but not including, status; if either is
                // missing the range is empty or begins at -1.
                int startcol = dataview.Table.Columns.IndexOf("att00");
                int endcol = dataview.Table.Columns.IndexOf("status");
                this._abnormalcondition = "";

                for (int i = startcol; i < endcol; i++)
                {
                    // For five-character att-prefixed columns with a comparation property, appends
                    // "name + operator + comparevalue + ' or '"; for example att01 with ">" and 1
                    // adds "att01>1 or ". The column's formatstring is also applied.
                    if (dataview.Table.Columns[i].ColumnName.Length == 5 && dataview.Table.Columns[i].ColumnName.IndexOf("att") == 0 && ((Hashtable)dataview.Table.Columns[i].ExtendedProperties)["comparation"] != null)
                    {
                        string comparation = ((Hashtable)dataview.Table.Columns[i].ExtendedProperties)["comparation"].ToString();
                        if (comparation.Length > 0)
                            _abnormalcondition += dataview.Table.Columns[i].ColumnName + comparation + ((Hashtable)dataview.Table.Columns[i].ExtendedProperties)["comparevalue"] + " or ";
                        string formatString = (string)((Hashtable)dataview.Table.Columns[i].ExtendedProperties)["formatstring"];
                        this.dgMain.RootTable.Columns[i].FormatString = formatString;

                    }
                    // Decimal columns with no aggregate get Sum, which feeds the grid's total row.
                    if (dataview.Table.Columns[i].DataType.Equals(typeof(decimal)) && this.dgMain.RootTable.Columns[i].AggregateFunction == Janus.Windows.GridEX.AggregateFunction.None)
                    {
                        this.dgMain.RootTable.Columns[i].AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Sum;
                    }
                    // Owner drawing makes dgMain_DrawGridArea fire for these cells, where abnormal
                    // values are painted red.
                    this.dgMain.RootTable.Columns[i].OwnerDrawnMode = Janus.Windows.GridEX.ColumnOwnerDrawnMode.All;
                }
                // Removes the final four-character " or ".
                if (_abnormalcondition.Length > 0) _abnormalcondition = _abnormalcondition.Substring(0, _abnormalcondition.Length - 4);

                // Reapplies the hiding of empty columns, because RetrieveStructure has made every
                // column visible again.
                if (this.chbHideEmpty.Checked)
                {
                    this.chbHideEmpty_CheckedChanged(null, null);
                }
            }

        }

        /// <summary>
        /// 判定当前用户是否有访问某个操作功能的权限
        /// </summary>
        /// <param name="function"></param>
        /// <returns></returns>
        private bool CanAccessFunction(string function)
        {
            // Checks the login role against this module and the function name, which is the
            // toolbar button's Tag; on denial it tells the user and returns false.
            if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID, "月报表管理", function))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return false;
            }
            return true;
        }
		#endregion


        #region "控件事件"

        /// <summary>
        /// Runs once when the form opens and performs all data binding.
        /// </summary>
        private void MonthReportMainForm_Load(object sender, System.EventArgs e)
        {
            this.dgMain.ModuleName = "员工考勤子系统";

            this.dgMain.ReportModuleName = "月报表管理";
            this.tvQuery.QueryName = "月报表查询";
            this.tvQuery.BindData();

            // Business errors from the month-report object are shown as message boxes, which is
            // how failed saves, deletes and generations reach the user.
            _attmonthreportbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(On_FireBusinessError);

            this.cmbstartmonth.DisplayMember = "workmonth";
            this.cmbstartmonth.ValueMember = "monthconfigid";
            // Each combo gets its own query result, so the start and end selections do not move
            // together.
            this.cmbstartmonth.DataSource = _monthconfigbi.QueryByCondition(null);

            this.cmbendmonth.DisplayMember = "workmonth";
            this.cmbendmonth.ValueMember = "monthconfigid";
            this.cmbendmonth.DataSource = _monthconfigbi.QueryByCondition(null);

            // Both months default to the global current work month.
            this.cmbstartmonth.Text = this.cmbendmonth.Text = GlobalParam.S_WORKMONTH;

            dgMain.DrawGridArea += new Janus.Windows.GridEX.DrawGridAreaEventHandler(dgMain_DrawGridArea);
            // Setting Checked raises CheckedChanged only when the value changes. Restoring a
            // stored yes therefore runs the handler, which writes the preference back and shows
            // chbHideNormal.
            chbHasColor.Checked = _userparambi.QueryValueByName(etier.util.system.AppGlobalParams.loginBI.Userid, "月报表显示颜色") == "是" ? true : false;
            // If the stored preference is yes, the resulting CheckedChanged calls InitDataGrid, so
            // the grid is loaded on open; otherwise it stays empty until a query or tree check.
            chbAbnoralFilter.Checked = (_userparambi.QueryValueByName(etier.util.system.AppGlobalParams.loginBI.Userid, "月报表异常报表") == "是" ? true : false);
        }

        private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                // Exit is handled before the privilege check, so it is never denied.
                if (e.Button.Tag.ToString().ToLower() == "exit")
                {
                    this.Close();
                    return;
                }

                if (!this.CanAccessFunction(e.Button.Tag.ToString()))
                {
                    return;
                }

                // Tags must match these literals exactly; an unmatched tag that passes the
                // privilege check does nothing.
                switch (e.Button.Tag.ToString())
                {
                    case "生成报表":			//生成报表
                        this.GenerateReport();
                        break;
                    case "生成记录":			//生成记录
                        this.AddEmployee();
                        break;
                    case "保存修改":			//保存修改
                        // Moves focus off the grid before saving, so the grid is no longer the
                        // focused control when the view is handed to UpdateRows.
                        this.toolBar2.Focus();
                        this.SaveData();
                        break;
                    case "删除记录":			//删除记录
                        DeleteRecord();
                        break;
                    case "项目配置":			//项目配置
                        this.ConfigItem();
                        break;
                    case "重新计算":			//重新计算
                        this.Recalculate();
                        break;
                    case "锁定月份":			//锁定月份
                        // Only reads and stores the lock date as a system parameter; this form
                        // applies no lock itself.
                        string savedate = this._parambi.QueryValueByName("考勤月报锁定日期");
                        HumanResource.SimpleSelectDateForm dlg = new HumanResource.SimpleSelectDateForm();
                        if (savedate != null && savedate.Length > 0) dlg.SelectedDate = savedate;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            this._parambi.UpdateValue("考勤月报锁定日期", dlg.SelectedDate);
                        }
                        break;
                    case "打印":			//打印
                        Janus.Windows.GridEX.GridEXPrintDocument doc = this.dgMain.PrintDocument;
                        doc.PageHeaderCenter = "考勤月报表\n\r";
                        // With a single month, the header also shows the current row's startdate
                        // to enddate range, if the row has one.
                        if (this.cmbstartmonth.Text != this.cmbendmonth.Text)
                        {
                            doc.PageHeaderLeft = "\n\r月份：" + this.cmbstartmonth.Text + "至" + this.cmbendmonth.Text;
                        }
                        else
                        {
                            doc.PageHeaderLeft = "\n\r月份：" + this.cmbstartmonth.Text;
                            object start = this.dgMain.GetValue("startdate");
                            if (start != null && start.ToString().Length > 0)
                            {
                                doc.PageHeaderRight = "\n\r日期从：" + start + "到" + this.dgMain.GetValue("enddate");

                            }
                        }

                        string user = humanresource.business.ABusinessFactory.BusinessFactory.CreateUserInfoBI().GetEmployeeNameByUserID(etier.util.system.AppGlobalParams.loginBI.Userid);
                        // The preparer is the employee name linked to the login user, falling back
                        // to the login username.
                        if (user == null || user.Length == 0) user = etier.util.system.AppGlobalParams.loginBI.Username;
                        doc.PageFooterLeft = "\n\r制表人：" + user + " 打印日期：" + System.DateTime.Now.ToString("yyyy-MM-dd");

                        dgMain.Print();
                        break;
                    case "批量录入":
                        //批量录入
                        this.BatchInput();
                        break;
                    case "导入Excel":
                        //导入Excel考勤表
                        this.ImportAttendance();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            this.InitDataGrid();
        }

		/// <summary>
		/// Shows the business layer's error message with its operation info as the caption.
		/// </summary>
		private void On_FireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
            System.Windows.Forms.MessageBox.Show(e.ErrMsg,e.OperateInfo);
		}


        private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // IsChecking is set while the tree cascades checks, so the grid is not requeried for
            // every node; FireCheckAll reloads once instead.
            if (!this.tvDept.IsChecking)
            {
                this.InitDataGrid();
            }
        }

        private void tvDept_FireCheckAll(object sender, bool bChecked)
        {
            this.InitDataGrid();
        }

        private void dgMain_DoubleClick(object sender, System.EventArgs e)
        {
            // Only real record rows open the detail; group and total rows are ignored.
            if (this.dgMain.Row >= 0 && this.dgMain.GetRow().RowType == Janus.Windows.GridEX.RowType.Record)
            {
                HumanResource.common.QueryResultForm dlg = new HumanResource.common.QueryResultForm();
                // Lists the employee's daily report rows between the current monthly row's start
                // and end dates.
                dlg.DataSource = this._attdailyreportbi.QueryByCondition("employeeid='" + this.dgMain.GetValue("employeeid") + "' and reportdate>='" + this.dgMain.GetValue("startdate") + "' and reportdate<='" + this.dgMain.GetValue("enddate") + "'");
                // The dialog is shown again after each edit until it returns something other than
                // Yes.
                while (dlg.ShowDialog() == DialogResult.Yes)
                {
                    if (dlg.SelectRow != null)
                    {
                        etier.windows.ui.eTierUpdateForm frm = new etier.windows.ui.eTierUpdateForm();
                        frm.BusinessInterface = att.business.ABOFactory.BOFactory.GetAttRecordBI();
                        string reportdate = dlg.SelectRow["reportdate"].ToString();
                        string selectemployee = dlg.SelectRow["employeeid"].ToString();
                        // Opens the raw attendance records for the chosen employee and day for
                        // editing.
                        frm.Condition = "employeeid='" + selectemployee + "' and checkdate='" + reportdate + "'";
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (selectemployee != null && selectemployee.Length > 0)
                            {
                                // After an edit, the daily report for that one day is regenerated
                                // and every item is recalculated; the monthly row is not
                                // recalculated here.
                                this._attdailyreportbi.GenerateDailyReportRecord(System.DateTime.Parse(reportdate), System.DateTime.Parse(reportdate), selectemployee);
                                this._attdailyreportbi.RecalculateItem("employeeid='" + selectemployee + "' and reportdate='" + reportdate + "'", null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides a column when every row is 0 (decimal) or null or empty (string); unchecking calls
        /// InitDataGrid, whose RetrieveStructure restores all columns.
        /// </summary>
        private void chbHideEmpty_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chbHideEmpty.Checked)
            {
                try
                {
                    DataView dv = (DataView)(dgMain.DataSource);
                    foreach (DataColumn c in dv.Table.Columns)
                    {
                        if (c.DataType == typeof(decimal))
                        {
                            // Compute counts over the whole table and the result is compared with
                            // the view's row count; for example with 20 rows all 0, the count is
                            // 20 and the column is hidden.
                            object val = dv.Table.Compute("Count(" + c.ColumnName + ")", c.ColumnName + "=0");
                            if (val != null)
                            {
                                if (val.ToString() == dv.Count.ToString())
                                {
                                    this.dgMain.RootTable.Columns[c.ColumnName].Visible = false;
                                }
                            }
                        }
                        else if (c.DataType == typeof(string))
                        {
                            // The same test for text columns, treating null and empty strings as
                            // empty.
                            object val = dv.Table.Compute("Count(" + c.ColumnName + ")", c.ColumnName + " is null or " + c.ColumnName + "=''");
                            if (val != null)
                            {
                                if (val.ToString() == dv.Count.ToString())
                                {
                                    this.dgMain.RootTable.Columns[c.ColumnName].Visible = false;
                                }
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                this.InitDataGrid();
            }

        }

        private void chbHideNormal_CheckedChanged(object sender, System.EventArgs e)
        {
            // Repainting makes dgMain_DrawGridArea apply the new setting.
            this.dgMain.Invalidate();
        }

        /// <summary>
        /// Stores the preference, shows or hides the hide-normal option to match, and repaints so
        /// the red painting turns on or off.
        /// </summary>
        private void chbHasColor_CheckedChanged(object sender, System.EventArgs e)
        {
            _userparambi.UpdateValue(etier.util.system.AppGlobalParams.loginBI.Userid, "月报表显示颜色", this.chbHasColor.Checked == true ? "是" : "否");
            this.chbHideNormal.Visible = this.chbHasColor.Checked;
            this.dgMain.Invalidate();
        }

        /// <summary>
        /// Reloads with or without the abnormal filter, then stores the preference.
        /// </summary>
        private void chbAbnoralFilter_CheckedChanged(object sender, System.EventArgs e)
        {
            this.InitDataGrid();
            _userparambi.UpdateValue(etier.util.system.AppGlobalParams.loginBI.Userid, "月报表异常报表", this.chbAbnoralFilter.Checked == true ? "是" : "否");
        }

        /// <summary>
        /// Paints a decimal cell red when its value meets the column's comparation against
        /// comparevalue; for example "&gt;" with 1 and a cell value of 2 gives 1 &lt; 2, so the
        /// cell is red.
        /// </summary>
        private void dgMain_DrawGridArea(object sender, Janus.Windows.GridEX.DrawGridAreaEventArgs e)
        {
            try
            {
                if (e.Column.Type == typeof(decimal) && this.chbHasColor.Checked)
                {
                    bool isred = false;
                    DataView dv = (DataView)(dgMain.DataSource);
                    // Columns whose comparevalue is not a decimal are never red; with hide-normal
                    // checked they are still blanked below.
                    if (((Hashtable)dv.Table.Columns[e.Column.Key].ExtendedProperties)["comparevalue"] is decimal)
                    {
                        string comparation = ((Hashtable)dv.Table.Columns[e.Column.Key].ExtendedProperties)["comparation"].ToString();
                        decimal comparevalue = (decimal)(((Hashtable)dv.Table.Columns[e.Column.Key].ExtendedProperties)["comparevalue"]);
                        switch (comparation)
                        {
                            case ">":
                                if (comparevalue < (decimal)(e.Row.Cells[e.Column].Value)) isred = true;
                                break;
                            case ">=":
                                if (comparevalue <= (decimal)(e.Row.Cells[e.Column].Value)) isred = true;
                                break;
                            case "=":
                                if (comparevalue == (decimal)(e.Row.Cells[e.Column].Value)) isred = true;
                                break;
                            case "<=":
                                if (comparevalue >= (decimal)(e.Row.Cells[e.Column].Value)) isred = true;
                                break;
                            case "<":
                                if (comparevalue > (decimal)(e.Row.Cells[e.Column].Value)) isred = true;
                                break;

                            case "<>":
                                if (comparevalue != (decimal)(e.Row.Cells[e.Column].Value)) isred = true;
                                break;

                        }
                        if (isred == true)
                        {
                            e.PaintBackground();
                            e.Graphics.DrawString(e.Row.Cells[e.Column].Value.ToString(), e.Font, new SolidBrush(Color.Red), e.Bounds, e.StringFormat);
                            e.Handled = true;
                        }
                    }
                    // With hide-normal checked, a cell that is not red gets only its background,
                    // so it appears empty.
                    if (isred == false && this.chbHideNormal.Checked == true)
                    {
                        e.PaintBackground();
                        e.Handled = true;

                    }

                }
            }
            catch
            {

            }
        }

        #endregion
	}
}
