/*
 * Shows employee lodging fee records in a grid, filtered by the departments checked in the left
 * tree plus the conditions from a query tree. Every change to the department checks, a check-all,
 * or the query button rebuilds the filter and reloads the grid through one shared business object.
 * Toolbar buttons delete the current record, save grid edits, open the selected employee's details
 * or print. Exit always works, but the other buttons first pass a role privilege check. A static
 * factory keeps at most one live window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using exgrid=etier.windows.ui.janus;
using humanresource.business.bi;


namespace HumanResource
{
	public class RoomFeesQueryMainUI : System.Windows.Forms.Form
	{
		private HumanResource.common.PrivilegeDeptTreeView treeDept;
		private HumanResource.common.QueryTreeView treeQuery;
		private System.Windows.Forms.Button btnQuery;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelLeftBottom;
		 
		private System.Windows.Forms.Splitter splitterLeft;
		private etier.windows.ui.eTierSplitter splitterTopBottom ;
		private System.Windows.Forms.Panel panelRight ;

		/// <summary>
		/// Shared by querying, deleting and saving; its error event is wired in the constructor so
		/// business failures surface as message boxes.
		/// </summary>
		private humanresource.business.bi.EmployeeFeesBI _employeefeesBI = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmployeeFeesBI();
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ToolBarButton tbEmpInfo;
		private System.Windows.Forms.ToolBarButton tbPrintdg;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbtnDelete;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private exgrid.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBarButton tbbSAve;

		private bool bInitialized = false ;
		/// <summary>
		/// Cached window returned by CreateInstrance; replaced once the form has been disposed.
		/// </summary>
		private static RoomFeesQueryMainUI dormitoryquery;
		
		public RoomFeesQueryMainUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Check-all on the department tree reloads the grid once through
			// treeDept_FireCheckAll.
			this.treeDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(treeDept_FireCheckAll);
			this._employeefeesBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(BI_FireBusinessError);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RoomFeesQueryMainUI));
			this.panelLeft = new System.Windows.Forms.Panel();
			this.treeQuery = new HumanResource.common.QueryTreeView(this.components);
			this.splitterLeft = new System.Windows.Forms.Splitter();
			this.treeDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.panelLeftBottom = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.splitterTopBottom = new etier.windows.ui.eTierSplitter(this.components);
			this.panelRight = new System.Windows.Forms.Panel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbSAve = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbtnDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbPrintdg = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.dgMain = new exgrid.JanusDataGrid();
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
																						this.toolBarButton6,
																						this.tbbSAve,
																						this.toolBarButton1,
																						this.tbtnDelete,
																						this.toolBarButton3,
																						this.tbEmpInfo,
																						this.toolBarButton2,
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
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbSAve
			// 
			this.tbbSAve.ImageIndex = 1;
			this.tbbSAve.Tag = "保存";
			this.tbbSAve.Text = "保存修改";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnDelete
			// 
			this.tbtnDelete.ImageIndex = 2;
			this.tbtnDelete.Tag = "删除";
			this.tbtnDelete.Text = "删除";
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
			this.tbtnExit.Tag = "exit";
			this.tbtnExit.Text = "退出";
			// 
			// dgMain
			// 
			this.dgMain.AcceptsEscape = false;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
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
			this.dgMain.Size = new System.Drawing.Size(594, 543);
			this.dgMain.TabIndex = 8;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			// 
			// RoomFeesQueryMainUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitterTopBottom);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RoomFeesQueryMainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "员工住宿费用查询";
			this.Load += new System.EventHandler(this.RoomFeesQueryMainUI_Load);
			this.panelLeft.ResumeLayout(false);
			this.panelLeftBottom.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reuses the cached form unless it is null or disposed, restores it if minimized and
		/// activates it; it does not call Show, so the caller must display a new instance.
		/// </summary>
		public static RoomFeesQueryMainUI CreateInstrance()
		{ 
			if (dormitoryquery == null || dormitoryquery.IsDisposed == true)
			{
				dormitoryquery = new RoomFeesQueryMainUI();
			}
			if (dormitoryquery.WindowState == FormWindowState.Minimized)
			{
				dormitoryquery.WindowState = FormWindowState.Normal; 
			}
			dormitoryquery.Activate(); 
			return dormitoryquery;
		}
 
 		/// <summary>
 		/// QueryName must be set before BindData so the query tree loads the conditions for this
 		/// query.
 		/// </summary>
 		private void RoomFeesQueryMainUI_Load(object sender, System.EventArgs e)
		{		
			this.dgMain.ModuleName = "员工后勤管理";
			this.dgMain.ReportModuleName ="住宿费用查询";
			this.treeQuery.QueryName = "住宿费用查询";
			this.treeQuery.BindData();
		}
		#region  treeDept and treeQuery event
	

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			ResetDataSource();
		}

		/// <summary>
		/// Reloads only while the tree's IsChecking flag is false, so checks made while that flag
		/// is set do not each run a query.
		/// </summary>
		private void treeDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (this.treeDept.IsChecking == false)
			{
				ResetDataSource();
			}
		}

		private void treeDept_FireCheckAll(object sender, bool bChecked)
		{
			ResetDataSource();
		}

		
		private void BI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{	
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		#endregion

		/// <summary>
		/// Builds the filter from the department tree's QueryString and appends " and " plus the
		/// query tree's string when that is non-empty; with department text A and query text B the
		/// filter is "A and B", and with no query text it is just A. The query button stays
		/// disabled while this runs.
		/// </summary>
		private void ResetDataSource()
		{
			this.btnQuery.Enabled =false;
			string strCondition = this.treeDept.QueryString;
			if (this.treeQuery.QueryString != null && this.treeQuery.QueryString.Length != 0)
				strCondition += " and " + this.treeQuery.QueryString ;

			System.Data.DataView dv = this._employeefeesBI.QueryByCondition(strCondition);
			// Rows cannot be added or removed in the grid, but cells stay editable so the save
			// button can write changes back.
			dv.AllowNew = false;
			dv.AllowDelete =false;			
			this.dgMain.DataSource = dv;
			// Rebuilds the grid columns to match the newly returned view.
			this.dgMain.RetrieveStructure();
			this.btnQuery.Enabled =true;
	    }

		//查看员工信息
		private void EmployeeInfo()
		{
			try
			{
				// Requires the current row to be a data record, since the grid can also show group
				// rows and a total row.
				if(this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
				{
					MessageBox.Show("请选中一行","员工信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}					

				// Relies on the query result having an employeeid column.
				string strEmployeeID  = this.dgMain.GetValue("employeeid").ToString();
				
				if(strEmployeeID == null || strEmployeeID.Length == 0)
				{
                    MessageBox.Show("没有相关的员工","员工信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
                
				EmployeeInfoModifyForm editorinfo = new EmployeeInfoModifyForm();
				editorinfo.employeeId = strEmployeeID;
				editorinfo.ShowDialog();
  				
			}			
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}					
		}
		//查看可以访问什么功能			
		private bool CanAccessFunction(string function)
		{ 
			// Access is decided by the logged-in role, this query's process name and the button
			// Tag passed in as the function.
			if( etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID,
				"住宿费用查询",
				function) == false )
			{ 
				MessageBox.Show("你无权访问此功能，请联系管理员！") ;								
				return false;
			}
			return true; 
		}
		
		#region toolBar button event
		
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{			
			try
			{
				// Exit is handled before the privilege check, so closing never needs a permission.
				if (e.Button.Tag.ToString().ToLower() == "exit")
				{
					this.Close(); 
                    return; 
				}		
				if( this.CanAccessFunction(e.Button.Tag.ToString()) == false) 
				    return; 				
				
				// Moves focus off the grid before the chosen action reads its data.
				this.toolBar1.Focus();

				System.Data.DataView dv ;	

				switch(e.Button.Tag.ToString())
				{
					case "删除":
						if(this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
						{
							MessageBox.Show("请选中一行","宿舍住宿查询",MessageBoxButtons.OK,MessageBoxIcon.Information);
							return;
						}

						// Deletes by the current row's employeefeesid; the grid reloads only when
						// Delete reports success.
						this._employeefeesBI.IDValue = this.dgMain.GetValue("employeefeesid").ToString(); 
						if(this._employeefeesBI.Delete() == false)
							return;
						this.ResetDataSource();
                        
						break;
					case "保存":
						// Uses the DataView assigned by ResetDataSource, so it saves the edits
						// from the most recent query.
						dv = (System.Data.DataView)this.dgMain.DataSource;
						this._employeefeesBI.UpdateRows(dv);
						break;
					case "员工信息":
						this.EmployeeInfo();
						break;
					
					case "打印":
						this.PrintDG();
						break;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}	
		}

		#endregion

		private void ShowStatForm()
		{
			LodgingStatForm f = new LodgingStatForm();
			f.ShowDialog();
		}
		

		private void PrintDG()
		{
			try
			{	
				// Prints only when a query has already given the grid a data source.
				if(this.dgMain != null && this.dgMain.DataSource != null)
					this.dgMain.Print();
			}			
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}	
		}
		 
	}
}
