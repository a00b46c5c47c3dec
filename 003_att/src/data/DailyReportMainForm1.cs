/*
 * Shows attendance daily report rows in a Janus grid, filtered by a date range, an employee picker
 * or the checked departments, an extra query tree and an optional abnormal-value condition.
 * InitDataGrid builds that filter, loads the DataView from the daily report business object and
 * formats its columns, and most actions reload the grid through it when they finish. Toolbar
 * buttons dispatch on their Tag text after a role privilege check, and context menu items open
 * bill, shift and query forms, regenerating the selected rows afterwards. _abnormalcondition is
 * rebuilt on each grid load and read by the next query and by Recalculate. dgMain_DrawGridArea
 * owner-draws cells to colour weekend days and out-of-range values.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using att.business.bi;
using etier.business.bi;
using etier.business;
using etier.windows.ui;
using etier.util.system;
using Janus.Windows.GridEX;

namespace att.data
{
	/// <summary>
	/// 日报表管理
	/// </summary>
	public class DailyReportMainForm1 : System.Windows.Forms.Form
	{
        #region 窗体设计
        private System.Windows.Forms.ToolBar toolBar2;
        private etier.windows.ui.eTierSplitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Department tree whose QueryString limits the rows whenever no single employee is chosen
        /// in selectEmployeeUC1.
        /// </summary>
        private HumanResource.common.PrivilegeAllDeptTreeView tvDept;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.ToolBarButton btnGenerateReport;
        private System.Windows.Forms.ToolBarButton tbbAddRecord;
        private System.Windows.Forms.ToolBarButton tbbChangeRecord;
        private System.Windows.Forms.ToolBarButton tbbDeleteRecord;
        private System.Windows.Forms.ToolBarButton tbbItemConfig;
        private System.Windows.Forms.ToolBarButton tbbRecalculate;
        private System.Windows.Forms.ToolBarButton tbbexit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DateTimePicker dtpenddate;
        private System.Windows.Forms.DateTimePicker dtpstartdate;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Splitter splitter2;
        /// <summary>
        /// Extra condition tree; its QueryString is ANDed into the grid and recalculation filters,
        /// and InitDataGrid hands it the loaded view as ReferenceColumns.
        /// </summary>
        private HumanResource.common.QueryTreeView tvQuery;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnQuery1;
        private System.Windows.Forms.ToolBarButton toolBarButton7;
        private System.Windows.Forms.ToolBarButton tbbCheckRecord;
        private ToolBarButton tbbPrint;
        private ToolBarButton toolBarButton9;
        private System.Windows.Forms.ContextMenu cmDailyMenu;
        private System.Windows.Forms.MenuItem miAddcheck;
        private System.Windows.Forms.MenuItem miAddleave;
        private System.Windows.Forms.MenuItem miAddOvertime;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem miGenerate;
        private System.Windows.Forms.MenuItem miViewCheck;
        /// <summary>
        /// When checked, InitDataGrid and Recalculate add _abnormalcondition to their filters; the
        /// state is saved per user as a user parameter.
        /// </summary>
        private System.Windows.Forms.CheckBox chbAbnoralFilter;
        private HumanResource.common.SelectEmployeeUC selectEmployeeUC1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MenuItem miAddChangeBill;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        private System.Windows.Forms.ToolBarButton tbbBatchInput;
        /// <summary>
        /// Main grid. Its DataSource is the DataView from InitDataGrid and is cast back to DataView
        /// by SaveData, BatchInput, chbHideEmpty_CheckedChanged and the draw handler.
        /// </summary>
        private etier.windows.ui.janus.JanusDataGrid dgMain;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.Button btnDeleteAttRecord;
        private System.Windows.Forms.Button btnUpdateCheckrecord;
        /// <summary>
        /// Starts checked but hidden; chbHasColor_CheckedChanged shows it only while colouring is
        /// on, and the draw handler reads it to blank normal values.
        /// </summary>
        private System.Windows.Forms.CheckBox chbHideNormal;
        private System.Windows.Forms.CheckBox chbHasColor;
        private System.Windows.Forms.CheckBox chbHideEmpty;
        private System.Windows.Forms.MenuItem miChangeShift;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.ToolBarButton tbbLockDate;
        private System.Windows.Forms.ToolBarButton toolBarButton11;
        private System.Windows.Forms.MenuItem miQueryLeave;
        private System.Windows.Forms.MenuItem miQueryAddCheck;
        private System.Windows.Forms.MenuItem miQueryOverTime;
        private System.ComponentModel.IContainer components;

        #endregion
        /// <summary>
        /// Daily report business object: generates, queries, updates, deletes and recalculates
        /// report rows, and raises the business errors shown by On_FireBusinessError.
        /// </summary>
        private AttDailyReportBI _attdailyreportbi=att.business.ABOFactory.BOFactory.GetAttDailyReportBI();
        private AttUserInfoBI _attuserinfobi=att.business.ABOFactory.BOFactory.GetAttUserInfoBI();

        /// <summary>
        /// Raw check-record business object, used to list a day's records and as the business
        /// interface of the admin edit form.
        /// </summary>
        private AttRecordBI _attrecordbi = att.business.ABOFactory.BOFactory.GetAttRecordBI();
        /// <summary>
        /// Bill business objects used only by the query menu handlers to list a row's leave,
        /// add-check and overtime bills.
        /// </summary>
        private att.business.bi.AttLeaveBillBI _attleavebillbi = att.business.ABOFactory.BOFactory.GetAttLeaveBillBI();
        private att.business.bi.AddCheckBillBI _addcheckbi = att.business.ABOFactory.BOFactory.GetAddCheckBillBI();
        private att.business.bi.AttOvertimeBillBI _attovertimebillbi = att.business.ABOFactory.BOFactory.GetAttOvertimeBillBI();
        /// <summary>
        /// Per-user parameters, stored as the strings "是" or "否" for the colour and abnormal-filter
        /// checkboxes.
        /// </summary>
        private UserParamBI _userparambi = ABusinessFactory.BusinessFactory.CreateUserParamBI();
        /// <summary>
        /// System-wide parameters; holds the daily report lock date read and written by the lock
        /// date button.
        /// </summary>
        private SystemParamBI _systemparambi = ABusinessFactory.BusinessFactory.CreateSystemParamBI();
        private ColumnVisibility1BI _visiblebi = new etier.business.bo.ColumnVisibility1BO();

		/// <summary>
		/// Only builds the controls; data is loaded by the Load handler and by later query and
		/// filter events.
		/// </summary>
		public DailyReportMainForm1()
		{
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

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DailyReportMainForm1));
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.btnGenerateReport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbbAddRecord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbbChangeRecord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.tbbBatchInput = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbbDeleteRecord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbbItemConfig = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tbbRecalculate = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbbCheckRecord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbbLockDate = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
            this.tbbPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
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
            this.label2 = new System.Windows.Forms.Label();
            this.chbAbnoralFilter = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpenddate = new System.Windows.Forms.DateTimePicker();
            this.dtpstartdate = new System.Windows.Forms.DateTimePicker();
            this.btnQuery = new System.Windows.Forms.Button();
            this.selectEmployeeUC1 = new HumanResource.common.SelectEmployeeUC();
            this.cmDailyMenu = new System.Windows.Forms.ContextMenu();
            this.miAddcheck = new System.Windows.Forms.MenuItem();
            this.miAddleave = new System.Windows.Forms.MenuItem();
            this.miAddOvertime = new System.Windows.Forms.MenuItem();
            this.miAddChangeBill = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.miQueryAddCheck = new System.Windows.Forms.MenuItem();
            this.miQueryLeave = new System.Windows.Forms.MenuItem();
            this.miQueryOverTime = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.miChangeShift = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.miGenerate = new System.Windows.Forms.MenuItem();
            this.miViewCheck = new System.Windows.Forms.MenuItem();
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.btnDeleteAttRecord = new System.Windows.Forms.Button();
            this.btnUpdateCheckrecord = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar2
            // 
            this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.btnGenerateReport,
																						this.toolBarButton1,
																						this.tbbAddRecord,
																						this.toolBarButton2,
																						this.tbbChangeRecord,
																						this.toolBarButton8,
																						this.tbbBatchInput,
																						this.toolBarButton3,
																						this.tbbDeleteRecord,
																						this.toolBarButton5,
																						this.tbbItemConfig,
																						this.toolBarButton4,
																						this.tbbRecalculate,
																						this.toolBarButton7,
																						this.tbbCheckRecord,
																						this.toolBarButton6,
																						this.tbbLockDate,
																						this.toolBarButton11,
																						this.tbbPrint,
																						this.toolBarButton9,
																						this.tbbexit});
            this.toolBar2.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar2.DropDownArrows = true;
            this.toolBar2.ImageList = this.imageList1;
            this.toolBar2.Location = new System.Drawing.Point(0, 0);
            this.toolBar2.Name = "toolBar2";
            this.toolBar2.ShowToolTips = true;
            this.toolBar2.Size = new System.Drawing.Size(928, 28);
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
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbBatchInput
            // 
            this.tbbBatchInput.ImageIndex = 1;
            this.tbbBatchInput.Tag = "批量录入";
            this.tbbBatchInput.Text = "批量录入";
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
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbCheckRecord
            // 
            this.tbbCheckRecord.ImageIndex = 7;
            this.tbbCheckRecord.Tag = "查看签卡";
            this.tbbCheckRecord.Text = "查看签卡";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbLockDate
            // 
            this.tbbLockDate.ImageIndex = 8;
            this.tbbLockDate.Tag = "锁定日期";
            this.tbbLockDate.Text = "锁定日期";
            // 
            // toolBarButton11
            // 
            this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbPrint
            // 
            this.tbbPrint.ImageIndex = 6;
            this.tbbPrint.Tag = "打印";
            this.tbbPrint.Text = "打印";
            // 
            // toolBarButton9
            // 
            this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
            this.splitter1.Size = new System.Drawing.Size(12, 545);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.tvQuery,
                                                                                 this.panel4,
                                                                                 this.splitter2,
                                                                                 this.tvDept});
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 545);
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
            this.tvQuery.Size = new System.Drawing.Size(200, 278);
            this.tvQuery.TabIndex = 12;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.btnQuery1});
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 489);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 56);
            this.panel4.TabIndex = 13;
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
            this.splitter2.TabIndex = 11;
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
            this.tvDept.TabIndex = 10;
            this.tvDept.TextFieldName = "deptname";
            this.tvDept.UncheckedAccessType = null;
            this.tvDept.UserID = null;
            this.tvDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvDept_AfterCheck);
            this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.tvDept_FireCheckAll);
            this.tvDept.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDept_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.chbHideEmpty,
                                                                                 this.chbHideNormal,
                                                                                 this.chbHasColor,
                                                                                 this.label2,
                                                                                 this.chbAbnoralFilter,
                                                                                 this.label1,
                                                                                 this.dtpenddate,
                                                                                 this.dtpstartdate,
                                                                                 this.btnQuery,
                                                                                 this.selectEmployeeUC1});
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(212, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(716, 76);
            this.panel1.TabIndex = 11;
            // 
            // chbHideEmpty
            // 
            this.chbHideEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbHideEmpty.Location = new System.Drawing.Point(600, 48);
            this.chbHideEmpty.Name = "chbHideEmpty";
            this.chbHideEmpty.TabIndex = 58;
            this.chbHideEmpty.Text = "隐藏空列";
            this.chbHideEmpty.CheckedChanged += new System.EventHandler(this.chbHideEmpty_CheckedChanged);
            // 
            // chbHideNormal
            // 
            this.chbHideNormal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbHideNormal.Checked = true;
            this.chbHideNormal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbHideNormal.Location = new System.Drawing.Point(600, 16);
            this.chbHideNormal.Name = "chbHideNormal";
            this.chbHideNormal.TabIndex = 57;
            this.chbHideNormal.Text = "隐藏正常值";
            this.chbHideNormal.Visible = false;
            this.chbHideNormal.CheckedChanged += new System.EventHandler(this.chbHideNormal_CheckedChanged);
            // 
            // chbHasColor
            // 
            this.chbHasColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbHasColor.Location = new System.Drawing.Point(496, 16);
            this.chbHasColor.Name = "chbHasColor";
            this.chbHasColor.TabIndex = 56;
            this.chbHasColor.Text = "异常显示红色";
            this.chbHasColor.CheckedChanged += new System.EventHandler(this.chbHasColor_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 23);
            this.label2.TabIndex = 53;
            this.label2.Text = "日期：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbAbnoralFilter
            // 
            this.chbAbnoralFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbAbnoralFilter.Location = new System.Drawing.Point(496, 48);
            this.chbAbnoralFilter.Name = "chbAbnoralFilter";
            this.chbAbnoralFilter.TabIndex = 14;
            this.chbAbnoralFilter.Text = "隐藏正常记录";
            this.chbAbnoralFilter.CheckedChanged += new System.EventHandler(this.chbAbnoralFilter_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(176, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 23);
            this.label1.TabIndex = 7;
            this.label1.Text = "到";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpenddate
            // 
            this.dtpenddate.CustomFormat = "yyyy-MM-dd";
            this.dtpenddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpenddate.Location = new System.Drawing.Point(200, 8);
            this.dtpenddate.Name = "dtpenddate";
            this.dtpenddate.Size = new System.Drawing.Size(112, 21);
            this.dtpenddate.TabIndex = 6;
            // 
            // dtpstartdate
            // 
            this.dtpstartdate.CustomFormat = "yyyy-MM-dd";
            this.dtpstartdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpstartdate.Location = new System.Drawing.Point(56, 8);
            this.dtpstartdate.Name = "dtpstartdate";
            this.dtpstartdate.Size = new System.Drawing.Size(112, 21);
            this.dtpstartdate.TabIndex = 5;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(336, 48);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.TabIndex = 12;
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // selectEmployeeUC1
            // 
            this.selectEmployeeUC1.EmployeeID = null;
            this.selectEmployeeUC1.EmployeeName = "";
            this.selectEmployeeUC1.EmployeeNO = "";
            this.selectEmployeeUC1.Location = new System.Drawing.Point(0, 48);
            this.selectEmployeeUC1.Name = "selectEmployeeUC1";
            this.selectEmployeeUC1.Size = new System.Drawing.Size(328, 24);
            this.selectEmployeeUC1.TabIndex = 52;
            this.selectEmployeeUC1.FireSelectedEmployeeChanged += new System.EventHandler(this.selectEmployeeUC1_FireSelectedEmployeeChanged);
            // 
            // cmDailyMenu
            // 
            this.cmDailyMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                        this.miAddcheck,
                                                                                        this.miAddleave,
                                                                                        this.miAddOvertime,
                                                                                        this.miAddChangeBill,
                                                                                        this.menuItem1,
                                                                                        this.miQueryAddCheck,
                                                                                        this.miQueryLeave,
                                                                                        this.miQueryOverTime,
                                                                                        this.menuItem5,
                                                                                        this.miChangeShift,
                                                                                        this.menuItem2,
                                                                                        this.miGenerate,
                                                                                        this.miViewCheck});
            // 
            // miAddcheck
            // 
            this.miAddcheck.Index = 0;
            this.miAddcheck.Text = "登记补签单";
            this.miAddcheck.Click += new System.EventHandler(this.miAddcheck_Click);
            // 
            // miAddleave
            // 
            this.miAddleave.Index = 1;
            this.miAddleave.Text = "登记请假单";
            this.miAddleave.Click += new System.EventHandler(this.miAddleave_Click);
            // 
            // miAddOvertime
            // 
            this.miAddOvertime.Index = 2;
            this.miAddOvertime.Text = "登记加班单";
            this.miAddOvertime.Click += new System.EventHandler(this.miAddOvertime_Click);
            // 
            // miAddChangeBill
            // 
            this.miAddChangeBill.Index = 3;
            this.miAddChangeBill.Text = "登记调班单";
            this.miAddChangeBill.Click += new System.EventHandler(this.miAddChangeBill_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 4;
            this.menuItem1.Text = "-";
            // 
            // miQueryAddCheck
            // 
            this.miQueryAddCheck.Index = 5;
            this.miQueryAddCheck.Text = "查看补签单";
            this.miQueryAddCheck.Click += new System.EventHandler(this.miQueryAddCheck_Click);
            // 
            // miQueryLeave
            // 
            this.miQueryLeave.Index = 6;
            this.miQueryLeave.Text = "查看请假单";
            this.miQueryLeave.Click += new System.EventHandler(this.miQueryLeave_Click);
            // 
            // miQueryOverTime
            // 
            this.miQueryOverTime.Index = 7;
            this.miQueryOverTime.Text = "查看加班单";
            this.miQueryOverTime.Click += new System.EventHandler(this.miQueryOverTime_Click);
            // 
            // miViewCheck
            // 
            this.miViewCheck.Index = 8;
            this.miViewCheck.Text = "查看签卡记录";
            this.miViewCheck.Click += new System.EventHandler(this.miViewCheck_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 9;
            this.menuItem5.Text = "-";
            // 
            // miChangeShift
            // 
            this.miChangeShift.Index = 10;
            this.miChangeShift.Text = "员工排班";
            this.miChangeShift.Click += new System.EventHandler(this.miChangeShift_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 11;
            this.menuItem2.Text = "-";
            // 
            // miGenerate
            // 
            this.miGenerate.Index = 12;
            this.miGenerate.Text = "重新生成记录";
            this.miGenerate.Click += new System.EventHandler(this.miGenerate_Click);
            // 
            // dgMain
            // 
            this.dgMain.AlternatingColors = true;
            this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.AutoFocus = true;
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
            this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Always;
            this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgMain.IsShowOrder = false;
            this.dgMain.Location = new System.Drawing.Point(212, 104);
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
            this.dgMain.Size = new System.Drawing.Size(716, 469);
            this.dgMain.TabIndex = 13;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
            // 
            // btnDeleteAttRecord
            // 
            this.btnDeleteAttRecord.Location = new System.Drawing.Point(728, -8);
            this.btnDeleteAttRecord.Name = "btnDeleteAttRecord";
            this.btnDeleteAttRecord.Size = new System.Drawing.Size(88, 23);
            this.btnDeleteAttRecord.TabIndex = 14;
            this.btnDeleteAttRecord.Text = "删除签卡(&D)";
            this.btnDeleteAttRecord.Click += new System.EventHandler(this.btnDeleteAttRecord_Click);
            // 
            // btnUpdateCheckrecord
            // 
            this.btnUpdateCheckrecord.Location = new System.Drawing.Point(752, 152);
            this.btnUpdateCheckrecord.Name = "btnUpdateCheckrecord";
            this.btnUpdateCheckrecord.Size = new System.Drawing.Size(80, 23);
            this.btnUpdateCheckrecord.TabIndex = 15;
            this.btnUpdateCheckrecord.Text = "修改签卡(&U)";
            this.btnUpdateCheckrecord.Click += new System.EventHandler(this.btnUpdateCheckrecord_Click);
            // 
            // DailyReportMainForm1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(928, 573);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolBar2);
            this.Controls.Add(this.btnDeleteAttRecord);
            this.Controls.Add(this.btnUpdateCheckrecord);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DailyReportMainForm1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "日报表管理";
            this.Load += new System.EventHandler(this.DailyReportMainForm1_Load);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
        #region 功能实现
        /// <summary>
		/// 生成日报表记录
		/// </summary>
		private void GenerateReport()
		{
            // A selected employee takes precedence over the department tree: that one employee is
            // generated over the picker dates.
            string employeeid=this.selectEmployeeUC1.EmployeeID;
            if (employeeid != null && employeeid.Length > 0)
            {
                // The grid is reloaded and the recalculation dialog opened only when generation
                // returns true; false leaves the grid as it was.
                if (_attdailyreportbi.GenerateDailyReportRecord(dtpstartdate.Value, dtpenddate.Value, employeeid))
                {
                    this.InitDataGrid();
                    Recalculate();
                }
            }
            else
            {
                // With no employee chosen, every employee returned by the department tree's query
                // string is generated one by one.
                DataView dataview = _attuserinfobi.QueryByCondition(tvDept.QueryString);
                if (dataview != null)
                {
                    // The progress form is shown modelessly with MaxValue set to the row count,
                    // but rows with an empty employeeid are skipped without advancing it; 10 rows
                    // with 2 blank ids end at 8 of 10.
                    att.common.ProgressBarForm progressform = new att.common.ProgressBarForm();
                    progressform.Value = 0;
                    progressform.Description = "正在生成日报表...";
                    progressform.Show();
                    progressform.MaxValue = dataview.Count;
                    for (int i = 0; i < dataview.Count; i++)
			        {
                        if (dataview[i]["employeeid"].ToString().Length > 0)
                        {
                            // The return value is ignored here, so an employee whose generation
                            // returns false does not stop the loop.
                            _attdailyreportbi.GenerateDailyReportRecord(dtpstartdate.Value, dtpenddate.Value, dataview[i]["employeeid"].ToString());
                            progressform.Value += 1;
                        }
			        }
                    // The grid is reloaded before the progress form is hidden, and Recalculate
                    // then opens its item selection dialog.
                    this.InitDataGrid();
                    progressform.Hide();
                    Recalculate();
                }
            }
		}

        /// <summary>
        /// Regenerates and recalculates a single day for each selected record row; called after
        /// bill, shift and regenerate actions on the grid.
        /// </summary>
        private void GenerateSelectRecord()
        {
            // Gate on the current row: if it is a group or total row nothing is regenerated, even
            // when record rows are selected.
            if (dgMain.GetRow().RowType == RowType.Record)
            {
                for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                {
                    if (dgMain.SelectedItems[i].RowType == RowType.Record)
                    {
                        // The reportdate cell is turned into a string and parsed back to a
                        // DateTime used as both start and end, so each call covers exactly one
                        // day.
                        object reportdateobj = dgMain.SelectedItems[i].GetRow().Cells["reportdate"].Value;
                        string reportdate = reportdateobj.ToString();
                        object employeeidobj = dgMain.SelectedItems[i].GetRow().Cells["employeeid"].Value;
                        string employeeid = employeeidobj.ToString();
                        if (employeeid != null && employeeid.Length > 0)
                        {
                            _attdailyreportbi.GenerateDailyReportRecord(System.DateTime.Parse(reportdate), System.DateTime.Parse(reportdate), employeeid);
                            // Passes null for the item list, where Recalculate passes the items
                            // chosen in its dialog; the same date string is reused in the
                            // condition.
                            _attdailyreportbi.RecalculateItem("employeeid='" + employeeid + "' and reportdate='" + reportdate + "'", null);
                        }
                    }
                }
                // The success message appears after the loop whatever each individual call
                // returned, then the grid is reloaded.
                MessageBox.Show("重新生成成功！");
                InitDataGrid();
            }
        }

		/// <summary>
		/// 增加员工，候补
		/// </summary>
		private void AddEmployee()
		{
            // The picker is limited by its condition to employees present in t_attuserinfo.
            HumanResource.SelectEmployeeForm employeeform = new HumanResource.SelectEmployeeForm();
            employeeform.Condition = "(employeeid in (select EMPLOYEEID from t_attuserinfo))";
            employeeform.ShowDialog();
            if (employeeform.SelectIDs != null && employeeform.SelectIDs.Length > 0)
            {
                for (int i = 0; i < employeeform.SelectIDs.Length; i++)
                {
                    _attdailyreportbi.GenerateDailyReportRecord(dtpstartdate.Value, dtpenddate.Value, employeeform.SelectIDs[i]);
                    // Generation uses the pickers' DateTime values while this condition uses their
                    // yyyy-MM-dd Text in a between clause.
                    _attdailyreportbi.RecalculateItem("employeeid='" + employeeform.SelectIDs[i] + "' and reportdate between '" + this.dtpstartdate.Text 
                        + "' and '" + this.dtpenddate.Text + "'", null);
                }
                // The grid is reloaded only when at least one employee was picked; a cancelled
                // picker leaves it untouched.
                this.InitDataGrid();
            }
		}

        /// <summary>
        /// Asks for an Excel file path, defaulting the file name; returns the chosen path, or null
        /// on cancel or after showing the exception message.
        /// </summary>
        private string GetExportPath()
        {
            try
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.Title = "导出到...";
                saveFileDialog.Filter = "Excel文件(*.xls)|*.xls|所有文件 (*.*)|*.*";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.FileName = "考勤日报表.xls";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return saveFileDialog.FileName;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return null;
            }
        }

		/// <summary>
		/// 保存数据
		/// </summary>
		private void SaveData()
		{
            // The DataView bound by InitDataGrid carries the edited rows; a false result from
            // UpdateRows shows no message here.
            System.Data.DataView dv = (DataView)dgMain.DataSource;
            if (this._attdailyreportbi.UpdateRows(dv))
            {
                System.Windows.Forms.MessageBox.Show("保存成功！");
            }
            
		}

		/// <summary>
		/// 删除日报表记录
		/// </summary>
		private void DeleteRecord()
		{
			// Confirmation is asked before checking the selection, so the prompt appears even when
			// nothing can be deleted.
			if(MessageBox.Show("是否要删除选中的考勤日报表记录？","删除",MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				if(dgMain.SelectedItems.Count>0&&dgMain.GetRow().RowType == RowType.Record)
				{
					// Collects the attdailyreportid of each selected record row into an IN list,
					// appended without quotes.
					string cdn="attdailyreportid in (";
					for (int i = 0; i < dgMain.SelectedItems.Count; i++)
					{
						if(dgMain.SelectedItems[i].RowType == RowType.Record)
						{
							object data=dgMain.SelectedItems[i].GetRow().Cells["attdailyreportid"].Value;
							if(data!=null)
							{
								cdn+=data.ToString()+",";
							}
						}
					}
					// Trims the trailing comma; ids 5 and 9 give "attdailyreportid in (5,9," then
					// "attdailyreportid in (5,9)". With no ids there is no comma, LastIndexOf
					// returns -1 and nothing is deleted.
					int dex=cdn.LastIndexOf(',');
					if(dex>0)
					{
						cdn=cdn.Substring(0,dex)+")";
						if(this._attdailyreportbi.DeleteByCondition(cdn))
						{
							// The grid is reloaded only after a successful delete.
							this.InitDataGrid();
						}
					}
				}
			}
		}

		/// <summary>
		/// 项目配置
		/// </summary>
		private void                    ConfigItem()
		{
			// Opens the report item configuration modally and reloads the grid only when that form
			// reports IsUpdated.
			DailyReportItemMainForm itemform = new DailyReportItemMainForm();
			itemform.ShowDialog();
			if(itemform.IsUpdated)
			{
                InitDataGrid();
			}
		}

		/// <summary>
		/// 重新计算
		/// </summary>
		private void Recalculate()
		{
            // The dialog chooses the items and, through CalculatedEmployee, the scope: 0 uses the
            // user's permitted departments, 1 uses the selected grid rows, any other value uses
            // the grid's current filters.
            SelectCalItemsForm ddd = new SelectCalItemsForm();
            if (ddd.ShowDialog() == DialogResult.OK)
            {
                // Date range from the pickers' text; scope 1 replaces this condition entirely, so
                // it ignores dates.
                string cdn = "reportdate>='" + this.dtpstartdate.Text + "' and reportdate<='" + this.dtpenddate.Text + "'";
                bool bSuccess = false;
                if (ddd.CalculatedEmployee == 0)
                {
                    // Scope 0 ignores the employee picker and both trees and limits rows only by
                    // the department condition the privilege layer returns for the logged-in user.
                    string deptCondition = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI().GetDeptConditionByUserID(AppGlobalParams.loginBI.Userid);
                    bSuccess = this._attdailyreportbi.RecalculateItem(cdn + " and " + deptCondition, ddd.SelectedItems);
                }
                else if (ddd.CalculatedEmployee == 1)
                {
                    // Builds a comma list of attdailyreportid from selected record rows, skipping
                    // empty ids.
                    string id = "";
                    for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                    {
                        if (dgMain.SelectedItems[i].GetRow().RowType == RowType.Record)
                        {
                            object attdailyreportid = dgMain.SelectedItems[i].GetRow().Cells["attdailyreportid"].Value;
                            if (attdailyreportid != null && attdailyreportid.ToString().Length != 0)
                            {
                                id += attdailyreportid.ToString() + ",";
                            }
                        }
                    }
                    // With no usable ids bSuccess stays false, so neither the message nor the
                    // reload happens.
                    if (id.Length > 0)
                    {
                        // Drops the trailing comma: "12,15," becomes "12,15".
                        cdn = "ATTDAILYREPORTID in(" + id.Substring(0, id.Length - 1) + ")";
                        bSuccess = this._attdailyreportbi.RecalculateItem(cdn, ddd.SelectedItems);
                    }
                }
                else
                {
                    // Rebuilds the same filter InitDataGrid uses, so recalculation covers the rows
                    // the grid is showing.
                    string selectedEmp = this.selectEmployeeUC1.EmployeeID;
                    if (selectedEmp != null && selectedEmp.Length > 0)
                        cdn += " and employeeid='" + selectedEmp + "'";
                    else
                        cdn += " and " + this.tvDept.QueryString;
                    string queryString = this.tvQuery.QueryString;
                    if (queryString != null && queryString.Length > 0)
                    {
                        cdn += " and " + queryString;
                    }
                    // _abnormalcondition comes from the last grid load; it is empty until
                    // InitDataGrid has run with item columns that carry a comparation.
                    if (this.chbAbnoralFilter.Checked && this._abnormalcondition.Length > 0)
                    {
                        cdn += " and (" + this._abnormalcondition + ")";
                    }
                    bSuccess = this._attdailyreportbi.RecalculateItem(cdn, ddd.SelectedItems);
                }
                // The grid is reloaded only when the business call returns true.
                if (bSuccess)
                {
                    MessageBox.Show("重新计算成功！");
                    this.InitDataGrid();
                }
            }
		}

        /// <summary>
        /// Lists raw check records for the current row's employee and date; nothing happens unless
        /// the current row is a record row.
        /// </summary>
        private void GetCurrentRecord()
        {
            if (dgMain.Row >= 0 && dgMain.GetRow().RowType == RowType.Record)
            {
                HumanResource.common.QueryResultForm resultform = new HumanResource.common.QueryResultForm();
                // Values are read from the current row; the date string is compared directly
                // against checkdate.
                string date = dgMain.GetValue("reportdate").ToString();
                string empid = dgMain.GetValue("employeeid").ToString();
                resultform.DataSource = this._attrecordbi.QueryByCondition("employeeid='" + empid + "' and checkdate='" + date + "'");
                resultform.ShowDialog();
            }
        }

		#region 辅助功能
		/// <summary>
		/// 初始化表格
		/// </summary>
		private void InitDataGrid()
		{
            // Date limits come from the pickers' yyyy-MM-dd Text.
            string condition = "reportdate>='" + this.dtpstartdate.Text + "'and reportdate<='" +this.dtpenddate.Text + "'";
			// A chosen employee overrides the department tree, exactly as in GenerateReport and
			// Recalculate.
			string selectedEmp=this.selectEmployeeUC1.EmployeeID;
            if (selectedEmp != null && selectedEmp.Length > 0)
                condition += " and employeeid='" + selectedEmp + "'";
            else
                condition += " and " + this.tvDept.QueryString;
            string queryString = this.tvQuery.QueryString;
            if (queryString != null && queryString.Length > 0)
            {
                condition += " and " + queryString;
            }
            // Uses the condition built on the previous load; the loop below then rebuilds it from
            // the newly loaded columns.
            if (this.chbAbnoralFilter.Checked && this._abnormalcondition.Length > 0)
            {
                condition += " and (" + this._abnormalcondition + ")";
            }
            // Remembers the current row index so it can be restored after rebinding.
            int row = dgMain.Row;
            DataView dataview = this._attdailyreportbi.QueryByCondition(condition);
            // A null result clears the grid and returns before _abnormalcondition is rebuilt, so
            // the previous condition stays.
            if (dataview == null)
            {
                this.dgMain.DataSource = null;
                return;
            }
            // Columns before att00 become read-only, leaving att00 onward editable; if att00 is
            // absent IndexOf returns -1, the loop does not run and nothing is locked.
            int end = dataview.Table.Columns.IndexOf("att00");
            for (int i = 0; i < end; i++)
            {
                dataview.Table.Columns[i].ReadOnly = true;
            }
			// RetrieveStructure rebuilds the grid columns from the view, so grid column i matches
			// DataTable column i, which the index-based formatting below depends on.
			this.tvQuery.ReferenceColumns = dataview;
			dgMain.DataSource = dataview;
			dgMain.RetrieveStructure();
            if (dataview != null)
            {
                // Formatting covers the columns from 上班1 up to, but not including, status.
                int attcolumnbegin = dataview.Table.Columns.IndexOf("上班1");
                int attcolumnend= dataview.Table.Columns.IndexOf("status");

                # region 设备项格式化
                this._abnormalcondition = "";
                for (int i = attcolumnbegin; i < attcolumnend; i++)
                {
                    // An item column is one whose name is exactly five characters starting with
                    // att (such as att00) and that has a comparation extended property.
                    if (dataview.Table.Columns[i].ColumnName.Length == 5 && dataview.Table.Columns[i].ColumnName.IndexOf("att") == 0
                        && ((System.Collections.Hashtable)dataview.Table.Columns[i].ExtendedProperties)["comparation"] != null)
                    {
                        string comparation = ((System.Collections.Hashtable)dataview.Table.Columns[i].ExtendedProperties)["comparation"].ToString();
                        if (comparation.Length > 0)
                        {
                            // Each item adds "name + comparation + comparevalue or "; att03 with >
                            // and 0 plus att05 with <> and 1 give "att03>0 or att05<>1 or ", and
                            // the final four characters " or " are cut below.
                            this._abnormalcondition += dataview.Table.Columns[i].ColumnName + comparation + ((System.Collections.Hashtable)dataview.Table.Columns[i].ExtendedProperties)["comparevalue"] + " or ";
                        }
                        // The item's formatstring is applied to the grid column with the same
                        // index.
                        string formatstring = (string)((System.Collections.Hashtable)dataview.Table.Columns[i].ExtendedProperties)["formatstring"];
                        this.dgMain.RootTable.Columns[i].FormatString = formatstring;
                    }
                    // Decimal columns without an aggregate get Sum, so the total row enabled in
                    // the designer shows column totals.
                    if (dataview.Table.Columns[i].DataType.Equals(typeof(decimal)))
                        if (this.dgMain.RootTable.Columns[i].AggregateFunction == AggregateFunction.None)
                            this.dgMain.RootTable.Columns[i].AggregateFunction = AggregateFunction.Sum;
                    // Owner drawing lets dgMain_DrawGridArea paint these cells.
                    this.dgMain.RootTable.Columns[i].OwnerDrawnMode = ColumnOwnerDrawnMode.Content;
                }
                if (this._abnormalcondition.Length > 0)
                {
                    this._abnormalcondition = this._abnormalcondition.Substring(0, this._abnormalcondition.Length - 4);
                }
                # endregion

                // dayofweek is owner-drawn so weekend names can be painted blue.
                this.dgMain.RootTable.Columns["dayofweek"].OwnerDrawnMode = ColumnOwnerDrawnMode.Content;
                // Rebinding recreates every column visible, so hiding empty columns is applied
                // again when the box is checked.
                if (this.chbHideEmpty.Checked)
                    chbHideEmpty_CheckedChanged(null, null);
                // Restores the previous row only if it still exists in the new result.
                if (row < dgMain.RowCount)
                    dgMain.Row = row;
            }
		}

		#region 批量录入
		/// <summary>
		/// Fills one value into the current column for every row in the view, then saves; only
		/// columns whose key starts with att qualify.
		/// </summary>
		private void BatchInput()
		{
			DataView dv=(DataView)dgMain.DataSource;
            if (dgMain.CurrentColumn != null)
            {
                string curcol = dgMain.CurrentColumn.Key;
                if (curcol != null && curcol.IndexOf("att") == 0)
                {
                    HumanResource.common.SetValueForm setform = new HumanResource.common.SetValueForm();
                    setform.ItemName = dgMain.CurrentColumn.Caption;
                    if (setform.ShowDialog() == DialogResult.OK)
                    {
                        // The entered decimal is written into each row of the bound view before
                        // SaveData pushes it.
                        decimal value = setform.GetValue();
                        for (int i = 0; i < dv.Count; i++)
                        {
                            dv[i][curcol] = value;
                        }
                        this.SaveData();
                    }
                }
            }
		}
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// OR-joined comparisons such as "att03&gt;0 or att05&lt;&gt;1" built by InitDataGrid from
        /// item columns; empty when no item has a comparation.
        /// </summary>
        private string _abnormalcondition = "";
		//权限检查
        private bool CanAccessFunction(string function)
		{
			// Checks the role against this module and the given function name; callers pass a
			// toolbar Tag or a menu item's Text, so changing that text changes the privilege key.
			if(!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"日报表管理",function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}

        /// <summary>
        /// Grid module names and the query tree are set before any data is loaded.
        /// </summary>
        private void DailyReportMainForm1_Load(object sender, System.EventArgs e)
        {
            this.dgMain.ModuleName = "员工考勤子系统";
            this.dgMain.ReportModuleName = "日报表管理";
            this.tvQuery.QueryName = "日报表查询";
            this.tvQuery.BindData();
            this._attdailyreportbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.On_FireBusinessError);
            // Default start and end dates come from global parameter strings parsed by the
            // pickers.
            this.dtpstartdate.Text = att.common.GlobalParam.S_STARTDATE;
            this.dtpenddate.Text = att.common.GlobalParam.S_ENDDATE;
            // Setting Checked to true fires chbAbnoralFilter_CheckedChanged, which loads the grid
            // and writes the flag back; when the saved value is not "是" no event fires and the
            // grid stays empty until a query.
            this.chbAbnoralFilter.Checked = (this._userparambi.QueryValueByName(AppGlobalParams.loginBI.Userid, "日报表异常报表") == "是");
            this.dgMain.SetContextMenu(this.cmDailyMenu);
            this.dgMain.DrawGridArea += new DrawGridAreaEventHandler(this.dgMain_DrawGridArea);

            // Setting true fires chbHasColor_CheckedChanged, which saves the flag, shows
            // chbHideNormal and repaints the grid.
            this.chbHasColor.Checked = (this._userparambi.QueryValueByName(AppGlobalParams.loginBI.Userid, "日报表显示颜色") == "是");
            this.chbAbnoralFilter.Checked = (this._userparambi.QueryValueByName(AppGlobalParams.loginBI.Userid, "日报表异常报表") == "是");
		}

		/// <summary>
		/// Handles exit before the privilege check, so closing needs no permission; every other Tag
		/// must pass CanAccessFunction, and any exception is shown in a message box.
		/// </summary>
		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
                if (e.Button.Tag.ToString().ToLower() == "exit")
                {
                    this.Close();
                    return;
                }
				if(!this.CanAccessFunction(e.Button.Tag.ToString()))
				{
					return;
				}
				switch(e.Button.Tag.ToString())
				{
					case "生成报表":
						//生成日报表记录
						GenerateReport();
						break;
					case "生成记录":
						//增加选中的记录
						AddEmployee();
						break;
					case "保存修改":
                        // Takes focus away from the grid so an open cell edit ends before the
                        // DataView is saved.
                        this.toolBar2.Focus();
                        this.SaveData();
						break;
					case "删除记录":
						this.DeleteRecord();
						break;
					case "项目配置":
						this.ConfigItem();
						break;
					case "重新计算":
                        this.Recalculate();
						break;
                    case "查看签卡":
                        this.GetCurrentRecord();
                        break;
                    case "批量录入":
                        this.BatchInput();
                        break;
                    case "锁定日期":
                        {
                            // The lock date is stored as a system parameter string; a stored value
                            // pre-fills the date form, and OK saves the new choice.
                            string date = this._systemparambi.QueryValueByName("考勤日报锁定日期");
                            HumanResource.SimpleSelectDateForm dateform = new HumanResource.SimpleSelectDateForm();
                            if (date != null && date.Length > 0)
                                dateform.SelectedDate = date;
                            if (dateform.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                this._systemparambi.UpdateValue("考勤日报锁定日期", dateform.SelectedDate);
                            }
                            break;
                        }
                    case "打印":
                        {
                            // Print headers and footers are set on the grid's own PrintDocument
                            // before printing, including the picker date range.
                            Janus.Windows.GridEX.GridEXPrintDocument _document =this.dgMain.PrintDocument;
                            _document.PageHeaderCenter = "考勤日报表"+"\n"+"\r";
                            _document.PageHeaderLeft = "\n"+"\r"+ "日期：" + this.dtpstartdate.Text + "至"+this.dtpenddate.Text;
                            // The footer prefers the employee name linked to the user, falling
                            // back to the login name when that is null or empty.
                            string username = humanresource.business.ABusinessFactory.BusinessFactory.CreateUserInfoBI().GetEmployeeNameByUserID(AppGlobalParams.loginBI.Userid);
                            if (username == null || username.Length == 0)
                                username = AppGlobalParams.loginBI.Username;
                            _document.PageFooterLeft = "\n" + "\r" +  "制表人：" + username + " 打印日期：" + System.DateTime.Now.ToString("yyyy-MM-dd");
                            this.dgMain.Print();
                            break;
                        }
					default:
						break;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}		
		}

        /// <summary>
        /// Shared by both query buttons.
        /// </summary>
        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            this.InitDataGrid();
        }

        /// <summary>
        /// Shows business errors raised by the daily report object, subscribed in the Load handler.
        /// </summary>
        private void On_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo);
        }

        /// <summary>
        /// No reload while tvDept.IsChecking is set; tvDept_FireCheckAll reloads once for a
        /// check-all.
        /// </summary>
        private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (!tvDept.IsChecking)
            {
                InitDataGrid();
            }
        }

        private void tvDept_FireCheckAll(object sender, bool bChecked)
        {
            InitDataGrid();
        }

        private void tvDept_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// Pre-fills the overtime bill with the current row's date and employee; unlike the other
        /// bill handlers it regenerates nothing afterwards.
        /// </summary>
        private void miAddOvertime_Click(object sender, System.EventArgs e)
        {
            if (!this.CanAccessFunction(((MenuItem)sender).Text))
            {
                return;
            }
            att.apply.OvertimeBillDetailForm detailform = new att.apply.OvertimeBillDetailForm();
            if (dgMain.Row >= 0 && dgMain.GetRow() != null && dgMain.GetRow().RowType == RowType.Record)
            {
                detailform.CurrentDate = dgMain.GetValue("reportdate").ToString();
                detailform.EmployeeID = dgMain.GetValue("employeeid").ToString();
            }
            detailform.ShowDialog();
        }

        /// <summary>
        /// Change bills can cover several employees: the selected rows' employeeid values are
        /// joined with commas, and selected rows are regenerated when the form reports IsUpdated.
        /// </summary>
        private void miAddChangeBill_Click(object sender, System.EventArgs e)
        {
            if (!this.CanAccessFunction(((MenuItem)sender).Text))
            {
                return;
            }
            att.apply.ChangeBillDetailForm detailform = new att.apply.ChangeBillDetailForm();
            if (dgMain.Row >= 0 && dgMain.GetRow().RowType == RowType.Record)
            {
                detailform.CurrentDate = dgMain.GetValue("reportdate").ToString();
                // The first selected item is read without a row-type check and later ones only if
                // they are records; selecting rows for A, B and C gives "A,B,C".
                string empid = dgMain.SelectedItems[0].GetRow().Cells["employeeid"].Value.ToString();
                for (int i = 1; i < dgMain.SelectedItems.Count; i++)
			    {
			        if (dgMain.SelectedItems[i].RowType == RowType.Record)
			        {
                        empid += "," + dgMain.SelectedItems[i].GetRow().Cells["employeeid"].Value;
			        }
			    }
                detailform.EmployeeIDs=empid; 
            }
            detailform.ShowDialog();
            if (detailform.IsUpdated)
            {
                this.GenerateSelectRecord();
            }
        }

        /// <summary>
        /// Leave bills take a single employee and date from the current row.
        /// </summary>
        private void miAddleave_Click(object sender, System.EventArgs e)
        {
            if (!this.CanAccessFunction(((MenuItem)sender).Text))
            {
                return;
            }
            att.apply.LeaveBillDetailForm detailform = new att.apply.LeaveBillDetailForm();
            if (dgMain.Row >= 0 && dgMain.GetRow().RowType == RowType.Record)
            {
                detailform.EmployeeID = dgMain.GetValue("employeeid").ToString();
                detailform.CurrentDate = dgMain.GetValue("reportdate").ToString();
            }
            detailform.ShowDialog();
            if (detailform.IsUpdated)
            {
                this.GenerateSelectRecord();
            }
        }

        /// <summary>
        /// Add-check bills collect the distinct report dates of all selected record rows into
        /// SelectDates, and a comma list of their employee ids, which may repeat.
        /// </summary>
        private void miAddcheck_Click(object sender, System.EventArgs e)
        {
            if (!this.CanAccessFunction(((MenuItem)sender).Text))
            {
                return;
            }
            att.apply.AddcheckBillDetailForm detailform = new att.apply.AddcheckBillDetailForm();
            if (dgMain.Row >= 0 && dgMain.GetRow().RowType == RowType.Record)
            {
                for (int i = 0; i < dgMain.SelectedItems.Count; i++)
			    {
			        if (dgMain.SelectedItems[i].RowType == RowType.Record)
			        {
                        string date = dgMain.SelectedItems[i].GetRow().Cells["reportdate"].Value.ToString();
                        if (detailform.SelectDates.IndexOf(date) < 0)
                            detailform.SelectDates.Add(date);
			        }
			    }
                detailform.CurrentDate = dgMain.GetValue("reportdate").ToString();
                string empid = dgMain.SelectedItems[0].GetRow().Cells["employeeid"].Value.ToString();
                for (int i = 1; i < dgMain.SelectedItems.Count; i++)
			    {
			        if (dgMain.SelectedItems[i].RowType == RowType.Record)
			        {
                        empid += "," + dgMain.SelectedItems[i].GetRow().Cells["employeeid"].Value.ToString();
			        }
			    }
                detailform.EmployeeIDs = empid;
            }
            detailform.ShowDialog();
            if (detailform.IsUpdated)
            {
                this.GenerateSelectRecord();
            }
        }

        /// <summary>
        /// Regenerates the selected rows after the privilege check.
        /// </summary>
        private void miGenerate_Click(object sender, System.EventArgs e)
        {
            if (!this.CanAccessFunction(((MenuItem)sender).Text))
            {
                return;
            }
            this.GenerateSelectRecord();
        }

        /// <summary>
        /// Unlike the add-bill items, this menu item has no privilege check.
        /// </summary>
        private void miViewCheck_Click(object sender, System.EventArgs e)
        {
            this.GetCurrentRecord();
        }

        /// <summary>
        /// Reloads with or without the abnormal condition, then saves the choice for the user.
        /// </summary>
        private void chbAbnoralFilter_CheckedChanged(object sender, System.EventArgs e)
        {
            this.InitDataGrid();
            this._userparambi.UpdateValue(AppGlobalParams.loginBI.Userid, "日报表异常报表", this.chbAbnoralFilter.Checked ? "是" : "否");
        }

        /// <summary>
        /// Double-clicking a row lists its raw check records.
        /// </summary>
        private void dgMain_DoubleClick(object sender, System.EventArgs e)
        {
            this.GetCurrentRecord();
        }

        /// <summary>
        /// Choosing or clearing an employee reloads the grid with that filter.
        /// </summary>
        private void selectEmployeeUC1_FireSelectedEmployeeChanged(object sender, System.EventArgs e)
        {
            this.InitDataGrid();
        }

        /// <summary>
        /// The deletion form opens only when the global 是否B帐套 value is present and true; otherwise
        /// the click does nothing.
        /// </summary>
        private void btnDeleteAttRecord_Click(object sender, System.EventArgs e)
        {
            if (AppGlobalParams.Values["是否B帐套"] == null ||
                !(bool)AppGlobalParams.Values["是否B帐套"])
                return;
            
            AttRecordDeleteForm attdel = new AttRecordDeleteForm();
            attdel.ShowDialog();
        }

        /// <summary>
        /// Only the user named admin can edit a row's check records; after OK that one day is
        /// regenerated and recalculated, but the grid is not reloaded here.
        /// </summary>
        private void btnUpdateCheckrecord_Click(object sender, System.EventArgs e)
        {
            if (AppGlobalParams.loginBI.Username == "admin")
            {
                if (dgMain.Row >= 0 && dgMain.GetRow().RowType == RowType.Record)
                {
                    etier.windows.ui.eTierUpdateForm recordform = new etier.windows.ui.eTierUpdateForm();
                    recordform.BusinessInterface = this._attrecordbi;
                    string date = dgMain.GetValue("reportdate").ToString();
                    string empid = dgMain.GetValue("employeeid").ToString();
                    recordform.Condition = "employeeid='" + empid + "' and checkdate='" + date + "'";
                    if (recordform.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (empid != null && empid.Length > 0)
                        {
                            _attdailyreportbi.GenerateDailyReportRecord(System.DateTime.Parse(date), System.DateTime.Parse(date), empid);
                            _attdailyreportbi.RecalculateItem("employeeid='" + empid + "' and reportdate='" + date + "'", null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets e.Handled only for the cells it paints itself; any exception is swallowed and the
        /// grid then draws the cell normally.
        /// </summary>
        private void dgMain_DrawGridArea(object sender, DrawGridAreaEventArgs e)
        {
            try
            {
                if (e.Column.Key == "dayofweek")
                {
                    // Weekday text containing 六 or 日 is drawn in blue.
                    if (e.Row.Cells[e.Column].Value.ToString().IndexOf("六") >= 0 || e.Row.Cells[e.Column].Value.ToString().IndexOf("日") >= 0)
                    {
                        e.PaintBackground();
                        e.Graphics.DrawString(e.Row.Cells[e.Column].Value.ToString(), e.Font, new SolidBrush(Color.Blue), e.Bounds, e.StringFormat);
                        e.Handled = true;
                    }
                }
                else if (e.Column.Key.IndexOf("上班") >= 0 || e.Column.Key.IndexOf("下班") >= 0)
                {
                    // For 上班 and 下班 columns with colouring on, a value containing a space is drawn
                    // red; other values are blanked when chbHideNormal is checked.
                    if(this.chbHasColor.Checked)
                    {
                        int ret = e.Row.Cells[e.Column].Value.ToString().IndexOf(" ");
                        if (ret >= 0)
                        {
                            e.PaintBackground();
                            e.Graphics.DrawString(e.Row.Cells[e.Column].Value.ToString(), e.Font, new SolidBrush(Color.Red), e.Bounds, e.StringFormat);
                            e.Handled = true;
                        }
                        else if (this.chbHideNormal.Checked)
                        {
                            e.PaintBackground();
                            e.Handled = true;
                        }
                    }
                }
                else if (e.Column.Type == typeof(decimal) && this.chbHasColor.Checked)
                {
                    // Decimal columns are compared only while colouring is on, using the column's
                    // extended properties in the bound DataTable.
                    bool isred = false;
                    System.Data.DataView dv = (DataView)dgMain.DataSource;
                    // Only a decimal comparevalue is compared; any other type leaves isred false.
                    if (((System.Collections.Hashtable)dv.Table.Columns[e.Column.Key].ExtendedProperties)["comparevalue"] is decimal)
                    {
                        string operater = ((System.Collections.Hashtable)dv.Table.Columns[e.Column.Key].ExtendedProperties)["comparation"].ToString();
                        decimal val1 = (decimal)((System.Collections.Hashtable)dv.Table.Columns[e.Column.Key].ExtendedProperties)["comparevalue"];
                        // CompareTo is called on the limit, so each case marks red when the cell
                        // satisfies "cell op limit": with > and limit 0, a cell of 2 gives
                        // 0.CompareTo(2) = -1, which is below zero, so it turns red.
                        switch (operater)
                        {
                            case ">":
                                if (val1.CompareTo(e.Row.Cells[e.Column].Value) < 0)
                                    isred = true;
                                break;
                            case ">=":
                                if (val1.CompareTo(e.Row.Cells[e.Column].Value) <= 0)
                                    isred = true;
                                break;
                            case "=":
                                if (val1.CompareTo(e.Row.Cells[e.Column].Value) == 0)
                                    isred = true;
                                break;
                            case "<=":
                                if (val1.CompareTo(e.Row.Cells[e.Column].Value) >= 0)
                                    isred = true;
                                break;
                            case "<":
                                if (val1.CompareTo(e.Row.Cells[e.Column].Value) > 0)
                                    isred = true;
                                break;
                            case "<>":
                                if (val1.CompareTo(e.Row.Cells[e.Column].Value) != 0)
                                    isred = true;
                                break;
                        }
                        if (isred)
                        {
                            e.PaintBackground();
                            e.Graphics.DrawString(e.Row.Cells[e.Column].Value.ToString(), e.Font, new SolidBrush(Color.Red), e.Bounds, e.StringFormat);
                            e.Handled = true;
                        }
                    }
                    // Decimal cells that are not red are blanked when chbHideNormal is checked.
                    if (!isred && this.chbHideNormal.Checked)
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

        /// <summary>
        /// Saves the colour flag, shows the hide-normal option only while colouring is on, and
        /// repaints so the draw handler applies it.
        /// </summary>
        private void chbHasColor_CheckedChanged(object sender, System.EventArgs e)
        {
            this._userparambi.UpdateValue(AppGlobalParams.loginBI.Userid, "日报表显示颜色", this.chbHasColor.Checked ? "是" : "否");
            this.chbHideNormal.Visible = this.chbHasColor.Checked;
            this.dgMain.Invalidate();
        }

        /// <summary>
        /// Repainting is enough because the draw handler reads this box for each cell.
        /// </summary>
        private void chbHideNormal_CheckedChanged(object sender, System.EventArgs e)
        {
            this.dgMain.Invalidate();
        }

        /// <summary>
        /// Checking hides columns in which every row is empty; unchecking reloads the grid, because
        /// rebinding recreates every column visible.
        /// </summary>
        private void chbHideEmpty_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chbHideEmpty.Checked)
            {
                try
                {
                    System.Data.DataView dv = (DataView)dgMain.DataSource;
                    foreach (System.Data.DataColumn col in dv.Table.Columns)
                    {
                        if (col.DataType == typeof(decimal))
                        {
                            // Count(col) with filter col=0 counts zero values over the whole
                            // DataTable and is compared with dv.Count; 20 rows that are all zero
                            // give 20 and the column is hidden, while a null in any row keeps it
                            // visible.
                            object val=dv.Table.Compute("Count(" + col.ColumnName + ")", col.ColumnName + "=0");
                            if (val != null)
                            {
                                if (val.ToString() == dv.Count.ToString())
                                {
                                    this.dgMain.RootTable.Columns[col.ColumnName].Visible = false;
                                }
                            }
                        }
                        else if (col.DataType == typeof(string))
                        {
                           // String columns are hidden when every row is null or empty text,
                           // counted the same way.
                           object val=dv.Table.Compute("Count(" + col.ColumnName + ")", col.ColumnName + " is null or " + col.ColumnName + "=''");
                           if (val != null)
                           {
                               if (val.ToString() == dv.Count.ToString())
                               {
                                   this.dgMain.RootTable.Columns[col.ColumnName].Visible = false;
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

        /// <summary>
        /// Collects the distinct employeeid values of the selected items, opens the shift form for
        /// them, then regenerates the selected rows whatever the form returned.
        /// </summary>
        private void miChangeShift_Click(object sender, System.EventArgs e)
        {
            if (!this.CanAccessFunction(((MenuItem)sender).Text))
            {
                return;
            }
            if (this.dgMain.SelectedItems.Count > 0)
            {
                System.Collections.ArrayList employeeids=new ArrayList();
                for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                {
                    object empobj=dgMain.SelectedItems[i].GetRow().Cells["employeeid"].Value;
                    if (empobj != null && !employeeids.Contains(empobj))
                        employeeids.Add(empobj);
                }
                if (employeeids.Count > 0)
                {
                    att.config.EmployeeShiftMainForm shiftform = new att.config.EmployeeShiftMainForm();
                    shiftform.EmployeeIDs = employeeids;
                    shiftform.ShowDialog();
                    this.GenerateSelectRecord();
                
                }
                else
                {
                    MessageBox.Show("请选择有效的人员记录！");
                }
            }
            else
            {
                MessageBox.Show("请选择有效的人员记录！");

            }
        }

        /// <summary>
        /// Lists leave bills overlapping the row's day: starting before 24:00 of that date and
        /// ending after 00:00.
        /// </summary>
        private void miQueryLeave_Click(object sender, System.EventArgs e)
        {
            if (dgMain.Row >= 0 && dgMain.GetRow().RowType == RowType.Record)
            {
                HumanResource.common.QueryResultForm resultform = new HumanResource.common.QueryResultForm();
                string date = dgMain.GetValue("reportdate").ToString();
                string empid = dgMain.GetValue("employeeid").ToString();
                resultform.DataSource = this._attleavebillbi.QueryByCondition("employeeid='" + empid + "' and starttime<'" + date + " 24:00' and endtime>'" + date + " 00:00'");
                resultform.ShowDialog();
            }
        }

        /// <summary>
        /// Same day-overlap query for overtime bills.
        /// </summary>
        private void miQueryOverTime_Click(object sender, System.EventArgs e)
        {
            if (dgMain.Row >= 0 && dgMain.GetRow().RowType == RowType.Record)
            {
                HumanResource.common.QueryResultForm resultform = new HumanResource.common.QueryResultForm();
                string date = dgMain.GetValue("reportdate").ToString();
                string empid = dgMain.GetValue("employeeid").ToString();
                resultform.DataSource = this._attovertimebillbi.QueryByCondition("employeeid='" + empid + "' and starttime<'" + date + " 24:00' and endtime>'" + date + " 00:00'");
                resultform.ShowDialog();
            }
        }

        /// <summary>
        /// Add-check bills are matched by employee and checkdate equal to the row's report date.
        /// </summary>
        private void miQueryAddCheck_Click(object sender, System.EventArgs e)
        {
            if (dgMain.Row >= 0 && dgMain.GetRow().RowType == RowType.Record)
            {
                HumanResource.common.QueryResultForm resultform = new HumanResource.common.QueryResultForm();
                string date = dgMain.GetValue("reportdate").ToString();
                string empid = dgMain.GetValue("employeeid").ToString();
                resultform.DataSource = this._addcheckbi.QueryByCondition("employeeid='" + empid + "' and checkdate='" + date + "'");
                resultform.ShowDialog();
            }
        }
	}
}
