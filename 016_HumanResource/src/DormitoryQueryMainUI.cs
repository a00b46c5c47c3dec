/*
 * Provides an employee lodging query screen. The department tree and the saved-condition tree each
 * supply a WHERE fragment; ResetDataSource joins them with " and ", passes the result to the
 * lodging business object and binds the returned rows to the grid. Showing the form rebinds the
 * department tree and reloads the grid. Later tree checks reload again only once bInitialized has
 * been set. Toolbar buttons are dispatched by their Tag text, and each action except exit first
 * passes a role privilege check. A static property hands out one shared instance and recreates it
 * once that instance is disposed.
 */
using System;
using System.Windows.Forms;
using System.Data;

using etier.util;
using etier.util.system;
using etier.db;
using etier.privilege;
using etier.business;
using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;
using Janus.Windows.GridEX;
using System.ComponentModel;


    namespace HumanResource
    {
        public class DormitoryQueryMainUI : System.Windows.Forms.Form
        {
            HumanResource.common.PrivilegeDeptTreeView treeDept;
            HumanResource.common.QueryTreeView treeQuery;
            System.Windows.Forms.Button btnQuery;
            /// <summary>
            /// 必需的设计器变量。
            /// </summary>
            private System.ComponentModel.IContainer components;

            private System.Windows.Forms.Panel panelLeft;
            private System.Windows.Forms.Panel panelLeftBottom;
            private System.Windows.Forms.Splitter splitterLeft;
            private etier.windows.ui.eTierSplitter splitterTopBottom;
            private System.Windows.Forms.Panel panelRight;
            private System.Windows.Forms.ImageList imageList1;
            private System.Windows.Forms.ToolBar toolBar1;
            private System.Windows.Forms.ToolBarButton toolBarButton1;
            private System.Windows.Forms.ToolBarButton tbtnRefresh;
            private System.Windows.Forms.ToolBarButton tbtnCancel;
            private System.Windows.Forms.ToolBarButton toolBarButton3;
            private System.Windows.Forms.ToolBarButton tbtnExit;
            private System.Windows.Forms.ToolBarButton tbEmpInfo;
            private System.Windows.Forms.ToolBarButton toolBarButton4;
            private System.Windows.Forms.ToolBarButton tbPrintdg;
            private System.Windows.Forms.ToolBarButton toolBarButton5;
            private System.Windows.Forms.ToolBarButton toolBarButton2;
            private System.Windows.Forms.ToolBarButton tbtnStat;
            private etier.windows.ui.janus.JanusDataGrid dgMain;
            public ToolBarButton tbDimission;
            private ToolBarButton toolBarButton6;

            /// <summary>
            /// Kept false while the VisibleChanged handler rebinds treeDept, so that AfterCheck
            /// events raised during that rebind do not each start a query; it becomes true only
            /// after the first full load.
            /// </summary>
            private bool bInitialized = false;
            /// <summary>
            /// Both business objects come from the factory at field initialisation; the constructor
            /// subscribes to their error events, which show the message in a box.
            /// </summary>
            private LodgingBI lodgingBI = BusinessFactory.LodgingBI;
            private BedBI bedBI = BusinessFactory.BedBI;
            /// <summary>
            /// Backing field for the Dormitoryquery property; it is null until that property is
            /// first read.
            /// </summary>
            private static DormitoryQueryMainUI dormitoryquery;
            public DormitoryQueryMainUI()
            {
                //
                // Windows 窗体设计器支持所必需的
                //
                InitializeComponent();
                // These subscriptions must come after InitializeComponent, because treeDept is
                // only created there.
                treeDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(treeDept_FireCheckAll);
                lodgingBI.FireBusinessError += new BusinessErrorEventHandler(lodgingBI_FireBusinessError);
                bedBI.FireBusinessError += new BusinessErrorEventHandler(bedBI_FireBusinessError);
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



            #region Windows 窗体设计器生成的代码
            /// <summary>
            /// 设计器支持所需的方法 - 不要使用代码编辑器修改
            /// 此方法的内容。
            /// </summary>
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DormitoryQueryMainUI));
                this.panelLeft = new System.Windows.Forms.Panel();
                this.treeQuery = new HumanResource.common.QueryTreeView(this.components);
                this.splitterLeft = new System.Windows.Forms.Splitter();
                this.treeDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
                this.panelLeftBottom = new System.Windows.Forms.Panel();
                this.btnQuery = new System.Windows.Forms.Button();
                this.splitterTopBottom = new etier.windows.ui.eTierSplitter(this.components);
                this.panelRight = new System.Windows.Forms.Panel();
                this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
                this.imageList1 = new System.Windows.Forms.ImageList(this.components);
                this.toolBar1 = new System.Windows.Forms.ToolBar();
                this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
                this.tbtnCancel = new System.Windows.Forms.ToolBarButton();
                this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
                this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
                this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
                this.tbtnStat = new System.Windows.Forms.ToolBarButton();
                this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
                this.tbPrintdg = new System.Windows.Forms.ToolBarButton();
                this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
                this.tbtnExit = new System.Windows.Forms.ToolBarButton();
                this.tbDimission = new System.Windows.Forms.ToolBarButton();
                this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
                this.panelLeft.SuspendLayout();
                this.panelLeftBottom.SuspendLayout();
                this.panelRight.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
                this.SuspendLayout();
                // 
                // panelLeft
                // 
                this.panelLeft.Controls.Add(this.treeQuery);
                this.panelLeft.Controls.Add(this.splitterLeft);
                this.panelLeft.Controls.Add(this.treeDept);
                this.panelLeft.Controls.Add(this.panelLeftBottom);
                this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
                this.panelLeft.ImeMode = System.Windows.Forms.ImeMode.On;
                this.panelLeft.Location = new System.Drawing.Point(0, 28);
                this.panelLeft.Name = "panelLeft";
                this.panelLeft.Size = new System.Drawing.Size(184, 545);
                this.panelLeft.TabIndex = 1;
                // 
                // treeQuery
                // 
                this.treeQuery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.treeQuery.CheckBoxes = true;
                this.treeQuery.DataSource = null;
                this.treeQuery.Dock = System.Windows.Forms.DockStyle.Fill;
                this.treeQuery.Location = new System.Drawing.Point(0, 218);
                this.treeQuery.Name = "treeQuery";
                this.treeQuery.QueryName = null;
                this.treeQuery.ReferenceColumns = null;
                this.treeQuery.SelectedImageIndex = 1;
                this.treeQuery.Size = new System.Drawing.Size(184, 271);
                this.treeQuery.TabIndex = 3;
                // 
                // splitterLeft
                // 
                this.splitterLeft.BackColor = System.Drawing.SystemColors.Control;
                this.splitterLeft.Cursor = System.Windows.Forms.Cursors.HSplit;
                this.splitterLeft.Dock = System.Windows.Forms.DockStyle.Top;
                this.splitterLeft.Location = new System.Drawing.Point(0, 208);
                this.splitterLeft.Name = "splitterLeft";
                this.splitterLeft.Size = new System.Drawing.Size(184, 10);
                this.splitterLeft.TabIndex = 2;
                this.splitterLeft.TabStop = false;
                // 
                // treeDept
                // 
                this.treeDept.AccessFieldName = null;
                this.treeDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.treeDept.CheckBoxes = true;
                this.treeDept.DataSource = null;
                this.treeDept.Dock = System.Windows.Forms.DockStyle.Top;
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
                this.treeDept.Size = new System.Drawing.Size(184, 208);
                this.treeDept.TabIndex = 0;
                this.treeDept.TextFieldName = "deptname";
                this.treeDept.UncheckedAccessType = "只显示";
                this.treeDept.UserID = null;
                this.treeDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeDept_AfterCheck);
                // 
                // panelLeftBottom
                // 
                this.panelLeftBottom.BackColor = System.Drawing.SystemColors.Control;
                this.panelLeftBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.panelLeftBottom.Controls.Add(this.btnQuery);
                this.panelLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.panelLeftBottom.Location = new System.Drawing.Point(0, 489);
                this.panelLeftBottom.Name = "panelLeftBottom";
                this.panelLeftBottom.Size = new System.Drawing.Size(184, 56);
                this.panelLeftBottom.TabIndex = 4;
                // 
                // btnQuery
                // 
                this.btnQuery.BackColor = System.Drawing.SystemColors.Control;
                this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                this.btnQuery.Location = new System.Drawing.Point(32, 16);
                this.btnQuery.Name = "btnQuery";
                this.btnQuery.Size = new System.Drawing.Size(104, 23);
                this.btnQuery.TabIndex = 7;
                this.btnQuery.Text = "按条件查询--〉";
                this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
                // 
                // splitterTopBottom
                // 
                this.splitterTopBottom.BackColor = System.Drawing.SystemColors.Control;
                this.splitterTopBottom.BindingControl = this.panelLeft;
                this.splitterTopBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitterTopBottom.IsControlOnLeft = true;
                this.splitterTopBottom.IsControlOnTop = true;
                this.splitterTopBottom.IsControlVisible = true;
                this.splitterTopBottom.Location = new System.Drawing.Point(184, 28);
                this.splitterTopBottom.Name = "splitterTopBottom";
                this.splitterTopBottom.Size = new System.Drawing.Size(12, 545);
                this.splitterTopBottom.TabIndex = 2;
                this.splitterTopBottom.TabStop = false;
                // 
                // panelRight
                // 
                this.panelRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.panelRight.Controls.Add(this.dgMain);
                this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
                this.panelRight.Location = new System.Drawing.Point(196, 28);
                this.panelRight.Name = "panelRight";
                this.panelRight.Size = new System.Drawing.Size(596, 545);
                this.panelRight.TabIndex = 4;
                // 
                // dgMain
                // 
                this.dgMain.AcceptsEscape = false;
                this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
                this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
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
                this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
                this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
                this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
                this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
                this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
                this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Separate;
                this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
                this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
                this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
                this.dgMain.IsShowOrder = false;
                this.dgMain.Location = new System.Drawing.Point(0, 0);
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
                this.dgMain.Size = new System.Drawing.Size(594, 543);
                this.dgMain.TabIndex = 7;
                this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
                this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
                this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
                // 
                // imageList1
                // 
                this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
                this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
                this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
                // 
                // toolBar1
                // 
                this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
                this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton1,
            this.tbtnCancel,
            this.toolBarButton3,
            this.tbEmpInfo,
            this.toolBarButton6,
            this.tbDimission,
            this.toolBarButton2,
            this.tbtnStat,
            this.toolBarButton4,
            this.tbPrintdg,
            this.toolBarButton5,
            this.tbtnExit});
                this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
                this.toolBar1.DropDownArrows = true;
                this.toolBar1.ImageList = this.imageList1;
                this.toolBar1.Location = new System.Drawing.Point(0, 0);
                this.toolBar1.Name = "toolBar1";
                this.toolBar1.ShowToolTips = true;
                this.toolBar1.Size = new System.Drawing.Size(792, 28);
                this.toolBar1.TabIndex = 8;
                this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
                this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
                // 
                // toolBarButton1
                // 
                this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
                // 
                // tbtnCancel
                // 
                this.tbtnCancel.ImageIndex = 2;
                this.tbtnCancel.Tag = "搬出";
                this.tbtnCancel.Text = "搬出";
                // 
                // toolBarButton3
                // 
                this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
                // 
                // tbEmpInfo
                // 
                this.tbEmpInfo.ImageIndex = 5;
                this.tbEmpInfo.Tag = "员工信息";
                this.tbEmpInfo.Text = "员工信息";
                // 
                // toolBarButton2
                // 
                this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
                // 
                // tbtnStat
                // 
                this.tbtnStat.ImageIndex = 7;
                this.tbtnStat.Tag = "住宿统计";
                this.tbtnStat.Text = "住宿统计";
                // 
                // toolBarButton4
                // 
                this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
                // 
                // tbPrintdg
                // 
                this.tbPrintdg.ImageIndex = 6;
                this.tbPrintdg.Tag = "打印";
                this.tbPrintdg.Text = "打印";
                // 
                // toolBarButton5
                // 
                this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
                // 
                // tbtnExit
                // 
                this.tbtnExit.ImageIndex = 3;
                this.tbtnExit.Tag = "Exit";
                this.tbtnExit.Text = "退出";
                // 
                // tbDimission
                // 
                this.tbDimission.ImageIndex = 5;
                this.tbDimission.Tag = "离职员工";
                this.tbDimission.Text = "离职员工";
                // 
                // toolBarButton6
                // 
                this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
                // 
                // DormitoryQueryMainUI
                // 
                this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
                this.ClientSize = new System.Drawing.Size(792, 573);
                this.Controls.Add(this.panelRight);
                this.Controls.Add(this.splitterTopBottom);
                this.Controls.Add(this.panelLeft);
                this.Controls.Add(this.toolBar1);
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.Name = "DormitoryQueryMainUI";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "员工住宿查询";
                this.Load += new System.EventHandler(this.DormitoryQueryMainUI_Load);
                this.VisibleChanged += new System.EventHandler(this.DormitoryQueryMainUI_VisibleChanged);
                this.panelLeft.ResumeLayout(false);
                this.panelLeftBottom.ResumeLayout(false);
                this.panelRight.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
                this.ResumeLayout(false);

            }
            #endregion

            /// <summary>
            /// The grid's module and report names and the query tree's QueryName are set here
            /// rather than in the designer, which leaves them null; the query tree is bound only
            /// after its QueryName is assigned.
            /// </summary>
            private void DormitoryQueryMainUI_Load(object sender, System.EventArgs e)
            {
                dgMain.ModuleName = "员工后勤管理";
                dgMain.ReportModuleName = "员工住宿查询";
                treeQuery.QueryName = "员工住宿查询";
                treeQuery.BindData();
            }

            private void btnQuery_Click(object sender, System.EventArgs e)
            {
                ResetDataSource();
            }

            #region DataGrid事件处理
            /// <summary>
            /// Double-clicking a row opens employee details, but only when the role holds the 员工信息
            /// function; CanAccessFunction shows its own refusal message.
            /// </summary>
            private void dgMain_DoubleClick(object sender, System.EventArgs e)
            {
                if (!CanAccessFunction("员工信息"))
                {
                    return;
                }
                EmployeeInfo();
            }
            #endregion


            /// <summary>
            /// VisibleChanged fires on both show and hide, and only a show reloads. The flag is
            /// cleared before the tree rebind and set again after the query, so the rebind's check
            /// events are ignored.
            /// </summary>
            private void DormitoryQueryMainUI_VisibleChanged(object sender, System.EventArgs e)
            {
                if (this.Visible)
                {
                    bInitialized = false;
                    treeDept.BindData();
                    ResetDataSource();
                    bInitialized = true;
                }
            }

            /// <summary>
            /// Reloads only after the initial load has finished and while treeDept.IsChecking is
            /// false, so checks made while IsChecking is set do not each run a query.
            /// </summary>
            private void treeDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
            {
                if (bInitialized)
                {
                    if (!treeDept.IsChecking)
                    {
                        ResetDataSource();
                    }
                }
            }

            /// <summary>
            /// Unlike AfterCheck, a check-all always reloads, without looking at bInitialized.
            /// </summary>
            private void treeDept_FireCheckAll(object sender, bool bChecked)
            {
                ResetDataSource();
            }

            private void lodgingBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
            {
                System.Windows.Forms.MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            private void bedBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
            {
                System.Windows.Forms.MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }



            #region 公有方法
            /// <summary>
            /// Reuses the existing form unless it is null or disposed. Every read also restores a
            /// minimized window and activates it, so callers can use this to bring the screen
            /// forward.
            /// </summary>
            public static DormitoryQueryMainUI Dormitoryquery
            {
                get
                {
                    if (dormitoryquery == null || dormitoryquery.IsDisposed)
                    {
                        dormitoryquery = new DormitoryQueryMainUI();
                    }
                    if (dormitoryquery.WindowState == FormWindowState.Minimized)
                    {
                        dormitoryquery.WindowState = FormWindowState.Normal;
                    }
                    dormitoryquery.Activate();
                    return dormitoryquery;
                }
            }
            #endregion

            #region 内部函数
            /// <summary>
            /// The query button is disabled while the query runs and re-enabled afterwards. For
            /// example, department condition "A" and query-tree condition "B" produce "A and B"; an
            /// empty query-tree string leaves just "A". RetrieveStructure rebuilds the grid columns
            /// from the new data source.
            /// </summary>
            private void ResetDataSource()
            {
                btnQuery.Enabled = false;
                string strQuery = treeDept.QueryString;

                if (treeQuery.QueryString.Length > 0)
                {
                    strQuery = strQuery + " and " + treeQuery.QueryString;
                }
                dgMain.DataSource = lodgingBI.QueryByCondition(strQuery);
                dgMain.RetrieveStructure();
                btnQuery.Enabled = true;
            }

            /// <summary>
            /// The button's Tag stays "离职员工", so the toolbar always routes here; its Text holds the
            /// toggle state. In the "离职员工" state the grid is narrowed to employees in the
            /// departed-employee view and the text switches to "全部员工". In the other state the full
            /// query is restored and the text switches back. If the view is null or empty, neither
            /// the grid nor the text changes.
            /// </summary>
            private void DimissionEmployee()
            {
                if (tbDimission.Text == "离职员工")
                {
                    if (dgMain != null && dgMain.DataSource != null)
                    {
                        string strEmployeeIDs = "";
                        EmployeeBI employeeBI = BusinessFactory.EmployeeBI;
                        DataView dataview = employeeBI.GetDissEmployee(null);
                        if ((dataview != null) && (dataview.Count > 0))
                        {
                            foreach (DataRowView dr in dataview)
                            {
                                // Each ID is wrapped in quotes with inner quotes doubled, so IDs
                                // A1 and B'2 build "'A1','B''2',".
                                strEmployeeIDs = strEmployeeIDs + "'" + dr["employeeid"].ToString().Replace("'", "''") + "',";
                            }
                            int nPos = strEmployeeIDs.Length;
                            string strSel = treeDept.QueryString;
                            if (treeQuery.QueryString.Length > 0)
                            {
                                strSel = strSel + " and " + treeQuery.QueryString;
                            }
                            if (nPos != 0)
                            {
                                // Drops the trailing comma, turning "'A1','B''2'," into
                                // "'A1','B''2'" for the IN list.
                                strEmployeeIDs = strEmployeeIDs.Remove(nPos - 1, 1);
                                strSel = strSel + " and employeeid in (" + strEmployeeIDs + ")";
                            }
                            dgMain.DataSource = lodgingBI.QueryByCondition(strSel);
                            dgMain.RetrieveStructure();

                            tbDimission.Text = "全部员工";
                        }
                    }
                }
                else
                {
                    ResetDataSource();
                    tbDimission.Text = "离职员工";
                }
            }

            /// <summary>
            /// Hides the query button while the modal date dialog is open. If the dialog was not
            /// cancelled, the selected bed is moved out with the chosen date and description. The
            /// grid reloads only when MoveOut returns true. The caller has already checked that a
            /// record row is selected.
            /// </summary>
            private void EditCancelBed()
            {
                SetControlsVisible(false);
                SelectOutDateForm fmSelectDate = new SelectOutDateForm();

                fmSelectDate.ShowDialog();
                SetControlsVisible(true);
                if (fmSelectDate.IsCancel == false)
                {
                    // The first column of the current row is taken as the bed ID, so this depends
                    // on the column order of the lodging query result. BEDID must be set before
                    // MoveOut is called.
                    lodgingBI.BEDID = dgMain.GetValue(0).ToString();
                    bool bMoveOut = lodgingBI.MoveOut(fmSelectDate.StrDate, fmSelectDate.StrDesc);
                    if (bMoveOut)
                    {
                        ResetDataSource();
                    }
                }
            }

            public void SetControlsVisible(bool bVisible)
            {
                btnQuery.Visible = bVisible;
            }

            /// <summary>
            /// Opens the modal employee edit form for the current row. Group and total rows are
            /// refused because only RowType.Record rows hold an employee. Any exception is reported
            /// in an error box rather than thrown.
            /// </summary>
            private void EmployeeInfo()
            {
                try
                {
                    if ((dgMain.Row < 0) || (dgMain.GetRow().RowType != RowType.Record))
                    {
                        MessageBox.Show("请选中一行", "员工信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // A DBNull cell becomes an empty string through ToString, and the check below
                    // catches that.
                    string strEmployeeId = dgMain.GetValue("employeeid").ToString();
                    if ((strEmployeeId == null) || (strEmployeeId.Length == 0))
                    {
                        MessageBox.Show("没有相关的员工", "员工信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    EmployeeInfoModifyForm fmEmployeeInfo = new EmployeeInfoModifyForm();
                    
                    fmEmployeeInfo.employeeId = strEmployeeId;
                    fmEmployeeInfo.ShowDialog();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            //检查角色是否有执行此功能的权限
            private bool CanAccessFunction(string function)
            {
                // Checks the current login role against the 员工住宿查询 process for the given function
                // name, which for toolbar actions is the button's Tag.
                if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "员工住宿查询", function))
                {
                    MessageBox.Show("你无权访问此功能，请联系管理员！");
                    return false;
                }
                return true;
            }
            #endregion

            /// <summary>
            /// Exit is matched in lower case and handled before the privilege check, so closing is
            /// never blocked by permissions. Other tags must match a case exactly; an unmatched tag
            /// does nothing. Exceptions from any action end up in the error box below.
            /// </summary>
            private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
            {
                try
                {
                    if (e.Button.Tag.ToString().ToLower() == "exit")
                    {
                        this.Close();
                        return;
                    }

                    if (!CanAccessFunction(e.Button.Tag.ToString()))
                    {
                        return;
                    }
                    switch (e.Button.Tag.ToString())
                    {
                        // A moving-out action needs a real record row selected; without one, a
                        // message is shown and EditCancelBed is not called.
                        case "搬出":
                            {
                                if ((dgMain.Row < 0) || (dgMain.GetRow().RowType != RowType.Record))
                                {
                                    MessageBox.Show("请选中一行", "宿舍住宿查询", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                                EditCancelBed();
                                break;
                            }
                        case "员工信息":
                            {
                                EmployeeInfo();
                                break;
                            }
                        case "打印":
                            {
                                PrintDG();
                                break;
                            }
                        case "住宿统计":
                            {
                                ShowStatForm();
                                break;
                            }
                        case "离职员工":
                            {
                                DimissionEmployee();
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Opens the lodging statistics window modally; this form waits until it closes.
            /// </summary>
            private void ShowStatForm()
            {
                LodgingStatForm dlg = new LodgingStatForm();
                //打开统计主窗体
                dlg.ShowDialog();
            }

            /// <summary>
            /// Does nothing when no data has been bound. Before each print the report header is
            /// rebuilt from the current company name, so a company change shows on the next
            /// printout. Print errors are shown in an error box.
            /// </summary>
            private void PrintDG()
            {
                try
                {
                    if (dgMain != null && dgMain.DataSource != null)
                    {
                        dgMain.ReportHeader = humanresource.business.ABusinessParams.BusinessParams.CurrentCompany + "住宿查询报表";
                        dgMain.Print();
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
