/*
 * Shows associated-document records in a grid, filtered by a checked department tree and a
 * saved-query tree, and lets the user open, edit, delete, save, import, print or view the employee
 * behind a record. Each time the form becomes visible it rebinds the department tree and reloads
 * the grid. Checking tree nodes or pressing the query button also reloads it through
 * ResetDataSource, which combines both trees' query strings into one condition for documentBI.
 * Toolbar clicks pass a privilege check keyed by the button's Tag before dispatching. The single
 * documentBI instance is shared, and each action sets its ID property before calling it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using humanresource.business;
using humanresource.business.bi;
using etier.business;
using etier.windows.ui;
using etier.util.system;
using etier.privilege;
using HumanResource.common;

namespace HumanResource
{
	public class AssociateDocumentMainUI : System.Windows.Forms.Form
	{
		private PrivilegeDeptTreeView treeDept;
		private System.Windows.Forms.Button btnQuery;
		private QueryTreeView treeQuery;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelLeftBottom;
		private System.Windows.Forms.Splitter splitterLeft;
		private etier.windows.ui.eTierSplitter splitterTopBottom;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbtnEdit;
		private System.Windows.Forms.ToolBarButton tbtnDel;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ToolBarButton tbEmpInfo;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbPrint;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton tbbImport;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ToolBarButton tbbSaveAs;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private etier.windows.ui.janus.JanusDataGrid dgMain;

		/// <summary>
		/// Kept false while VisibleChanged rebinds the department tree, so AfterCheck events raised
		/// during BindData do not each start a query; it is set true only after the single reload.
		/// </summary>
		private bool bInitialized = false;//是否已经初始化数据，防止load时treeview事件触发查询

		public AssociateDocumentMainUI()
		{			
			InitializeComponent();
			// Field initializers run before the constructor body, so documentBI is already
			// assigned when its error event is hooked on the next line.
			treeDept.FireCheckAll += new CheckAllEventHandler(treeDept_FireCheckAll);
			documentBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(bedBI_FireBusinessError);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AssociateDocumentMainUI));
			this.panelLeft = new System.Windows.Forms.Panel();
			this.treeQuery = new HumanResource.common.QueryTreeView(this.components);
			this.splitterLeft = new System.Windows.Forms.Splitter();
			this.treeDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.panelLeftBottom = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.splitterTopBottom = new etier.windows.ui.eTierSplitter(this.components);
			this.panelRight = new System.Windows.Forms.Panel();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tbtnEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbImport = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.tbtnDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tbbSaveAs = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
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
			this.treeDept.ModuleID = null;
			this.treeDept.ModuleName = null;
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
			this.btnQuery.Location = new System.Drawing.Point(40, 16);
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
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.ExpandedGroups;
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
			this.dgMain.Size = new System.Drawing.Size(594, 543);
			this.dgMain.TabIndex = 7;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbtnEdit,
            this.toolBarButton3,
            this.tbbSaveAs,
            this.toolBarButton10,
            this.tbbImport,
            this.toolBarButton9,
            this.tbtnDel,
            this.toolBarButton5,
            this.tbEmpInfo,
            this.toolBarButton4,
            this.tbPrint,
            this.toolBarButton6,
            this.tbtnExit,
            this.toolBarButton7});
			this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(792, 28);
			this.toolBar1.TabIndex = 5;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tbtnEdit
			// 
			this.tbtnEdit.ImageIndex = 1;
			this.tbtnEdit.Tag = "编辑";
			this.tbtnEdit.Text = "编辑";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbImport
			// 
			this.tbbImport.ImageIndex = 1;
			this.tbbImport.Tag = "导入附件";
			this.tbbImport.Text = "导入附件";
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
			// tbPrint
			// 
			this.tbPrint.ImageIndex = 5;
			this.tbPrint.Tag = "打印";
			this.tbPrint.Text = "打印";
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
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tbbSaveAs
			// 
			this.tbbSaveAs.ImageIndex = 6;
			this.tbbSaveAs.Tag = "另存为";
			this.tbbSaveAs.Text = "另存为";
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// AssociateDocumentMainUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitterTopBottom);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AssociateDocumentMainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "关联文档查询";
			this.Load += new System.EventHandler(this.DormitoryQueryMainUI_Load);
			this.VisibleChanged += new System.EventHandler(this.DormitoryQueryMainUI_VisibleChanged);
			this.panelLeft.ResumeLayout(false);
			this.panelLeftBottom.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private static AssociateDocumentMainUI associatedocument;
		/// <summary>
		/// 获得单实例
		/// </summary>
		public static AssociateDocumentMainUI Associatedocument
		{
			get 
			{ 
				// A closed form is disposed, so the next access builds a fresh instance instead of
				// returning the dead one; every access also restores a minimized window and
				// activates it.
				if (associatedocument == null || associatedocument.IsDisposed)
				{
					associatedocument = new AssociateDocumentMainUI();
				}
				if (associatedocument.WindowState == FormWindowState.Minimized) 
				{
					associatedocument.WindowState = FormWindowState.Normal;
				}
				associatedocument.Activate();
				return associatedocument;
			}
		}

		/// <summary>
		/// 导入附件
		/// </summary>
		private void ImportFiles()
		{
			AssociateImportForm f = new AssociateImportForm();
			// The grid is reloaded only when the import dialog returns OK; a cancelled import
			// leaves it as it is.
			if (f.ShowDialog() == DialogResult.OK)
			{
				ResetDataSource();
			}
		}
		#region 窗口初始化
		/// <summary>
		/// One business object serves every action; its DOCUMENTID/IDValue are overwritten before
		/// each call, so no call may rely on a value set by an earlier one.
		/// </summary>
		private humanresource.business.bi.DocumentBI documentBI = humanresource.business.ABusinessFactory.BusinessFactory.DocumentBI;

		private void DormitoryQueryMainUI_Load(object sender, System.EventArgs e)
		{
			// The query tree is bound once on load, but the department tree is bound in
			// VisibleChanged, each time the form is shown.
			dgMain.ModuleName = "人事档案管理";
			dgMain.ReportModuleName = "关联文档查询";
			treeQuery.QueryName = "关联文档查询";
			treeQuery.BindData();
		}
		#endregion

		private void bedBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// 查询按钮
		/// </summary>
		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			ResetDataSource();
		}

		/// <summary>
		/// 双击网格，编辑
		/// </summary>
		private void dgMain_DoubleClick(object sender, System.EventArgs e)
		{
			//权限控制
			if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"关联文档查询","编辑"))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return;
			}

			// Row < 0 means no current row, and the RowType test rejects group and total rows;
			// column 0 is then read as the document ID.
			if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
			{
				MessageBox.Show("请选中一行","关联文档编辑",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			OpenDocument(dgMain.GetValue(0).ToString());
		}

		/// <summary>
		/// 打开相应的关联文档
		/// </summary>
		private void OpenDocument(string docmentid)
		{
			//下载附件
			documentBI.DOCUMENTID = docmentid;
			// OpenFile returns a local file path; a null or empty result means there is nothing to
			// show, and the method returns silently.
			string sFileName = documentBI.OpenFile();
			//显示
			if (sFileName != null && sFileName.Length > 0)
			{
				try
				{
					// Opens the file with the program associated with its type; any failure to
					// launch is reported as a message instead of propagating.
					System.Diagnostics.Process.Start(sFileName);
				}
				catch(Exception se)
				{
					MessageBox.Show(se.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
		}

		private void DormitoryQueryMainUI_VisibleChanged(object sender, System.EventArgs e)
		{
			if (this.Visible)
			{
				// Order matters: clear the flag, bind the tree, run one query, then allow
				// AfterCheck to trigger queries again.
				bInitialized = false;
				treeDept.BindData();
				ResetDataSource();
				bInitialized = true;
			}
		}
		private void treeDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// IsChecking is skipped so that checks the tree sets on its own nodes do not start a
			// query for each node.
			if (bInitialized && !treeDept.IsChecking)
			{
				ResetDataSource();
			}
		}
		/// <summary>
		/// Reloads whether nodes were checked or unchecked; bChecked is not consulted.
		/// </summary>
		private void treeDept_FireCheckAll(object sender, bool bChecked)
		{
			ResetDataSource();
		}
		/// <summary>
		/// 绑定数据源到网格
		/// </summary>
		private void ResetDataSource()
		{
			btnQuery.Enabled = false;
			string sCondition = treeDept.QueryString;
			// With department condition A and query condition B the result is "A and B"; when the
			// query tree yields an empty string, A alone is used.
			if (treeQuery.QueryString.Length > 0)
			{
				sCondition = sCondition+" and "+treeQuery.QueryString;
			}
			dgMain.DataSource = documentBI.QueryByCondition(sCondition);
			// Rebuilds the grid columns from the new data source, so column layout follows
			// whatever the query returns.
			dgMain.RetrieveStructure();
			btnQuery.Enabled = true;
		}

		public void SetControlsVisible(bool bVisible)
		{
			this.btnQuery.Visible = bVisible;
		}

		/// <summary>
		/// 编辑
		/// </summary>
		private void EditRecord()
		{
			try 
			{
				if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
				{
					MessageBox.Show("请选中一行","关联文档编辑",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				// The query button is hidden while the modal editor is open and shown again
				// afterwards; the grid reloads only if the editor reports a save.
				SetControlsVisible(false);
				AssociateDocumentForm f = new AssociateDocumentForm();
				f.IsAdd = false;
				f.DocumentID = dgMain.GetValue(0).ToString();
				f.ShowDialog();
				SetControlsVisible(true);
				if(f.IsSave)
				{
					ResetDataSource();
				}
			}
			catch ( Exception e)
			{
				MessageBox.Show(e.Message, "错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}	
		}		
		/// <summary>
		/// 删除记录
		/// </summary>
		private void DeleteRecord()
		{
			if (MessageBox.Show("是否要删除选中的关联文档记录？","删除",MessageBoxButtons.YesNo)== DialogResult.Yes)
			{
				// Several selected rows are deleted with one OR condition, with single quotes
				// doubled. For IDs 7 and 9 the loop builds "documentid='7' or documentid='9' or ",
				// and removing the last 4 characters (" or ") leaves "documentid='7' or
				// documentid='9'".
				if (dgMain.SelectedItems.Count > 1)
				{
					string sCondition = "";
					for(int i=0;i<dgMain.SelectedItems.Count;i++)
					{
						sCondition = sCondition +"documentid='"+
							Convert.ToString(dgMain.SelectedItems[i].GetRow().Cells["documentid"].Value).Replace("'", "''") +"' or ";
					}
					//去掉最后一个or
					if (sCondition.Length > 0)
					{
						sCondition = sCondition.Remove(sCondition.Length - 4,4);
						if (documentBI.DeleteByCondition(sCondition))
						{
							this.ResetDataSource();
						}
					}
				}
				else
				{
					// A single deletion uses the current row instead of SelectedItems and removes
					// that row from the grid directly rather than requerying.
					if (dgMain.Row >= 0)
					{
						string sDocumentID = dgMain.GetValue("documentid").ToString();
						documentBI.IDValue = sDocumentID;
						//数据库中删除
						if (documentBI.Delete())
						{							
							//删除网格
							dgMain.Delete();
						}						
					}
				}
			}
		}
		/// <summary>
		/// 另存为
		/// </summary>
		private void SaveAs()
		{
			// Only the current row is validated, but the loop below saves every selected item into
			// the chosen folder, one SaveFileTo call per document ID.
			if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
			{
				MessageBox.Show("请选中一行","关联文档删除",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			try
			{
				FolderBrowserDialog dlg = new FolderBrowserDialog();
				dlg.ShowNewFolderButton=true;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					string sPath = dlg.SelectedPath;
					//循环另存
					for (int i=0;i<dgMain.SelectedItems.Count;i++)
					{
						documentBI.IDValue = dgMain.SelectedItems[i].GetRow().Cells["documentid"].Value.ToString();
						documentBI.SaveFileTo(sPath);
					}
					if (MessageBox.Show("保存成功，是否打开另存为的目录？", "提示", MessageBoxButtons.YesNo)== DialogResult.Yes)
					{
						System.Diagnostics.Process.Start(sPath);
					}

				}
			}
			catch (Exception se)
			{
				MessageBox.Show(se.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
		}		
		/// <summary>
		/// 员工信息
		/// </summary>
		private void EmpInfo()
		{
			try 
			{
				if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
				{
					MessageBox.Show("请选中一行","员工信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				// Reads the "employeeid" column of the current row; the employee form is shown
				// modally and nothing is reloaded afterwards.
				string strEmployeeId = dgMain.GetValue("employeeid").ToString();
				EmployeeInfoModifyForm frm=new EmployeeInfoModifyForm();
				frm.employeeId = strEmployeeId;
				frm.ShowDialog();
			}
			catch ( Exception e)
			{
				MessageBox.Show(e.Message, "错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}	
		}		
		
		/// <summary>
		/// 工具条事件
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{	
			try
			{
				// Exit bypasses the privilege check. The other Tag strings act both as privilege
				// process names and as switch keys, so renaming a Tag changes both the permission
				// looked up and the action taken.
				if(e.Button.Tag.ToString() == "exit")
				{
					this.Close();
					return;
				}
				
				//权限控制
				if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"关联文档查询",
					e.Button.Tag.ToString()))
				{
					MessageBox.Show("你无权访问此功能，请联系管理员！");
					return;
				}
				switch (e.Button.Tag.ToString())
				{
					case "编辑":
						EditRecord();
						break;
					case "删除":
						DeleteRecord();
						break;
					case "另存为":
						SaveAs();
						break;
					case "导入附件":
						ImportFiles();
						break;
					case "员工信息":
						EmpInfo();
						break;
					case "打印":
						this.PrintDG();
						break;
				}
			}
			catch(Exception se)
			{
				MessageBox.Show(se.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}	
		}
		/// <summary>
		/// 打印网格
		/// </summary>
		private void PrintDG()
		{
			try
			{
				if (dgMain.DataSource != null)
				{
					// The report header is the current company name followed by a fixed title;
					// printing is skipped when no data source is bound.
					dgMain.ReportHeader = ABusinessParams.BusinessParams.CurrentCompany+"关联文档报表";
					dgMain.Print();
				}
			}
			catch(Exception se)
			{
				MessageBox.Show(se.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}	
		}
	}
}
