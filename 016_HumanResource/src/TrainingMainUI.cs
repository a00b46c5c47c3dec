/*
 * A window lists employee training records in a grid, filtered by the checked departments and an
 * optional condition tree, and runs toolbar actions after a role privilege check. ResetDataSource
 * is the single loading path: it joins the two trees' query strings into a where clause, asks
 * TrainingBI for a DataView, binds it to the grid, hands it to the condition tree as reference
 * columns and sets the total-row aggregates. Each action that can change data calls
 * ResetDataSource again afterwards. One shared window is reached through the static Trainingmain
 * property. The bInitialized flag stops department check events from requerying while the tree is
 * rebound on showing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using etier.business;
using etier.business.bi;
using humanresource.business.bi;
using etier.privilege;
using etier.util.system;
using static humanresource.business.ABusinessFactory;
using HumanResource.common;
using System.Data;

namespace HumanResource
{
	/// <summary>
	/// Summary description for TrainingMainUI.
	/// </summary>
	public class TrainingMainUI : System.Windows.Forms.Form
	{
		private PrivilegeDeptTreeView tvDept;
		private common.QueryTreeView tvQuery;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter2;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnQuery;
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
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBarButton tbbCustomerColumn;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ToolBarButton tbbImport;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.ComponentModel.IContainer components;
		private DepartmentBI departmentBI = BusinessFactory.DepartmentBI;
		private TrainingBI trainingBI = BusinessFactory.TrainingBI;
		/// <summary>
		/// Stays false while VisibleChanged rebinds the department tree and loads data, so
		/// tvDept_AfterCheck does not run a query for each node checked during binding.
		/// </summary>
		private bool bInitialized = false;
		public TrainingMainUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The check-all handler requeries unconditionally, without looking at bInitialized or
			// IsChecking.
			this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(tvDept_FireCheckAll);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrainingMainUI));
			this.panel1 = new System.Windows.Forms.Panel();
			this.tvQuery = new HumanResource.common.QueryTreeView(this.components);
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbAdd = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbCustomerColumn = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.tbDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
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
			this.panel1.Size = new System.Drawing.Size(184, 547);
			this.panel1.TabIndex = 1;
			// 
			// tvQuery
			// 
			this.tvQuery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvQuery.CheckBoxes = true;
			this.tvQuery.DataSource = null;
			this.tvQuery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvQuery.Location = new System.Drawing.Point(0, 242);
			this.tvQuery.Name = "tvQuery";
			this.tvQuery.QueryName = null;
			this.tvQuery.ReferenceColumns = null;
			this.tvQuery.SelectedImageIndex = 1;
			this.tvQuery.Size = new System.Drawing.Size(184, 249);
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
			this.splitter2.Location = new System.Drawing.Point(0, 232);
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
			this.tvDept.Size = new System.Drawing.Size(184, 232);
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
			this.dgMain.Size = new System.Drawing.Size(596, 545);
			this.dgMain.TabIndex = 4;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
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
																						this.tbbCustomerColumn,
																						this.toolBarButton9,
																						this.tbbImport,
																						this.toolBarButton10,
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
			// tbbCustomerColumn
			// 
			this.tbbCustomerColumn.ImageIndex = 1;
			this.tbbCustomerColumn.Tag = "自定义属性";
			this.tbbCustomerColumn.Text = "属性配置";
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
			// TrainingMainUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(794, 575);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TrainingMainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "员工培训";
			this.Load += new System.EventHandler(this.TrainingMainUI_Load);
			this.VisibleChanged += new System.EventHandler(this.TrainingMainUI_VisibleChanged);
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Backing field for Trainingmain; holds the one shared window.
		/// </summary>
		private static TrainingMainUI trainingmain;
		/// <summary>
		/// Only sets grid module names and binds the condition tree; grid rows are loaded in
		/// VisibleChanged, not here.
		/// </summary>
		private void TrainingMainUI_Load(object sender, System.EventArgs e)
		{
			this.dgMain.ModuleName = "人事档案管理";
			this.dgMain.ReportModuleName = "员工培训";
			this.tvQuery.QueryName = "员工培训查询";
			this.tvQuery.BindData();
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			// Disabling the button blocks a second click while the query runs; the finally block
			// re-enables it even when the query throws.
			this.btnQuery.Enabled = false;
			try
			{
				this.ResetDataSource();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			finally
			{
				this.btnQuery.Enabled = true;
			}
		}
		
		private void TrainingMainUI_VisibleChanged(object sender, System.EventArgs e)
		{
			if (this.Visible)
			{
				// Cleared before rebinding so AfterCheck events raised by BindData are ignored;
				// set again only after the first load completes.
				bInitialized = false;
				this.tvDept.BindData();
				this.ResetDataSource();
				bInitialized = true;
			}
		}

		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Requeries only after initial loading and while the tree does not report IsChecking.
			if( bInitialized && !this.tvDept.IsChecking)
			{
				this.ResetDataSource();
			}
		}

		private void tvDept_FireCheckAll(object sender, bool bChecked)
		{
			this.ResetDataSource();
		}

		public static TrainingMainUI Trainingmain
		{
			get
			{
				// A closed form is disposed, so a new window is built in that case; the getter
				// then restores a minimized window and activates it, but showing it is left to the
				// caller.
				if (trainingmain == null || trainingmain.IsDisposed)
				{
					trainingmain = new TrainingMainUI();
				}

				if (trainingmain.WindowState == FormWindowState.Minimized)
				{
					trainingmain.WindowState = FormWindowState.Normal;
				}

				trainingmain.Activate();
				return trainingmain;
			}
		}
		/// <summary>
		/// With isadd true the edit form gets an empty IDValue; otherwise a current row is required
		/// (Row below 0 means none) and its trainingid is passed. The query button is hidden during
		/// the modal dialog, and the grid reloads only when the dialog reports IsUpdated.
		/// </summary>
		private void TrainingDetails(bool isadd)
		{
			try
			{
				TrainingModifyForm trainingModifyForm = new TrainingModifyForm();
				if (isadd)
				{
					trainingModifyForm.IDValue = "";
				}
				else
				{
					if (this.dgMain.Row < 0)
					{
						MessageBox.Show("请选中一行","培训信息编辑",MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
					trainingModifyForm.IDValue= this.dgMain.GetValue("trainingid").ToString();
				}

				SetControlsVisible(false);
				trainingModifyForm.ShowDialog();
				if(trainingModifyForm.IsUpdated)
				{
					this.ResetDataSource();
				}
				SetControlsVisible(true);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		private void ResetDataSource()
		{
			// The department condition always comes first; a non-empty condition-tree string is
			// appended with " and ", so "A" and "B" give "A and B".
			string whereClause = this.tvDept.QueryString;
			if(this.tvQuery.QueryString.Length > 0)
			{
				whereClause += " and " + this.tvQuery.QueryString;
			}
			
			DataView dv = this.trainingBI.QueryByCondition(whereClause);
			this.dgMain.DataSource = dv;
			// RetrieveStructure rebuilds the columns from the new view, so the aggregate settings
			// below must be reapplied after every reload.
			this.dgMain.RetrieveStructure();
			this.tvQuery.ReferenceColumns = dv;
			#region 统计
			Janus.Windows.GridEX.GridEXTable rootTable = this.dgMain.RootTable;
			if (rootTable != null)
			{
				// The total row counts employee names and sums the three fee columns; these column
				// names must exist in the returned view.
				rootTable.Columns["employeename"].AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Count;
				rootTable.Columns["trainingfees"].AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Sum;
				rootTable.Columns["companypaid"].AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Sum;
				rootTable.Columns["selfpaid"].AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Sum;
			}
			#endregion
		}

		/// <summary>
		/// 设置控件的可见性
		/// </summary>
		/// <param name="bVisible"></param>
		public void SetControlsVisible(bool bVisible)
		{
			this.btnQuery.Visible=bVisible;
		}
		/// <summary>
		/// Opens the employee form for the current row's employeeid; the grid is not reloaded
		/// afterwards.
		/// </summary>
		private void EmployeeInfo()
		{
			try
			{
				if (this.dgMain.Row < 0)
				{
					MessageBox.Show("请选中一行", "员工信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				string employeeId=this.dgMain.GetValue("employeeid").ToString();
				EmployeeInfoModifyForm emiform=new EmployeeInfoModifyForm();
				emiform.employeeId=employeeId;
				emiform.ShowDialog();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// With several rows selected, one OR condition is built with quotes doubled, e.g. ids 7
		/// and 9 give "trainingid='7' or trainingid='9'" after the trailing " or " (4 characters)
		/// is cut, and the grid is reloaded. With one row, the BI deletes by IDValue and only that
		/// row is removed from the grid.
		/// </summary>
		private void DeleteRecords()
		{
			if(MessageBox.Show("是否要删除选中的员工培训记录？","删除",MessageBoxButtons.YesNo)== DialogResult.Yes)
			{
				if(this.dgMain.SelectedItems.Count>1)
				{
					string SQLstr="";

					for(int i=0;i<this.dgMain.SelectedItems.Count;i++)
					{
						SQLstr+="trainingid='"+Convert.ToString(this.dgMain.SelectedItems[i].GetRow().Cells["trainingid"].Value).Replace("'", "''")+"' or ";
					}
					if(SQLstr.Length>0)
					{
						SQLstr=SQLstr.Remove(SQLstr.Length-4,4);
						if(this.trainingBI.DeleteByCondition(SQLstr))
						{
							this.ResetDataSource();
							return;
						}
					}
				}
				else if(this.dgMain.Row >= 0)
				{
					string id=this.dgMain.GetValue("trainingid").ToString();
					this.trainingBI.IDValue=id;
					if(this.trainingBI.Delete())
					{
						this.dgMain.Delete();
					}
				}	
			}
		}

		private void SetCustomerColumn()
		{
			try
			{
				CustomerColumnConfigForm configForm = new CustomerColumnConfigForm();
				configForm.CustomerColumnBI = BusinessFactory.CreateTrainingCustomerColumnBI();
				configForm.ShowDialog();
				if(configForm.IsUpdated)
				{
					this.ResetDataSource();
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// The function name is the toolbar button Tag, checked against the logged-in role for the
		/// "员工培训" process; a denial shows a message and returns false.
		/// </summary>
		private bool CanAccessFunction(string function)
		{
			if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "员工培训", function))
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
				// Exit is matched case-insensitively and before the privilege check, so closing
				// needs no permission. Other Tags serve both as privilege function names and as
				// switch cases, so they must match both.
				if (e.Button.Tag.ToString().ToLower()== "exit") 
				{
					this.Close();
					return;
				}
				if (!this.CanAccessFunction(e.Button.Tag.ToString()))
				{
					return;
				}
				switch (e.Button.Tag.ToString())
				{
					case "新增" :
						this.TrainingDetails(true);
						break;
					case "编辑" :
						this.TrainingDetails(false);
						break;
					case "删除" :
						this.DeleteRecords();
						break;
					case "打印" :
						this.PrintDG();
						break;
					case "员工信息" :
						this.EmployeeInfo();
						break;
					case "自定义属性" :
						this.SetCustomerColumn();
						break;
					case "导入":
						// The grid reloads only when the import dialog returns OK.
						TrainingImportForm trainingImport=new TrainingImportForm();
						if(trainingImport.ShowDialog()==DialogResult.OK)
						{
							ResetDataSource();
						}
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		private void PrintDG()
		{
			try
			{
				// Print failures are shown with an error icon rather than the information icon
				// used elsewhere.
				this.dgMain.Print();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void dgMain_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking takes the same privilege and path as the edit button.
			if (!this.CanAccessFunction("编辑"))
			{
				return;
			}
			this.TrainingDetails(false);
		}
	}
}
