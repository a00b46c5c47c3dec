/*
 * Shows education records in a grid, filtered by a department tree and a query-condition tree.
 * ResetDataSource joins the two trees' condition strings with " and " and passes them to the
 * education business object. The returned DataView becomes both the grid source and the query
 * tree's reference columns. Toolbar buttons are routed by their Tag text after a role privilege
 * check, and dialogs that report a change trigger a reload. A static property keeps one live
 * instance of the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using etier.util.system;
using etier.windows.ui;
using etier.windows.ui.janus;
using etier.business.bi;
using etier.business;
using etier.privilege;

namespace HumanResource
{
	/// <summary>
	/// Summary description for EducationMainUI.
	/// </summary>
	public class EducationMainUI : System.Windows.Forms.Form
	{
		private HumanResource.common.PrivilegeDeptTreeView tvDept;
		private HumanResource.common.QueryTreeView tvQuery;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter2;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnQuery;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbtnNew;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbtnEdit;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbtnDel;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ToolBarButton tbEmpInfo;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton tbprintdg;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbCustomeColumn;
		private System.Windows.Forms.ToolBarButton tbbImport;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		/// <summary>
		/// Single shared instance handed out by Educationmain; replaced whenever it is null or
		/// disposed.
		/// </summary>
		private static EducationMainUI educationmain;

		/// <summary>
		/// Cleared while the visibility handler reloads, so department check events do not start a
		/// second query during that load.
		/// </summary>
		private bool bInitialized=false;

		/// <summary>
		/// Both business objects come from the shared factory when the form is constructed;
		/// educationBI serves query, delete and bulk delete.
		/// </summary>
		humanresource.business.bi.EducationBI educationBI=humanresource.business.ABusinessFactory.BusinessFactory.EducationBI;
		etier.business.bi.DepartmentBI departmentBI=humanresource.business.ABusinessFactory.BusinessFactory.DepartmentBI;

		public EducationMainUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);

			// Check-all reloads unconditionally, unlike AfterCheck, which is gated by bInitialized
			// and IsChecking.
			this.tvDept.FireCheckAll+=new etier.windows.ui.CheckAllEventHandler(tvDept_FireCheckAll);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EducationMainUI));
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
			this.tbtnNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbtnEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbtnDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbCustomeColumn = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.tbprintdg = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.tbbImport = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tvQuery,
																				 this.panel4,
																				 this.splitter2,
																				 this.tvDept});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.ImeMode = System.Windows.Forms.ImeMode.On;
			this.panel1.Location = new System.Drawing.Point(0, 28);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(184, 545);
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
			this.tvQuery.Size = new System.Drawing.Size(184, 271);
			this.tvQuery.TabIndex = 3;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.SystemColors.Control;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.btnQuery});
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 489);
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
			this.splitter1.Size = new System.Drawing.Size(12, 545);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.dgMain});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(196, 28);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(596, 545);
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
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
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
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Automatic;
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
																						this.tbtnNew,
																						this.toolBarButton3,
																						this.tbtnEdit,
																						this.toolBarButton5,
																						this.tbtnDel,
																						this.toolBarButton2,
																						this.tbbCustomeColumn,
																						this.toolBarButton4,
																						this.tbbImport,
																						this.toolBarButton9,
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
			this.toolBar1.Size = new System.Drawing.Size(792, 28);
			this.toolBar1.TabIndex = 7;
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
			this.tbtnNew.Text = "新增记录";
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
			this.tbtnDel.Text = "删除记录";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbCustomeColumn
			// 
			this.tbbCustomeColumn.ImageIndex = 1;
			this.tbbCustomeColumn.Tag = "自定义列";
			this.tbbCustomeColumn.Text = "自定义列";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbEmpInfo
			// 
			this.tbEmpInfo.ImageIndex = 4;
			this.tbEmpInfo.Tag = "员工信息";
			this.tbEmpInfo.Text = "员工信息";
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
			this.tbtnExit.Tag = "Exit";
			this.tbtnExit.Text = "退出";
			// 
			// tbbImport
			// 
			this.tbbImport.ImageIndex = 6;
			this.tbbImport.Tag = "导入";
			this.tbbImport.Text = "导入";
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// EducationMainUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel2,
																		  this.splitter1,
																		  this.panel1,
																		  this.toolBar1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "EducationMainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "教育经历查询";
			this.Load += new System.EventHandler(this.EducationMainUI_Load);
			this.VisibleChanged += new System.EventHandler(this.EducationMainUI_VisibleChanged);
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		public static EducationMainUI Educationmain
		{
			get
			{
				// A closed, disposed form cannot be shown again, so a new one is built in that
				// case as well as on first use.
				if(educationmain==null || educationmain.IsDisposed)
				{
					educationmain=new EducationMainUI();
				}

				//判断窗口是否被最小化，如果是则还原
				if(educationmain.WindowState==FormWindowState.Minimized)
					educationmain.WindowState=FormWindowState.Normal;

				// Also restores a minimized window before activating it, so callers always get a
				// visible, focused form.
				educationmain.Activate();//激活窗口
				return educationmain;
			}
		}

		/// <summary>
		/// 显示员工教育经历详细资料
		/// </summary>
		/// <param name="isadd">是否增加新记录</param>
		private void educationDetail(bool isadd)
		{
			// An empty IDValue asks the detail form for a new record; otherwise the id is read
			// from the current row.
			EducationModifyForm educationdetail = new EducationModifyForm();
			this.SetControlsVisible(false);
			if(isadd)
			{
				educationdetail.IDValue = "";
			}
			else
			{
				// Reads the current row's first column by position, while delete and employee
				// lookups read columns by name.
				educationdetail.IDValue = dgMain.GetValue(0).ToString();
			}
			educationdetail.ShowDialog();
			if(educationdetail.IsUpdated)
			{
				// Reloads only when the dialog reports a change, so cancelling leaves the grid and
				// its selection untouched.
				this.ResetDataSource();
			}
			this.SetControlsVisible(true);
		}

		private void EducationMainUI_Load(object sender, System.EventArgs e)
		{
			dgMain.ModuleName = "人事档案管理";
			dgMain.ReportModuleName = "教育经历查询";
			// QueryName must be set before BindData so the tree loads the matching query
			// definition.
			tvQuery.QueryName="教育经历查询";
			tvQuery.BindData();

			this.SetControlsVisible(true);
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			// The button stays disabled for the length of the query.
			btnQuery.Enabled=false;
			ResetDataSource();
			btnQuery.Enabled=true;
		}
		private void DeleteRecord()
		{
			if (MessageBox.Show("是否要删除选中的员工教育经历记录？","删除",MessageBoxButtons.YesNo)== DialogResult.Yes )
			{
				int i;
				//删除多条
				if(dgMain.SelectedItems.Count>1)
				{
					// Builds an OR list of the selected ids with single quotes doubled. For ids A
					// and B this gives "educationid='A' or educationid='B' or ".
					string strWhere="";
					for(i=0;i<dgMain.SelectedItems.Count;i++)
					{
						strWhere=strWhere+"educationid='"+Convert.ToString(dgMain.SelectedItems[i].GetRow().Cells["educationid"].Value).Replace("'","''") +"' or ";
					}
					if(strWhere.Length>0)
					{
						// Strips the trailing " or " (4 characters), leaving "educationid='A' or
						// educationid='B'".
						strWhere=strWhere.Remove(strWhere.Length-4,4);
						// A bulk delete reloads the whole grid, while a single delete only removes
						// the current grid row.
						if(educationBI.DeleteByCondition(strWhere))
							this.ResetDataSource();
					}
				}
				else
				{
					//删除当前记录
					if(dgMain.Row>=0)
					{
						// With one or no extra selection, the current row is deleted rather than
						// the selected item.
						string msg=dgMain.GetValue("educationid").ToString();
						educationBI.IDValue =msg;
						if(educationBI.Delete())
						{
							dgMain.Delete();		
						}
					}
				}
			}
		}

		private void EducationMainUI_VisibleChanged(object sender, System.EventArgs e)
		{
			if(this.Visible)
			{
				// The flag stays false during this reload and becomes true afterwards, enabling
				// AfterCheck reloads from then on.
				this.bInitialized=false;
				this.ResetDataSource();
				this.bInitialized=true;

			}
		}

		private void ResetDataSource()
		{
			// The department condition is always the base. The query tree's condition is appended
			// with " and " only when it is non-empty.
			string CondData = tvDept.QueryString;
			if(tvQuery.QueryString.Length>0)
				CondData+=" and "+tvQuery.QueryString;
			DataView dv = educationBI.QueryByCondition(CondData);
			dgMain.DataSource = dv;

			// Rebuilds grid columns from the new source, since custom column settings can change
			// the result's shape.
			dgMain.RetrieveStructure();
			// Lets the query tree offer conditions on the columns of the latest result.
			tvQuery.ReferenceColumns=dv;
		}

		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{

			// Skipped while the tree reports IsChecking or before the first visible load, so only
			// settled check changes requery.
			if(this.bInitialized && !tvDept.IsChecking)
			{
				this.ResetDataSource();
			}
		}

		private void tvDept_FireCheckAll(object sender, bool bChecked)
		{
			this.ResetDataSource();
		}

		public void SetControlsVisible(bool bVisible)
		{
			btnQuery.Visible = bVisible;
		}

		private void PrintDG()
		{
			try
			{
				if( dgMain.DataSource!=null)
				{
					// Prints only when a data source is bound, with the current company name
					// prefixed to the report header. Errors are shown rather than rethrown.
					dgMain.ReportHeader=humanresource.business.ABusinessParams.BusinessParams.CurrentCompany+"教育经历查询报表";
					dgMain.Print();
					return;
				}

			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
		}

		private void SetCustomerColumn()
		{
			try
			{
				CustomerColumnConfigForm cff = new CustomerColumnConfigForm();
				// Uses the education-specific column configuration object; a reported update
				// reloads so RetrieveStructure picks up the new columns.
				cff.CustomerColumnBI =new humanresource.business.bo.EducationCustomerColumnBO();
				cff.ShowDialog();
				if(cff.IsUpdated)
				{
					this.ResetDataSource();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try 
			{
				// Exit is compared case-insensitively and skips the privilege check.
				if(e.Button.Tag.ToString().ToLower()=="exit") 
				{
					this.Close();
					return;
				} 
				else 
				{
					// The Tag text is both the privilege process name and the switch key, so each
					// Tag must match an entry under this module.
					if(!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID,"教育经历查询",e.Button.Tag.ToString()))
					{
						MessageBox.Show("你无权访问此功能，请联系管理员！");
						return;
					}
				}     

				switch(e.Button.Tag.ToString())
				{
					case "导入":
						EducationImportForm ieForm = new EducationImportForm();
						if(ieForm.ShowDialog() == DialogResult.OK)
							ResetDataSource();
						break;
					case "新增":
						this.educationDetail(true);
						break;
					case "自定义列":
						this.SetCustomerColumn();
						break;
					case "编辑":
						// Editing needs a current row that is a data record, not a group or total
						// row.
						if(dgMain.Row<0 || dgMain.GetRow().RowType!=Janus.Windows.GridEX.RowType.Record)
						{
							MessageBox.Show("请选中一行","教育经历编辑",MessageBoxButtons.OK,MessageBoxIcon.Information);
							return;
						}
						this.educationDetail(false);
						break;
					case "删除":
						this.DeleteRecord();
						break;
					case "员工信息":
						this.EmployeeInfo();
						break;
					case "打印":
						this.PrintDG();
						break;
				}
			}
			catch(Exception exp)
			{
				// Any exception from the dispatched actions is reported in a message box instead
				// of escaping the event handler.
				MessageBox.Show(exp.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void EmployeeInfo()
		{
			try
			{
				if(dgMain.Row<0 || dgMain.GetRow().RowType!=Janus.Windows.GridEX.RowType.Record)
				{
					MessageBox.Show("请选中一行","员工信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				// The selected row's employeeid column identifies the employee whose details are
				// opened.
				string empID= dgMain.GetValue("employeeid").ToString();

				HumanResource.EmployeeInfoModifyForm emp = new EmployeeInfoModifyForm();
				emp.employeeId = empID;
				emp.ShowDialog();
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

		}

		private void dgMain_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click requires the same edit privilege as the toolbar edit button before
			// opening the detail form.
			if(!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"教育经历查询","编辑"))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return;
			}

			if(dgMain.Row<0 || dgMain.GetRow().RowType!=Janus.Windows.GridEX.RowType.Record)
			{
				MessageBox.Show("请选中一行","员工信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			this.educationDetail(false);
		}
	}
}
