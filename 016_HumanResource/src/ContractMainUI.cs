/*
 * Lets the user browse and maintain employee contracts. The left pane holds a department tree and
 * a query-condition tree. ResetDataSource joins their condition strings, loads either valid-only
 * or all contracts according to the checkbox, binds the result to the grid and colours red the
 * contracts whose end date is today or earlier. Toolbar buttons are routed by their Tag string,
 * which is also the process name checked against the role's privileges before any action except
 * exit. Editor, import and column dialogs reload the grid only when they report a change, and
 * bInitialized stops tree check events from reloading while the department tree is being rebound.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using humanresource.business;
using humanresource.business.bi;
using etier.business;
using etier.privilege;
using etier.util.system;
using HumanResource.common;

namespace HumanResource
{
    public class ContractMainUI : System.Windows.Forms.Form
    {
        #region designer

        private HumanResource.common.PrivilegeDeptTreeView treeDept;
        private HumanResource.common.QueryTreeView treeQuery;
        private System.Windows.Forms.Button btnQuery;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelLeftBottom;
        private System.Windows.Forms.Splitter splitterLeft;
        private etier.windows.ui.eTierSplitter splitterTopBottom;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton tbtnEdit;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton tbtnDel;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton tbtnExit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton tbtnNew;
        private System.Windows.Forms.ToolBarButton tbEmpInfo;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.ToolBarButton tbprintdg;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        private System.Windows.Forms.ToolBarButton tbbImport;
        private etier.windows.ui.janus.JanusDataGrid dgMain;
        private System.Windows.Forms.CheckBox chbValidate;

        #endregion 
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolBarButton tbbCustomColumn;
        private ToolBarButton toolBarButton9;
        private ToolBarButton tbbInvalid;
        private ToolBarButton toolBarButton10;
        private ToolBarButton toolBarButton7;

        /// <summary>
        /// Stays false until the first visible-change load finishes, and is lowered again around
        /// each department tree rebind, so AfterCheck events raised while binding are ignored
        /// instead of each reloading the grid.
        /// </summary>
        private bool bInitialized = false;

        /// <summary>
        /// Business objects are taken from the factory when the form is constructed and shared by
        /// every handler below.
        /// </summary>
        ContractBI   contractBI =humanresource.business.ABusinessFactory.BusinessFactory.ContractBI;
        EmployeeBI   _employeeBI = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
        PrivilegeBI _privilegebi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
        /// <summary>
        /// The grid double-click and the tree's check-all event are wired here rather than in
        /// InitializeComponent. Check-all reloads unconditionally, without consulting bInitialized.
        /// </summary>
        public ContractMainUI()
        {
            InitializeComponent();
            dgMain.DoubleClick += new EventHandler(dgMain_DoubleClick);
            treeDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(treeDept_FireCheckAll);
	  }

        #region 释放资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体label
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ContractMainUI));
            this.panelLeft = new System.Windows.Forms.Panel();
            this.treeQuery = new HumanResource.common.QueryTreeView(this.components);
            this.panelLeftBottom = new System.Windows.Forms.Panel();
            this.btnQuery = new System.Windows.Forms.Button();
            this.splitterLeft = new System.Windows.Forms.Splitter();
            this.treeDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.splitterTopBottom = new etier.windows.ui.eTierSplitter(this.components);
            this.panelRight = new System.Windows.Forms.Panel();
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chbValidate = new System.Windows.Forms.CheckBox();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbtnNew = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbtnEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbtnDel = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbbCustomColumn = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
            this.tbbImport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.tbprintdg = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbtnExit = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tbbInvalid = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
            this.panelLeft.SuspendLayout();
            this.panelLeftBottom.SuspendLayout();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.treeQuery);
            this.panelLeft.Controls.Add(this.panelLeftBottom);
            this.panelLeft.Controls.Add(this.splitterLeft);
            this.panelLeft.Controls.Add(this.treeDept);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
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
            this.treeQuery.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.treeQuery.Location = new System.Drawing.Point(0, 218);
            this.treeQuery.Name = "treeQuery";
            this.treeQuery.QueryName = null;
            this.treeQuery.ReferenceColumns = null;
            this.treeQuery.SelectedImageIndex = 1;
            this.treeQuery.Size = new System.Drawing.Size(184, 271);
            this.treeQuery.TabIndex = 3;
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
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Location = new System.Drawing.Point(40, 16);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(104, 23);
            this.btnQuery.TabIndex = 7;
            this.btnQuery.Text = "按条件查询--〉";
            this.btnQuery.Click += new System.EventHandler(btnQuery_Click);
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
            this.panelRight.Controls.Add(this.panel1);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(196, 28);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(652, 545);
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
            this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
            this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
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
            this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Automatic;
            this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgMain.IsShowOrder = false;
            this.dgMain.Location = new System.Drawing.Point(0, 32);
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
            this.dgMain.Size = new System.Drawing.Size(650, 511);
            this.dgMain.TabIndex = 6;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chbValidate);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(650, 32);
            this.panel1.TabIndex = 7;
            // 
            // chbValidate
            // 
            this.chbValidate.BackColor = System.Drawing.Color.Transparent;
            this.chbValidate.Checked = true;
            this.chbValidate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbValidate.Location = new System.Drawing.Point(24, 8);
            this.chbValidate.Name = "chbValidate";
            this.chbValidate.Size = new System.Drawing.Size(104, 20);
            this.chbValidate.TabIndex = 7;
            this.chbValidate.Text = "有效合同";
            this.chbValidate.CheckedChanged += new System.EventHandler(this.chbValidate_CheckedChanged);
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
            this.tbbInvalid,
            this.toolBarButton10,
            this.tbtnDel,
            this.toolBarButton2,
            this.tbbCustomColumn,
            this.toolBarButton9,
            this.tbbImport,
            this.toolBarButton7,
            this.tbEmpInfo,
            this.toolBarButton8,
            this.tbprintdg,
            this.toolBarButton6,
            this.tbtnExit});
            this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(848, 28);
            this.toolBar1.TabIndex = 6;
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
            this.tbtnNew.Text = "新增";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnEdit
            // 
            this.tbtnEdit.ImageIndex = 1;
            this.tbtnEdit.Tag = "编辑";
            this.tbtnEdit.Text = "编辑";
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnDel
            // 
            this.tbtnDel.ImageIndex = 2;
            this.tbtnDel.Tag = "删除";
            this.tbtnDel.Text = "删除";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbCustomColumn
            // 
            this.tbbCustomColumn.ImageIndex = 1;
            this.tbbCustomColumn.Tag = "自定义列";
            this.tbbCustomColumn.Text = "自定义列";
            // 
            // toolBarButton9
            // 
            this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbImport
            // 
            this.tbbImport.ImageIndex = 6;
            this.tbbImport.Tag = "导入";
            this.tbbImport.Text = "导入";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbEmpInfo
            // 
            this.tbEmpInfo.ImageIndex = 4;
            this.tbEmpInfo.Tag = "员工信息";
            this.tbEmpInfo.Text = "员工信息";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbprintdg
            // 
            this.tbprintdg.ImageIndex = 5;
            this.tbprintdg.Tag = "打印";
            this.tbprintdg.Text = "打印";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnExit
            // 
            this.tbtnExit.ImageIndex = 3;
            this.tbtnExit.Tag = "exit";
            this.tbtnExit.Text = "退出";
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tbbInvalid
            // 
            this.tbbInvalid.ImageIndex = 2;
            this.tbbInvalid.Tag = "合同失效";
            this.tbbInvalid.Text = "合同失效";
            // 
            // toolBarButton10
            // 
            this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // ContractMainUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(848, 573);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.splitterTopBottom);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.toolBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ContractMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "员工合同管理";
            this.Load += new System.EventHandler(this.ContractMainUI_Load);
            this.VisibleChanged += new System.EventHandler(this.ContractMainUI_VisibleChanged);
            this.panelLeft.ResumeLayout(false);
            this.panelLeftBottom.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Sets the names the grid and query tree use, binds the query tree to the named query,
        /// then blocks in a modal list of employees. The list comes from
        /// QueryWithoutContractFromMonthByCondition, restricted to the departments the logged-in
        /// user is allowed to see.
        /// </summary>
        private void ContractMainUI_Load(object sender, System.EventArgs e)
        {
            dgMain.ModuleName = "人事档案管理";
            dgMain.ReportModuleName = "员工合同";
            treeQuery.QueryName = "员工合同查询";
            treeQuery.BindData();
            SetControlsVisible(true);
            QueryResultForm queryForm = new QueryResultForm();
            queryForm.DataSource =_employeeBI.QueryWithoutContractFromMonthByCondition(
                _privilegebi.GetDeptConditionByUserID(AppGlobalParams.loginBI.Userid));
            queryForm.Text = "未签合同或者合同到期员工记录";
            queryForm.ShowDialog();
        }

        /// <summary>
        /// 修改
        /// </summary>
        private void EditRecord()
        {
            try
            {
                // Row < 0 means there is no current row, and non-record rows such as group or
                // total rows are rejected so GetValue reads a real contract. The ||
                // short-circuits, so GetRow is never called on a negative row.
                if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
                {
                    MessageBox.Show("请选中一行", "合同信息编辑", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                // A null contractid cell would throw here and be reported by the catch below.
                string strId = dgMain.GetValue("contractid").ToString();
                EditByIDValue(strId);
            }
            catch (System.Exception ex) 
            {
                MessageBox.Show(ex.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 双击打开
        /// </summary>
        private void dgMain_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking bypasses the toolbar dispatcher, so it repeats the "编辑" privilege
            // check on its own.
            if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "员工合同", "编辑"))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return;
            }

            if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
            {
                MessageBox.Show("请选中一行", "合同信息编辑", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            string strId = dgMain.GetValue("contractid").ToString();
            EditByIDValue(strId);
        }

        #region 查询处理
        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            ResetDataSource();
        }
        #endregion

        /// <summary>
        /// 合同失效
        /// </summary>
        private void InvalidRecords()
        {
            // Builds one OR condition from the contract ids of all selected record rows, doubling
            // single quotes inside ids. For example, ids A1 and B'2 give "contractid='A1' or
            // contractid='B''2' or " before trimming.
            if (MessageBox.Show("是否要设置选中的员工合同记录为失效合同？", "设置", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Only the current row is checked here. Selected rows that are not records are
                // skipped inside the loop.
                if (dgMain.Row >= 0 && dgMain.GetRow().RowType == Janus.Windows.GridEX.RowType.Record)
                {
                    string strCondition = "";
                    for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                    {
                        if (dgMain.SelectedItems[i].RowType == Janus.Windows.GridEX.RowType.Record)
                        {
                            strCondition = strCondition + "contractid='" + Convert.ToString(dgMain.SelectedItems[i].GetRow().Cells["contractid"].Value).Replace("'", "''") + "' or ";
                        }
                    }
                    if (strCondition.Length > 0)
                    {
                        // Strips the trailing " or ", which is exactly 4 characters. This runs
                        // only when at least one id was appended, so Remove never sees a too-short
                        // string.
                        strCondition = strCondition.Remove(strCondition.Length - 4, 4);

                        // The grid reloads only when the business call returns true. A false
                        // result leaves the grid unchanged and shows no message.
                        if (contractBI.SetContractInvalidByCondition(strCondition))
                        {
                            ResetDataSource();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("选中的记录无效！");
                }
            }

        }
        /// <summary>
        /// 删除
        /// </summary>
        private void DeleteRecords()
        {
            // Builds the condition exactly as InvalidRecords does, but passes it to
            // DeleteByCondition.
            if (MessageBox.Show("是否要删除选中的员工合同记录？", "删除", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (dgMain.Row >= 0 && dgMain.GetRow().RowType == Janus.Windows.GridEX.RowType.Record)
                {
                    string strCondition = "";
                    for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                    {
                        if (dgMain.SelectedItems[i].RowType == Janus.Windows.GridEX.RowType.Record)
                        {
                            strCondition = strCondition + "contractid='" + Convert.ToString(dgMain.SelectedItems[i].GetRow().Cells["contractid"].Value).Replace("'", "''") + "' or ";
                        }
                    }
                    if (strCondition.Length > 0)
                    {
                        // Same 4-character trim of the trailing " or " as in InvalidRecords.
                        strCondition = strCondition.Remove(strCondition.Length - 4, 4);

                        if (contractBI.DeleteByCondition(strCondition))
                        {
                            ResetDataSource();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("选中的记录无效！");
                }
            }

        }
        private void ContractMainUI_VisibleChanged(object sender, System.EventArgs e)
        {
            // Each time the form becomes visible, the department tree is rebound and the grid
            // reloaded. The flag is lowered first so check events raised during BindData do not
            // trigger extra reloads.
            if (Visible)
            {
                bInitialized = false;
                treeDept.BindData();
                ResetDataSource();
                bInitialized = true;
            }

        }

        #region 事件
        private void treeDept_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Also skipped while the tree reports IsChecking, so checks the tree is applying to
            // its nodes do not each cause a reload.
            if (bInitialized && !treeDept.IsChecking)
            {
                ResetDataSource();
            }
        }
        #endregion
        #region 辅助方法
        /// <summary>
        /// 全部勾选，改变数据源
        /// </summary>
        private void treeDept_FireCheckAll(object sender, bool bChecked)
        {
            ResetDataSource();
        }
        /// <summary>
        /// 打印
        /// </summary>
        private void PrintDG()
        {
            try
            {
                // Prints only when data has been bound. Failures from the grid's print call are
                // shown as an error box.
                if (dgMain != null && dgMain.DataSource != null)
                {
                    dgMain.Print();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion


        /// <summary>
        /// An empty id is what the "新增" button passes. The query button is hidden while the modal
        /// editor is open and shown again afterwards, and the grid reloads only if the editor sets
        /// IsUpdated.
        /// </summary>
        private void EditByIDValue(string strId)
        {
            SetControlsVisible(false);
            ContractModifyForm contractmodifyform = new ContractModifyForm();
            contractmodifyform.IDValue = strId;
            contractmodifyform.ShowDialog();
            if (contractmodifyform.IsUpdated)
            {
                ResetDataSource();
            }

            SetControlsVisible(true);
        }
        /// <summary>
        /// The query button is disabled for the whole reload so it cannot be clicked again until
        /// the grid and formatting are rebuilt.
        /// </summary>
        private void ResetDataSource()
        {
            btnQuery.Enabled = false;
            // The department condition is the base. The query-tree condition is appended with "
            // and " only when non-empty, so D and Q give "D and Q", while an empty Q leaves D
            // alone.
            string strCondition = treeDept.QueryString;
            if (treeQuery.QueryString.Length > 0)
            {
                strCondition += " and " + treeQuery.QueryString;
            }
            System.Data.DataView dvSource = null;
            // The checkbox chooses between the valid-contract query and the unrestricted query,
            // both using the same condition string.
            if (chbValidate.Checked)
            {
                dvSource = contractBI.QueryValidateContract(strCondition);
            }
            else
            {
                dvSource = contractBI.QueryByCondition(strCondition);
            }
            dgMain.DataSource = dvSource;
            dgMain.RetrieveStructure();
            // The query tree receives the new view so its selectable condition columns follow the
            // columns of the current result.
            treeQuery.ReferenceColumns = dvSource;
            // Formatting is rebuilt only when the grid has a root table. Old conditions are
            // cleared so repeated reloads do not stack highlight rules.
            if (dgMain.RootTable != null)
            {
                dgMain.RootTable.FormatConditions.Clear();
                if (chbValidate.Checked)
                {
                    // Marks rows whose enddate falls between 1900-01-01 and today's date in
                    // yyyy-MM-dd form, so a contract ending today is already red. This rule is
                    // added only in valid-only mode and needs an enddate column in the result.
                    Janus.Windows.GridEX.GridEXFormatCondition condition = new Janus.Windows.GridEX.GridEXFormatCondition(dgMain.RootTable.Columns["enddate"],
                    Janus.Windows.GridEX.ConditionOperator.Between, "1900-01-01", DateTime.Now.ToString("yyyy-MM-dd"));
                    condition.FormatStyle.BackColor = System.Drawing.Color.Red;
                    dgMain.RootTable.FormatConditions.Add(condition);
                }
            }
            btnQuery.Enabled = true;
        }
        /// <summary>
        /// Only the query button is affected. EditByIDValue hides it while the editor dialog is
        /// open.
        /// </summary>
        public void SetControlsVisible(bool bVisible)
        {
            btnQuery.Visible = bVisible;
        }




        /// <summary>
        /// Opens the column configuration dialog for contract columns and reloads the grid only if
        /// the dialog reports a change. Errors are shown as information rather than as errors.
        /// </summary>
        private void SetCustomerColumn()
        {
            try
            {
                CustomerColumnConfigForm dialog = new CustomerColumnConfigForm();
                dialog.CustomerColumnBI = new humanresource.business.bo.ContractCustomerColumnBO();
                dialog.ShowDialog();
                if (dialog.IsUpdated)
                {
                    ResetDataSource();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The button Tag is both the routing key and the process name passed to the privilege
        /// check. Only "exit" skips that check, and a button with a null Tag throws into the catch
        /// below.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                if (e.Button.Tag.ToString() == "exit")
                {
                    Close();
                    return;
                }
                else
                    if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "员工合同", e.Button.Tag.ToString()))
                    {
                        MessageBox.Show("你无权访问此功能，请联系管理员！");
                        return;
                    }
                // A Tag that passes the privilege check but matches no case does nothing.
                switch (e.Button.Tag.ToString()) 
                {
                    case "自定义列":
                        SetCustomerColumn();
                        break;
                    case "新增":
                        EditByIDValue("");
                        break;
                    case "编辑":
                        EditRecord();
                        break;
                    case "合同失效":
                        InvalidRecords();
                        break;
                    case "删除":
                        DeleteRecords();
                        break;
                    case "员工信息":
                        EmployeeInfo();
                        break;
                    case "打印":
                        PrintDG();
                        break;
                    case "导入":
                        // The grid reloads only when the import dialog closes with OK.
                        ContractImportForm dialog = new ContractImportForm();
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            ResetDataSource();
                        }
                        break;
                }
               
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the employee form for the current row's employeeid. The grid is not reloaded
        /// afterwards, whatever the form changed.
        /// </summary>
        private void EmployeeInfo()
        {
            try
            {
                if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
                {
                    MessageBox.Show("请选中一行", "员工信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                string strId = dgMain.GetValue("employeeid").ToString();

                EmployeeInfoModifyForm form = new EmployeeInfoModifyForm();
                form.employeeId = strId;
                form.ShowDialog();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The designer sets Checked before subscribing this handler, so construction does not
        /// trigger a load. Only user toggles reach here, and each one reloads the grid.
        /// </summary>
        private void chbValidate_CheckedChanged(object sender, EventArgs e)
        {
            ResetDataSource();
        }
    }
}
