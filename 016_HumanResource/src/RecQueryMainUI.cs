/*
 * Shows a query window in which two check-box trees on the left filter item borrowing records,
 * which are loaded into a grid on the right. Each reload joins the department tree's condition and
 * the query tree's condition into one string and passes it to borrowDetailBI.QueryByCondition. It
 * then rebuilds the grid columns and sets count and sum totals. A reload is triggered by showing
 * the form, by checking departments, by the check-all event and by the query button. The toolbar
 * closes the form, or prints and opens employee details after a role privilege check. The static
 * RecQueryForm property hands out one shared instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using etier.windows.ui;
using etier.windows.ui.janus;
using humanresource.business;

namespace HumanResource
{
	/// <summary>
    /// RecQueryMainUI 的摘要说明。
	/// </summary>
	public class RecQueryMainUI : System.Windows.Forms.Form
	{
		private HumanResource.common.PrivilegeDeptTreeView treeDept;
		private HumanResource.common.QueryTreeView treeQuery;
		private System.Windows.Forms.Button btnQuery;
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
        /// <summary>
        /// Stays false while VisibleChanged rebinds the department tree, so AfterCheck events
        /// raised during binding do not each start a query. It is set to true only after the first
        /// reload.
        /// </summary>
        private bool bInitialized = false;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton tbprintdg;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        private System.Windows.Forms.ToolBarButton tbtnExit;
        private System.Windows.Forms.ToolBarButton toolBarButton7;
        private JanusDataGrid dgMain;
        /// <summary>
        /// Taken once from the business factory when the form is built, and reused for every query.
        /// </summary>
        private humanresource.business.bi.BorrowDetailBI borrowDetailBI = humanresource.business.ABusinessFactory.BusinessFactory.BorrowDetailBI;
        private System.Windows.Forms.ToolBarButton tbbEmployeeInfo;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton toolBarButton1;

        public RecQueryMainUI()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            #region 初始化部门树全选事件
            // Subscribed after InitializeComponent because treeDept exists only from then on.
            // Unlike AfterCheck, this handler reloads without checking bInitialized.
            this.treeDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(treeDept_FireCheckAll);
            #endregion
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecQueryMainUI));
            this.panelLeft = new System.Windows.Forms.Panel();
            this.treeQuery = new HumanResource.common.QueryTreeView(this.components);
            this.panelLeftBottom = new System.Windows.Forms.Panel();
            this.btnQuery = new System.Windows.Forms.Button();
            this.splitterLeft = new System.Windows.Forms.Splitter();
            this.treeDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.splitterTopBottom = new etier.windows.ui.eTierSplitter(this.components);
            this.panelRight = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbprintdg = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.tbtnExit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.tbbEmployeeInfo = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.panelLeft.SuspendLayout();
            this.panelLeftBottom.SuspendLayout();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.treeQuery);
            this.panelLeft.Controls.Add(this.panelLeftBottom);
            this.panelLeft.Controls.Add(this.splitterLeft);
            this.panelLeft.Controls.Add(this.treeDept);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.ImeMode = System.Windows.Forms.ImeMode.On;
            this.panelLeft.Location = new System.Drawing.Point(0, 28);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(184, 547);
            this.panelLeft.TabIndex = 1;
            //
            // treeQuery
            //
            this.treeQuery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeQuery.CheckBoxes = true;
            this.treeQuery.DataSource = null;
            this.treeQuery.Location = new System.Drawing.Point(0, 218);
            this.treeQuery.Name = "treeQuery";
            this.treeQuery.QueryName = null;
            this.treeQuery.SelectedImageIndex = 1;
            this.treeQuery.Size = new System.Drawing.Size(184, 273);
            this.treeQuery.TabIndex = 3;
            this.treeQuery.Dock = DockStyle.Fill;
            // 
            // panelLeftBottom
            // 
            this.panelLeftBottom.BackColor = System.Drawing.SystemColors.Control;
            this.panelLeftBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLeftBottom.Controls.Add(this.btnQuery);
            this.panelLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLeftBottom.Location = new System.Drawing.Point(0, 491);
            this.panelLeftBottom.Name = "panelLeftBottom";
            this.panelLeftBottom.Size = new System.Drawing.Size(184, 56);
            this.panelLeftBottom.TabIndex = 4;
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
            this.splitterTopBottom.Size = new System.Drawing.Size(12, 547);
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
            this.panelRight.Size = new System.Drawing.Size(598, 547);
            this.panelRight.TabIndex = 4;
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
            this.toolBarButton8,
            this.tbbEmployeeInfo,
            this.toolBarButton1,
            this.tbprintdg,
            this.toolBarButton2,
            this.tbtnExit,
            this.toolBarButton7});
            this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(794, 28);
            this.toolBar1.TabIndex = 9;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbprintdg
            // 
            this.tbprintdg.ImageIndex = 5;
            this.tbprintdg.Tag = "打印";
            this.tbprintdg.Text = "打印";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnExit
            // 
            this.tbtnExit.ImageIndex = 3;
            this.tbtnExit.Tag = "exit";
            this.tbtnExit.Text = "退出";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
            this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.VisibleRecords;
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
            this.dgMain.Size = new System.Drawing.Size(596, 545);
            this.dgMain.TabIndex = 9;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            // 
            // tbbEmployeeInfo
            // 
            this.tbbEmployeeInfo.ImageIndex = 4;
            this.tbbEmployeeInfo.Tag = "员工信息";
            this.tbbEmployeeInfo.Text = "员工信息";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // RecQueryMainUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(794, 575);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.splitterTopBottom);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.toolBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecQueryMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "物品领用查询";
            this.Load += new System.EventHandler(this.RecQueryMainUI_Load);
            this.VisibleChanged += new System.EventHandler(this.RecQueryMainUI_VisibleChanged);
            this.panelLeft.ResumeLayout(false);
            this.panelLeftBottom.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Cached instance behind RecQueryForm. It is replaced once it has been disposed, for
        /// example after the form is closed.
        /// </summary>
        private static RecQueryMainUI recqueryform = null;

		private void RecQueryMainUI_Load(object sender, System.EventArgs e)
        {
            dgMain.ModuleName = "员工后勤管理";
            dgMain.ReportModuleName = "物品领用查询";
            // The query tree gets its query name here, before BindData is called. Load runs once
            // per instance.
            this.treeQuery.QueryName = "物品领用明细查询";
            treeQuery.BindData();
			SetControlsVisible(true);
        }
		
		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			ResetDataSource();
		}

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            EditByIDValue("");
        }
		
		private void RecQueryMainUI_VisibleChanged(object sender, System.EventArgs e)
		{
			if (Visible)
			{
                // The order matters: clear the flag, bind the tree, load the grid once, then set
                // the flag. Each time the form becomes visible it therefore gets exactly one
                // reload, not one per node checked during binding.
                this.bInitialized = false;

                this.treeDept.BindData();

                ResetDataSource();

                this.bInitialized = true;
			}
		}

        private void treeDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Also skipped while the tree reports IsChecking, so a single user check that changes
            // several nodes does not reload repeatedly.
            if (this.bInitialized && !this.treeDept.IsChecking)
            {
                ResetDataSource();
            }
        }

        private void treeDept_FireCheckAll(object sender, bool bChecked)
        {
            ResetDataSource();
        }

		/// <summary>
		/// Returns the same window until it is disposed. A minimized window is restored to normal
		/// and activated before it is returned.
		/// </summary>
		public static RecQueryMainUI RecQueryForm
		{
			get
			{
				if (recqueryform==null || recqueryform.IsDisposed)
				{
					recqueryform = new RecQueryMainUI();
				}
				if (recqueryform.WindowState==FormWindowState.Minimized)
				{
					recqueryform.WindowState = FormWindowState.Normal;
				}

				recqueryform.Activate();

				return recqueryform;
			}
		}
				
		private void EditByIDValue(string strId)
		{
			this.SetControlsVisible(false);
					
			this.SetControlsVisible(true);

		}

		/// <summary>
		/// The query button is disabled for the duration of the query and re-enabled at the end.
		/// </summary>
		private void ResetDataSource()
		{
			this.btnQuery.Enabled = false;

            string _SubCondition = treeDept.QueryString;

            // If the query tree's string is null or empty, only the department condition is used.
            // Otherwise the two are joined with " and ".
            if (treeQuery.QueryString != null && treeQuery.QueryString.Length > 0)
            {
                _SubCondition += " and " + treeQuery.QueryString;
            }

            this.dgMain.DataSource = this.borrowDetailBI.QueryByCondition(_SubCondition);
            
            // RetrieveStructure rebuilds the root table's columns from the new data source.
            // Aggregates must therefore be set afterwards, and the result must contain the
            // employeename, total and amount columns.
            this.dgMain.RetrieveStructure();

            #region 查询统计
            Janus.Windows.GridEX.GridEXTable _table = dgMain.RootTable;
            if (_table != null)
            {
                // Shown in the grid's total row: the number of records counted on employee name,
                // plus the sums of total and amount.
                _table.Columns["employeename"].AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Count;
                _table.Columns["total"].AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Sum;
                _table.Columns["amount"].AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Sum;
            }
            #endregion

            this.btnQuery.Enabled = true;
        }

        public void SetControlsVisible(bool bVisible)
        {
        }

        #region 员工信息
        private void EmployeeInfo()
        {
            try
            {
                // A negative Row means nothing is selected. The next check also rejects group or
                // total rows, which carry no employee id.
                if (dgMain.Row < 0)
                {
                    MessageBox.Show("请选中一行", "员工信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
                {
                    MessageBox.Show("请选中一行", "员工信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The current row's employeeid is handed to a modal edit form.
                string employeeId = dgMain.GetValue("employeeid").ToString();

                EmployeeInfoModifyForm _From = new EmployeeInfoModifyForm();
                _From.employeeId = employeeId;
                _From.ShowDialog();
            }
            catch (Exception _Ex)
            {
                MessageBox.Show(_Ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        #region 功能菜单
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                //退出
                if (e.Button.Tag.ToString() == "exit")
                {
                    this.Close();

                    return;
                }
                #region 方法权限控制
                // The button Tag serves as the process name for the role check. Exit returns
                // before this check, so closing never requires permission.
                if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID, "物品领用查询", e.Button.Tag.ToString()))
                {
                    System.Windows.Forms.MessageBox.Show("你无权访问此功能，请联系管理员！");
                    return;
                }
                #endregion

                // Tags other than these two do nothing once the check passes.
                switch (e.Button.Tag.ToString())
                {
                    case "打印":
                        PrintDG();
                        break;
                    case "员工信息":
                        EmployeeInfo();
                        break;
                }
            }
            catch (Exception _Ex)
            {
                MessageBox.Show(_Ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        private void PrintDG()
        {
            try
            {
                // Prints only once a query has set a data source. The report header is the current
                // company name followed by a fixed title.
                if (dgMain != null && dgMain.DataSource != null)
                {
                    dgMain.ReportHeader = ABusinessParams.BusinessParams.CurrentCompany + "物品领用查询报表";
                    dgMain.Print();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
