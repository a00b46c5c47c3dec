/*
 * Shows employees' work-experience records in a grid, filtered by a department checkbox tree and a
 * condition tree, with a toolbar for add, edit, delete, import, custom columns, print and employee
 * details. Whenever the form becomes visible it rebinds the department tree and calls
 * ResetDataSource, which joins both trees' query strings, queries the business object and binds
 * the result to the grid. Each toolbar action except exit first passes a role privilege check
 * keyed by the button's Tag. The bInitialized flag keeps department-tree checks from reloading the
 * grid while the tree is being rebound. Dialogs that change data report IsUpdated or OK, and only
 * then is the grid reloaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using static humanresource.business.ABusinessFactory;
using static humanresource.business.ABusinessParams;
using humanresource.business.bi;
using humanresource.business.bo;
using etier.business;
using etier.business.bi;
using etier.business.bo;
using etier.util.system;
using etier.windows.ui;
using etier.privilege;
using System.ComponentModel;
using Janus.Windows.GridEX;


namespace HumanResource {
    /// <summary>
    /// 工作经历查询
    /// </summary>
    public class WorkExperienceMainUI : System.Windows.Forms.Form {
        private HumanResource.common.PrivilegeDeptTreeView tvDept;
        private HumanResource.common.QueryTreeView tvQuery;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter2;
        private etier.windows.ui.eTierSplitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnQuery;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ImageList imageList1;
        private ToolBar toolBar1;
        private ToolBarButton toolBarButton1;
        private ToolBarButton toolBarButton3;
        private ToolBarButton toolBarButton5;
        private ToolBarButton tbtnExit;
        private ToolBarButton tbAdd;
        private ToolBarButton tbEdit;
        private ToolBarButton toolBarButton2;
        private ToolBarButton tbDel;
        private ToolBarButton tbEmpInfo;
        private ToolBarButton toolBarButton6;
        private ToolBarButton tbPrint;
        private ToolBarButton toolBarButton7;
        private ToolBarButton toolBarButton8;
        private ToolBarButton tbbCustomColun;
        private ToolBarButton toolBarButton9;
        private ToolBarButton tbbImport;
        private ToolBarButton toolBarButton10;
        private etier.windows.ui.janus.JanusDataGrid dgMain;

        /// <summary>
        /// Backing field for WorkMainForm, so that at most one live instance is handed out at a
        /// time.
        /// </summary>
        private static WorkExperienceMainUI workmainform = null;

        private WorkExperienceBI workExperienceBI = BusinessFactory.WorkExperienceBI;
        private DepartmentBI departmentBI = BusinessFactory.DepartmentBI;
        /// <summary>
        /// False while the department tree is rebinding in VisibleChanged, so AfterCheck events
        /// raised by the binding do not reload the grid. True afterwards, so a user's check does
        /// reload it.
        /// </summary>
        private bool bInitialized=false;

        public WorkExperienceMainUI() {
            //
            // Windows 窗体设计器支持所必需的。
            //
            InitializeComponent();

            // Check-all events always reload, unlike single AfterCheck events, which are gated by
            // bInitialized and IsChecking.
            this.tvDept.FireCheckAll+=new etier.windows.ui.CheckAllEventHandler(tvDept_FireCheckAll);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WorkExperienceMainUI));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvQuery = new HumanResource.common.QueryTreeView(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnQuery = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbAdd = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbDel = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbbCustomColun = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
            this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbtnExit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.tbbImport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tvQuery);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.tvDept);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.panel1.Location = new System.Drawing.Point(0, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(176, 547);
            this.panel1.TabIndex = 1;
            // 
            // tvQuery
            // 
            this.tvQuery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvQuery.CheckBoxes = true;
            this.tvQuery.DataSource = null;
            this.tvQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvQuery.Location = new System.Drawing.Point(0, 218);
            this.tvQuery.Name = "tvQuery";
            this.tvQuery.QueryName = null;
            this.tvQuery.ReferenceColumns = null;
            this.tvQuery.SelectedImageIndex = 1;
            this.tvQuery.Size = new System.Drawing.Size(176, 273);
            this.tvQuery.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.btnQuery);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 491);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(176, 56);
            this.panel4.TabIndex = 4;
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.SystemColors.Control;
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnQuery.Location = new System.Drawing.Point(48, 16);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(104, 23);
            this.btnQuery.TabIndex = 7;
            this.btnQuery.Text = "按条件查询--〉";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.Control;
            this.splitter2.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 208);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(176, 10);
            this.splitter2.TabIndex = 2;
            this.splitter2.TabStop = false;
            // 
            // tvDept
            // 
            this.tvDept.AccessFieldName = null;
            this.tvDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvDept.CheckBoxes = true;
            this.tvDept.DataSource = null;
            this.tvDept.Dock = System.Windows.Forms.DockStyle.Top;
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
            this.tvDept.Size = new System.Drawing.Size(176, 208);
            this.tvDept.TabIndex = 0;
            this.tvDept.TextFieldName = "deptname";
            this.tvDept.UncheckedAccessType = "只显示";
            this.tvDept.UserID = null;
            this.tvDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvDept_AfterCheck);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.BindingControl = this.panel1;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.IsControlOnLeft = true;
            this.splitter1.IsControlOnTop = true;
            this.splitter1.IsControlVisible = true;
            this.splitter1.Location = new System.Drawing.Point(176, 28);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(12, 547);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dgMain);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(188, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(606, 547);
            this.panel2.TabIndex = 4;
            // 
            // dgMain
            // 
            this.dgMain.AcceptsEscape = false;
            this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgMain.AlternatingColors = true;
            this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
            this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
            this.dgMain.FilterText = "";
            this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.ExpandedGroup;
            this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgMain.IsShowOrder = false;
            this.dgMain.Location = new System.Drawing.Point(0, 0);
            this.dgMain.Name = "dgMain";
            this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgMain.RecordNavigator = true;
            this.dgMain.RecordNavigatorText = "记录:|到";
            this.dgMain.ReportFooter = "";
            this.dgMain.ReportHeader = "";
            this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgMain.Size = new System.Drawing.Size(604, 545);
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
                                                                                        this.tbAdd,
                                                                                        this.toolBarButton3,
                                                                                        this.tbEdit,
                                                                                        this.toolBarButton2,
                                                                                        this.tbDel,
                                                                                        this.toolBarButton5,
                                                                                        this.tbbCustomColun,
                                                                                        this.toolBarButton9,
                                                                                        this.tbbImport,
                                                                                        this.toolBarButton10,
                                                                                        this.tbEmpInfo,
                                                                                        this.toolBarButton6,
                                                                                        this.tbPrint,
                                                                                        this.toolBarButton7,
                                                                                        this.tbtnExit,
                                                                                        this.toolBarButton8});
            this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(794, 28);
            this.toolBar1.TabIndex = 6;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbAdd
            // 
            this.tbAdd.ImageIndex = 0;
            this.tbAdd.Tag = "新增";
            this.tbAdd.Text = "新增";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbEdit
            // 
            this.tbEdit.ImageIndex = 1;
            this.tbEdit.Tag = "编辑";
            this.tbEdit.Text = "编辑";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbDel
            // 
            this.tbDel.ImageIndex = 2;
            this.tbDel.Tag = "删除";
            this.tbDel.Text = "删除";
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbCustomColun
            // 
            this.tbbCustomColun.ImageIndex = 1;
            this.tbbCustomColun.Tag = "自定义列";
            this.tbbCustomColun.Text = "自定义列";
            // 
            // toolBarButton9
            // 
            this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbEmpInfo
            // 
            this.tbEmpInfo.ImageIndex = 5;
            this.tbEmpInfo.Tag = "员工信息";
            this.tbEmpInfo.Text = "员工信息";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbPrint
            // 
            this.tbPrint.ImageIndex = 6;
            this.tbPrint.Tag = "打印";
            this.tbPrint.Text = "打印";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnExit
            // 
            this.tbtnExit.ImageIndex = 4;
            this.tbtnExit.Tag = "Exit";
            this.tbtnExit.Text = "退出";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbImport
            // 
            this.tbbImport.ImageIndex = 7;
            this.tbbImport.Tag = "导入";
            this.tbbImport.Text = "导入";
            // 
            // toolBarButton10
            // 
            this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // WorkExperienceMainUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(794, 575);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WorkExperienceMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工作经历";
            this.Load += new System.EventHandler(this.WorkExperienceMainUI_Load);
            this.VisibleChanged += new System.EventHandler(this.WorkExperienceMainUI_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Returns the shared instance and makes a new one if there is none yet or the old one was
        /// closed and disposed. It restores a minimized window and activates it, but it never calls
        /// Show, so the caller must display it.
        /// </summary>
        public static WorkExperienceMainUI WorkMainForm {
            get {
                if(workmainform == null || workmainform.IsDisposed) {
                    workmainform = new WorkExperienceMainUI();
                }

                if(workmainform.WindowState == FormWindowState.Minimized)
                    workmainform.WindowState = FormWindowState.Normal;
                workmainform.Activate();
                return workmainform;
            }
        }

        /// <summary>
        /// An empty IDValue tells the modify form to create a new record. Otherwise the ID is read
        /// from the first column of the current grid row, so the query must put the ID column
        /// first. The query button is hidden while the modal dialog is open and shown again once it
        /// closes.
        /// </summary>
        private void workExperDetails(bool isadd) {
            WorkExperienceModifyForm wExperdetails = new WorkExperienceModifyForm();
            this.SetControlsVisible(false);
            if(isadd) {
                wExperdetails.IDValue = "";
            } else {
                //第一列为ID字段
                wExperdetails.IDValue = dgMain.GetValue(0).ToString();
            }
            wExperdetails.ShowDialog();

            if(wExperdetails.IsUpdated) {
                ResetDataSource();
            }
            this.SetControlsVisible(true);
        }

        /// <summary>
        /// QueryName has to be set before BindData so that the condition tree loads the definitions
        /// for this query.
        /// </summary>
        private void WorkExperienceMainUI_Load(object sender, System.EventArgs e) {
            this.dgMain.ModuleName = "人事档案管理";
            this.dgMain.ReportModuleName = "工作经历查询";

            this.tvQuery.QueryName = "工作经历查询";
            this.tvQuery.BindData();

            SetControlsVisible(true);
        }

        private void btnQuery_Click(object sender, System.EventArgs e) {
            // The button stays disabled while the reload runs and is enabled again only after
            // ResetDataSource returns.
            this.btnQuery.Enabled=false;
            ResetDataSource();
            this.btnQuery.Enabled = true;
        }

        /// <summary>
        /// 删除选中的记录
        /// </summary>
        private void DeleteRecords() {
            int i;
            string id;

            if(System.Windows.Forms.MessageBox.Show("是否要删除选中的员工工作经历记录？","删除",System.Windows.Forms.MessageBoxButtons.YesNo)==System.Windows.Forms.DialogResult.Yes) {
                // With several rows selected, the rows are deleted with one OR condition and the
                // whole grid is then requeried. For example, ids 7 and 9 build
                // "workexperienceid='7' or workexperienceid='9' or ", and the trailing four
                // characters " or " are removed. Single quotes inside an id are doubled.
                if(dgMain.SelectedItems.Count>1) {
                    string sId ="";
                    for(i=0;i<dgMain.SelectedItems.Count;i++) {
                        sId +="workexperienceid='"+Convert.ToString(dgMain.SelectedItems[i].GetRow().Cells["workexperienceid"].Value).Replace("'", "''") + "' or ";
                    }
                    if(sId.Length != 0) {
                        sId =sId .Remove(sId.Length-4,4);
                        if(this.workExperienceBI.DeleteByCondition(sId)) {
                            ResetDataSource();
                        }
                    }
                } else if(dgMain.Row>=0) {
                    id =dgMain.GetValue("workexperienceid").ToString();
                    this.workExperienceBI.IDValue=id;
                    if(this.workExperienceBI.Delete()) {
                        dgMain.Delete();
                    }
                }          
            }
        }
      
        private void btnAdd_Click(object sender, System.EventArgs e) {
            workExperDetails(true);
        }

        private void WorkExperienceMainUI_VisibleChanged(object sender, EventArgs e) {
            // Runs every time the form is shown. The flag is cleared around BindData so that check
            // events raised by the rebind are ignored, and the single reload comes after it.
            if (this.Visible) {
                bInitialized=false;
                this.tvDept.BindData();
                ResetDataSource();
                bInitialized=true;
            }
        }

        /// <summary>
        /// 按当前查询条件重新加载数据源
        /// </summary>
        private void ResetDataSource() {
            // The department filter is the base condition, and the condition tree's filter is
            // appended with " and " only when it is non-empty. For example, "A" and "B" give "A
            // and B".
            string queryStr = this.tvDept.QueryString;
            if (this.tvQuery.QueryString.Length > 0) {
                queryStr += " and " + this.tvQuery.QueryString;
            }
            DataView dataSource = this.workExperienceBI.QueryByCondition(queryStr);
            this.dgMain.DataSource = dataSource;
            // Rebuilds the grid columns from the new data view, so columns added through
            // custom-column settings appear.
            this.dgMain.RetrieveStructure();

            //赋值给专用查询控件
            this.tvQuery.ReferenceColumns = dataSource;
        }

        private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e) {
            // Reloads only after initialization and not while the tree is itself cascading checks
            // (IsChecking), so one user click gives one reload.
            if(bInitialized && !this.tvDept.IsChecking)
                this.ResetDataSource();
        }

        private void tvDept_FireCheckAll(object sender,bool bChecked) {
            this.ResetDataSource();
        }

        /// <summary>
        /// 设置工具栏按钮状态
        /// </summary>
        /// <param name="bVisible">是否可见</param>
        public void SetControlsVisible(bool bVisible) {
            // Only the query button is toggled, even though the summary mentions toolbar buttons.
            this.btnQuery.Visible = bVisible;
        }

        /// <summary>
        /// 自定义列
        /// </summary>
        private void SetCustomerColumn() {
            try {
                CustomerColumnConfigForm frm = new CustomerColumnConfigForm();
                //设置配置表BI
                frm.CustomerColumnBI = new WorkexperienceCustomerColumnBO();
                frm.ShowDialog();

                if (frm.IsUpdated) {
                    this.ResetDataSource();
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 判断是否具有权限访问该功能
        /// </summary>
        /// <param name="function">功能按钮的名称</param>
        private bool CanAccessFunction(string function) {
            // The check uses the logged-in role, this module's process name and the function name,
            // which is the button's Tag text. The user is told when access is denied.
            if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "工作经历查询", function)) {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return false;
            }
            return true;
        }

        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
            try {
                // Exit is tested before the privilege check, so closing is never blocked. The
                // comparison is case-insensitive.
                if (e.Button.Tag.ToString().ToLower() == "exit") {
                    this.Close();
                    return;
                }
                if (!CanAccessFunction(e.Button.Tag.ToString())) {
                    return;
                }

                // The Tag text selects the action, and any tag not listed does nothing. Exceptions
                // from any action are caught below and shown as a message.
                switch (e.Button.Tag.ToString()) {
                    case "导入":
                        WorkExperienceImportForm form = new WorkExperienceImportForm();
                        if (form.ShowDialog() == DialogResult.OK) {
                            ResetDataSource();
                        };
                        break;
                    case "自定义列":
                        this.SetCustomerColumn();
                        break;
                    case "编辑":
                        // Row < 0 means there is no current row. Group rows of a grouped grid are
                        // not records, so they are rejected too.
                        if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record) {
                            MessageBox.Show("请选中一行", "工作经历编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        workExperDetails(false);
                        break;
                    case "新增":
                        this.workExperDetails(true);
                        break;
                    case "删除":
                        this.DeleteRecords();
                        break;
                    case "打印":
                        this.PrintDG();
                        break;
                    case "员工信息":
                        this.EmployeeInfo();
                        break;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void PrintDG() {         
            try {
                if (this.dgMain.DataSource != null) {
                    // The report header is rebuilt before each print as the current company name
                    // plus a fixed title. Nothing is printed when the grid has no data source.
                    this.dgMain.ReportHeader = BusinessParams.CurrentCompany + "员工工作经历报表";
                    dgMain.Print();
                }
            } catch(Exception ex) {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 进入员工信息管理
        /// </summary>
        private void EmployeeInfo() {
            try {
                //必须选中一行记录，并且已经选中的记录不是分组行时
                if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record) {
                    MessageBox.Show("请选中一行", "查看员工信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The employeeid column of the current row decides which employee the details form
                // opens.
                string employeeId = this.dgMain.GetValue("employeeid").ToString();
                EmployeeInfoModifyForm form = new EmployeeInfoModifyForm();
                form.employeeId = employeeId;
                form.ShowDialog();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void dgMain_DoubleClick(object sender, System.EventArgs e) {
            // Double-clicking behaves like the Edit button: it needs the same privilege and a
            // record row, but it fails silently instead of showing a prompt.
            if (!CanAccessFunction("编辑")) {
                return;
            }
            if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record) {
                return;
            }
            workExperDetails(false);
        }     
    }
}
