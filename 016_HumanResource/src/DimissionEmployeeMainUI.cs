/*
 * A window for searching and maintaining records of employees who have left, shown in a Janus
 * grid. Rows come from the employee business object's GetDissEmployee call, filtered by the
 * checked department tree and the query tree, and reloaded on many events. Toolbar buttons are
 * dispatched on their Tag text after a role privilege check under this window's module name. The
 * actions include reinstatement, marking an employee number reusable, deletion, blacklisting,
 * statistics, in-grid batch editing and printing, plus copying selected employees into other
 * databases. All actions share one business object, whose id and number properties must be set
 * just before each Retrieve, Insert, Update or Delete call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using etier.windows.ui;
using etier.windows.ui.janus;
using etier.util.system;

using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;

namespace HumanResource
{
	/// <summary>
	/// DimissionEmployeeMainUI 的摘要说明。
	/// </summary>
	public class DimissionEmployeeMainUI : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by every action. Each one assigns EMPLOYEEID or IDValue right before calling
		/// Retrieve, Insert, Update, Delete or Recover, because the call acts on whatever id the
		/// object currently holds.
		/// </summary>
		private humanresource.business.bi.EmployeeBI employeehistoryBI = BusinessFactory.EmployeeBI;
        /// <summary>
        /// Used only when saving the batch-edited list; it receives a copy of the grid table with
        /// employeeid renamed to empid.
        /// </summary>
        private humanresource.business.bi.CustomerColumnBI _custbi = BusinessFactory.CreateEmployeeCustomerColumnBI();
        /// <summary>
        /// Supplies the user's department condition for the two quick-search text boxes.
        /// </summary>
        private PrivilegeBI _privilegebi = BusinessFactory.CreatePrivilegeBI();

        private common.QueryTreeView treeQuery;
		private System.Windows.Forms.Button btnQuery;

		/// <summary>
		/// Set to false and back to true around the refresh when the form becomes visible; no code
		/// in this class reads it.
		/// </summary>
		bool bInitialized = false;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelLeftBottom;
		private etier.windows.ui.eTierSplitter splitterTopBottom;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbtnReset;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbtnDel;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton tbEmpInfo;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbprintdg;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbtnStat;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton tbbClearNo;
		private System.Windows.Forms.Splitter splitter2;
		private HumanResource.common.PrivilegeAllDeptTreeView tvDept;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton tbbMultiEdit;
		private System.Windows.Forms.ToolBarButton tbbBlackList;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.Button btnUpdateToBAccount;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtEmployeeno;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtEmployeename;
		private etier.windows.ui.janus.JanusDataGrid dgMain;

		public DimissionEmployeeMainUI()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Business-layer errors surface as message boxes through this handler, so BI calls
			// that fail this way return false instead of throwing.
			employeehistoryBI.FireBusinessError+=new etier.business.BusinessErrorEventHandler(employeehistoryBI_FireBusinessError);		
			this.dgMain.DoubleClick+=new EventHandler(dgMain_DoubleClick);	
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DimissionEmployeeMainUI));
			this.panelLeft = new System.Windows.Forms.Panel();
			this.treeQuery = new HumanResource.common.QueryTreeView(this.components);
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.tvDept = new HumanResource.common.PrivilegeAllDeptTreeView(this.components);
			this.panelLeftBottom = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.splitterTopBottom = new etier.windows.ui.eTierSplitter(this.components);
			this.panelRight = new System.Windows.Forms.Panel();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.btnUpdateToBAccount = new System.Windows.Forms.Button();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbtnReset = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbMultiEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.tbbClearNo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.tbbBlackList = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.tbtnDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbtnStat = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbprintdg = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.txtEmployeeno = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtEmployeename = new System.Windows.Forms.TextBox();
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
			this.panelLeft.Controls.Add(this.splitter2);
			this.panelLeft.Controls.Add(this.tvDept);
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
			// splitter2
			// 
			this.splitter2.BackColor = System.Drawing.SystemColors.Control;
			this.splitter2.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(0, 208);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(184, 10);
			this.splitter2.TabIndex = 6;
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
			this.tvDept.Size = new System.Drawing.Size(184, 208);
			this.tvDept.TabIndex = 5;
			this.tvDept.TextFieldName = "deptname";
			this.tvDept.UncheckedAccessType = "只显示";
			this.tvDept.UserID = null;
			this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.tvDept_FireCheckAll);
			this.tvDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvDept_AfterCheck);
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
			this.panelRight.Controls.Add(this.panel1);
			this.panelRight.Controls.Add(this.btnUpdateToBAccount);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(196, 28);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(596, 545);
			this.panelRight.TabIndex = 4;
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
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Auto;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(0, 56);
			this.dgMain.ModuleName = null;
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BeforeFirstRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.ReportModuleName = null;
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(594, 487);
			this.dgMain.TabIndex = 5;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			// 
			// btnUpdateToBAccount
			// 
			this.btnUpdateToBAccount.Location = new System.Drawing.Point(448, 96);
			this.btnUpdateToBAccount.Name = "btnUpdateToBAccount";
			this.btnUpdateToBAccount.TabIndex = 6;
			this.btnUpdateToBAccount.Text = "更新到(&U)";
			this.btnUpdateToBAccount.Click += new System.EventHandler(this.btnUpdateToBAccount_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton1,
																						this.tbtnReset,
																						this.toolBarButton3,
																						this.tbbMultiEdit,
																						this.toolBarButton8,
																						this.tbbClearNo,
																						this.toolBarButton10,
																						this.tbbBlackList,
																						this.toolBarButton7,
																						this.tbtnDel,
																						this.toolBarButton5,
																						this.tbEmpInfo,
																						this.toolBarButton4,
																						this.tbtnStat,
																						this.toolBarButton2,
																						this.tbprintdg,
																						this.toolBarButton6,
																						this.tbtnExit});
			this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(792, 28);
			this.toolBar1.TabIndex = 6;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnReset
			// 
			this.tbtnReset.ImageIndex = 1;
			this.tbtnReset.Tag = "复职";
			this.tbtnReset.Text = "复职";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbMultiEdit
			// 
			this.tbbMultiEdit.ImageIndex = 1;
			this.tbbMultiEdit.Tag = "编辑列表";
			this.tbbMultiEdit.Text = "编辑列表";
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbClearNo
			// 
			this.tbbClearNo.ImageIndex = 0;
			this.tbbClearNo.Tag = "清除工号";
			this.tbbClearNo.Text = "清除工号";
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbBlackList
			// 
			this.tbbBlackList.ImageIndex = 7;
			this.tbbBlackList.Tag = "设黑名单";
			this.tbbBlackList.Text = "设黑名单";
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnDel
			// 
			this.tbtnDel.ImageIndex = 2;
			this.tbtnDel.Tag = "删除";
			this.tbtnDel.Text = "删除";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbEmpInfo
			// 
			this.tbEmpInfo.ImageIndex = 4;
			this.tbEmpInfo.Tag = "员工信息";
			this.tbEmpInfo.Text = "员工信息";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnStat
			// 
			this.tbtnStat.ImageIndex = 6;
			this.tbtnStat.Tag = "统计分析";
			this.tbtnStat.Text = "统计分析";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
			// panel1
			// 
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.txtEmployeeno);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtEmployeename);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(594, 56);
			this.panel1.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(216, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 23);
			this.label2.TabIndex = 25;
			this.label2.Text = "姓    名：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtEmployeeno
			// 
			this.txtEmployeeno.Location = new System.Drawing.Point(96, 16);
			this.txtEmployeeno.Name = "txtEmployeeno";
			this.txtEmployeeno.TabIndex = 22;
			this.txtEmployeeno.Text = "";
			this.txtEmployeeno.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmployeeno_KeyPress);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 24;
			this.label1.Text = "工    号：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtEmployeename
			// 
			this.txtEmployeename.Location = new System.Drawing.Point(288, 16);
			this.txtEmployeename.Name = "txtEmployeename";
			this.txtEmployeename.Size = new System.Drawing.Size(112, 21);
			this.txtEmployeename.TabIndex = 23;
			this.txtEmployeename.Text = "";
			this.txtEmployeename.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmployeename_KeyPress);
			// 
			// DimissionEmployeeMainUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitterTopBottom);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DimissionEmployeeMainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "离职员工查询";
			this.Load += new System.EventHandler(this.DormitoryQueryMainUI_Load);
			this.VisibleChanged += new System.EventHandler(this.DormitoryQueryMainUI_VisibleChanged);
			this.panelLeft.ResumeLayout(false);
			this.panelLeftBottom.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets the module and report names used by the grid and query tree, and binds the query
		/// tree's conditions; it loads no employee rows itself.
		/// </summary>
		private void DormitoryQueryMainUI_Load(object sender, System.EventArgs e)
		{
			//绑定表格
			this.dgMain.ModuleName = "人事档案管理";
			this.dgMain.ReportModuleName = "离职员工查询";
			this.treeQuery.QueryName = "离职员工查询";
			this.treeQuery.BindData();
		}

		/// <summary>
		/// Reloads using both the department tree and the query tree conditions.
		/// </summary>
		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			this.ResetDataSource();
		}

		private void DormitoryQueryMainUI_VisibleChanged(object sender, System.EventArgs e)
		{
			// Reloads each time the form is shown again, but not when it is hidden.
			if(this.Visible)
			{
				bInitialized = false;
				this.ResetDataSource();
				bInitialized = true;
			}
		}

		private void employeehistoryBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// ErrMsg becomes the message text and OperateInfo the caption.
			System.Windows.Forms.MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void dgMain_DoubleClick(object sender, EventArgs e)
		{		
			try
			{
				// Uses the same privilege check as the toolbar button tagged for employee
				// information, so both entry points enforce the same rule.
				if(!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "离职员工查询", "员工信息"))
				{
					MessageBox.Show("你无权访问此功能，请联系管理员！");
					return;
				}

				// Row must be at least 0 and of Record type, so header, group and total rows are
				// ignored.
				if (this.dgMain.Row >= 0 && this.dgMain.GetRow().RowType == Janus.Windows.GridEX.RowType.Record )	
				{
					// 获得员工编号，并显示有关员工信息
					EmployeeInfoModifyForm frmEmpInfo = new EmployeeInfoModifyForm();
					frmEmpInfo.employeeId = this.dgMain.GetValue("employeeid").ToString();
					frmEmpInfo.IsDiss = true;
					frmEmpInfo.ShowDialog();
					// The grid is reloaded only when the dialog reports that it changed the
					// employee.
					if(frmEmpInfo.isChanged)
					{
						this.ResetDataSource();
					}
				}
			}			
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

	
	
		/// <summary>
		/// Matches the module name that every privilege check in this form uses.
		/// </summary>
		public string ModuleName
		{
			get{return "离职员工查询";}
		}
		/// <summary>
		/// Write-only. Setting it to true hides the whole toolbar, including the exit button; grid
		/// double-click remains available but has its own check.
		/// </summary>
		public bool AccessReadOnly
		{
			set
			{
				this.toolBar1.Visible = !value;
			}
		}
		
		private static DimissionEmployeeMainUI dimissionemployee;

		/// <summary>
		/// A single instance is kept. A new form is created when none exists or the old one was
		/// disposed, and on every access it is restored from minimized and activated.
		/// </summary>
		public static DimissionEmployeeMainUI Dimissionemployee
		{
			get
			{
				if(dimissionemployee==null || dimissionemployee.IsDisposed)
				{
					dimissionemployee = new DimissionEmployeeMainUI();
				}
				if(dimissionemployee.WindowState == FormWindowState.Minimized)
				{
					dimissionemployee.WindowState = FormWindowState.Normal;
				}
				dimissionemployee.Activate();
				return dimissionemployee;
			
			}
		}

		/// <summary>
		/// 刷新数据源
		/// </summary>
		private void ResetDataSource()
		{
            // The query button stays disabled while the reload runs.
            this.btnQuery.Enabled = false;
            // The department tree's condition always comes first, and the query tree's condition
            // is appended with " and " only when it is non-empty. For example, A and B give "A and
            // B", while A with an empty query tree gives just "A".
            string condition = this.tvDept.QueryString;
            if (this.treeQuery.QueryString.Length > 0)
            {
                condition += " and " + this.treeQuery.QueryString;
            }
            // The same view feeds the grid and becomes the query tree's reference columns.
            DataView dv = employeehistoryBI.GetDissEmployee(condition);
            this.dgMain.DataSource = dv;
            this.treeQuery.ReferenceColumns = dv;

            // RetrieveStructure rebuilds the grid columns from the new view, so the count
            // aggregate on employeename has to be set again after every reload; it drives the
            // total row.
            this.dgMain.RetrieveStructure();
            Janus.Windows.GridEX.GridEXTable dgTable = this.dgMain.RootTable;
            if (dgTable != null)
            {
                dgTable.Columns["employeename"].AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Count;
            }
            this.btnQuery.Enabled = true;


            //不进行格式化处理
            for (int i = 0; i < dgTable.Columns.Count; i++)
            {
                // Non-string columns get an empty format string, so numbers and dates show without
                // formatting.
                if (dgTable.Columns[i].Type != typeof(string))
                {
                    dgTable.Columns[i].FormatString = "";
                }
            }
		}
		
		/// <summary>
		/// Validates the selected row, refuses blacklisted and already reinstated records, then
		/// asks for a target department and a date. It optionally archives a copy of the record and
		/// optionally renumbers the employee, then calls Recover and reloads on success.
		/// </summary>
		private void ResetJob()
		{	
			try
			{
				if(this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record )
				{
					MessageBox.Show("请选中一行员工记录！","离职员工信息编辑",MessageBoxButtons.OK , MessageBoxIcon.Information);
					return;
				}

				// GetValue returns an object, so Equals compares it against the type text; a null
				// cell would throw and be reported by the catch.
				if(this.dgMain.GetValue("employeetype").Equals("黑名单"))
				{
					MessageBox.Show("已列入黑名单的员工不能直接复职，请先取消员工的黑名单设置！");
					return;
				}

				if(this.dgMain.GetValue("employeetype").Equals("已复职") )
				{
					MessageBox.Show("已复职的离职记录不能重新复职，请先取消员工的已复职设置！");
					return;
				}

				//选择部门对话框
				SelectDepartmentForm selDeptform = new SelectDepartmentForm();
                // The department dialog opens preselected with the row's current department.
                string depid = this.dgMain.GetValue("deptid").ToString();
                selDeptform.DeptID = depid;
				selDeptform.ShowDialog();
				if(!selDeptform.IsSelected ) 
				{
					return;
				}
				SelectDateForm dateform = new SelectDateForm();		
				if(dateform.ShowDialog()==DialogResult.OK)
				{
					// 更新回到员工基本表	
					string empid = this.dgMain.GetValue("employeeid").ToString();
					employeehistoryBI.EMPLOYEEID = empid;

                    // The default answer is No. On Yes, the record is retrieved and inserted again
                    // with its type set to reinstated, and its number keeps the part before the
                    // first "(" followed by the reinstated suffix, e.g. "A001(离职)" becomes
                    // "A001(已复职)".
                    if (MessageBox.Show("是否在离职库中保留此离职人员信息？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        if (employeehistoryBI.Retrieve())
                        {
                            int iNameS = employeehistoryBI.EMPLOYEENO.IndexOf('(');
                            if (iNameS < 0) iNameS = 0;
                            employeehistoryBI.EMPLOYEENO =
                                employeehistoryBI.EMPLOYEENO.Substring(0, iNameS) + "(已复职)";
                            employeehistoryBI.EMPLOYEETYPE = "已复职";
                            employeehistoryBI.Insert();
                        }
                    }

                    bool bReSet = false;
                    if (MessageBox.Show("是否重编复职员工的工号？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        bReSet = true;
                    }

                    // The id is assigned again because the optional Retrieve and Insert above used
                    // this same shared object.
                    employeehistoryBI.EMPLOYEEID = empid;
					// Recover receives the chosen department, the date and description text, and
					// the renumber flag; the grid reloads only when it returns true.
					if(employeehistoryBI.Recover(selDeptform.DeptID,dateform.StrDate,dateform.StrDesc, bReSet))
					{
						this.ResetDataSource();
					}
				}

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			
		}

		
		/// <summary>
		/// Deletes the single current row after a Yes confirmation and reloads on success.
		/// </summary>
		private void DeleteRecord()
		{
			try
			{
				if(this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record )
				{
					MessageBox.Show("请选中一行","离职员工删除",MessageBoxButtons.OK , MessageBoxIcon.Information);
					return;
				}

				DialogResult dr = MessageBox.Show("确定要删除记录吗","删除记录",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if(dr == DialogResult.Yes)
				{
					string id = this.dgMain.GetValue("employeeid").ToString();
					employeehistoryBI.EMPLOYEEID = id;
					if(employeehistoryBI.Delete())
					{
						MessageBox.Show("删除成功！","删除",MessageBoxButtons.OK,MessageBoxIcon.Information);
						this.ResetDataSource();
					}
				}
			}
			
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Appends "(离职)" to the stored employee number unless it is empty or already carries that
		/// marker or "(已重用)". For example, "A001" becomes "A001(离职)". This identifies the record
		/// through IDValue rather than EMPLOYEEID.
		/// </summary>
		private void ClearSelectedWorkNo()
		{
			if (this.dgMain.Row >= 0 && this.dgMain.GetRow().RowType == Janus.Windows.GridEX.RowType.Record )	
			{
				// 清	
				string ID = this.dgMain.GetValue("employeeid").ToString();				
				employeehistoryBI.IDValue=ID; 
				if(employeehistoryBI.Retrieve()&&employeehistoryBI.EMPLOYEENO !=null && employeehistoryBI.EMPLOYEENO.Length >0 && 
                    employeehistoryBI.EMPLOYEENO.IndexOf("(离职)") < 0 && employeehistoryBI.EMPLOYEENO.IndexOf("(已重用)") <0)
                {
                    employeehistoryBI.EMPLOYEENO = employeehistoryBI.EMPLOYEENO+"(离职)";				
				}
                else
                {
                    MessageBox.Show("此工号已经可以重用!", "提示");
                }

				// Update runs in both branches, and the grid reloads whenever it succeeds.
				if(employeehistoryBI.Update())
				{	
                    ResetDataSource();
				}
			}
		}

		/// <summary>
		/// Takes the text of each selected row's first cell as the employee id. One id goes through
		/// Delete; several go through DeleteByIDs while a progress window is shown.
		/// </summary>
		private void DeleteSelectRecords()
		{
           	try
			{
				DataView dv = (DataView) this.dgMain.DataSource;
				ArrayList al = new ArrayList(); 
				for (int i=0; i<this.dgMain.SelectedItems.Count; i++)
				{
					al.Add(this.dgMain.SelectedItems[i].GetRow().Cells[0].Text);
				}

				// With no selected rows, nothing is asked or deleted.
				if(al.Count  >0)
				{
					DialogResult rs; 
					rs = MessageBox.Show("你确定要删除选中的记录吗？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Information);
					if (rs == DialogResult.Yes)
					{
						if(al.Count == 1)
						{
							employeehistoryBI.EMPLOYEEID = al[0].ToString();								
							if(employeehistoryBI.Delete())
							{
								MessageBox.Show("删除成功！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
								this.ResetDataSource();
							}
						}
						else
						{
							ShowStateForm frmShowState = new ShowStateForm();
							frmShowState.ShowMessage = "数据正在删除中，请稍候...";
							frmShowState.Show();
							frmShowState.TopMost = true;
							// DoEvents lets the progress window paint before the blocking delete
							// call.
							Application.DoEvents();

							string [] ids = new string[al.Count];
							// ToArray(typeof(string)) replaces the array allocated on the line
							// above.
							ids = (string [])al.ToArray(typeof(string));
							if(employeehistoryBI.DeleteByIDs(ids))
							{
								MessageBox.Show("删除成功！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
								this.ResetDataSource();    
							}
							Application.DoEvents();
							frmShowState.Close();
						}
					}
				}

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Confirms first, then sets the employeetype cell of each selected record row to the
		/// blacklist value. Non-record rows are skipped.
		/// </summary>
		private void SetBlackList()
		{
			// 设黑名单
			try
			{
				DataView dv = (DataView) this.dgMain.DataSource;
				ArrayList al = new ArrayList(); 					
				DialogResult rs; 
				rs = MessageBox.Show("你确定要把选中的记录设为黑名单吗？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Information);
				if (rs == DialogResult.Yes)
				{
					for(int i=0; i < this.dgMain.SelectedItems.Count ;i++)
					{
						Janus.Windows.GridEX.GridEXRow newrow = this.dgMain.SelectedItems[i].GetRow();
						if (newrow.RowType == Janus.Windows.GridEX.RowType.Record)
						{
							// 要修改的数据
							newrow.BeginEdit();
							newrow.Cells["employeetype"].Value="黑名单";							
							newrow.EndEdit();

							al.Add(this.dgMain.SelectedItems[i].GetRow().Cells[0].Text);
						}
					}
					
					if(al.Count > 0)
					{
						//更新数据库
						this.dgMain.UpdateData();
						if(employeehistoryBI.UpdateRows(dv))
						{
							MessageBox.Show("设置黑名单成功！");
						}
					}
				}

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}


		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is checked before the privilege test, so closing is always allowed while
				// the toolbar is visible.
				if( e.Button.Tag.ToString()=="exit" ) 
				{
					this.Close();
					return;
				}

				// Every other button's Tag is the process name checked for the user's role, so Tag
				// texts must match the privilege entries.
				if(!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"离职员工查询",e.Button.Tag.ToString() ))
				{
					MessageBox.Show("你无权访问此功能，请联系管理员！");
					return;
				}

				switch(e.Button.Tag.ToString())
				{
					case "复职":		
						this.ResetJob();
						break;

					case "清除工号":		
						this.ClearSelectedWorkNo();
						break;

					case "删除":
						this.DeleteSelectRecords();
						break;
                        
					case "员工信息":
						this.EmployeeInfo();
						break;

					case "设黑名单":
						this.SetBlackList();
						break;
						
					case "统计分析":
						etier.windows.ui.eTierStatForm frmStat = new etier.windows.ui.eTierStatForm();
						frmStat.StatName = "离职员工统计";
						frmStat.QueryName = "离职员工查询";
						// Statistics use the EmployeeHistoryBI from the factory, limited to the
						// departments returned for the logged-in user.
						frmStat.BusinessInterface = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeHistoryBI;
						humanresource.business.bi.PrivilegeBI privibi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
						frmStat.Condition = privibi.GetDeptConditionByUserID(AppGlobalParams.loginBI.Userid);
						frmStat.ShowDialog();
						break;

					// The first click makes the grid editable, locks the status, employeeid,
					// deptid and pictureid columns, and relabels the button as save. The next
					// click saves the pending changes.
					case "编辑列表":			

						DataView dv=this.dgMain.DataSource as DataView;
						if (this.dgMain.AllowEdit==Janus.Windows.GridEX.InheritableBoolean.False)
						{
							this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
							this.dgMain.RootTable.Columns["status"].Selectable=false;
							this.dgMain.RootTable.Columns["employeeid"].Selectable=false;
							this.dgMain.RootTable.Columns["deptid"].Selectable=false;
							this.dgMain.RootTable.Columns["pictureid"].Selectable=false;
							this.tbbMultiEdit.Text="保存列表";
						}
						else
						{
							if (dv==null) return;
							this.toolBar1.Focus();
							// DataTable.Copy keeps each row's state, so the copy still carries the
							// unsaved edits for UpdateRows.
							DataView dvNew=dv.Table.Copy().DefaultView;
							if (this.employeehistoryBI.UpdateRows(dvNew))
							{
								DataView dvCustColNew=dv.Table.Copy().DefaultView;
								// The custom-column business object keys rows by empid, so a
								// second copy is renamed to match.
								dvCustColNew.Table.Columns["employeeid"].ColumnName="empid";
								this._custbi.UpdateRows(dvCustColNew);
								// AcceptChanges clears the saved edits, so that a later save sends
								// only new changes.
								dv.Table.AcceptChanges();
								// Answering No returns the grid to read-only and restores the
								// column settings and button label; Yes keeps editing.
								if (MessageBox.Show("保存成功，是否继续编辑？","提示",MessageBoxButtons.YesNo)!=DialogResult.Yes)
								{
									this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
									this.dgMain.RootTable.Columns["status"].Selectable=true;
									this.dgMain.RootTable.Columns["employeeid"].Selectable=true;
									this.dgMain.RootTable.Columns["deptid"].Selectable=true;
									this.dgMain.RootTable.Columns["pictureid"].Selectable=true;
									this.tbbMultiEdit.Text="编辑列表";
								}
							    else
							    {
							        this.dgMain.Focus();
							    }
							}
						}
						break;
					case "打印":
                        this.PrintDG();
						break;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void PrintDG()
		{
			try
			{
				
				if(this.dgMain!=null)
				{
					if(this.dgMain.DataSource!=null)
					{
                        // Printing is skipped when the grid has no data source.
                        this.dgMain.Print();
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		
		
		/// <summary>
		/// Opens the employee dialog for the current row without the IsDiss flag and without
		/// reloading afterwards.
		/// </summary>
		private void EmployeeInfo()
		{
			try
			{
				if (this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record )
				{
					MessageBox.Show("请选中一行","员工信息",MessageBoxButtons.OK , MessageBoxIcon.Information);
					return;
				}
				string employeeID = this.dgMain.GetValue("employeeid").ToString();
				
				EmployeeInfoModifyForm frmEmp = new EmployeeInfoModifyForm();
				frmEmp.employeeId = employeeID;		
				frmEmp.ShowDialog();

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
        
       
        private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
		    // Refreshes are skipped while the tree reports IsChecking, so a single check change
		    // does not trigger one reload per affected node.
		    if(!tvDept.IsChecking)
		    this.ResetDataSource();
        }

        /// <summary>
        /// A check-all or uncheck-all causes a single reload.
        /// </summary>
        private void tvDept_FireCheckAll(object sender, bool bChecked)
        {
		    this.ResetDataSource();
        }

        /// <summary>
        /// Wraps a database name in brackets and doubles any "]", e.g. "a]b" becomes "[a]]b]"; a
        /// null name is returned as null.
        /// </summary>
        private static string QuoteDbName(string name)
        {
            if (name == null) return name;
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Copies the selected employees from the current database into each database picked in the
        /// dialog. For each target it adds missing departments, missing parent-department rows, the
        /// missing selected employees and their custom columns, and clears department ids that
        /// don't exist in the target.
        /// </summary>
        private void btnUpdateToBAccount_Click(object sender, System.EventArgs e)
        {
            //取得当前的数据库名
            string curdbname = etier.util.system.GlobalParams.Values["数据库名称"].ToString();
            // Runs only when the configured current database name is exactly humanresourcebak.
            if (curdbname != "humanresourcebak")
            {
                MessageBox.Show("当前的数据库名称必须是humanresourcebak！", "加入失败");
                return;
            }

            // Only the first selected item is checked for being a record row.
            if (this.dgMain.SelectedItems.Count > 0 && this.dgMain.SelectedItems[0].RowType == Janus.Windows.GridEX.RowType.Record)
            {
                string sWhere = "";
                for (int i = 0; i < this.dgMain.SelectedItems.Count; i++)
                {
                    // Builds a quoted id list with single quotes doubled. For example, ids 7 and
                    // O'B end up as employeeid in('7','O''B') after the trailing comma is cut.
                    sWhere += "'" + Convert.ToString(this.dgMain.SelectedItems[i].GetRow().Cells["employeeid"].Value).Replace("'", "''") + "',";
                }

                if (sWhere.Length != 0)
                {
                    sWhere = "employeeid in(" + sWhere.Substring(0, sWhere.Length - 1) + ")";
                    SelectBAccountForm frmSelBAccount = new SelectBAccountForm();
                    if (frmSelBAccount.ShowDialog() == DialogResult.OK)
                    {
                        foreach (string setName in frmSelBAccount.DBNames)
                        {
                            // The current database is never its own target.
                            if (setName == curdbname)
                                continue;

                            try
                            {
                                #region 更新u_department			

                                etier.db.IDBAccess db = etier.db.DBAccessFactory.GetDBAccess();
                                db.ExecNonQuery("insert into "+QuoteDbName(setName)+".dbo.u_department select * from "+QuoteDbName(curdbname)+".dbo.u_department where deptid not in (select deptid from "+QuoteDbName(setName)+".dbo.u_department)");

                                #endregion

                                #region 更新u_parentdept

                                etier.db.IDBAccess db2 = etier.db.DBAccessFactory.GetDBAccess();
                                db2.ExecNonQuery("insert into "+QuoteDbName(setName)+".dbo.u_parentdepts select * from "+QuoteDbName(curdbname)+".dbo.u_parentdepts where deptid not in (select deptid from "+QuoteDbName(setName)+".dbo.u_parentdepts)");
                                #endregion


                                #region 更新t_employee人员信息

                                etier.db.IDBAccess dbemp = etier.db.DBAccessFactory.GetDBAccess();
                                dbemp.ExecNonQuery("insert into "+QuoteDbName(setName)+".dbo.t_employee select * from " + QuoteDbName(curdbname) + ".dbo.t_employee where employeeid not in (select employeeid from "+QuoteDbName(setName)+".dbo.t_employee) and "+sWhere);

                                #endregion

                                #region 更新部门
                                etier.db.IDBAccess dbdept = etier.db.DBAccessFactory.GetDBAccess();
                                // This clears deptid for every employee in the target whose
                                // department is missing there, not only for the rows just copied.
                                dbdept.ExecNonQuery("update "+QuoteDbName(setName)+".dbo.t_employee set deptid=null where deptid not in (select deptid from "+QuoteDbName(setName)+".dbo.u_department)");

                                #endregion

                                #region 更新客户自定义字段
                                String custbisql = "insert into "+QuoteDbName(setName)+".dbo.t_customercolumn select * from " + QuoteDbName(curdbname) + ".dbo.t_customercolumn where empid not in (select empid from "+QuoteDbName(setName)+".dbo.t_customercolumn) and " +
                                    sWhere.Replace("employeeid","empid");
                                etier.db.IDBAccess custbidb = etier.db.DBAccessFactory.GetDBAccess();
                                custbidb.ExecNonQuery(custbisql);
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                // A failure is reported per target and the loop moves on to the
                                // next one; the completion message is shown regardless.
                                MessageBox.Show(ex.Message, setName + "更新失败");
                            }
                        }
                        MessageBox.Show("所有帐套更新完成!");
                    }
                }
            }
        }

        private void txtEmployeeno_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter with an empty box moves focus with Tab. Otherwise it finds departed employees
            // whose number matches exactly, within the user's departments.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                if (this.txtEmployeeno.Text.Length == 0)
                {
                    SendKeys.Send("{TAB}");
                    return;
                }
                
                string deptWhere = this._privilegebi.GetDeptConditionByUserID(AppGlobalParams.loginBI.Userid);
                DataView dv=null;
                dv=employeehistoryBI.GetDissEmployee("employeeno='" + this.txtEmployeeno.Text.Replace("'", "''") + "' and " + deptWhere);
                // The grid is replaced only when at least one match is found, and the count
                // aggregate and format clearing from ResetDataSource are not applied.
                if(dv!=null&&dv.Count>0) 
                {
                    this.dgMain.DataSource=dv;
                    this.dgMain.RetrieveStructure();
                }

            }
        }

        private void txtEmployeename_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Same as the number search, but matches the employee name exactly.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                if (this.txtEmployeename.Text.Length == 0)
                {
                    SendKeys.Send("{TAB}");
                    return;
                }

                string deptWhere = this._privilegebi.GetDeptConditionByUserID(AppGlobalParams.loginBI.Userid);
                DataView dv=null;
                dv=employeehistoryBI.GetDissEmployee("employeename='" + this.txtEmployeename.Text.Replace("'", "''") + "' and " + deptWhere);
                if(dv!=null&&dv.Count>0) 
                {
                    this.dgMain.DataSource=dv;
                    this.dgMain.RetrieveStructure();
                }
            }
        }
    }
}
