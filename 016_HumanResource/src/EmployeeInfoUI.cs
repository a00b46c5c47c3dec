/*
 * Lists employee records in a grid and drives all maintenance of them from this one window. The
 * department tree (with per-user permissions) and the query-condition tree build a filter string.
 * ResetDataSource sends that filter to the employee business object and binds the result to
 * dgMain. Toolbar and menu actions are keyed by the button's Tag or the menu text, and each passes
 * a role permission check before opening dialogs for add/edit, dismissal, delete, import/export,
 * printing, service-length handling and bulk department transfer. When a query hits the 100-row
 * cap, a background thread loads the full result while the UI thread pumps messages until it
 * finishes. Several actions temporarily rewrite the global connection string to reach other
 * account databases and put it back afterwards.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using etier.windows.ui;


using etier.db;
using etier.util;
using etier.privilege;
using static etier.business.ABusinessFactory;

using humanresource.business.bi;

using salary.business.bi;
using static salary.business.ABOFactory;

using etier.util.system;

using static humanresource.business.ABusinessFactory;
using HumanResource.common;
using HumanResource.report;
using System.Threading;
using System.Data;

namespace HumanResource 
{
	public class EmployeeInfoUI : System.Windows.Forms.Form 
	{
		private System.Windows.Forms.Panel panel1;
        private PrivilegeDeptTreeView treeDept;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private HumanResource.common.QueryTreeView treeQuery;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnQuery;
        /// <summary>
        /// Shared employee business object; many actions set its EMPLOYEEID before calling Dismiss,
        /// Delete or PrepareLeave, so those calls act on whichever id was assigned last.
        /// </summary>
        private humanresource.business.bi.EmployeeBI employeeBI = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
        private etier.business.bi.DepartmentBI departmentBI = humanresource.business.ABusinessFactory.BusinessFactory.DepartmentBI;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Created on first use by EmployeeDetails and then reused for every later add or edit, so
		/// its flags (isChanged, IsEdit, CurrentRowView) must be reset before each showing.
		/// </summary>
		private EmployeeInfoModifyForm employeeInfoModifyForm = null;		
		private System.Windows.Forms.ContextMenu cmDeptSelect;
		
        private etier.windows.ui.eTierXPMenu miExportSelected;

		//-------新加入控件------------
        private bool bInitialized = false;
        private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbtnNew;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbtnOut;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbtnExport;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton tbtnEdit;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton tbtnAnalyze;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton tbtnService;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.ToolBarButton toolBarButton12;
		private System.Windows.Forms.ToolBarButton tbtnDelte;
		private System.Windows.Forms.ContextMenu menuExport;
		private System.Windows.Forms.ToolBarButton toolBarButton11; //分割线
		private System.Windows.Forms.ToolBarButton tbPrint;
		private System.Windows.Forms.ContextMenu cmprint;
        private etier.windows.ui.eTierXPMenu miExportRecords;
        private etier.windows.ui.eTierXPMenu eTierXPMenu3;
        private etier.windows.ui.eTierXPMenu miPrintAll;
        private etier.windows.ui.eTierXPMenu mibeadroll;
        private System.Windows.Forms.ToolBarButton tbWorkNo;
		private System.Windows.Forms.ToolBarButton toolBarButton14;
        private etier.windows.ui.eTierXPMenu miPrintGrid;
        private etier.windows.ui.eTierXPMenu menuItem1;
        private etier.windows.ui.eTierXPMenu menuItem2;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private eTierSplitter splitter2;
		
		private eTierXPMenu miGrid;
		private eTierXPMenu miImportEdit;
        private ContextMenu menuConfig;
        private eTierXPMenu miLengthConfig;
        private ToolBarButton tbtnCustomerColumn;
        private eTierXPMenu menuItem3;
        private eTierXPMenu miExportPosition;
        private eTierXPMenu miImportInsert;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private ToolBarButton tbbListEdit;
        private ToolBarButton toolBarButton13;
        private etier.business.bi.SystemParamBI systemBI = humanresource.business.ABusinessFactory.BusinessFactory.SystemParamBI;
        private ImageList icons;
        private eTierXPMenu miPrintEmpCard;
        private eTierXPMenu miPrintEmpCardSelect;
        private eTierXPMenu miPrintEmpCardAll;
        private Panel pnlRight;
        private CheckBox chbPicture;
        private ToolTip toolTip1;
        private etier.business.bi.UserParamBI _userparambi = etier.business.ABusinessFactory.BusinessFactory.CreateUserParamBI();
        private Button btnSelect;

        private EducationBI eduBI = humanresource.business.ABusinessFactory.BusinessFactory.EducationBI;
        private WorkExperienceBI workBI = humanresource.business.ABusinessFactory.BusinessFactory.WorkExperienceBI;
        private ContextMenu cmCustomerColumn;
        private eTierXPMenu miConfigLunarBirthday;
        private humanresource.business.bi.CustomerColumnBI _custBI = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmployeeCustomerColumnBI();
        private eTierXPMenu miRecalculate;
        private Button btnAddToBAccount;
        private Button btnUpdateToBAccount;
		private ToolBar toolBar2;
		private ToolBarButton toolBarButton9;
		private ToolBarButton tbbTransferAll;
		private ToolBarButton toolBarButton16;
		private ToolBarButton tbbLockDate;
		private ToolBarButton toolBarButton18;
		private ToolBarButton tbbSendSms;
		private Label label2;
		private TextBox txtEmployeeno;
		private Label label1;
		private TextBox txtEmployeename;
        /// <summary>
        /// Status filter supplied through EmployeeState; when non-empty, ResetDataSource appends it
        /// as a status='...' clause to every grid query.
        /// </summary>
        private string _employeestate = null;
        /// <summary>
        /// Background thread that loads the full, uncapped result; CreateThreading replaces it and
        /// StopThread interrupts it.
        /// </summary>
        private Thread _queryThread = null;
        /// <summary>
        /// Receives the full query result from the background thread; null means the thread has not
        /// produced a result yet, which is what the wait loop in ResetDataSource polls for.
        /// </summary>
        private DataView _dvMain = null;
        /// <summary>
        /// True while a background load is in progress; ThreadProc clears it on every exit path,
        /// which lets the ResetDataSource wait loop end even if no result was produced.
        /// </summary>
        private bool _hasThread = false;
		
		private TempSalaryBI _tempsalarybi = BOFactory.GetTempSalaryBI();
		private SalaryBI _salarybi = BOFactory.GetSalaryBI();
        private EmployeeAccountBI _employeeaccountbi = BOFactory.GetEmployeeAccountBI();
        private etier.business.bi.TypeBI _typebi = etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI();
        private humanresource.business.bi.DeptPositionBI _deptpositionbi = humanresource.business.ABusinessFactory.BusinessFactory.DeptPositionBI;
        private humanresource.business.bi.PrivilegeBI _privilegebi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
        private ContextMenu cmCustomModule;
        private MenuItem miConfigCustomModule;
        private MenuItem menuItem5;
    
        /// <summary>
        /// The last filter built by ResetDataSource. The background load reuses it, and
        /// miExportPosition requires it to be non-empty, so position export only works after a
        /// query has run.
        /// </summary>
        private string _strcondition = null;
        /// <summary>
        /// One floating photo window for the whole lifetime of this form; Load makes this form its
        /// owner and Dispose releases it.
        /// </summary>
        private PictureForm _pictureform = new PictureForm();
        private eTierXPMenu miAccount;

        public EmployeeInfoUI() 
		{
			// Control creation has to come first, because the lines below read treeDept and its
			// context menu.
			InitializeComponent();
			// Checking or unchecking all departments raises this event instead of per-node
			// AfterCheck refreshes; the handler reloads the grid once.
			this.treeDept.FireCheckAll += new CheckAllEventHandler(treeDept_FireCheckAll);
            cmDeptSelect = treeDept.ContextMenu;

			//增加一个监听
            employeeBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(employeeBI_FireBusinessError);
            systemBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(employeeBI_FireBusinessError);
            workBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(employeeBI_FireBusinessError);
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            // The photo window is disposed whether or not disposing is true, and before the base
            // form's own cleanup.
            _pictureform.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EmployeeInfoUI));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.treeDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.splitter2 = new etier.windows.ui.eTierSplitter(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.treeQuery = new HumanResource.common.QueryTreeView(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnQuery = new System.Windows.Forms.Button();
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.icons = new System.Windows.Forms.ImageList(this.components);
            this.pnlRight = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEmployeeno = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtEmployeename = new System.Windows.Forms.TextBox();
            this.btnUpdateToBAccount = new System.Windows.Forms.Button();
            this.btnAddToBAccount = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.chbPicture = new System.Windows.Forms.CheckBox();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbtnNew = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbtnEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbbListEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton13 = new System.Windows.Forms.ToolBarButton();
            this.tbtnDelte = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
            this.tbtnOut = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbtnCustomerColumn = new System.Windows.Forms.ToolBarButton();
            this.cmCustomerColumn = new System.Windows.Forms.ContextMenu();
            this.miRecalculate = new etier.windows.ui.eTierXPMenu();
            this.miConfigLunarBirthday = new etier.windows.ui.eTierXPMenu();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tbtnExport = new System.Windows.Forms.ToolBarButton();
            this.menuExport = new System.Windows.Forms.ContextMenu();
            this.miImportInsert = new etier.windows.ui.eTierXPMenu();
            this.miImportEdit = new etier.windows.ui.eTierXPMenu();
            this.miExportSelected = new etier.windows.ui.eTierXPMenu();
            this.miExportRecords = new etier.windows.ui.eTierXPMenu();
            this.miExportPosition = new etier.windows.ui.eTierXPMenu();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbtnAnalyze = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
            this.tbPrint = new System.Windows.Forms.ToolBarButton();
            this.cmprint = new System.Windows.Forms.ContextMenu();
            this.miGrid = new etier.windows.ui.eTierXPMenu();
            this.mibeadroll = new etier.windows.ui.eTierXPMenu();
            this.miPrintGrid = new etier.windows.ui.eTierXPMenu();
            this.menuItem1 = new etier.windows.ui.eTierXPMenu();
            this.menuItem2 = new etier.windows.ui.eTierXPMenu();
            this.menuItem3 = new etier.windows.ui.eTierXPMenu();
            this.eTierXPMenu3 = new etier.windows.ui.eTierXPMenu();
            this.miPrintAll = new etier.windows.ui.eTierXPMenu();
            this.miPrintEmpCard = new etier.windows.ui.eTierXPMenu();
            this.miPrintEmpCardSelect = new etier.windows.ui.eTierXPMenu();
            this.miPrintEmpCardAll = new etier.windows.ui.eTierXPMenu();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbtnService = new System.Windows.Forms.ToolBarButton();
            this.menuConfig = new System.Windows.Forms.ContextMenu();
            this.miLengthConfig = new etier.windows.ui.eTierXPMenu();
            this.miAccount = new etier.windows.ui.eTierXPMenu();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.tbWorkNo = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
            this.tbtnExit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton14 = new System.Windows.Forms.ToolBarButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
            this.tbbSendSms = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton16 = new System.Windows.Forms.ToolBarButton();
            this.tbbTransferAll = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton18 = new System.Windows.Forms.ToolBarButton();
            this.tbbLockDate = new System.Windows.Forms.ToolBarButton();
            this.cmCustomModule = new System.Windows.Forms.ContextMenu();
            this.miConfigCustomModule = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.pnlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.panel1.Location = new System.Drawing.Point(0, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(184, 541);
            this.panel1.TabIndex = 4;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.treeDept);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(184, 217);
            this.panel6.TabIndex = 5;
            // 
            // treeDept
            // 
            this.treeDept.UncheckedAccessType = "只显示";
            this.treeDept.AccessFieldName = null;
            this.treeDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeDept.CheckBoxes = true;
            this.treeDept.DataSource = null;
            this.treeDept.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeDept.HasSetRootID = false;
            this.treeDept.HideSelection = false;
            this.treeDept.IDFieldName = "deptid";
            this.treeDept.IsChecking = false;
            this.treeDept.IsInitializing = false;
            this.treeDept.Location = new System.Drawing.Point(0, 0);
            this.treeDept.Name = "treeDept";
            this.treeDept.OrderFieldName = "ordernumber";
            this.treeDept.ParentFieldName = "parentdeptid";
            this.treeDept.RoleID = null;
            this.treeDept.RootID = "1";
            this.treeDept.RootImageIndex = 0;
            this.treeDept.SelectedID = null;
            this.treeDept.SelectedImageIndex = 2;
            this.treeDept.SelectedText = null;
            this.treeDept.SingleChecked = false;
            this.treeDept.Size = new System.Drawing.Size(184, 217);
            this.treeDept.TabIndex = 0;
            this.treeDept.TextFieldName = "deptname";
            this.treeDept.UserID = null;
            this.treeDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeDept_AfterCheck);
            // 
            // splitter2
            // 
            this.splitter2.BindingControl = this.panel4;
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.IsControlOnLeft = true;
            this.splitter2.IsControlOnTop = true;
            this.splitter2.IsControlVisible = true;
            this.splitter2.Location = new System.Drawing.Point(0, 217);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(184, 12);
            this.splitter2.TabIndex = 6;
            this.splitter2.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.treeQuery);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 229);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(184, 312);
            this.panel4.TabIndex = 4;
            // 
            // treeQuery
            // 
            this.treeQuery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeQuery.CheckBoxes = true;
            this.treeQuery.DataSource = null;
            this.treeQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeQuery.Location = new System.Drawing.Point(0, 0);
            this.treeQuery.Name = "treeQuery";
            this.treeQuery.QueryName = null;
            this.treeQuery.ReferenceColumns = null;
            this.treeQuery.SelectedImageIndex = 1;
            this.treeQuery.Size = new System.Drawing.Size(182, 262);
            this.treeQuery.TabIndex = 3;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnQuery);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 262);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(182, 48);
            this.panel5.TabIndex = 4;
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.SystemColors.Control;
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnQuery.Location = new System.Drawing.Point(40, 16);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(104, 23);
            this.btnQuery.TabIndex = 7;
            this.btnQuery.Text = "按条件查询--〉";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.BindingControl = this.panel1;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.IsControlOnLeft = true;
            this.splitter1.IsControlOnTop = true;
            this.splitter1.IsControlVisible = true;
            this.splitter1.Location = new System.Drawing.Point(184, 56);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(12, 541);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dgMain);
            this.panel2.Controls.Add(this.pnlRight);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(196, 56);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(772, 541);
            this.panel2.TabIndex = 1;
            // 
            // dgMain
            // 
            this.dgMain.AcceptsEscape = false;
            this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgMain.AlternatingColors = true;
            this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.AutoFocus = true;
            this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
            this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
            this.dgMain.ExternalImageList = this.icons;
            this.dgMain.FilterText = "";
            this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Auto;
            this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgMain.IsShowOrder = false;
            this.dgMain.Location = new System.Drawing.Point(0, 48);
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
            this.dgMain.Size = new System.Drawing.Size(770, 491);
            this.dgMain.TabIndex = 3;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.CurrentCellChanged += new System.EventHandler(this.dgMain_CurrentCellChanged);
            this.dgMain.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgMain_FormattingRow);
            this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
            // 
            // icons
            // 
            this.icons.ImageSize = new System.Drawing.Size(16, 16);
            this.icons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icons.ImageStream")));
            this.icons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.label2);
            this.pnlRight.Controls.Add(this.txtEmployeeno);
            this.pnlRight.Controls.Add(this.label1);
            this.pnlRight.Controls.Add(this.txtEmployeename);
            this.pnlRight.Controls.Add(this.btnUpdateToBAccount);
            this.pnlRight.Controls.Add(this.btnAddToBAccount);
            this.pnlRight.Controls.Add(this.btnSelect);
            this.pnlRight.Controls.Add(this.chbPicture);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRight.Location = new System.Drawing.Point(0, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(770, 48);
            this.pnlRight.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(208, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 23);
            this.label2.TabIndex = 21;
            this.label2.Text = "姓    名：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEmployeeno
            // 
            this.txtEmployeeno.Location = new System.Drawing.Point(88, 16);
            this.txtEmployeeno.Name = "txtEmployeeno";
            this.txtEmployeeno.TabIndex = 0;
            this.txtEmployeeno.Text = "";
            this.txtEmployeeno.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmployeeno_KeyPress);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 23);
            this.label1.TabIndex = 20;
            this.label1.Text = "工    号：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEmployeename
            // 
            this.txtEmployeename.Location = new System.Drawing.Point(280, 16);
            this.txtEmployeename.Name = "txtEmployeename";
            this.txtEmployeename.Size = new System.Drawing.Size(112, 21);
            this.txtEmployeename.TabIndex = 1;
            this.txtEmployeename.Text = "";
            this.txtEmployeename.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmployeename_KeyPress);
            // 
            // btnUpdateToBAccount
            // 
            this.btnUpdateToBAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateToBAccount.Location = new System.Drawing.Point(656, 0);
            this.btnUpdateToBAccount.Name = "btnUpdateToBAccount";
            this.btnUpdateToBAccount.Size = new System.Drawing.Size(112, 23);
            this.btnUpdateToBAccount.TabIndex = 4;
            this.btnUpdateToBAccount.Text = "更新其它帐套(&U)";
            this.btnUpdateToBAccount.Visible = false;
            this.btnUpdateToBAccount.Click += new System.EventHandler(this.btnUpdateToBAccount_Click);
            // 
            // btnAddToBAccount
            // 
            this.btnAddToBAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddToBAccount.Location = new System.Drawing.Point(536, 0);
            this.btnAddToBAccount.Name = "btnAddToBAccount";
            this.btnAddToBAccount.Size = new System.Drawing.Size(112, 23);
            this.btnAddToBAccount.TabIndex = 3;
            this.btnAddToBAccount.Text = "加入其它帐套(&A)";
            this.btnAddToBAccount.Visible = false;
            this.btnAddToBAccount.Click += new System.EventHandler(this.btnAddToBAccount_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelect.Location = new System.Drawing.Point(424, 0);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(104, 23);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "从A帐套选择(&S)";
            this.btnSelect.Visible = false;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // chbPicture
            // 
            this.chbPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbPicture.Location = new System.Drawing.Point(680, 16);
            this.chbPicture.Name = "chbPicture";
            this.chbPicture.Size = new System.Drawing.Size(80, 24);
            this.chbPicture.TabIndex = 0;
            this.chbPicture.Text = "显示照片";
            this.chbPicture.CheckedChanged += new System.EventHandler(this.chbPicture_CheckedChanged);
            // 
            // imageList2
            // 
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton1,
            this.tbtnNew,
            this.toolBarButton3,
            this.tbtnEdit,
            this.toolBarButton5,
            this.tbbListEdit,
                this.toolBarButton13,
            this.tbtnDelte,
            this.toolBarButton12,
            this.tbtnOut,
            this.toolBarButton2,
            this.tbtnCustomerColumn,
            this.toolBarButton4,
            this.tbtnExport,
            this.toolBarButton6,
            this.tbtnAnalyze,
            this.toolBarButton11,
            this.tbPrint,
            this.toolBarButton7,
            this.tbtnService,
            this.toolBarButton8,
            this.tbWorkNo,
            this.toolBarButton10,
            this.tbtnExit,
            this.toolBarButton14});
            this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList2;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(968, 28);
            this.toolBar1.TabIndex = 8;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnNew
            // 
            this.tbtnNew.ImageIndex = 0;
            this.tbtnNew.Tag = "新增";
            this.tbtnNew.Text = "新建员工";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnEdit
            // 
            this.tbtnEdit.ImageIndex = 1;
            this.tbtnEdit.Tag = "详细信息";
            this.tbtnEdit.Text = "详细信息";
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbListEdit
            // 
            this.tbbListEdit.ImageIndex = 1;
            this.tbbListEdit.Tag = "编辑列表";
            this.tbbListEdit.Text = "编辑列表";
            // 
            // toolBarButton13
            // 
            this.toolBarButton13.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnDelte
            // 
            this.tbtnDelte.ImageIndex = 2;
            this.tbtnDelte.Tag = "删除";
            this.tbtnDelte.Text = "删除员工";
            // 
            // toolBarButton12
            // 
            this.toolBarButton12.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnOut
            // 
            this.tbtnOut.ImageIndex = 6;
            this.tbtnOut.Tag = "离职处理";
            this.tbtnOut.Text = "离职处理";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnCustomerColumn
            // 
            this.tbtnCustomerColumn.DropDownMenu = this.cmCustomerColumn;
            this.tbtnCustomerColumn.ImageIndex = 6;
            this.tbtnCustomerColumn.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbtnCustomerColumn.Tag = "自定义属性";
            this.tbtnCustomerColumn.Text = "属性配置";
            // 
            // cmCustomerColumn
            // 
            this.cmCustomerColumn.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miRecalculate,
            this.miConfigLunarBirthday});
            // 
            // miRecalculate
            // 
            this.miRecalculate.Index = 0;
            this.miRecalculate.MenuItemIcon = null;
            this.miRecalculate.OwnerDraw = true;
            this.miRecalculate.Text = "重新计算属性";
            this.miRecalculate.Click += new System.EventHandler(this.miRecalculate_Click);
            // 
            // miConfigLunarBirthday
            // 
            this.miConfigLunarBirthday.Index = 1;
            this.miConfigLunarBirthday.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("miConfigLunarBirthday.MenuItemIcon")));
            this.miConfigLunarBirthday.OwnerDraw = true;
            this.miConfigLunarBirthday.Text = "阴历生日生成";
            this.miConfigLunarBirthday.Click += new System.EventHandler(this.miConfigLunarBirthday_Click);
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnExport
            // 
            this.tbtnExport.DropDownMenu = this.menuExport;
            this.tbtnExport.ImageIndex = 4;
            this.tbtnExport.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbtnExport.Tag = "导入导出";
            this.tbtnExport.Text = "导入导出";
            // 
            // menuExport
            // 
            this.menuExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miImportInsert,
            this.miImportEdit,
            this.miExportSelected,
            this.miExportRecords,
            this.miExportPosition});
            // 
            // miImportInsert
            // 
            this.miImportInsert.Index = 0;
            this.miImportInsert.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("miImportInsert.MenuItemIcon")));
            this.miImportInsert.OwnerDraw = true;
            this.miImportInsert.Text = "导入插入";
            this.miImportInsert.Click += new System.EventHandler(this.miImportInsert_Click);
            // 
            // miImportEdit
            // 
            this.miImportEdit.Index = 1;
            this.miImportEdit.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("miImportEdit.MenuItemIcon")));
            this.miImportEdit.OwnerDraw = true;
            this.miImportEdit.Text = "导入更新";
            this.miImportEdit.Click += new System.EventHandler(this.miImportEdit_Click);
            // 
            // miExportSelected
            // 
            this.miExportSelected.Index = 2;
            this.miExportSelected.MenuItemIcon = null;
            this.miExportSelected.OwnerDraw = true;
            this.miExportSelected.Text = "导出选中";
            this.miExportSelected.Click += new System.EventHandler(this.miExportSelected_Click);
            // 
            // miExportRecords
            // 
            this.miExportRecords.Index = 3;
            this.miExportRecords.MenuItemIcon = null;
            this.miExportRecords.OwnerDraw = true;
            this.miExportRecords.Text = "导出所有";
            this.miExportRecords.Click += new System.EventHandler(this.miExportRecords_Click);
            // 
            // miExportPosition
            // 
            this.miExportPosition.Index = 4;
            this.miExportPosition.MenuItemIcon = null;
            this.miExportPosition.OwnerDraw = true;
            this.miExportPosition.Text = "导出职务";
            this.miExportPosition.Click += new System.EventHandler(this.miExportPosition_Click);
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnAnalyze
            // 
            this.tbtnAnalyze.ImageIndex = 7;
            this.tbtnAnalyze.Tag = "统计分析";
            this.tbtnAnalyze.Text = "统计分析";
            // 
            // toolBarButton11
            // 
            this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbPrint
            // 
            this.tbPrint.DropDownMenu = this.cmprint;
            this.tbPrint.ImageIndex = 11;
            this.tbPrint.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbPrint.Tag = "报表打印";
            this.tbPrint.Text = "报表打印";
            // 
            // cmprint
            // 
            this.cmprint.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miGrid,
            this.mibeadroll,
            this.menuItem3,
            this.miPrintEmpCard});
            // 
            // miGrid
            // 
            this.miGrid.Index = 0;
            this.miGrid.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("miGrid.MenuItemIcon")));
            this.miGrid.OwnerDraw = true;
            this.miGrid.Text = "打印栅格";
            this.miGrid.Click += new System.EventHandler(this.miGrid_Click);
            // 
            // mibeadroll
            // 
            this.mibeadroll.Index = 1;
            this.mibeadroll.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("mibeadroll.MenuItemIcon")));
            this.mibeadroll.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miPrintGrid,
            this.menuItem1,
            this.menuItem2});
            this.mibeadroll.OwnerDraw = true;
            this.mibeadroll.Text = "打印名册";
            this.mibeadroll.Click += new System.EventHandler(this.mibeadroll_Click);
            // 
            // miPrintGrid
            // 
            this.miPrintGrid.Index = 0;
            this.miPrintGrid.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("miPrintGrid.MenuItemIcon")));
            this.miPrintGrid.OwnerDraw = true;
            this.miPrintGrid.Text = "格式一";
            this.miPrintGrid.Click += new System.EventHandler(this.miPrintGrid_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("menuItem1.MenuItemIcon")));
            this.menuItem1.OwnerDraw = true;
            this.menuItem1.Text = "格式二";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            this.menuItem2.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("menuItem2.MenuItemIcon")));
            this.menuItem2.OwnerDraw = true;
            this.menuItem2.Text = "格式三";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("menuItem3.MenuItemIcon")));
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.eTierXPMenu3,
            this.miPrintAll});
            this.menuItem3.OwnerDraw = true;
            this.menuItem3.Text = "打印简历";
            // 
            // eTierXPMenu3
            // 
            this.eTierXPMenu3.Index = 0;
            this.eTierXPMenu3.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("eTierXPMenu3.MenuItemIcon")));
            this.eTierXPMenu3.OwnerDraw = true;
            this.eTierXPMenu3.Text = "打印选中";
            this.eTierXPMenu3.Click += new System.EventHandler(this.eTierXPMenu3_Click);
            // 
            // miPrintAll
            // 
            this.miPrintAll.Index = 1;
            this.miPrintAll.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("miPrintAll.MenuItemIcon")));
            this.miPrintAll.OwnerDraw = true;
            this.miPrintAll.Text = "打印所有";
            this.miPrintAll.Click += new System.EventHandler(this.miPrintAll_Click);
            // 
            // miPrintEmpCard
            // 
            this.miPrintEmpCard.Index = 3;
            this.miPrintEmpCard.MenuItemIcon = null;
            this.miPrintEmpCard.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miPrintEmpCardSelect,
            this.miPrintEmpCardAll});
            this.miPrintEmpCard.OwnerDraw = true;
            this.miPrintEmpCard.Text = "打印厂牌";
            // 
            // miPrintEmpCardSelect
            // 
            this.miPrintEmpCardSelect.Index = 0;
            this.miPrintEmpCardSelect.MenuItemIcon = null;
            this.miPrintEmpCardSelect.OwnerDraw = true;
            this.miPrintEmpCardSelect.Text = "打印选中";
            this.miPrintEmpCardSelect.Click += new System.EventHandler(this.miPrintEmpCardSelect_Click);
            // 
            // miPrintEmpCardAll
            // 
            this.miPrintEmpCardAll.Index = 1;
            this.miPrintEmpCardAll.MenuItemIcon = null;
            this.miPrintEmpCardAll.OwnerDraw = true;
            this.miPrintEmpCardAll.Text = "打印所有";
            this.miPrintEmpCardAll.Click += new System.EventHandler(this.miPrintEmpCardAll_Click);
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnService
            // 
            this.tbtnService.DropDownMenu = this.menuConfig;
            this.tbtnService.ImageIndex = 10;
            this.tbtnService.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbtnService.Tag = "工龄配置";
            this.tbtnService.Text = "工龄配置";
            // 
            // menuConfig
            // 
            this.menuConfig.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miLengthConfig,
            this.miAccount});
            // 
            // miLengthConfig
            // 
            this.miLengthConfig.Index = 0;
            this.miLengthConfig.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("miLengthConfig.MenuItemIcon")));
            this.miLengthConfig.OwnerDraw = true;
            this.miLengthConfig.Text = "工龄配置";
            this.miLengthConfig.Click += new System.EventHandler(this.miLengthConfig_Click);
            // 
            // miAccount
            // 
            this.miAccount.Index = 1;
            this.miAccount.MenuItemIcon = ((System.Drawing.Image)(resources.GetObject("miAccount.MenuItemIcon")));
            this.miAccount.OwnerDraw = true;
            this.miAccount.Text = "工龄计算";
            this.miAccount.Click += new System.EventHandler(this.miAccount_Click);
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbWorkNo
            // 
            this.tbWorkNo.Tag = "工号管理";
            this.tbWorkNo.Text = "工号管理";
            this.tbWorkNo.Visible = false;
            // 
            // toolBarButton10
            // 
            this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton10.Visible = false;
            // 
            // tbtnExit
            // 
            this.tbtnExit.ImageIndex = 3;
            this.tbtnExit.Tag = "Exit";
            this.tbtnExit.Text = "退出";
            // 
            // toolBarButton14
            // 
            this.toolBarButton14.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBar2
            // 
            this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton9,
            this.tbbSendSms,
            this.toolBarButton16,
            this.tbbTransferAll,
            this.toolBarButton18,
            this.tbbLockDate});
            this.toolBar2.DropDownArrows = true;
            this.toolBar2.ImageList = this.imageList2;
            this.toolBar2.Location = new System.Drawing.Point(0, 28);
            this.toolBar2.Name = "toolBar2";
            this.toolBar2.ShowToolTips = true;
            this.toolBar2.Size = new System.Drawing.Size(968, 28);
            this.toolBar2.TabIndex = 9;
            this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // toolBarButton9
            // 
            this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbSendSms
            // 
            this.tbbSendSms.ImageIndex = 9;
            this.tbbSendSms.Tag = "发送手机短信";
            this.tbbSendSms.Text = "发送手机短信";
            // 
            // toolBarButton16
            // 
            this.toolBarButton16.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbTransferAll
            // 
            this.tbbTransferAll.ImageIndex = 16;
            this.tbbTransferAll.Tag = "批量调动部门";
            this.tbbTransferAll.Text = "批量调动部门";
            // 
            // toolBarButton18
            // 
            this.toolBarButton18.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbLockDate
            // 
            this.tbbLockDate.ImageIndex = 17;
            this.tbbLockDate.Tag = "锁定入司日期";
            this.tbbLockDate.Text = "锁定入司日期";
            // 
            // cmCustomModule
            // 
            this.cmCustomModule.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miConfigCustomModule,
                this.menuItem5});
            this.miConfigCustomModule.Index = 0;
            this.miConfigCustomModule.Text = "员工子集配置";
            this.miConfigCustomModule.Click += new System.EventHandler(this.miConfigCustomModule_Click);
               
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.Text = "-";
            // 
            // EmployeeInfoUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(968, 597);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar2);
            this.Controls.Add(this.toolBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "EmployeeInfoUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "员工信息管理";
            this.Load += new System.EventHandler(this.EmployeeInfoUI_Load);
            this.panel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.pnlRight.ResumeLayout(false);
            this.ResumeLayout(false);

		}

       


        #endregion

        //获取和设置进入功能时的状态
        public string EmployeeState
        {
            // Callers set this before showing the form; ResetDataSource reads the backing field on
            // every query.
            get { return _employeestate; }
            set { _employeestate = value; }
        }

		//-----------方法-----------------
		private void EmployeeInfoUI_Load(object sender, System.EventArgs e)
		{
            // The module names identify this grid to the grid control for its saved layout and
            // report settings.
            dgMain.ModuleName = "人事档案管理";
            dgMain.ReportModuleName = "员工基本信息";
            _pictureform.Owner = this;

			// The query tree loads its condition nodes by this query name; it has to be bound
			// before custom-field nodes are appended below.
			treeQuery.QueryName="员工信息查询";
			treeQuery.BindData();

            // Each configured custom employee field becomes an extra query node labelled
            // "按[name]". The Chinese display name serves as both kind and field name, and the data
            // type decides which kind of condition the node offers.
            DataView tableStructure = _custBI.GatTableStructure();
            if (tableStructure != null && tableStructure.Count > 0)
            {
                for (int i = 0; i < tableStructure.Count; i++)
                {
                    etier.windows.ui.eTierQueryTreeNode node = new etier.windows.ui.eTierQueryTreeNode();
                    node.Text = "按[" + tableStructure[i]["chinesename"].ToString() + "]";
                    node.FieldType = tableStructure[i]["datatype"].ToString();
                    node.KindName = tableStructure[i]["chinesename"].ToString();
                    node.FieldName = tableStructure[i]["chinesename"].ToString();
                    treeQuery.AddFieldNode(node);
                }
            }

            // The monthly service-length recalculation runs each time the window loads, before any
            // query, so the first grid already shows updated values.
            AccountServiceLength();

            SetControlsVisible(true);
            // Tree check events are ignored until this point; see treeDept_AfterCheck.
            this.bInitialized = true;

            //显示照片选框
            chbPicture.Checked = _userparambi.QueryValueByName(etier.util.system.AppGlobalParams.loginBI.Userid, "是否显示照片") == "是";
            //显示加入其它帐套按钮
            if (etier.util.system.GlobalParams.Values["是否B帐套"]!=null && (bool)etier.util.system.GlobalParams.Values["是否B帐套"])
            {
                // These three cross-account buttons appear only when the global "是否B帐套" flag is
                // present and true.
                this.btnSelect.Visible = true;
                this.btnAddToBAccount.Visible = true;
                this.btnUpdateToBAccount.Visible = true;
            }
            // When the version string lacks "hr-", the employee-card, resume and roster print
            // menus are hidden. Otherwise the custom-subset menu is built instead.
            if (etier.util.system.GlobalParams.versionno.IndexOf("hr-") < 0)
            {
                //非行政版
                miPrintEmpCard.Visible = menuItem3.Visible = mibeadroll.Visible = false;
            }
            else
            {
                // The configuration item and its separator appear only for roles allowed that
                // function under the "人事档案管理" module.
                this.menuItem5.Visible = miConfigCustomModule.Visible = PrivilegeHelper.CanRoleAccessModule(AppGlobalParams.loginBI.RoleID, "人事档案管理", miConfigCustomModule.Text);
                //行政版，查询并添加自定义子集的按钮
                DataView dv = _typebi.QueryByKindName("自定义员工子集");
                if (dv != null && dv.Count > 0)
                {
                    // Each custom employee subset type the role may open becomes a grid
                    // context-menu item.
                    foreach (DataRowView r in dv)
                    {
                        if (PrivilegeHelper.CanRoleAccessModule(AppGlobalParams.loginBI.RoleID, "人事档案管理", r["typename"].ToString()))
                        {
                            // The item carries the type's attr1 value as its tag; mi_Click later
                            // uses that tag as the table name for the subset editor.
                            etier.windows.ui.janus.JanusDataGrid.TaggedMenuItem mi = new etier.windows.ui.janus.JanusDataGrid.TaggedMenuItem(r["typename"].ToString(), r["attr1"]);
                            mi.Click += new EventHandler(mi_Click);
                            this.cmCustomModule.MenuItems.Add(mi);
                        }
                    }
                }
                // The custom-module context menu is attached to the grid only in this branch, so
                // other versions get no such menu.
                this.dgMain.SetContextMenu(cmCustomModule);
            }
        }

        //工龄计算方法
        private void AccountServiceLength()
        {
            // Recalculates service length at most once per scheduled date. The stored "工龄计算日期"
            // parameter holds the next due date. When it is missing or empty, the calculation runs
            // at once and the due date is set to one month from today. When it is present and
            // today is on or after it, the calculation runs and the due date moves exactly one
            // month past the old due date, not past today. So a due date on the 10th stays on the
            // 10th of each following month.
            string strDate;
            try
            {
                strDate = systemBI.QueryValueByName("工龄计算日期");
                if (strDate != null && strDate.Length > 0)
                {
                    DateTime accountDate = DateTime.Parse(strDate);
                    if (DateTime.Now >= accountDate)
                    {
                        if (employeeBI.ServiceLengthAccount())
                        {
                            // The due date is advanced only when ServiceLengthAccount reports
                            // success, so a failed run is retried on the next load.
                            systemBI.UpdateValue("工龄计算日期", accountDate.AddMonths(1).ToString("yyyy-MM-dd"));
                        }
                    }
                }
                else
                {
                    if (employeeBI.ServiceLengthAccount())
                    {
                        systemBI.UpdateValue("工龄计算日期", DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd"));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an unparseable stored date, is shown to the user. The due
                // date is then reset to today, which makes the next load attempt the calculation
                // again.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                systemBI.UpdateValue("工龄计算日期", DateTime.Now.ToString("yyyy-MM-dd"));
            }
        }
		//--------已经实现了的Events------------
		private void btnQuery_Click(object sender, System.EventArgs e)
		{
            // The button stays disabled while ResetDataSource runs, because its wait loop calls
            // Application.DoEvents and would otherwise accept another click and start a nested
            // query.
            btnQuery.Enabled = false;
			ResetDataSource();
            btnQuery.Enabled = true;
		}
		
		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
		}

        //导入插入
        private void ImportInsertRecords()
        {
            try
            {
                // After a successful insert import, the department tree is reloaded before the
                // grid, so the grid filter is built from the refreshed tree.
                EmployeeImportForm empImportForm = new EmployeeImportForm();				
                empImportForm.ShowDialog();
                if (empImportForm.IsImported)
                {
                    this.treeDept.ResetDataSource();
                    ResetDataSource();								
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        //导入更新
        private void ImportEditRecords()
        {
            try
            {
                // An update import only changes existing rows, so unlike the insert import it
                // reloads just the grid.
                EmployeeImportUpdateForm empImportUpdateForm = new EmployeeImportUpdateForm();
                empImportUpdateForm.ShowDialog();
                if (empImportUpdateForm.IsImported)
                {
                    ResetDataSource();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void ExportRecords()
        {
            // Exports every row currently bound to the grid, which after a capped query is the
            // full background-loaded result.
            dgMain.ExportToExcel();
        }

        //--------------员工个人信息查询子树中的事件--------
        private void treeQuery_FireQueryStringChanged(object sender, EventArgs e)
        {
            // Rebuilds the filter from both trees and reloads the grid whenever the query tree's
            // condition string changes.
            ResetDataSource();
        }
        //-------------部门树中的方法----------------------
        private void treeDept_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Ignores checks that happen before Load finishes and while the tree reports
            // IsChecking, so only settled user checks trigger a reload.
            if (bInitialized && !treeDept.IsChecking)
            {
                ResetDataSource();
            }
        }

	
		private void treeDept_FireCheckAll(object sender, Boolean bChecked)
		{
			// One reload for a check-all or uncheck-all, whatever the state passed in.
			ResetDataSource();
		}               


        

        //employee details
        private void EmployeeDetails(bool isadd)
		{            
			// Opens the shared detail form for a new employee (isadd true) or for the current grid
			// row. Afterwards it either commits the bound row or drops it.
			try
			{
                // When the form already exists and is still visible, the call returns without
                // doing anything, so the reused form never receives a second row while it is open.
                if (employeeInfoModifyForm == null)
                {
                    employeeInfoModifyForm = new EmployeeInfoModifyForm();
                }
                else
                {
                    if (employeeInfoModifyForm.Visible) return;
                }

                // Cleared before each showing so the post-dialog test below reflects only this
                // session.
                employeeInfoModifyForm.isChanged = false;
				if(isadd)
				{
					// An empty id puts the detail form in insert mode; the new employee is placed
					// in the department currently selected in the tree.
					employeeInfoModifyForm.employeeId="";
					employeeInfoModifyForm.DeptID=treeDept.SelectedID;
                    // The new row is added to the grid's own DataView, so a saved employee appears
                    // in the grid without a re-query.
                    DataView dvAdd = (DataView)dgMain.DataSource;
                    if (dvAdd != null)
                        employeeInfoModifyForm.CurrentRowView = dvAdd.AddNew();
                    else
                    {
                        // With no data bound yet, the always-false condition "1=2" returns an
                        // empty view that still has the employee schema, giving AddNew a table to
                        // attach the row to.
                        dvAdd = employeeBI.QueryWithMultiDept("1=2");	
						dgMain.DataSource=dvAdd; 
						employeeInfoModifyForm.CurrentRowView = dvAdd.AddNew();                        
                    }
                    employeeInfoModifyForm.IsEdit = false;
				}
				else
				{
                    // Editing needs a real record row. Group headers, footers and the total row
                    // are rejected along with no selection.
                    if (dgMain.Row < 0 || dgMain.GetRow().RowType!=Janus.Windows.GridEX.RowType.Record)
					{
						MessageBox.Show("请选中一行","员工信息编辑",MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
                    DataView dv = (DataView)dgMain.DataSource;
					if(dv!=null)
					{
                        //增加的员工信息不一定提交到数据存储
                        string strEmployeeID = dgMain.GetRow().Cells["employeeid"].Text;
                        // A row with no employeeid has not been stored yet, so it is silently
                        // skipped rather than opened for edit.
                        if (strEmployeeID!=null && strEmployeeID.Length>0)
                        {
                            employeeInfoModifyForm.employeeId = strEmployeeID;
                            // The form edits the grid's own DataRowView, so its changes show in
                            // the grid directly.
                            employeeInfoModifyForm.CurrentRowView = (DataRowView)dgMain.GetRow().DataRow;
                            employeeInfoModifyForm.IsEdit = true;
                        }
                        else
                        {
                            return;
                        }

					}

				}
                // The query button is hidden while the modal form is open and shown again after it
                // closes.
                SetControlsVisible(false);
				employeeInfoModifyForm.ShowDialog();
                SetControlsVisible(true);
                if (employeeInfoModifyForm.CurrentRowView != null)
                {
                    // A new row the user did not change is deleted, which undoes the AddNew above.
                    // Any edited or changed row is committed to the view with EndEdit.
                    if (!employeeInfoModifyForm.isChanged && !employeeInfoModifyForm.IsEdit)
                    {                        
                        employeeInfoModifyForm.CurrentRowView.Delete();
                    }
                    else
                    {
                        employeeInfoModifyForm.CurrentRowView.EndEdit();
                    }
                }

				
			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}


		


        /// <summary>
        /// Rebuilds the grid from the current filters. First it offers to save pending list edits.
        /// Then it remembers the current row, queries up to 100 rows, and if the cap is hit waits
        /// for a background thread to load the full set. Finally it re-selects the remembered row
        /// and reapplies grid styling.
        /// </summary>
        private void ResetDataSource()
        {
            // The department tree's permission-filtered condition is always the base of the
            // filter; the other parts are appended with " and ".
            _strcondition = treeDept.QueryString;
            DataView dv=(DataView)dgMain.DataSource;
            // Focus moves off the grid to the toolbar before the rows are checked for changes.
            toolBar1.Focus();
            if (dv != null && dgMain.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.True)
            {
                // The save prompt appears only in list-edit mode and only when at least one row is
                // in the ModifiedCurrent state. Declining keeps the edits unsaved, and the reload
                // below discards them from the grid.
                if (dv.Table.Select(null, null, DataViewRowState.ModifiedCurrent).Length > 0)
                {
                    if (MessageBox.Show("列表处于编辑状态，有数据已经进行了修改，是否保存修改后继续查询？", "保存确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // UpdateRows receives a copy of the table. A second copy with employeeid
                        // renamed to empid goes to the custom-column business object, whose key
                        // column has that name.
                        DataView mret = dv.Table.Copy().DefaultView;
                        if (employeeBI.UpdateRows(mret))
                        {
                            mret = dv.Table.Copy().DefaultView;
                            mret.Table.Columns["employeeid"].ColumnName = "empid";
                            _custBI.UpdateRows(mret);
                            // After both saves, AcceptChanges clears the modified state, and the
                            // grid leaves edit mode with its key columns selectable again,
                            // matching the second press of the "编辑列表" button.
                            dv.Table.AcceptChanges();
                            dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
                            dgMain.RootTable.Columns["status"].Selectable = true;
                            dgMain.RootTable.Columns["employeeid"].Selectable = true;
                            dgMain.RootTable.Columns["deptid"].Selectable = true;
                            dgMain.RootTable.Columns["pictureid"].Selectable = true;
                            dgMain.RootTable.Columns["employeeno"].Selectable = true;
                            tbbListEdit.Text = "编辑列表";
                            MessageBox.Show("保存成功！");
                        }
                    }
                }
            }
            // The first column of the current row (the employee id in this grid's layout) is kept
            // so the same employee can be re-selected after the reload.
            object o = null;
            if (dgMain.Row >= 0 && dgMain.GetValue(0)!=null)
            {
                o = dgMain.GetValue(0);
            }
            
            // Example: department condition D, query condition Q and state S give "D and Q and
            // status='S'". An empty Q or S contributes nothing.
            if (treeQuery.QueryString.Length != 0)
            {
                _strcondition = _strcondition + " and " + treeQuery.QueryString;
            }
            if (_employeestate != null && _employeestate.Length != 0)
            {
                _strcondition = _strcondition + " and status='" + _employeestate + "'";
            }
            // The first query is capped at 100 rows; a null result leaves the grid as it was.
            dv = employeeBI.QueryTop100WithMultiDept(_strcondition);
            if (dv == null)
            {
                return;
            }
            // The query tree gets the result as its column reference before any background reload,
            // so its condition nodes reflect the returned columns.
            this.treeQuery.ReferenceColumns = dv;
            // Exactly 100 rows means more may exist. The first 100 are shown at once, then
            // ResetAllDataSource runs on a background thread with the same _strcondition. This
            // loop keeps the UI responsive with DoEvents until _dvMain is filled or the thread
            // signals it has ended.
            if (dv != null && dv.Count == 100)
            {
                dgMain.DataSource = dv;
                dgMain.RetrieveStructure();
                _dvMain = null;
                CreateThreading();
                while (_dvMain == null && _hasThread)
                {
                    Application.DoEvents();

                }
                // Cleared here as well so a later call starts from a known state, whatever the
                // thread last wrote.
                _hasThread = false;
                dv = _dvMain;
                dgMain.DataSource = dv;
                dgMain.RetrieveStructure();
            }
            else
            {
                // Fewer than 100 rows is already the complete result, so no background load is
                // started.
                dgMain.DataSource = dv;
                dgMain.RetrieveStructure();
            }
            if (o != null)
            {
                // Searches the first column for the remembered value from the start of the grid
                // and moves the current row there when it is found.
                dgMain.Find(dgMain.RootTable.Columns[0],Janus.Windows.GridEX.ConditionOperator.Equal,o,-1, 1);
            }
            // RetrieveStructure rebuilds the columns, so value lists, formats and status colours
            // have to be applied again after every rebind.
            InitDataGridStyle();
        }

        /// <summary>
        /// Sets editors for the sex column and the custom columns. The sex list is added only when
        /// that column is not yet a drop-down, which keeps repeated calls from adding duplicate
        /// items.
        /// </summary>
        private void FillSexValueList()
        {
            //EDIT YTPE DROPDOWNLIST
            //--------dgMain-------
            if (dgMain.RootTable.Columns["sex"].EditType != Janus.Windows.GridEX.EditType.DropDownList)
            {
                dgMain.RootTable.Columns["sex"].ColumnType = Janus.Windows.GridEX.ColumnType.Text;
                dgMain.RootTable.Columns["sex"].EditType = Janus.Windows.GridEX.EditType.DropDownList;
                dgMain.RootTable.Columns["sex"].HasValueList = true;
                Janus.Windows.GridEX.GridEXValueListItemCollection sexList = dgMain.RootTable.Columns["sex"].ValueList;
                sexList.Add(new Janus.Windows.GridEX.GridEXValueListItem("男", "男", 0));
                sexList.Add(new Janus.Windows.GridEX.GridEXValueListItem("女", "女", 1));
            }
            //EDIT CUSTOMER COLUMN CHARACTER
            DataView tableStructure = _custBI.GatTableStructure();
            // Each custom field's dbcolumnname selects the grid column, and its datatype selects
            // the editor.
            for (int i = 0; i < tableStructure.Count; i++)
            {
                if (tableStructure[i]["datatype"].ToString() == "日期类型")
                {
                    // Date-type custom columns get a calendar editor.
                    dgMain.RootTable.Columns[tableStructure[i]["dbcolumnname"].ToString()].EditType = Janus.Windows.GridEX.EditType.CalendarCombo;
                    dgMain.RootTable.Columns[tableStructure[i]["dbcolumnname"].ToString()].EditTarget = Janus.Windows.GridEX.EditTarget.Editor;
               }
                else if (tableStructure[i]["datatype"].ToString() == "小类类型")
                {
                    // Category-type custom columns get a combo. Its list is cleared and refilled
                    // from the type entries whose kind name equals the field's Chinese name, so it
                    // follows the current category setup on each rebind.
                    dgMain.RootTable.Columns[tableStructure[i]["dbcolumnname"].ToString()].EditType = Janus.Windows.GridEX.EditType.Combo;
                    dgMain.RootTable.Columns[tableStructure[i]["dbcolumnname"].ToString()].HasValueList = true;
                    Janus.Windows.GridEX.GridEXValueListItemCollection typeList = dgMain.RootTable.Columns[tableStructure[i]["dbcolumnname"].ToString()].ValueList;
                    if(typeList.Count>0)
                    {
                        typeList.Clear();
                    }
                    DataView dv = etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI().QueryByKindName(tableStructure[i]["chinesename"].ToString());
                    for (int j = 0; j < dv.Count;j++)
                    {
                        typeList.Add(new Janus.Windows.GridEX.GridEXValueListItem(dv[j]["typename"], dv[j]["typename"].ToString()));
                    }
                }
                else if (tableStructure[i]["datatype"].ToString() == "数字类型")
                {
                    // Number-type custom columns default to 0 for new rows and show the raw value
                    // without formatting.
                    dgMain.RootTable.Columns[tableStructure[i]["dbcolumnname"].ToString()].DefaultValue = 0;
                    dgMain.RootTable.Columns[tableStructure[i]["dbcolumnname"].ToString()].FormatString = "";
                }
            }

        }
        //Edit others grid control style!!->init the grid style
		private void InitDataGridStyle()
        {
            //--------dgMain-------
            Janus.Windows.GridEX.GridEXTable gIE = dgMain.RootTable;
            // RootTable is null when nothing has been bound yet; styling is skipped in that case.
            if (gIE != null)
            {
                // Group conditions are enabled here, and FillSexValueList must run against the
                // freshly retrieved columns.
                gIE.UseGroupCondition = true;
                FillSexValueList();
                for (int i = 0; i < gIE.Columns.Count; i++)
                {
                    if (gIE.Columns[i].Type != typeof(System.String))
                    {
                        // Every non-string column is shown without a format string, so numbers and
                        // dates appear as their raw values.
                        gIE.Columns[i].FormatString = "";
                    }
                }
                //HIGHLIGHT UNAUDITED RECORDS
                DataView dv = _typebi.QueryByKindName("当前状态");
                if (dv != null && dv.Count > 0)
                {
                    gIE.FormatConditions.Clear();
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // Only status types with a non-empty attr2 get a rule. The text is parsed
                        // as a signed ARGB integer; for example "-65536" is 0xFFFF0000, an opaque
                        // red background for rows whose status equals that type name.
                        if (dv[i]["attr2"].ToString().Length > 0)
                        {
                            Janus.Windows.GridEX.GridEXFormatCondition condition = new Janus.Windows.GridEX.GridEXFormatCondition(gIE.Columns["status"], Janus.Windows.GridEX.ConditionOperator.Equal, dv[i]["typename"]);
                            condition.FormatStyle.BackColor = Color.FromArgb(int.Parse(dv[i]["attr2"].ToString()));
                            gIE.FormatConditions.Add(condition);
                        }
                    }
                }
            }
            
        }

        private void ResetAllDataSource()
        {
            // Runs on the background thread. It reads the filter left by ResetDataSource and
            // writes only _dvMain, which the UI thread is polling.
            _dvMain = employeeBI.QueryWithMultiDept(_strcondition);
        }

        private void StopThread()
        {
            if (_queryThread != null)
            {
                // Interrupt only affects the thread once it blocks or sleeps; the field is dropped
                // at once, so a thread still running may later write _dvMain and clear _hasThread.
                _queryThread.Interrupt();
                _queryThread = null;
            }
        }
        private void ThreadProc()
        {
            try
            {
                // Interruption and every other exception are swallowed, so a failed background
                // query never reaches the UI as an error.
                ResetAllDataSource();
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception)
            {
                //禁止掉用户关闭的错误
            }
            // Reached on success and on failure alike, releasing the wait loop in ResetDataSource.
            _hasThread = false;
        }
        public void CreateThreading()
        {
            // The flag is raised before the old thread is stopped and the new one started, so the
            // caller's wait loop cannot see false before the new load has begun.
            _hasThread = true;
            StopThread();
            _queryThread = new Thread(new ThreadStart(ThreadProc));
            // As a background thread it does not keep the process alive if the application closes
            // mid-query.
            _queryThread.IsBackground = true;
            _queryThread.Start();
        }

        private string GetFileName(bool bSave)
        {
            string str = null;
            if (bSave)
            {
                SaveFileDialog op = new SaveFileDialog();
                op.Filter = "excel files (*.xls)|*.xls";
                op.FilterIndex = 0;
                op.RestoreDirectory = true;
                if (op.ShowDialog() == DialogResult.OK)
                {
                    str = op.FileName;
                }
            }
            else
            {
                OpenFileDialog op = new OpenFileDialog();
                op.Filter = "excel files (*.xls)|*.xls";
                op.FilterIndex = 0;
                op.RestoreDirectory = true;
                if (op.ShowDialog() == DialogResult.OK)
                {
                    str = op.FileName;
                }
            }
            return str;
        }

        
        public void SetControlsVisible(bool bVisible)
        {
            // Only the query button is toggled; callers hide it while a modal dialog is open.
            this.btnQuery.Visible = bVisible;
        }

        //BI 错误监听方法
        private void employeeBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            // Shared handler for every business object this form subscribes to; the error text is
            // the message and the operation description is the caption.
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        //工龄配置窗口
        private void ServiceLengthConfig() 
        {
            try
            {
                // Only this form's query button is hidden while the modal configuration dialog is
                // open.
                ServicelengthForm empServiceLengthForm = new ServicelengthForm();
                SetControlsVisible(false);
                empServiceLengthForm.ShowDialog(this);
                SetControlsVisible(true);

            }
            catch(Exception ex) 
            {
                MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        //----------------------------
        private void OutEmployee()
        {
            // Either dismisses the selected employee (dialog result OK) or registers a pending
            // departure (result Yes). Both paths reload the grid when they finish.
            try
            {
                if (dgMain.Row < 0)
                {
                    MessageBox.Show("请选中一行", "员工信息编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DataView dv = (DataView)dgMain.DataSource;
                // The employee id is taken from the first grid cell and stored on the shared
                // business object, which every later call in this method acts on.
                employeeBI.EMPLOYEEID = dgMain.GetRow().Cells[0].Text;
                if (employeeBI.EMPLOYEEID == null || employeeBI.EMPLOYEEID.Length == 0)
                {
                    return;
                }
                SelectLeaveDateForm selectLeaveDateForm = new SelectLeaveDateForm();
                selectLeaveDateForm.EmployeeID = employeeBI.EMPLOYEEID;
                string accountid = _employeeaccountbi.GetAccountIDByEmployeeID(employeeBI.EMPLOYEEID);
                // Employees without a salary account are marked so the leave dialog does not ask
                // for a salary month and no temporary salary rows are created.
                if (accountid == null || accountid.Length == 0)
                {
                    selectLeaveDateForm.NeedSalary = false;
                }
                DialogResult result = selectLeaveDateForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    humanresource.business.bi.LodgingBI _lodgingbi = humanresource.business.ABusinessFactory.BusinessFactory.LodgingBI;
                    DataView lodgingdv = _lodgingbi.LodgingDataView;
                    // Any lodging row for this employee triggers a prompt. "Yes" moves the
                    // employee out on the leave date and aborts the dismissal if that fails. "No"
                    // asks again whether to continue, and a second "No" aborts.
                    if (lodgingdv != null && lodgingdv.Count > 0)
                    {
                        string lodgingCondition = "employeeid ='" + employeeBI.EMPLOYEEID + "'";
                        DataRow[] drs = lodgingdv.Table.Select(lodgingCondition);
                        if (drs.Length > 0)
                        {
                            DialogResult lodgingresult = MessageBox.Show("此员工还有与之关联的住宿信息，是否马上搬出！", "提示", MessageBoxButtons.YesNo);
                            if (lodgingresult == DialogResult.Yes)
                            {
                                _lodgingbi.EMPLOYEEID = employeeBI.EMPLOYEEID;
                                if (!_lodgingbi.MoveOut(selectLeaveDateForm.StrDate, "离职"))
                                {
                                    return;
                                }
                            }
                            else if (MessageBox.Show("是否继续离职？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                    // The temporary salary rows and the cross-account updates below run only when
                    // the dismissal succeeds.
                    if (employeeBI.Dismiss(selectLeaveDateForm.IsClear, selectLeaveDateForm.StrDate, selectLeaveDateForm.LeaveType, selectLeaveDateForm.StrDesc))
                    {
                        if (selectLeaveDateForm.NeedSalary)
                        {                            
                        
                            // The first open salary month for this employee is the starting month.
                            // With none open, the start is two months before the chosen salary
                            // month; for example a salary month of June starts from April.
                            ArrayList monthlist = _salarybi.GetOpenMonth("employeeid='" + employeeBI.EMPLOYEEID + "'");                                
                            string startDate = null;
                            if (monthlist != null && monthlist.Count > 0)
                            {
                                startDate = monthlist[0].ToString();
                            }
                            else
                            {
                                DateTime accoutMonth = DateTime.Parse(selectLeaveDateForm.SalaryDate + "-01");
                                accoutMonth = accoutMonth.AddMonths(-2);
                                startDate = accoutMonth.ToString("yyyy-MM");
                            }
                            string endDate = selectLeaveDateForm.SalaryDate;
                            // The months are "yyyy-MM" strings, so ordinal comparison matches date
                            // order. Starting from April with salary month June adds April, May
                            // and June, then stops at July.
                            while(endDate.CompareTo(startDate)>=0)
                            {                        
                                _tempsalarybi.AddEmployee(employeeBI.EMPLOYEEID, startDate, "");
                                DateTime accoutMonth = DateTime.Parse(startDate + "-01");
                                accoutMonth = accoutMonth.AddMonths(1);
                                startDate = accoutMonth.ToString("yyyy-MM");
                            }
                        }
                        // In multi-account mode the same dismissal is repeated in every other
                        // selected account database by swapping the catalog name inside the
                        // connection string and resetting the access factory.
                        if (etier.util.system.GlobalParams.Values["是否B帐套"] != null && (bool)etier.util.system.GlobalParams.Values["是否B帐套"])
                        {
                            string current_catalog = etier.util.system.GlobalParams.Values["数据库名称"].ToString();
                            string current_connectionstring = etier.util.system.GlobalParams.dbConnectionString;
                            SelectBAccountForm sbaf = new SelectBAccountForm();
                            if (sbaf.ShowDialog() == DialogResult.OK)
                            {
                                foreach (string catalog in sbaf.DBNames)
                                {
                                    // The current catalog is skipped because it was already
                                    // updated above.
                                    if (catalog == current_catalog) continue;
                                    try
                                    {
                                        etier.util.system.GlobalParams.dbConnectionString = current_connectionstring.Replace(current_catalog, catalog);
                                        etier.db.DBAccessFactory.Reset();
                                        employeeBI.Dismiss(selectLeaveDateForm.IsClear, selectLeaveDateForm.StrDate, selectLeaveDateForm.LeaveType, selectLeaveDateForm.StrDesc);
                                    }
                                    catch (Exception exc)
                                    {
                                        // A failure in one catalog is reported under that
                                        // catalog's name, and the loop goes on to the next one.
                                        System.Windows.Forms.MessageBox.Show(exc.Message,catalog+"更新失败");
                                    }
                                }
                                // The original connection is restored after the loop, so later
                                // queries on this form go to the current account again.
                                etier.util.system.GlobalParams.dbConnectionString = current_connectionstring;
                                etier.db.DBAccessFactory.Reset();
                                System.Windows.Forms.MessageBox.Show("所有帐套更新完成!");
                            }
                        }

                        ResetDataSource();
                    }
                    
                }
                else if (result == DialogResult.Yes)
                {
                    //产生离岗登记表记录
                    if (dgMain.GetValue("status").ToString() != "登记离职")
                    {
                        // For a pending departure not already registered, the employee's
                        // department position is looked up. If that position recruits
                        // automatically ("是"), a replacement request may be created.
                        _deptpositionbi.IDValue=employeeBI.GetDeptPositionIDByEmployeeID(employeeBI.IDValue);
                        if (_deptpositionbi.Retrieve()&&_deptpositionbi.AUTORECRUIT=="是")
                        {
                            // Counts employees already registered as leaving from the same
                            // department and position.
                            int emplyMentCount = employeeBI.GetCountByCondition("deptid='" + _deptpositionbi.DEPTID + "' and positionname='" + _deptpositionbi.POSITIONNAME + "' and status='登记离职'");
                            DataView positionDv = _deptpositionbi.QueryWithMultiDeptByCondition("deptpositionid='" + _deptpositionbi.IDValue + "'");
                            // A recruit entry for one person, starting and valid from the leave
                            // date, is inserted when the position's "需增补人数" value is present and
                            // that value plus the pending-leaver count is zero or more.
                            if (positionDv != null && positionDv.Count > 0 && positionDv[0]["需增补人数"].ToString().Length > 0 && ((int)positionDv[0]["需增补人数"] + emplyMentCount >= 0))
                            {
                                //产生增补
                                hr.business.bi.RecruitListBI _recruitlistbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitListBI();
                                _recruitlistbi.DEPTPOSITIONID = _deptpositionbi.IDValue;
                                _recruitlistbi.RECRUITCOUNT = "1";
                                _recruitlistbi.STARTDATE = selectLeaveDateForm.StrDate;
                                _recruitlistbi.VALIDDATE = selectLeaveDateForm.StrDate;
                                _recruitlistbi.Insert();
                                _recruitlistbi.GetCustomColumnTableBI().FillCustomColumn();
                            }                            
                        }
                    }
                    // The pending departure itself is recorded whatever the recruit check decided.
                    employeeBI.PrepareLeave(employeeBI.IDValue, selectLeaveDateForm.StrDate);
                    ResetDataSource();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool CanAccessFunction(string function)
        {
            // Each function name is checked under the "员工基本信息" process for the logged-in role. A
            // refusal shows a message and returns false, so callers just return.
            if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "员工基本信息", function))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return false;
            }
            return true;
        }
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                // The exit button is matched before the permission check, so closing is always
                // allowed.
                if (e.Button.Tag.ToString().ToLower() == "exit")
                {
                    this.Close();
                    return;
                }
                toolBar1.Focus();
                // Each button's Tag is also the permission function name, so renaming a Tag
                // changes which right it requires.
                if (!CanAccessFunction(e.Button.Tag.ToString())) return;
                switch (e.Button.Tag.ToString())
                {
                    case "新增":
                        EmployeeDetails(true);
                        break;
                    case "详细信息":
                        EmployeeDetails(false);
                        break;
                    case "离职处理":
                        OutEmployee();
                        break;
                    case "统计分析":
                        EmployeeAnalyseForm empAnalyseForm = new EmployeeAnalyseForm();
                        empAnalyseForm.StaticsticsName = "员工信息统计";
                        empAnalyseForm.ShowDialog();
                        break;
                    case "删除":
                        DeleteSelectRecords();
                        break;
                    // Clicking the body of the import/export drop-down runs the insert import,
                    // with that menu item's own permission check.
                    case "导入导出":
                        miImportInsert_Click(null,null);
                        break;
                    case "工龄配置":
                        miLengthConfig_Click(null,null);
                        break;
                    case "自定义属性":
                        SetCustomerColumn();
                        break;
                    // Toggles the grid between read-only and in-place editing. The first press
                    // enables editing and makes the key columns unselectable. The next press saves
                    // the changes the same way ResetDataSource does and restores read-only mode.
                    case "编辑列表":
                        //将列表的编辑属性保存
                        DataView dv = (DataView)dgMain.DataSource;
                        if (dgMain.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.False)
                        {
                            dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
                            dgMain.RootTable.Columns["status"].Selectable = false;
                            dgMain.RootTable.Columns["employeeid"].Selectable = false;
                            dgMain.RootTable.Columns["deptid"].Selectable = false;
                            dgMain.RootTable.Columns["pictureid"].Selectable = false;
                            dgMain.RootTable.Columns["employeeno"].Selectable = false;
                            tbbListEdit.Text = "保存列表";
                        }
                        else if (dv != null)
                        {
                            this.toolBar1.Focus();
                            DataView mret = dv.Table.Copy().DefaultView;
                            if (employeeBI.UpdateRows(mret))
                            {
                                mret = dv.Table.Copy().DefaultView;
                                mret.Table.Columns["employeeid"].ColumnName = "empid";
                                _custBI.UpdateRows(mret);
                                dv.Table.AcceptChanges();
                                dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
                                dgMain.RootTable.Columns["status"].Selectable = true;
                                dgMain.RootTable.Columns["employeeid"].Selectable = true;
                                dgMain.RootTable.Columns["deptid"].Selectable = true;
                                dgMain.RootTable.Columns["pictureid"].Selectable = true;
                                dgMain.RootTable.Columns["employeeno"].Selectable = true;
                                tbbListEdit.Text = "编辑列表";
                                MessageBox.Show("保存成功！");
                            }
                        }
                        break;

                }
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        private void toolBar2_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            toolBar2.Focus();
            if (!CanAccessFunction(e.Button.Tag.ToString())) return;
            try
            {
                // The Tag has already passed CanAccessFunction above, so each case only runs its
                // action.
                switch (e.Button.Tag.ToString())
                {
                    case "批量调动部门":
                        TransWithoutRecord();
                        break;
                    case "锁定入司日期":
                        //调整入司日期
                        FixStartDate();
                        break;
                    case "发送手机短信":
                        SMSSendEmployeeForm sms=new SMSSendEmployeeForm();
                        string condition="";
                        // Builds an OR filter from the selected record rows and skips group and
                        // total rows. Two selections give "employeeid='A' or employeeid='B'" once
                        // the trailing " or " (4 characters) is removed. With no record rows
                        // selected, the SMS form opens without a condition.
                        for (int i = 0; i < dgMain.SelectedItems.Count;i++ )
                        {
                            if (dgMain.SelectedItems[i].RowType == Janus.Windows.GridEX.RowType.Record)
                            {
                                condition += "employeeid='" + dgMain.SelectedItems[i].GetRow().Cells["employeeid"].Value + "' or ";
                            }
                        }
                        if (condition.Length > 0)
                        {
                            condition = condition.Remove(condition.Length - 4, 4);
                            sms.Condition = condition;
                        }
                        sms.ShowDialog();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void SetCustomerColumn()
        {
            try
            {
                CustomerColumnConfigForm col_custconfigform = new CustomerColumnConfigForm();
                col_custconfigform.CustomerColumnBI = _custBI;
                col_custconfigform.ShowDialog();
                // The grid is reloaded only when the configuration form reports a change, since
                // custom columns alter the query's columns.
                if(col_custconfigform.IsUpdated)
                {
                    this.ResetDataSource();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        //删除选中员工
        private void DeleteSelectRecords()
        {
            // Deletes the selected employees in the data store, then removes the same rows from
            // the grid without re-querying.
            try
            {
                if (dgMain.SelectedItems == null || dgMain.SelectedItems.Count <= 0)
                {
                    return;
                }
                ArrayList idList = new ArrayList();
                for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                {
                    // Ids come from the first cell of each selected row, the same column
                    // OutEmployee uses.
                    idList.Add(dgMain.SelectedItems[i].GetRow().Cells[0].Text);
                }
                if (idList.Count > 0 && MessageBox.Show("删除员工将删除选中员工的所有信息，包括档案、薪资、社保、考勤等重要数据，确认删除？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    if (idList.Count == 1)
                    {
                        employeeBI.EMPLOYEEID = idList[0].ToString();
                        if (employeeBI.Delete())
                        {
                            MessageBox.Show("删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Grid deletion is enabled only around this call, so users cannot
                            // delete rows from the grid directly.
                            dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
                            dgMain.Delete();
                            dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.False;
                        }
                    }
                    else
                    {
                        // Multi-row deletion shows a topmost progress form; DoEvents lets it paint
                        // before the blocking DeleteByIDs call.
                        ShowStateForm stateForm = new ShowStateForm();
                        stateForm.ShowMessage = "数据正在删除中，请稍候...";
                        stateForm.Show();
                        stateForm.TopMost = true;
                        Application.DoEvents();
                        string[] ids = (string[])idList.ToArray(typeof(string));
                        if (employeeBI.DeleteByIDs(ids))
                        {
                            dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
                            dgMain.Delete();
                            dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.False;
                            MessageBox.Show("删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        Application.DoEvents();
                        stateForm.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miExportRecords_Click(object sender, EventArgs e)
        {
            if(!CanAccessFunction("导出")) return;
            ExportRecords();
        }

       

        private void miExportSelected_Click(object sender, EventArgs e)
        {
            if (!CanAccessFunction("导出")) return;
            // Exports only the selected grid rows.
            dgMain.ExportSelectedToExcel();
        }

        //报表
        private void eTierXPMenu3_Click(object sender, System.EventArgs e)
        {
            if (!CanAccessFunction("打印")) return;
			ReportPrint();
        }

		/// <summary>
		/// Prints resumes for the selected rows. It re-queries those employees with an OR condition
		/// on employeeid, loads education and work-experience rows, and hands all three views to
		/// the report form.
		/// </summary>
		private void ReportPrint()
		{
			try
			{	
				//用于打印的数据源(选中的行)
				if (dgMain.SelectedItems == null || dgMain.SelectedItems.Count==0)
				{
					return;
				}
				DataView dv=(DataView)dgMain.DataSource;
                string condition = "";
                string oper = "";
				for(int i=0; i<dgMain.SelectedItems.Count;i++)
				{
					condition +=oper+"employeeid='"+dgMain.SelectedItems[i].GetRow().Cells["employeeid"].Value+"'";
					oper=" OR ";
				}
                dv = employeeBI.GetSelectPrintEmployee(condition, true);

				DataView eduDv = eduBI.QueryByCondition(null);
				// An empty education result gets one blank row added before it is passed to the
				// report.
				if (eduDv.Count == 0)
				{
					eduDv.AddNew();
				}
				DataView workDv=workBI.QueryByCondition(null);            
				RptForm rf=new RptForm();
				rf.DV= dv;
				rf.GetSubDataView = eduDv;
				rf.GetWorkDataView = workDv;
				rf.ShowDialog();
			}
			catch(Exception ex) 
			{
                MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Prints resumes for all employees matching both trees. Rows with status '离职' are
		/// excluded, and rows with no status are kept.
		/// </summary>
		private void AllReptPrint()
		{
			try
			{				
				string tmpCondition=this.treeDept.QueryString;				
				if (this.treeQuery.QueryString.Length != 0)
                {
                    tmpCondition = tmpCondition + " and " + this.treeQuery.QueryString;
                }
                tmpCondition += " and (status <> '离职' or status is null)";
                DataView dv = employeeBI.GetSelectPrintEmployee(tmpCondition, true);

				// Turning off Chinese column names here changes the shared education and work
				// business objects, so later queries through them also return raw column names.
				eduBI.IsShowChineseColumnName = false;
				DataView eduDv = eduBI.QueryByCondition(null);
				workBI.IsShowChineseColumnName = false;
				DataView workDv=workBI.QueryByCondition(null);            
                
				RptForm rf=new RptForm();
				rf.DV=dv;
				rf.GetWorkDataView = workDv;
				rf.GetSubDataView = eduDv;
				rf.ShowDialog();
			}
			catch(Exception ex) 
			{
                MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

        private void miPrintAll_Click(object sender, System.EventArgs e)
        {
            if (!CanAccessFunction("打印")) return;
            AllReptPrint();
        }
        //名册
        private void mibeadroll_Click(object sender, EventArgs e)
        {
        }
        
        //格式一
        private void miPrintGrid_Click(object sender, EventArgs e)
        {
            if (!CanAccessFunction("打印")) return;
            try
            {
                EmpBeadrollForm empForm = new EmpBeadrollForm();
                // The roster filter is built from the two trees only. The EmployeeState filter and
                // the grid's current rows are not used.
                string tmpCondition = this.treeDept.QueryString;				
                if (this.treeQuery.QueryString.Length != 0)
                {
                    tmpCondition = tmpCondition + " and " + this.treeQuery.QueryString;
                }
                DataView dv = employeeBI.GetDeptEmployeeBeadroll(tmpCondition);
                
				empForm.Rptdv=dv;
				empForm.ShowDialog();
				return;
			}
			catch(Exception ex) 
			{
                MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
        }
		//打印栅格
		private void PrintDG()
		{
            // This permission check runs in addition to the one in miGrid_Click, so printing
            // through that menu checks "打印" twice.
            if (!CanAccessFunction("打印")) return;
			try
			{
				if(dgMain != null && dgMain.DataSource!=null)
				{
                    // The report header is the current company name followed by "员工报表".
                    dgMain.ReportHeader = humanresource.business.ABusinessParams.BusinessParams.CurrentCompany+"员工报表";
					dgMain.Print();
				}
			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
        //格式二
        private void menuItem1_Click(object sender, EventArgs e)
        {
            if (!CanAccessFunction("打印")) return;
			try
			{
				EmpBeadrollForm empForm = new EmpBeadrollForm();
				string tmpCondition = this.treeDept.QueryString;				
				if (this.treeQuery.QueryString.Length != 0)
				{
					tmpCondition = tmpCondition + " and " + this.treeQuery.QueryString;
				}
                DataView dv = employeeBI.GetDeptEmployeeBeadroll(tmpCondition);
                
				// Format two uses the same filter and data as format one and differs only in the
				// report type passed to the form.
				empForm.RptType="2";
				empForm.Rptdv=dv;
				empForm.ShowDialog();
			}
			catch(Exception ex) 
			{
                MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		//格式三
		private void menuItem2_Click(object sender, EventArgs e)
		{
            if (!CanAccessFunction("打印")) return;
			try
			{
					EmpBeadrollForm empForm = new EmpBeadrollForm();
					string tmpCondition = this.treeDept.QueryString;				
					if (this.treeQuery.QueryString.Length != 0)
					{
						tmpCondition = tmpCondition + " and " + this.treeQuery.QueryString;
					}

                    DataView dv = employeeBI.GetDeptEmployeeBeadroll(tmpCondition);
				
					// Format three passes report type "3" on the same roster data.
					empForm.RptType="3";
					empForm.Rptdv=dv;
					empForm.ShowDialog();			
			}
			catch(Exception ex) 
			{
                MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		
		}





        private void miGrid_Click(object sender, System.EventArgs e)
        {
            if (!CanAccessFunction("打印")) return;
            try
            {
                PrintDG();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void miImportEdit_Click(object sender, EventArgs e)
        {
            // The menu item's text is its permission function name.
            if (!CanAccessFunction(this.miImportEdit.Text)) return;
            try
            {
                ImportEditRecords();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void miLengthConfig_Click(object sender, EventArgs e)
        {
            if (!CanAccessFunction("工龄配置")) return;
            try
            {
                ServiceLengthConfig();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void miAccount_Click(object sender, EventArgs e)
        {
            if (!CanAccessFunction("工龄配置")) return;
            try
            {
                // Runs the service-length calculation immediately, outside the monthly schedule.
                // The grid reloads only on success, and the stored due date is left unchanged.
                if(employeeBI.ServiceLengthAccount())
                {
                    ResetDataSource();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Moves every selected row's employee to one chosen department, one Update per row, then
        /// reloads the grid.
        /// </summary>
        private void TransWithoutRecord()
        {
            if (dgMain.Row < 0)
            {
                MessageBox.Show("请选中一行", "员工信息编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SelectDepartmentForm selDeptForm = new SelectDepartmentForm();
            if (treeDept.SelectedID != null)
            {
                // The department dialog starts at the department currently selected in the tree,
                // when there is one.
                selDeptForm.DeptID = treeDept.SelectedID;
            }
            if (selDeptForm.ShowDialog() == DialogResult.OK)
            {
                string deptid = selDeptForm.DeptID;
                string deptName = selDeptForm.DeptName;
                if (deptid != null && deptid.Length > 0)
                {
                    DataView dv = (DataView)dgMain.DataSource;
                    humanresource.business.bi.EmployeeBI empbi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
                    // This subscribes the error handler each time the method runs, on the object
                    // returned by the factory.
                    empbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(employeeBI_FireBusinessError);
                    for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                    {                        
                        // The id is read from the first cell's value, and only EMPLOYEEID and
                        // DEPTID are set before Update.
                        empbi.EMPLOYEEID = dgMain.SelectedItems[i].GetRow().Cells[0].Value.ToString();
                        empbi.DEPTID = deptid;
                        empbi.Update();
                    }
                    ResetDataSource();
                }
            }
        }

        private void miExportPosition_Click(object sender, EventArgs e)
        {
            if(!CanAccessFunction(this.miExportPosition.Text)) return;
            // _strcondition is set only by ResetDataSource, so position export needs a query to
            // have run first.
            if (this._strcondition == null || this._strcondition.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("请选中部门！", "提示");
                return;
            }
            DataView dv=employeeBI.QueryEmployeePosition(_strcondition);
            HumanResource.common.QueryResultForm qrf=new HumanResource.common.QueryResultForm();
            qrf.DataSource=dv;
            qrf.ShowDialog();
        }

        private void miImportInsert_Click(object sender, EventArgs e)
        {
            // Import insert is also reached from the toolbar drop-down body; both paths check the
            // menu text as the permission name.
            if(!CanAccessFunction(this.miImportInsert.Text)) return;
            try
            {
                ImportInsertRecords();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }        
        }

        private void dgMain_DoubleClick(object sender, EventArgs e)
        {
            // A double click opens details for the current row under the same permission as the
            // toolbar button.
            if (!CanAccessFunction("详细信息")) return;
            EmployeeDetails(false);
        }

        private void dgMain_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            // In card view, record captions show employee number and name; group and table footers
            // are captioned "合计".
            if (e.Row.RowType == Janus.Windows.GridEX.RowType.Record)
            {
                e.Row.CardCaptionText = "工号： " + e.Row.Cells["employeeno"].Text + " 姓名：" + e.Row.Cells["employeename"].Text;
            }
            else if (e.Row.RowType == Janus.Windows.GridEX.RowType.GroupFooter || e.Row.RowType == Janus.Windows.GridEX.RowType.TableFooter)
            {
                e.Row.CardCaptionText = "合计";
            }
        }

        /// <summary>
        /// Prints employee cards for the selected rows, querying them with an OR condition on
        /// employeeid and passing false as the second argument, unlike the resume printing.
        /// </summary>
        private void miPrintEmpCardSelect_Click(object sender, EventArgs e)
        {
            if (!CanAccessFunction("打印")) return;
            if (dgMain.SelectedItems == null || dgMain.SelectedItems.Count == 0)
            {
                return;
            }
            DataView dv = (DataView)dgMain.DataSource;
            string condition = "";
            string oper = "";
            for (int i = 0; i < dgMain.SelectedItems.Count; i++)
            {
                condition += oper + "employeeid='" + dgMain.SelectedItems[i].GetRow().Cells["employeeid"].Value + "'";
                oper = " OR ";
            }
            dv = employeeBI.GetSelectPrintEmployee(condition, false);

            HumanResource.report.ReportForm rf = new HumanResource.report.ReportForm();
            rf.DV = dv;
            // The card layout comes from the report file path given here; ReportForm resolves it.
            rf.ReportPath = "\\crEmpCard.rpt";
            rf.ShowDialog();
        }

        private void miPrintEmpCardAll_Click(object sender, EventArgs e)
        {
            if (!CanAccessFunction("打印")) return;
            // Prints cards for all employees matching both trees, excluding status '离职' and
            // keeping rows with no status, the same filter as AllReptPrint.
            string tmpCondition = this.treeDept.QueryString;
            if (this.treeQuery.QueryString.Length != 0)
            {
                tmpCondition = tmpCondition + " and " + this.treeQuery.QueryString;
            }
            tmpCondition += " and (status <> '离职' or status is null)";
            DataView dv = employeeBI.GetSelectPrintEmployee(tmpCondition, false);

            HumanResource.report.ReportForm rf = new HumanResource.report.ReportForm();
            rf.DV = dv;
            rf.ReportPath = "\\crEmpCard.rpt";
            rf.ShowDialog();
        }


        //监听选中行改变事件,并且实现将图片显示在界面上
        private void dgMain_CurrentCellChanged(object sender, EventArgs e)
        {
            // On a record row the photo window is given that row's picture id, or null when the
            // cell is empty. On any other row the window is made fully transparent.
            if (dgMain.Row >= 0 && dgMain.GetRow().RowType ==Janus.Windows.GridEX.RowType.Record)
            {
                //获取图片id，查找图片并显示
                object pictureId = dgMain.GetValue("pictureid");
                if (pictureId != null)
                {
                    _pictureform.PictureID = pictureId.ToString();
                }
                else
                {
                    _pictureform.PictureID = null;
                }
            }
            else
            {
                _pictureform.Opacity = 0;
            }
        }

        private void chbPicture_CheckedChanged(object sender, EventArgs e)
        {
            // Shows or hides the photo window, starting transparent, and stores the choice per
            // user as "是"/"否"; Load reads it back.
            _pictureform.Visible = chbPicture.Checked;
            _pictureform.Opacity = 0;
            _userparambi.UpdateValue(etier.util.system.AppGlobalParams.loginBI.Userid, "是否显示照片", (chbPicture.Checked) ? "是" : "否");
        }

        /// <summary>
        /// Copies chosen employees from the "humanresource" database into the current account
        /// database. The connection is pointed at "humanresource" only while the selection dialog
        /// runs, and it is pointed back on both the selected and cancelled paths.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            etier.util.system.GlobalParams.dbConnectionString = etier.util.system.GlobalParams.dbConnectionString.Replace(etier.util.system.GlobalParams.Values["数据库名称"].ToString(), "humanresource");
            etier.db.DBAccessFactory.Reset();
            SelectEmployeeForm sef = new SelectEmployeeForm();
            // The selector offers only employees that are not already in the current database's
            // v_employee view.
            sef.Condition = "employeeid not in (select EMPLOYEEID from " + etier.util.system.GlobalParams.Values["数据库名称"].ToString()+".dbo.v_employee)";
            sef.ShowDialog();
            if (sef.SelectIDs != null && sef.SelectIDs.Length > 0)
            {                
                // Two selected ids give "employeeid in('a','b')". The same list with employeeid
                // renamed to empid filters the custom-column copy.
                string condition = "employeeid in('" + sef.SelectIDs[0] + "'";
                for (int i = 1; i < sef.SelectIDs.Length;i++ )
                {
                    condition += ",'" + sef.SelectIDs[i] + "'";
                }
                condition += ")";
                etier.util.system.GlobalParams.dbConnectionString = etier.util.system.GlobalParams.dbConnectionString.Replace("humanresource", etier.util.system.GlobalParams.Values["数据库名称"].ToString());
                etier.db.DBAccessFactory.Reset();
                try
                {
                    // Departments and parent-department links are copied first, skipping existing
                    // ids, so the copied employees can refer to them.
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery("insert into u_department select * from humanresource.dbo.u_department where deptid not in (select deptid from u_department)");
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery("insert into u_parentdepts select * from humanresource.dbo.u_parentdepts where deptid not in (select deptid from u_parentdepts)");
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery("insert into t_employee select * from humanresource.dbo.t_employee where " + condition);
                    // Any employee whose department still does not exist in this database has its
                    // deptid cleared.
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery("update t_employee set deptid=null where deptid not in (select deptid from u_department)");
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery("insert into t_customercolumn select * from humanresource.dbo.t_customercolumn where " + condition.Replace("employeeid", "empid"));
                    System.Windows.Forms.MessageBox.Show("选择成功");
                }                
                catch (Exception exc)
                {
                    System.Windows.Forms.MessageBox.Show(exc.Message, "提示");
                }

                // Both the department tree and the grid are reloaded, since departments may have
                // been added.
                this.treeDept.ResetDataSource();
                ResetDataSource();
                return;
            }
            etier.util.system.GlobalParams.dbConnectionString = etier.util.system.GlobalParams.dbConnectionString.Replace("humanresource", etier.util.system.GlobalParams.Values["数据库名称"].ToString());
            etier.db.DBAccessFactory.Reset();
        }

        private void miConfigLunarBirthday_Click(object sender, EventArgs e)
        {
            ConfigLunarBirthdayForm clf=new ConfigLunarBirthdayForm();
            // The grid reloads only when the lunar-birthday dialog ends with OK.
            if (clf.ShowDialog() == DialogResult.OK)
                ResetDataSource();
        }

        private void miRecalculate_Click(object sender, EventArgs e)
        {
            if(!CanAccessFunction(this.miRecalculate.Text)) return;
            // Recalculates custom attributes for every row in the bound view, not just the
            // selection. Rows "a" and "b" give "empid in ('a','b')" once the trailing comma is
            // replaced by ")".
            DataView dv=(DataView)dgMain.DataSource;
            if (dv != null && dv.Count > 0)
            {
                string condition="empid in (";
                foreach (DataRowView rv in dv)
                {
                    condition += "'" + rv["employeeid"] + "',";
                }
                condition = condition.Remove(condition.Length - 1, 1) + ")";
                if (_custBI.RecalculateByCondition(condition))
                {
                    MessageBox.Show("自定义属性重新计算成功！");
                    ResetDataSource();
                }
            }
        }
            


        /// <summary>
        /// Copies the selected employees from the current database into each other chosen account
        /// database. It only proceeds when the current database is named "humanresourcebak".
        /// </summary>
        private void btnAddToBAccount_Click(object sender, EventArgs e)
        {
            string current_catalog = etier.util.system.GlobalParams.Values["数据库名称"].ToString();
            if (current_catalog != "humanresourcebak")
            {
                MessageBox.Show("当前的数据库名称必须是humanresourcebak！", "加入失败");
                return;
            }
            // Only the first selected item is checked for being a record row before every selected
            // row's employeeid goes into the IN list.
            if (dgMain.SelectedItems.Count > 0 && dgMain.SelectedItems[0].RowType == Janus.Windows.GridEX.RowType.Record)
            {
                string condition="";
                for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                {
                    condition += "'" + dgMain.SelectedItems[i].GetRow().Cells["employeeid"].Value + "',"; 
                }
                if (condition.Length > 0)
                {
                    condition = "employeeid in(" + condition.Substring(0, condition.Length - 1) + ")";
                    SelectBAccountForm sbaf = new SelectBAccountForm();
                    if (sbaf.ShowDialog() == DialogResult.OK)
                    {
                        foreach (string catalog in sbaf.DBNames)
                        {
                            if (catalog == current_catalog) continue;
                            try
                            {
                                // All copies run on the current connection and reach the other
                                // databases by catalog-qualified table names, so the connection
                                // string is never changed here.
                                etier.db.IDBAccess dbaccess = etier.db.DBAccessFactory.GetDBAccess();
                                dbaccess.ExecNonQuery("insert into " + catalog + ".dbo.u_department select * from " + current_catalog + ".dbo.u_department where deptid not in (select deptid from " + catalog + ".dbo.u_department)");
                                dbaccess.ExecNonQuery("insert into " + catalog + ".dbo.u_parentdepts select * from " + current_catalog + ".dbo.u_parentdepts where deptid not in (select deptid from " + catalog + ".dbo.u_parentdepts)");
                                // Employees already present in the target are skipped, so
                                // repeating the action does not duplicate rows. Afterwards,
                                // department ids the target does not know are cleared.
                                dbaccess.ExecNonQuery("insert into " + catalog + ".dbo.t_employee select * from " + current_catalog + ".dbo.t_employee where employeeid not in (select employeeid from " + catalog + ".dbo.t_employee) and "+condition);
                                dbaccess.ExecNonQuery("update " + catalog + ".dbo.t_employee set deptid=null where deptid not in (select deptid from " + catalog + ".dbo.u_department)");
                                dbaccess.ExecNonQuery("insert into " + catalog + ".dbo.t_customercolumn select * from " + current_catalog + ".dbo.t_customercolumn where empid not in (select empid from "  + catalog + ".dbo.t_customercolumn) and "+condition.Replace("employeeid","empid"));
                            }
                            catch (Exception exc)
                            {
                                // A failing catalog is reported by name and the remaining catalogs
                                // are still processed.
                                System.Windows.Forms.MessageBox.Show(exc.Message, catalog + "更新失败");
                            }
                        }
                        System.Windows.Forms.MessageBox.Show("所有帐套更新完成!");
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the selected employees' current data and custom columns into each other chosen
        /// account database as updates, switching the connection string per catalog.
        /// </summary>
        private void btnUpdateToBAccount_Click(object sender, EventArgs e)
        {
            string current_catalog = etier.util.system.GlobalParams.Values["数据库名称"].ToString();
            string current_connectionstring=etier.util.system.GlobalParams.dbConnectionString;
            if (dgMain.SelectedItems.Count > 0 && dgMain.SelectedItems[0].RowType == Janus.Windows.GridEX.RowType.Record)
            {
                string condition = "";
                for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                {
                    condition += "'" + dgMain.SelectedItems[i].GetRow().Cells["employeeid"].Value + "',";
                }
                if (condition.Length > 0)
                {
                    condition = "employeeid in(" + condition.Substring(0, condition.Length - 1) + ")";
                    DataView dv = employeeBI.QueryByCondition(condition);
                    if (dv == null || dv.Count == 0) return;
                    foreach (DataRowView rv in dv)
                    {
                        // Assigning a column its own value and ending the edit marks every row as
                        // Modified, so UpdateRows treats each row as a change to write.
                        rv[0] = rv[0];
                        rv.EndEdit();
                    }
                    DataView dvcol = dv.Table.Copy().DefaultView;
                    // The custom-column copy uses empid as its key name, like the list-edit save.
                    dvcol.Table.Columns["employeeid"].ColumnName = "empid";
                    SelectBAccountForm sbaf = new SelectBAccountForm();
                    if (sbaf.ShowDialog() == DialogResult.OK)
                    {
                        foreach (string catalog in sbaf.DBNames)
                        {
                            if (catalog == current_catalog) continue;
                            try
                            {                                
                                // Each target catalog is reached by replacing the current catalog
                                // name in the original connection string, never in the already
                                // modified one.
                                etier.util.system.GlobalParams.dbConnectionString= current_connectionstring.Replace(current_catalog,catalog);
                                etier.db.DBAccessFactory.Reset();
                                employeeBI.UpdateRows(dv);
                                _custBI.UpdateRows(dvcol);
                            }
                            catch (Exception exc)
                            {
                                System.Windows.Forms.MessageBox.Show(exc.Message, catalog + "更新失败");
                            }
                        }
                        // The original connection is restored once all catalogs have been tried.
                        etier.util.system.GlobalParams.dbConnectionString = current_connectionstring;
                        etier.db.DBAccessFactory.Reset();
                        System.Windows.Forms.MessageBox.Show("所有帐套更新完成!");
                    }
                }
            }
        }

		private void FixStartDate()
        {
            // The dialog opens at the stored "人事锁定日期" when one exists, and OK saves the chosen
            // date back to that parameter.
            string strDate = systemBI.QueryValueByName("人事锁定日期");
            SimpleSelectDateForm form1 = new SimpleSelectDateForm();
            form1.Text = "选择需要锁定的人事入司日期";
            if (strDate != null && strDate.Length > 0)
            {
                form1.SelectedDate = strDate;
            }           
            if (form1.ShowDialog() == DialogResult.OK)
            {
                systemBI.UpdateValue("人事锁定日期", form1.SelectedDate);
			}
		}
               
        private void txtEmployeeno_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter either moves to the next field (when the box is empty) or runs an exact
            // employee-number lookup. The lookup is limited to the user's permitted departments
            // and ignores the tree filters.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                if(txtEmployeeno.Text.Length==0)
                {
                    SendKeys.Send("{TAB}");
                    return;
                }
                string strCondition = _privilegebi.GetDeptConditionByUserID(etier.util.system.AppGlobalParams.loginBI.Userid);
                                
                DataView dv = null; 
                // Single quotes in the input are doubled before the value is placed inside the
                // quoted literal.
                dv = employeeBI.QueryWithMultiDept("employeeno='" + txtEmployeeno.Text.Replace("'", "''") + "' and " + strCondition); 
                // With no match, the grid keeps its current contents, so the user gets no explicit
                // feedback.
                if (dv != null && dv.Count > 0)
                {
                    dgMain.DataSource = dv;
                    dgMain.RetrieveStructure();
                }
            }
        }

        private void txtEmployeename_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same as the number lookup, but matching the exact employee name within the user's
            // permitted departments.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                if(txtEmployeename.Text.Length==0)
                {
                    SendKeys.Send("{TAB}");
                    return;
                }
                string strCondition = _privilegebi.GetDeptConditionByUserID(etier.util.system.AppGlobalParams.loginBI.Userid);                
                
                DataView dv = null;
                dv = employeeBI.QueryWithMultiDept("employeename='" + txtEmployeename.Text.Replace("'", "''") + "' and " + strCondition);
                // The grid is replaced only when at least one employee matches; the grid styling
                // is not reapplied here.
                if (dv != null && dv.Count > 0)
                {
                    dgMain.DataSource = dv;
                    dgMain.RetrieveStructure();
                }
            }
        }

        private void miConfigCustomModule_Click(object sender, System.EventArgs e)
        {
            SetEmployeeCustomerModuleForm form = new SetEmployeeCustomerModuleForm();
            form.ShowDialog();
        }

        //行政版员工自定义模块管理
        private void mi_Click(object sender, EventArgs e)
        {
            // The sender is one of the menu items built in Load. Its tag (the type's attr1) names
            // the table to edit, and its text names the module.
            etier.windows.ui.janus.JanusDataGrid.TaggedMenuItem mi = (etier.windows.ui.janus.JanusDataGrid.TaggedMenuItem)sender;
            EmployeeCustomTableMainUI form = new EmployeeCustomTableMainUI();
            form.TableName = mi.Tag.ToString();
            form.ModuleName = mi.Text;
            form.ShowDialog();
        
        }
    
    }
}
