/*
 * Shows item-borrowing slips in a grid and runs the toolbar actions on them: add, edit, delete,
 * audit, unaudit, return, item management, employee info and print. The grid's filter is built
 * from two trees on the left: the checked departments in treeView1, plus treeView2's query
 * condition when it has one. ResetDataSource sends that filter to borrowBI and rebinds the grid.
 * Each toolbar click is routed by its button's Tag string, which is also checked against the
 * role's privileges. Delete, Audit and Unaudit all write the selected row's column 0 into the
 * shared borrowBI.BORROWID before calling the business method, then reload the grid only if the
 * call returns true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using humanresource.business.bi;
using etier.windows.ui;
using etier.business;
using humanresource.business.bo;
using etier.util.system;
using etier.privilege;
using Janus.Windows.GridEX;
using static humanresource.business.ABusinessFactory;
using static humanresource.business.ABusinessParams;
using etier.windows.ui.janus;

namespace HumanResource
{
	/// <summary>
	/// 物品的领用界面类。
	/// 1、物品领用基本功能。
	/// 2、物品领用查询。
	/// 3、物品领用报表打印。
	/// </summary>
	public class RecBorrowMainUI : System.Windows.Forms.Form
	{	    
        /// <summary>
        /// 组织结构树
        /// </summary>
		private HumanResource.common.PrivilegeDeptTreeView treeView1;
        /// <summary>
        /// 查询树
        /// </summary>
		private HumanResource.common.QueryTreeView treeView2;
		private System.Windows.Forms.Panel panel1;        
		private System.Windows.Forms.Splitter splitter2;
        private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;        
		private System.Windows.Forms.Button btnQuery;		
		private System.ComponentModel.IContainer components;        
		private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// 工具条
        /// </summary>
		private System.Windows.Forms.ToolBar toolBar1;
        /// <summary>
        /// 新增
        /// </summary>
		private System.Windows.Forms.ToolBarButton tbAdd;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
        /// <summary>
        /// 编辑
        /// </summary>
		private System.Windows.Forms.ToolBarButton tbEdit;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
        /// <summary>
        /// 删除
        /// </summary>
		private System.Windows.Forms.ToolBarButton tbDel;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
        /// <summary>
        /// 退出
        /// </summary>
		private System.Windows.Forms.ToolBarButton tbtnExit;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        /// <summary>
        /// 归还
        /// </summary>
        private System.Windows.Forms.ToolBarButton tbReturn;
        private etier.windows.ui.janus.JanusDataGrid dgMain;
        /// <summary>
        /// 员工信息
        /// </summary>
        private System.Windows.Forms.ToolBarButton tbEmpInfo;        
        private ToolBarButton toolBarButton7; 
        /// <summary>
        /// 打印
        /// </summary>
        private System.Windows.Forms.ToolBarButton tbprintdg;
        /// <summary>
        /// 审核
        /// </summary>
        private System.Windows.Forms.ToolBarButton tbbAudit;
        private ToolBarButton toolBarButton4;
        /// <summary>
        /// 反审核
        /// </summary>
        private System.Windows.Forms.ToolBarButton tbbUnaudit;
        private ToolBarButton toolBarButton9;
        private ToolBarButton tbbResManage;        
        private ToolBarButton toolBarButton10;
        private ToolBarButton toolBarButton8;

        /// <summary>
        /// 物品领用业务类
        /// </summary>
        private BorrowBI borrowBI = BusinessFactory.BorrowBI;
        /// <summary>
        /// 部门业务类
        /// </summary>
        private etier.business.bi.DepartmentBI departmentBI = humanresource.business.ABusinessFactory.BusinessFactory.DepartmentBI;		
		/// <summary>
		/// Used by DeleterRes and ResReturn to count the detail lines of a slip that
		/// QueryReturnByCondition returns for its borrowid; a non-zero count blocks deletion and
		/// allows the return dialog.
		/// </summary>
		private BorrowDetailBI borrowDetailBI = humanresource.business.ABusinessFactory.BusinessFactory.BorrowDetailBI;

        /// <summary>
        /// 是否已经初始化
        /// </summary>
		private bool bInitialized=false;

        /// <summary>
        /// 物品领用构造函数
        /// </summary>
		public RecBorrowMainUI()
		{
			// Must run first, because treeView1 is only created inside InitializeComponent and the
			// next lines subscribe to its events.
			InitializeComponent();
			// Errors raised by borrowBI during Delete, Audit or UnAudit reach the user through
			// this handler as message boxes.
			borrowBI.FireBusinessError += new BusinessErrorEventHandler(borrowBI_FireBusinessError);
            // A check-all on the department tree reloads the grid directly, without the
            // bInitialized gate used by treeView1_AfterCheck.
            this.treeView1.FireCheckAll += new CheckAllEventHandler(treeView1_FireCheckAll);
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components in the container are disposed only on an explicit Dispose, not when
			// called from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Lays out the form: the left panel stacks treeView1 at the top, a splitter, treeView2
		/// filling the middle and the query button at the bottom. The Tag text of each toolbar
		/// button must match a case in toolBar1_ButtonClick and the privilege process name checked
		/// there; changing a Tag breaks both.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecBorrowMainUI));
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeView2 = new HumanResource.common.QueryTreeView(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnQuery = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.treeView1 = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbAdd = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbbAudit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tbbUnaudit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
            this.tbDel = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbReturn = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbbResManage = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
            this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbprintdg = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.tbtnExit = new System.Windows.Forms.ToolBarButton();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.treeView2);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.treeView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.panel1.Location = new System.Drawing.Point(0, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(184, 547);
            this.panel1.TabIndex = 1;
            // 
            // treeView2
            // 
            this.treeView2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView2.CheckBoxes = true;
            this.treeView2.DataSource = null;
            this.treeView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView2.Location = new System.Drawing.Point(0, 218);
            this.treeView2.Name = "treeView2";
            this.treeView2.QueryName = null;
            this.treeView2.ReferenceColumns = null;
            this.treeView2.SelectedImageIndex = 1;
            this.treeView2.Size = new System.Drawing.Size(184, 273);
            this.treeView2.TabIndex = 3;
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
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnQuery.Location = new System.Drawing.Point(56, 16);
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
            // treeView1
            // 
            this.treeView1.AccessFieldName = null;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView1.CheckBoxes = true;
            this.treeView1.DataSource = null;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeView1.HasSetRootID = false;
            this.treeView1.HideSelection = false;
            this.treeView1.IDFieldName = "deptid";
            this.treeView1.IsChecking = false;
            this.treeView1.IsInitializing = false;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.OrderFieldName = "ordernumber";
            this.treeView1.ParentFieldName = "parentdeptid";
            this.treeView1.RoleID = null;
            this.treeView1.RootID = "1";
            this.treeView1.RootImageIndex = 0;
            this.treeView1.SelectedID = null;
            this.treeView1.SelectedImageIndex = 2;
            this.treeView1.SelectedText = null;
            this.treeView1.SingleChecked = false;
            this.treeView1.Size = new System.Drawing.Size(184, 208);
            this.treeView1.TabIndex = 0;
            this.treeView1.TextFieldName = "deptname";
            this.treeView1.UncheckedAccessType = "只显示";
            this.treeView1.UserID = null;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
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
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(196, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(630, 547);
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
            this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.ExpandedTotals;
            this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgMain.IsShowOrder = false;
            this.dgMain.Location = new System.Drawing.Point(0, 0);
            this.dgMain.Name = "dgMain";
            this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.TopRow;
            this.dgMain.RecordNavigator = true;
            this.dgMain.RecordNavigatorText = "记录:|到";
            this.dgMain.ReportFooter = "";
            this.dgMain.ReportHeader = "";
            this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
            this.dgMain.Size = new System.Drawing.Size(628, 545);
            this.dgMain.TabIndex = 8;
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
            this.tbAdd,
            this.toolBarButton3,
            this.tbEdit,
            this.toolBarButton2,
            this.tbbAudit,
            this.toolBarButton4,
            this.tbbUnaudit,
            this.toolBarButton9,
            this.tbDel,
            this.toolBarButton5,
            this.tbReturn,
            this.toolBarButton6,
            this.tbbResManage,
            this.toolBarButton10,
            this.tbEmpInfo,
            this.toolBarButton7,
            this.tbprintdg,
            this.toolBarButton8,
            this.tbtnExit});
            this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(826, 28);
            this.toolBar1.TabIndex = 7;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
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
            // tbbAudit
            // 
            this.tbbAudit.ImageIndex = 1;
            this.tbbAudit.Tag = "审核";
            this.tbbAudit.Text = "审核";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbUnaudit
            // 
            this.tbbUnaudit.ImageIndex = 1;
            this.tbbUnaudit.Tag = "反审核";
            this.tbbUnaudit.Text = "反审核";
            // 
            // toolBarButton9
            // 
            this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
            // tbReturn
            // 
            this.tbReturn.ImageIndex = 5;
            this.tbReturn.Tag = "归还";
            this.tbReturn.Text = "归还";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbResManage
            // 
            this.tbbResManage.ImageIndex = 1;
            this.tbbResManage.Tag = "物资管理";
            this.tbbResManage.Text = "物资管理";
            // 
            // toolBarButton10
            // 
            this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbEmpInfo
            // 
            this.tbEmpInfo.ImageIndex = 6;
            this.tbEmpInfo.Tag = "员工信息";
            this.tbEmpInfo.Text = "员工信息";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbprintdg
            // 
            this.tbprintdg.ImageIndex = 7;
            this.tbprintdg.Tag = "打印";
            this.tbprintdg.Text = "打印";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnExit
            // 
            this.tbtnExit.ImageIndex = 4;
            this.tbtnExit.Tag = "exit";
            this.tbtnExit.Text = "退出";
            // 
            // RecBorrowMainUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(826, 575);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecBorrowMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "物品领用";
            this.Load += new System.EventHandler(this.ContractMainUI_Load);
            this.VisibleChanged += new System.EventHandler(this.ContractMainUI_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.ResumeLayout(false);

		}

        /// <summary>
        /// 打开选中的物品领用记录
        /// </summary>
        private void Details()
        {
            // Hides the query button while the modal editor is open and shows it again after the
            // dialog closes.
            SetControlsVisible(false);
            ResBorrowForm borrowForm = new ResBorrowForm();
            // Column 0 of the current row holds the slip id here and in every other action on this
            // form.
            borrowForm.Edit(dgMain.GetValue(0).ToString());
            borrowForm.ShowDialog();
            // The grid is reloaded only when the editor reports a save, so cancelling leaves the
            // current view as it is.
            if (borrowForm.IsSave)
            {
                ResetDataSource();
            }
            SetControlsVisible(true);
        }
		/// <summary>
		/// Sets the report module names used by the grid, and gives treeView2 its query name before
		/// BindData is called, then loads the first result.
		/// </summary>
		private void ContractMainUI_Load(object sender, System.EventArgs e)
		{
            dgMain.ModuleName = "员工后勤管理";
            dgMain.ReportModuleName = "物品领用单据";
            treeView2.QueryName = "物品领用单查询";
            treeView2.BindData();
		    
			ResetDataSource();
		}
		
		private void btnQuery_Click(object sender, System.EventArgs e)
		{
            // Disabling the button for the duration of the query stops it from being clicked again
            // before the reload finishes.
            btnQuery.Enabled = false;
			ResetDataSource();
			btnQuery.Enabled=true;
		}

		private void ContractMainUI_VisibleChanged(object sender, System.EventArgs e)
		{
			if( this.Visible)
			{
				// Keeping bInitialized false during the reload stops AfterCheck events raised
				// meanwhile from starting a second reload. It only becomes true after the form has
				// been made visible once.
				bInitialized = false;
				ResetDataSource();
				bInitialized = true;
			}
		}

        private void ResetDataSource()
        {
            // If treeView1 yields A and treeView2 yields B, the condition becomes "A and B". If B
            // is empty, the condition is just A.
            string selfWhereString = treeView1.QueryString;
            if (treeView2.QueryString.Length > 0)
            {
                selfWhereString += " and " + treeView2.QueryString;
            }
            dgMain.DataSource = borrowBI.QueryByCondition(selfWhereString);
            // The grid's columns are rebuilt from the new data source each time, so any column
            // layout set earlier is replaced.
            dgMain.RetrieveStructure();
       }

		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// No reload happens before the form is initialized or while treeView1.IsChecking is
			// true.
			if(bInitialized && !treeView1.IsChecking)
			{
				// Goes through the button handler so the query button is disabled for the duration
				// of the reload.
				btnQuery_Click(null,null);
			}
		}

        /// <summary>
        /// 转义条件字符串中的单引号
        /// </summary>
        private static string QuoteSql(object value)
        {
            // Doubles single quotes so the value can sit inside a '...' literal in a condition
            // string; for example a'b becomes a''b. A null value becomes an empty string through
            // Convert.ToString.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 打印功能
        /// </summary>
		private void PrintDG()
		{
            try
            {
                // Returns without printing when no data has been bound to the grid.
                if (dgMain == null || dgMain.DataSource == null)
                    return;
                // The printed header is the current company name followed by the report title.
                dgMain.ReportHeader = BusinessParams.CurrentCompany + "物品领用报表";
                dgMain.Print();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}


        /// <summary>
        /// 删除选中的领用单据
        /// </summary>
		private void DeleterRes()
		{
            try
            {
                // Stops unless a row is selected and it is a data record rather than a group or
                // total row. The same guard appears in the other row actions.
                if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record)
                {
                    System.Windows.Forms.MessageBox.Show("请选中一行", "物品领用", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                System.Windows.Forms.DialogResult result = MessageBox.Show("确定要删除记录吗", "删除记录", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (result != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    // Deletion goes ahead only when no detail lines come back for this slip,
                    // meaning nothing is left to return.
                    if (borrowDetailBI.QueryReturnByCondition("borrowid='" + QuoteSql(dgMain.GetValue(0)) + "'").Count <= 0)
                    {//如果领用单据明细已经全部归还，就可以删除
                        // An audited slip cannot be deleted until it is unaudited. Any status
                        // other than the exact string "已审核" counts as not audited.
                        if (!"已审核".Equals(dgMain.GetValue("status")))
                        {
                            // Delete works on the id stored in the shared borrowBI instance, so it
                            // must be set from the selected row just before the call.
                            borrowBI.BORROWID = dgMain.GetValue(0).ToString();
                            if (borrowBI.Delete())
                            {
                                ResetDataSource();
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("选中的领用单据已经审核，请先反审核!", "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("[" + dgMain.GetValue(0) + "]号单还有要归还的物品，请确认!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}

        /// <summary>
        /// 审核单据
        /// </summary>
		private void Audit()
		{
            try
            {
                if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record)
                {
                    System.Windows.Forms.MessageBox.Show("请选中一行！", "审核", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // A null status or any value other than "已审核" is treated as unaudited, so the slip
                // can be audited.
                object status = dgMain.GetValue("status");
                if (status == null || !"已审核".Equals(status))
                {
                    borrowBI.BORROWID = dgMain.GetValue(0).ToString();
                    // The logged-in user's name is passed in as the auditor.
                    if (borrowBI.Audit(AppGlobalParams.loginBI.Username))
                    {
                        ResetDataSource();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("选中的领用单据已经审核!", "审核失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}

        /// <summary>
        /// 反审核单据
        /// </summary>
		private void Unaudit()
		{
            try
            {
                if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record)
                {
                    System.Windows.Forms.MessageBox.Show("请选中一行！", "反审核", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                object status = dgMain.GetValue("status");
                // This is the reverse of Audit's check: only a slip whose status equals "已审核" can
                // be unaudited.
                if (status != null && "已审核".Equals(status))
                {
                    borrowBI.BORROWID = dgMain.GetValue(0).ToString();
                    if (borrowBI.UnAudit())
                    {
                        ResetDataSource();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("选中的领用单据还未审核!", "反审核失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 归还功能
        /// </summary>
        private void ResReturn()
        {
            try
            {
                if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record)
                {
                    System.Windows.Forms.MessageBox.Show("请选中一行", "物品领用", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The return dialog only opens when the slip still has detail lines to return;
                // otherwise a notice names the slip id.
                if (borrowDetailBI.QueryReturnByCondition("borrowid='" + QuoteSql(dgMain.GetValue(0)) + "'").Count > 0)
                {
                    SetControlsVisible(false);
                    ResReturnForm returnForm = new ResReturnForm();
                    // Tells the return dialog whether the slip is audited, based on the same
                    // status comparison used by Audit and Unaudit.
                    returnForm.IsAudit = "已审核".Equals(dgMain.GetValue("status")) ? true : false;
                    // Limits the dialog to lines of this slip that need returning and are not yet
                    // marked returned. The explicit "is null" is needed because a null hasreturn
                    // fails the <> comparison in SQL.
                    returnForm.Strwhere = "borrowid='" + QuoteSql(dgMain.GetValue(0)) + "' and needreturn='是' and (hasreturn is null or hasreturn<>'是')" ;
                    returnForm.ShowDialog();
                    SetControlsVisible(true);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("[" + dgMain.GetValue(0) + "]号单没有要归还的物品，请确认!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 增加物品领用单据
        /// </summary>
        private void ResAdd()
        {
            try
            {
                SetControlsVisible(false);
                ResBorrowForm borrowForm = new ResBorrowForm();
                // An empty id is how this method opens the shared editor to create a new slip,
                // rather than load an existing one.
                borrowForm.Edit("");
                borrowForm.ShowDialog();
                if (borrowForm.IsSave)
                {
                    ResetDataSource();
                }
                SetControlsVisible(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 打开物资管理界面
        /// </summary>
        private void ResManage()
        {
            // A generic update form, driven by the item business object that the factory creates.
            JanusUpdateForm resManageForm = new JanusUpdateForm();
            resManageForm.BusinessInterface = BusinessFactory.CreateResBI();
            resManageForm.ShowDialog();
        }
        /// <summary>
        /// 查看选中的员工的信息
        /// </summary>
        private void EmployeeInfo()
        {
            try
            {
                if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record)
                {
                    System.Windows.Forms.MessageBox.Show("请选中一行", "员工信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The employee id is read from the "employeeid" column of the selected row and
                // handed to the modify form.
                string strEmpId = dgMain.GetValue("employeeid").ToString();
                EmployeeInfoModifyForm empInfoModForm = new EmployeeInfoModifyForm();
                empInfoModForm.employeeId = strEmpId;
                empInfoModForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
		
		#region 处理业务交互事件

		private void borrowBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Shows the business error text, with the operation description as the caption.
			System.Windows.Forms.MessageBox.Show( e.ErrMsg , e.OperateInfo ,MessageBoxButtons.OK, MessageBoxIcon.Information );
		}

		#endregion 处理业务交互事件

        private void dgMain_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row needs the same "编辑" privilege as the toolbar's edit button.
            if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "物品领用单据", "编辑"))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return;
            }
            if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record)
            {
                System.Windows.Forms.MessageBox.Show("请选中一行", "物品领用", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Details();
        }

        /// <summary>
        /// 控制界面上对应的按钮是否可见
        /// </summary>
        /// <param name="bVisible"></param>
        public void SetControlsVisible(bool bVisible)
        {
            // Only the query button is toggled here; the toolbar stays visible while dialogs are
            // open.
            btnQuery.Visible = bVisible;
        }

		private void treeView1_FireCheckAll(object sender, bool bChecked)
		{
			// Reloads without checking bInitialized, unlike treeView1_AfterCheck.
			ResetDataSource();
		}


        /// <summary>
        /// 工具条的响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {	
            try
            {
                // Exit is handled before the privilege check, so closing the form never needs a
                // permission.
                if(e.Button.Tag.ToString()=="exit")
                {
                    this.Close();
                    return;
                }
                // The button's Tag serves as the privilege process name under the "物品领用单据" module.
                if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "物品领用单据", e.Button.Tag.ToString()))
                {
                    System.Windows.Forms.MessageBox.Show("你无权访问此功能，请联系管理员！");
                    return;
                }
                switch(e.Button.Tag.ToString())
                {
                    //新增
                    case "新增":
                        {
                            ResAdd();
                            break;
                        }
                    //打开
                    case "编辑":
                        {
                            // This repeats the row guard from dgMain_DoubleClick, because Details
                            // itself does not check the selection.
                            if (dgMain.Row < 0 || dgMain.GetRow().RowType != RowType.Record)
                            {
                                System.Windows.Forms.MessageBox.Show("请选中一行", "物品领用", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            Details();
                        }
                        break;
                    //删除
                    case "删除":
                        {
                            DeleterRes();
                            break;
                        }
                    //审核
                    case "审核":
                        {
                            Audit();
                            break;
                        }
                    //反审核
                    case "反审核":
                        {
                            Unaudit();
                            break;
                        }
                    case "物资管理":
                        {//物资管理  
                            ResManage();
                            break;
                        }
                    case "归还":
                        {//归还
                            ResReturn();
                            break;
                        }
                    case "员工信息":
                        {
                            EmployeeInfo();
                            break;
                        }
                    //打印
                    case "打印":
                        {
                            PrintDG();
                        }
                        break;	
                    // Tags with no matching case, such as empty ones, do nothing.
                    default:
                        break;
                }
            }
            catch (Exception err)
            {
                // Catches exceptions not handled inside the called methods, such as those from
                // ResManage or Details, and shows their message.
                System.Windows.Forms.MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
	}
}
