/*
 * Shows employee transfer records in a grid, filtered by the checked departments in tvDept and by
 * the conditions in tvQuery, with optional extra transfer-item columns picked in
 * clbCustomerColumn. ResetDataSource is the single path that rebuilds the grid, and the query
 * buttons, tree check events and edits that report changes all run it. Toolbar buttons are
 * dispatched by their Tag after a role privilege check, and lead to a modal add/edit form,
 * deletion, printing or employee details. One cached instance is reached through Transfer, and
 * each time the form becomes visible it rebinds the department tree and reloads.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using static humanresource.business.ABusinessFactory;
using HumanResource.common;
using humanresource.business.bi;
using static humanresource.business.ABusinessParams;

namespace HumanResource
{
    /// <summary>
    /// 员工调动主界面。
    /// </summary>
    public class TransferMainUI : System.Windows.Forms.Form
    {
        private HumanResource.common.PrivilegeDeptTreeView tvDept;
        /// <summary>
        /// Kept false while VisibleChanged rebinds tvDept, so the AfterCheck events raised by
        /// binding do not each trigger a reload; it is set to true once the explicit reload has
        /// finished.
        /// </summary>
        private bool bInitialized = false;
        private etier.business.bi.DepartmentBI departmentBI = humanresource.business.ABusinessFactory.BusinessFactory.DepartmentBI;
        private HumanResource.common.QueryTreeView tvQuery;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter2;
        private etier.windows.ui.eTierSplitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnQuery;
        private etier.windows.ui.janus.JanusDataGrid dgMain;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnQuery1;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton tbAdd;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton tbEdit;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton tbDel;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton tbtnExit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton tbEmpInfo;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.ToolBarButton tbPrint;
        private System.Windows.Forms.ToolBarButton toolBarButton7;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        /// <summary>
        /// Runs the grid queries and deletions; an ID is assigned to it just before each Delete
        /// call.
        /// </summary>
        private humanresource.business.bi.TransferBI transferBI = humanresource.business.ABusinessFactory.BusinessFactory.TransferBI;
        private System.Windows.Forms.CheckedListBox clbCustomerColumn;
        /// <summary>
        /// Supplies the list of transfer item names bound to clbCustomerColumn on load and after an
        /// edit.
        /// </summary>
        private humanresource.business.bi.TransferDetailBI _transferdetailbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateTransferDetailBI();
        private System.Windows.Forms.ContextMenu cmSelectAll;
        private System.Windows.Forms.MenuItem miSelectAll;
        private System.Windows.Forms.MenuItem miClearSelect;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        public TransferMainUI()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Wired here rather than in InitializeComponent; the check-all event reloads the grid
            // without the bInitialized guard that AfterCheck uses.
            tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(tvDept_FireCheckAll);
        }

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

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TransferMainUI));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvQuery = new HumanResource.common.QueryTreeView(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnQuery = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.panel3 = new System.Windows.Forms.Panel();
            this.clbCustomerColumn = new System.Windows.Forms.CheckedListBox();
            this.btnQuery1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbAdd = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbDel = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbtnExit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cmSelectAll = new System.Windows.Forms.ContextMenu();
            this.miSelectAll = new System.Windows.Forms.MenuItem();
            this.miClearSelect = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.panel3.SuspendLayout();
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
            this.panel1.Size = new System.Drawing.Size(184, 547);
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
            this.tvQuery.Size = new System.Drawing.Size(184, 273);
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
            this.panel4.Size = new System.Drawing.Size(184, 56);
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
            this.splitter2.Size = new System.Drawing.Size(184, 10);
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
            this.tvDept.Size = new System.Drawing.Size(184, 208);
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
            this.splitter1.Location = new System.Drawing.Point(184, 28);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(12, 547);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dgMain);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(196, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(598, 547);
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
            this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
            this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.FilterText = "";
            this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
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
            this.dgMain.Location = new System.Drawing.Point(0, 80);
            this.dgMain.ModuleName = null;
            this.dgMain.Name = "dgMain";
            this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.AboveRecords;
            this.dgMain.RecordNavigator = true;
            this.dgMain.RecordNavigatorText = "记录:|到";
            this.dgMain.ReportFooter = "";
            this.dgMain.ReportHeader = "";
            this.dgMain.ReportModuleName = null;
            this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgMain.Size = new System.Drawing.Size(596, 465);
            this.dgMain.TabIndex = 7;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.clbCustomerColumn);
            this.panel3.Controls.Add(this.btnQuery1);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(596, 80);
            this.panel3.TabIndex = 8;
            // 
            // clbCustomerColumn
            // 
            this.clbCustomerColumn.ColumnWidth = 120;
            this.clbCustomerColumn.ContextMenu = this.cmSelectAll;
            this.clbCustomerColumn.Location = new System.Drawing.Point(112, 8);
            this.clbCustomerColumn.MultiColumn = true;
            this.clbCustomerColumn.Name = "clbCustomerColumn";
            this.clbCustomerColumn.Size = new System.Drawing.Size(384, 68);
            this.clbCustomerColumn.TabIndex = 3;
            // 
            // btnQuery1
            // 
            this.btnQuery1.Location = new System.Drawing.Point(504, 8);
            this.btnQuery1.Name = "btnQuery1";
            this.btnQuery1.TabIndex = 2;
            this.btnQuery1.Text = "查询";
            this.btnQuery1.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "其它项目";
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
            this.toolBar1.TabIndex = 7;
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
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cmSelectAll
            // 
            this.cmSelectAll.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.miSelectAll,
                                                                                         this.miClearSelect});
            // 
            // miSelectAll
            // 
            this.miSelectAll.Index = 0;
            this.miSelectAll.Text = "全选";
            this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
            // 
            // miClearSelect
            // 
            this.miClearSelect.Index = 1;
            this.miClearSelect.Text = "全不选";
            this.miClearSelect.Click += new System.EventHandler(this.miClearSelect_Click);
            // 
            // TransferMainUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(794, 575);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TransferMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "员工调动";
            this.Load += new System.EventHandler(this.TransferMainUI_Load);
            this.VisibleChanged += new System.EventHandler(this.TransferMainUI_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Cached instance returned by Transfer.
        /// </summary>
        private static TransferMainUI transfer;

        public static TransferMainUI Transfer
        {

            // Creates a new form when none exists or the cached one has been disposed; otherwise a
            // minimized window is restored to Normal. In both cases the form is activated before
            // it is returned.
            get
            {
                if (transfer == null || transfer.IsDisposed)
                {
                    transfer = new TransferMainUI();
                }
                else
                {
                    if (transfer.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                    {
                        transfer.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    }
                }
                transfer.Activate();
                return transfer;
            }
        }


        /// <summary>
        /// Only btnQuery is toggled; btnQuery1 stays visible while the modal edit form is open.
        /// </summary>
        public void SetControlsVisible(bool bVisible)
        {
            btnQuery.Visible = bVisible;
        }

        /// <summary>
        /// Checks the logged-in role against the process "员工调动" for the given function name, which
        /// callers pass as the toolbar Tag or "编辑". On denial it shows a message and returns false.
        /// </summary>
        private bool CanAccessFunction(string function)
        {
            if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID, "员工调动", function))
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
                // Exit is matched case-insensitively and handled before the privilege check, so
                // closing never needs a permission.
                if (e.Button.Tag.ToString().ToLower() == "exit")
                {
                    this.Close();
                    return;
                }

                if (!CanAccessFunction(e.Button.Tag.ToString()))
                    return;

                // The remaining Tags are matched exactly, and a Tag with no case here does nothing
                // once the permission is granted.
                switch (e.Button.Tag.ToString())
                {
                    case "编辑":
                        TransferDetails(false);
                        break;
                    case "新增":
                        TransferDetails(true);
                        break;
                    case "删除":
                        DeleteSelectedRecords();
                        break;
                    case "打印":
                        PrintDG();
                        break;
                    case "员工信息":
                        EmployeeInfo();
                        break;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void PrintDG()
        {
            try
            {
                // Prints nothing when the grid has no data source; the header is the current
                // company name followed by the report title.
                if (dgMain.DataSource != null)
                {
                    dgMain.ReportHeader = BusinessParams.CurrentCompany+"员工调动报表";
                    dgMain.Print();
                }
            }
            catch (Exception objexp)
            {
                MessageBox.Show(objexp.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// isadd true passes an empty IDValue to the modify form; false needs a real record row
        /// (not a group or total row) and uses the value of grid column 0 as the ID.
        /// </summary>
        private void TransferDetails(bool isadd)
        {
            try
            {
                TransferModifyForm objfrmmodify = new TransferModifyForm();
                if (isadd)
                {
                    objfrmmodify.IDValue = "";
                }
                else
                {
                    if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record)
                    {
                        MessageBox.Show("请选中一行", "调动信息编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    objfrmmodify.IDValue = dgMain.GetValue(0).ToString();
                }
                SetControlsVisible(false);
                objfrmmodify.ShowDialog();
                // The item list and the grid are reloaded only when the dialog reports IsUpdated;
                // otherwise the grid keeps its current rows.
                if (objfrmmodify.IsUpdated)
                {
                    //================重新绑定客户列数据源
                    clbCustomerColumn.DataSource = _transferdetailbi.QueryTransferItems(null);
                    clbCustomerColumn.DisplayMember = "transferitem";
                    clbCustomerColumn.ValueMember = "transferitem";
                    //==========================================
                    this.ResetDataSource();
                }
                SetControlsVisible(true);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Builds the WHERE text from the department tree and appends the query tree's condition
        /// with " and " only when that condition is not empty, e.g. "A" and "B" give "A and B".
        /// </summary>
        private void ResetDataSource()
        {
            string strWhere = tvDept.QueryString;
            if (tvQuery.QueryString.Length != 0) strWhere += " and " + tvQuery.QueryString;
            //================重新绑定客户数据源
            if (clbCustomerColumn.CheckedItems.Count > 0)
            {
                string[] column = new string[clbCustomerColumn.CheckedItems.Count];
                for (int i = 0; i < column.Length; i++)
                {
                    column[i] = ((DataRowView)clbCustomerColumn.CheckedItems[i])["transferitem"].ToString();
                }
                dgMain.DataSource = transferBI.QueryWithItems(strWhere, column);
            }
            else
            {
                dgMain.DataSource = transferBI.QueryByCondition(strWhere);
            }
            //============================================
            dgMain.RetrieveStructure();
        }

        /// <summary>
        /// Requires a record row, then opens the employee modal form for that row's employeeid
        /// value.
        /// </summary>
        private void EmployeeInfo()
        {
            try
            {
                if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record)
                {
                    MessageBox.Show("请选中一行", "员工信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string employeeID = dgMain.GetValue("employeeid").ToString();
                EmployeeInfoModifyForm objemaployeeinfomodify = new EmployeeInfoModifyForm();
                objemaployeeinfomodify.employeeId = employeeID;
                objemaployeeinfomodify.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void DeleteSelectedRecords()
        {
            if (MessageBox.Show("是否要删除选中的员工调动记录？", "删除", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // With several rows selected, an OR condition is built with single quotes doubled,
                // e.g. ids 7 and 9 give "transferid='7' or transferid='9' or ", and the last 4
                // characters remove the trailing " or ". After a successful delete the grid is
                // queried again.
                if (dgMain.SelectedItems.Count > 1)
                {
                    string condition = "";
                    for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                        condition += "transferid='" + Convert.ToString(dgMain.SelectedItems[i].GetRow().Cells["transferid"].Value).Replace("'", "''") + "' or ";
                    if (condition.Length > 0)
                    {
                        condition = condition.Remove(condition.Length - 4, 4);
                    
                        if (transferBI.DeleteByCondition(condition))
                        {
                            ResetDataSource();
                        }
                    }
                }
                else if (dgMain.Row >= 0 && dgMain.GetRow().RowType == RowType.Record)
                {
                    string transferid = dgMain.GetValue("transferid").ToString();
                    transferBI.IDValue = transferid;
                    if (transferBI.Delete())
                    {
                        dgMain.Delete();
                    }
                }
            }
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            TransferDetails(false);
        }

        /// <summary>
        /// Sets the grid's module names, binds the item list, and assigns the query name before
        /// BindData so the query tree loads its conditions.
        /// </summary>
        private void TransferMainUI_Load(object sender, System.EventArgs e)
        {
            dgMain.ModuleName = "人事档案管理";
            dgMain.ReportModuleName = "员工调动";
            //================绑定客户列数据源
            clbCustomerColumn.DataSource = _transferdetailbi.QueryTransferItems(null);
            clbCustomerColumn.DisplayMember = "transferitem";
            clbCustomerColumn.ValueMember = "transferitem";
            //==========================================
            tvQuery.QueryName = "员工调动查询";
            tvQuery.BindData();
        }

        /// <summary>
        /// Handles both btnQuery and btnQuery1; btnQuery is disabled while the reload runs.
        /// </summary>
        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            btnQuery.Enabled = false;
            ResetDataSource();
            btnQuery.Enabled = true;
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            TransferDetails(true);
        }
        private void Delete()
        {
            if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record)
            {
                MessageBox.Show("请选中一行", "调动信息编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult choose = MessageBox.Show("确定要删除记录吗", "删除记录", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (choose != DialogResult.OK) return;
            transferBI.TRANSFERID = dgMain.GetValue(0).ToString();

            transferBI.Delete();
            ResetDataSource();
        }
        private void butDelete_Click(object sender, System.EventArgs e)
        {
            if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record)
            {
                MessageBox.Show("请选中一行", "调动信息编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult choose = MessageBox.Show("确定要删除记录吗", "删除记录", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (choose != DialogResult.OK) return;
            transferBI.TRANSFERID = dgMain.GetValue(0).ToString();

            transferBI.Delete();
            ResetDataSource();
        }

        private void TransferMainUI_VisibleChanged(object sender, System.EventArgs e)
        {
            // Rebinding the tree raises check events, so bInitialized is cleared first and a
            // single explicit reload follows.
            if (this.Visible)
            {
                bInitialized = false;
                this.tvDept.BindData();
                ResetDataSource();
                bInitialized = true;
            }
        }

        private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Skips reloads while the form is initializing and while the tree is itself
            // propagating checks (IsChecking), so a cascade of node checks does not query once per
            // node.
            if (bInitialized && !tvDept.IsChecking)
            {
                ResetDataSource();
            }
        }

        private void tvDept_FireCheckAll(object sender, bool bChecked)
        {
            ResetDataSource();
        }

        private void dgMain_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click bypasses the toolbar, so the edit permission is checked here as well.
            if (!CanAccessFunction("编辑"))
                return;
            TransferDetails(false);
        }

        /// <summary>
        /// Only the check marks change; the grid keeps its columns until the next query.
        /// </summary>
        private void miClearSelect_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < clbCustomerColumn.Items.Count; i++)
                clbCustomerColumn.SetItemChecked(i, false);
        }

        private void miSelectAll_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < clbCustomerColumn.Items.Count; i++)
                clbCustomerColumn.SetItemChecked(i, true);
        }
    }
}
