/*
 * Shows the rows of a configurable employee table in a grid and lets users add, save, delete,
 * recalculate, import, print and configure its columns. The department tree, the query tree and
 * the employee picker each call ResetDataSource when they change. ResetDataSource builds a
 * where-clause from all three, rebinds the grid and then sets up each column's editing from the
 * configured column types. Toolbar clicks go through one dispatcher, which checks the role's
 * privilege for the button's Tag against the module name before acting. Edits to the employee name
 * or number cells are looked up through the employee business object, which fills the linked id,
 * number or name and org-level cells, or cancels the edit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using etier;
using humanresource;
using HumanResource.common;

namespace HumanResource
{
	/// <summary>
	/// UDIM—自定义个人信息
	/// </summary>
	public class EmployeeCustomTableMainUI : System.Windows.Forms.Form
	{
		#region 变量
		//树
		private HumanResource.common.PrivilegeDeptTreeView treeView1;
		private HumanResource.common.QueryTreeView tvQuery;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter2;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnQuery;
		//主列表
		private System.Windows.Forms.ToolBar toolBar1;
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
		private System.Windows.Forms.Panel panel3;
		private HumanResource.common.SelectEmployeeUC selectEmployeeUC1;
		private System.Windows.Forms.ToolBarButton tbbCal;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbbImport;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.ToolBarButton tbbAddnew;
		private System.ComponentModel.IContainer components;
		//业务数据
		private humanresource.business.bi.EmployeeCustomTableBI _custombi = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmployeeCustomTableBI();
		/// <summary>
		/// Used as a lookup buffer: a search value is set, a Retrieve call fills it, and its fields
		/// are then read; the picker dialogs get the same instance, so after OK it holds the chosen
		/// employee.
		/// </summary>
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI; 
		private etier.business.bi.DepartmentBI _departmentBI = humanresource.business.ABusinessFactory.BusinessFactory.DepartmentBI;
		private etier.business.bi.OrgLevelBI _orglevelbi = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
		//模块名称
		private string _modulename ="自定义功能一";
		#endregion 
		#region 构造与释放 
		public EmployeeCustomTableMainUI()
		{
			InitializeComponent();
			//重写事件
			treeView1.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(treeView1_FireCheckAll);
		}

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
		#endregion
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EmployeeCustomTableMainUI));
			this.panel1 = new System.Windows.Forms.Panel();
			this.tvQuery = new HumanResource.common.QueryTreeView(this.components);
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.treeView1 = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.panel3 = new System.Windows.Forms.Panel();
			this.selectEmployeeUC1 = new HumanResource.common.SelectEmployeeUC();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.tbbAddnew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.tbbCustomerColumn = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbCal = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbImport = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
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
			this.panel1.Controls.Add(this.treeView1);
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
			this.treeView1.Size = new System.Drawing.Size(184, 232);
			this.treeView1.TabIndex = 0;
			this.treeView1.TextFieldName = "deptname";
			this.treeView1.UncheckedAccessType = "只显示";
			this.treeView1.UserID = null;
			this.treeView1.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.treeView1_FireCheckAll);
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
			this.dgMain.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.TabToNextCell;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Always;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(0, 56);
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
			this.dgMain.Size = new System.Drawing.Size(596, 489);
			this.dgMain.TabIndex = 4;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.UpdatingCell += new Janus.Windows.GridEX.UpdatingCellEventHandler(this.dgMain_UpdatingCell);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.selectEmployeeUC1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(596, 56);
			this.panel3.TabIndex = 5;
			// 
			// selectEmployeeUC1
			// 
			this.selectEmployeeUC1.EmployeeID = null;
			this.selectEmployeeUC1.EmployeeName = "";
			this.selectEmployeeUC1.EmployeeNO = "";
			this.selectEmployeeUC1.Location = new System.Drawing.Point(16, 16);
			this.selectEmployeeUC1.Name = "selectEmployeeUC1";
			this.selectEmployeeUC1.Size = new System.Drawing.Size(368, 24);
			this.selectEmployeeUC1.TabIndex = 7;
			this.selectEmployeeUC1.FireSelectedEmployeeChanged += new System.EventHandler(this.selectEmployeeUC1_FireSelectedEmployeeChanged);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton10,
																						this.tbbAddnew,
																						this.toolBarButton3,
																						this.tbEdit,
																						this.toolBarButton2,
																						this.tbDel,
																						this.toolBarButton9,
																						this.tbbCustomerColumn,
																						this.toolBarButton5,
																						this.tbbCal,
																						this.toolBarButton4,
																						this.tbbImport,
																						this.toolBarButton1,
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
			// toolBarButton10
			// 
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbAddnew
			// 
			this.tbbAddnew.ImageIndex = 0;
			this.tbbAddnew.Tag = "新增记录";
			this.tbbAddnew.Text = "新增记录";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbEdit
			// 
			this.tbEdit.ImageIndex = 1;
			this.tbEdit.Tag = "保存修改";
			this.tbEdit.Text = "保存修改";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbDel
			// 
			this.tbDel.ImageIndex = 2;
			this.tbDel.Tag = "删除选中";
			this.tbDel.Text = "删除选中";
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbCustomerColumn
			// 
			this.tbbCustomerColumn.ImageIndex = 1;
			this.tbbCustomerColumn.Tag = "自定义属性";
			this.tbbCustomerColumn.Text = "属性配置";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbCal
			// 
			this.tbbCal.ImageIndex = 1;
			this.tbbCal.Tag = "重新计算";
			this.tbbCal.Text = "重新计算";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbImport
			// 
			this.tbbImport.ImageIndex = 7;
			this.tbbImport.Tag = "导入";
			this.tbbImport.Text = "导入";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
			// EmployeeCustomTableMainUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(794, 575);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "EmployeeCustomTableMainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "自定义属性";
			this.Load += new System.EventHandler(this.EmployeeCustomTableMainUI_Load);
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region 属性
		/// <summary>
		/// 表名称
		/// </summary>
		public string TableName
		{
			// Write-only: forwards straight to the business object, which uses it for queries and
			// updates.
			set
			{
				_custombi.TableName = value;
			}
		}
		/// <summary>
		/// 模块名称(必须先设置模块名称，才调用初始化)
		/// </summary>
		public string ModuleName
		{
			// Only stored here; Load reads it, so a value set after the form has loaded changes
			// privilege checks but not the title or query name.
			set
			{
				_modulename=value;
			}
		}
		#endregion
		#region 内部函数
		/// <summary>
		/// 重新绑定数据
		/// </summary>
		private void ResetDataSource()
		{
			//组合查询语句
			string strquery = treeView1.QueryString;
			// Conditions are joined with " and ", with the department tree first; e.g. tree clause
			// A, query clause B and employee X give "A and B and employeeid='X'".
			if(tvQuery.QueryString.Length>0)
			{
				strquery = strquery +" and "+ tvQuery.QueryString;
			}
			if(selectEmployeeUC1.EmployeeID!=null&&selectEmployeeUC1.EmployeeID.Length>0)
			{//选择员工优先级高
				// Single quotes are doubled so the id stays inside the literal; e.g. ab'c becomes
				// 'ab''c'.
				strquery = strquery +" and employeeid='"+ selectEmployeeUC1.EmployeeID.Replace("'","''") +"'";
			}
			
			//执行查询
			DataView dv = _custombi.QueryByCondition(strquery);
			// RetrieveStructure rebuilds the grid columns from the new view, so all column
			// settings below must come after it and are reapplied on every reload.
			dgMain.DataSource = dv;
			dgMain.RetrieveStructure();
			//设置查询数据
			tvQuery.ReferenceColumns = dv;
			//员工列不可选
			dgMain.RootTable.Columns["employeeid"].Selectable = false;
			//主键列不允许更改
			dgMain.RootTable.Columns[_custombi.KeyName].Selectable = false;
		
			//自定义列
			dv = _custombi.GatTableStructure();
			// Each configured column's datatype picks its editor: date type gets a text editor
			// with a 0000-00-00 mask, category type a combo, numeric type a default of 0 and no
			// format.
			for(int i=0;i<dv.Count;i++)
			{
				if(dv[i]["datatype"].ToString()=="日期类型")
				{
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].EditTarget = EditTarget.Text;
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].InputMask = "0000-00-00";
				}
				else if(dv[i]["datatype"].ToString()=="小类类型")
				{
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].EditType = EditType.Combo;
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].HasValueList= true;
					Janus.Windows.GridEX.GridEXValueListItemCollection j = dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].ValueList;
					// Clearing first keeps the list to just the current type names.
					if(j.Count>0)
					{
						j.Clear();
					}
					// Combo items come from the type kind whose name equals the column's
					// chinesename.
					DataView dvType = etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI().QueryByKindName(dv[i]["chinesename"].ToString());
					for(int j1 = 0;j1<dvType.Count;j1++)
					{
						// Value and display text are both the type name, so the cell stores the
						// name itself.
						j.Add(new GridEXValueListItem(dvType[j1]["typename"],dvType[j1]["typename"].ToString()));
					}
				}
				else if(dv[i]["datatype"].ToString()=="数字类型")
				{
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].DefaultValue=0;
					dgMain.RootTable.Columns[dv[i]["dbcolumnname"].ToString()].FormatString="";
				}
			}
		}
		/// <summary>
		/// 重新计算
		/// </summary>
		private void Calculate()
		{
			DataView dv = (DataView)dgMain.DataSource;
			// Does nothing when the grid has no view or no rows.
			if(dv!=null && dv.Count>0)
			{
				// Builds an in-list of every key in the view; e.g. keys 5 and 9 give "id in (5,9,"
				// and the Remove below drops the last comma, giving "id in (5,9)".
				string strID = _custombi.KeyName +" in (";
				foreach(DataRowView dr in dv)
				{
					strID = strID + dr[_custombi.KeyName] +",";
				}
				strID = strID.Remove(strID.Length-1,1)+")";
				// The grid is reloaded only when recalculation reports success.
				if(_custombi.RecalculateByCondition(strID))
				{
					MessageBox.Show("列表中的记录重新计算成功！");
					ResetDataSource();
				}
			}
		}

		/// <summary>
		/// 员工信息
		/// </summary>
		private void EmployeeInfo()
		{
			try
			{
				// A negative Row means there is no current data row, so there is no employee id to
				// open.
				if(dgMain.Row<0)
				{
					MessageBox.Show("请选中一行","员工信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				string strEmpID = dgMain.GetValue("employeeid").ToString();
				EmployeeInfoModifyForm frm = new EmployeeInfoModifyForm();
				frm.employeeId = strEmpID;
				frm.ShowDialog();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		
		/// <summary>
		/// 删除记录
		/// </summary>
		private void DeleteRecords()
		{
			if(MessageBox.Show("是否删除选中记录？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Information)==DialogResult.Yes)
			{
				// Delete only removes the row from the bound view; the database changes when
				// UpdateRows sends the whole view, so any other pending edits are saved with it.
				dgMain.Delete();
				DataView dv = (DataView)dgMain.DataSource;
				if(_custombi.UpdateRows(dv))
				{
					MessageBox.Show("删除成功！");
				}
			}
		}
		/// <summary>
		/// 自定义列
		/// </summary>
		private void SetCustomerColumn()
		{
			try
			{
				EmployeeCustomTableConfigForm frm = new EmployeeCustomTableConfigForm();
				frm.EmployeeCustomTableBI = _custombi;
				frm.ShowDialog();
				// Reloads only when the dialog reports a change, since the configured columns may
				// differ afterwards.
				if(frm.IsUpdated)
				{
					ResetDataSource();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 保存
		/// </summary>
		private void Save()
		{
			DataView dv = (DataView)dgMain.DataSource;
			// Sends every pending change in the bound view, not just the current row.
			if(_custombi.UpdateRows(dv))
			{
				MessageBox.Show("更新成功！");
			}
		}
		#endregion

		#region 界面初始化及处理
		/// <summary>
		/// 初始化数据和界面
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EmployeeCustomTableMainUI_Load(object sender, System.EventArgs e)
		{
			//权限
			this.dgMain.ModuleName = "人事档案管理";
			// Grid privileges use a fixed module name, while reports use the configurable one.
			this.dgMain.ReportModuleName = _modulename;
			//标题
			this.Text = _modulename +"管理";
			//按条件查询
			tvQuery.QueryName = _modulename +"查询";
			// BindData comes after QueryName is set, so the tree loads that module's saved
			// queries.
			tvQuery.BindData();
		}
		/// <summary>
		/// 条件查询
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			ResetDataSource();
		}
		#region 树Event
		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Reloads only while the tree's IsChecking flag is false; check-all changes arrive
			// through FireCheckAll instead.
			if(!treeView1.IsChecking)
			{
				ResetDataSource();
			}
		}
		private void treeView1_FireCheckAll(object sender, bool bChecked)
		{
			ResetDataSource();
		}
		#endregion

		/// <summary>
		/// 检查权限
		/// </summary>
		/// <param name="function"></param>
		/// <returns></returns>
		private bool CanAccessFunction(string function)
		{
			// The function name is the button Tag, not its Text; e.g. the column-config button
			// checks 自定义属性 although it shows 属性配置.
			if(!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(
				etier.util.system.AppGlobalParams.loginBI.RoleID,
				_modulename,
				function))
			{
				System.Windows.Forms.MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;	
		}
		/// <summary>
		/// 工具按钮处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				//退出直接关闭
				if(e.Button.Tag.ToString().ToLower()=="exit")
				{
					this.Close();
					return ;
				}
				//权限
				if(!CanAccessFunction(e.Button.Tag.ToString()))
				{
					return;
				}
				this.toolBar1.Focus();
				switch(e.Button.Tag.ToString())
				{
					case "新增记录":
						// The add dialog shares the business object, and the grid is reloaded only
						// when it reports a change.
						EmployeeCustomTableModifyForm frm = new EmployeeCustomTableModifyForm();
						frm.EmployeeCustomTableBI = _custombi;
						frm.ShowDialog();
						if(frm.IsUpdated)
						{
							ResetDataSource();
						}
						break;
					case "保存修改":
						Save();
						break;
					case "删除选中":
						DeleteRecords();
						break;
					case "打印":
						dgMain.Print();
						break;
					case "员工信息":
						EmployeeInfo();
						break;
					case "导入":
						EmployeeCustomTableImportForm fmImport = new EmployeeCustomTableImportForm();
						fmImport.EmployeeCustomTableBI = _custombi;
						fmImport.ShowDialog();
						if(fmImport.IsUpdated)
						{
							ResetDataSource();
						}
						break;
					case "重新计算":
						Calculate();
						break;
					case "自定义属性":
						SetCustomerColumn();
						break;
				}
			}
			catch(Exception ex)
			{
				// Exceptions from any action, including the dialogs, are shown as a message
				// instead of escaping the event.
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}

		}
		#endregion
		#region 编辑员工
		/// <summary>
		/// 更新员工姓名
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		private bool UpdateEmployeeByName(UpdatingCellEventArgs e)
		{
			bool bFound = false;
			try
			{
				// A null cell value throws here; the catch shows it and false is returned, so the
				// edit is cancelled.
				string strSearch = e.Value.ToString();
				if(strSearch!=null && strSearch.Length>0)
				{
					_employeebi.EMPLOYEENAME = strSearch.ToString();
					// An exact name match fills the employee id and number on the current grid
					// row.
					if(_employeebi.RetrieveByEmployeeName())
					{
						dgMain.SetValue("employeeid",_employeebi.EMPLOYEEID);
						dgMain.SetValue("employeeno",_employeebi.EMPLOYEENO);
						bFound = true;
					}
				}
				if(!bFound)
				{
					MessageBox.Show("请确认员工姓名输入正确!","更新失败");
					// On no match the picker opens, seeded with the typed text; on OK the chosen
					// employee replaces the typed name.
					common.SelectWithPrivilegeDialog frm = new common.SelectWithPrivilegeDialog();
					frm.BusinessInterface = _employeebi;
					frm.SearchText = strSearch;
					DialogResult re = frm.ShowDialog();
					if(re==DialogResult.OK)
					{
						e.Value = _employeebi.EMPLOYEENAME;
						dgMain.SetValue("employeeid",_employeebi.EMPLOYEEID);
						dgMain.SetValue("employeeno",_employeebi.EMPLOYEENO);
						bFound = true;
					}
					// Cancel returns false, so the edit is cancelled, and the id, number and org-level
					// columns are not changed.
					if(re == DialogResult.Cancel)
					{
						bFound=false;
						return bFound;
					}
				}
				// Results other than OK or Cancel leave bFound false, so only the org-level cells
				// are skipped and the edit is cancelled.
				if(bFound)
				{
					// Parent departments are matched by position to the org levels, whose names
					// are grid column keys; e.g. 3 levels and 2 parents set the first two columns
					// and clear the third to "", and extra parents beyond the level count are
					// ignored.
					ArrayList al = _departmentBI.GetParentDepts(_employeebi.DEPTID);
					DataView dvOrgLevel = _orglevelbi.QueryByCondition(null);
					int i; 
					for(i=0;i<dvOrgLevel.Count;i++)
					{
						if(i>= al.Count)
						{
							break;
						}
						dgMain.SetValue(dvOrgLevel[i]["orglevelname"].ToString(),al[i]);
					}
					if(i<dvOrgLevel.Count)
					{
						for(;i<dvOrgLevel.Count;i++)
						{
							dgMain.SetValue(dvOrgLevel[i]["orglevelname"].ToString(),"");
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误");
			}
			return bFound;
		}
		/// <summary>
		/// 更新员工工号
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		private bool UpdateEmployeeByNo(UpdatingCellEventArgs e)
		{
			bool bFound = false;
			try
			{
				string strSearch = e.Value.ToString();
				if(strSearch!=null && strSearch.Length>0)
				{
					_employeebi.EMPLOYEENO = strSearch;
					if(_employeebi.RetrieveByEmployeeNo())
					{
						dgMain.SetValue("employeeid",_employeebi.EMPLOYEEID);
						dgMain.SetValue("employeename",_employeebi.EMPLOYEENAME);
						bFound = true;
					}
				}
				if(!bFound)
				{
					MessageBox.Show("请确认员工工号输入正确!","更新失败");
					common.SelectWithPrivilegeDialog frm = new common.SelectWithPrivilegeDialog();
					frm.BusinessInterface = _employeebi;
					frm.SearchText = strSearch;
					DialogResult re = frm.ShowDialog();
					if(re==DialogResult.OK)
					{
						// The cell takes the chosen employee's number, replacing what was typed.
						e.Value = _employeebi.EMPLOYEENO;
						dgMain.SetValue("employeeid",_employeebi.EMPLOYEEID);
						dgMain.SetValue("employeename",_employeebi.EMPLOYEENAME);
						bFound = true;
					}
					// Cancel returns false, so the edit is cancelled, and the id, name and org-level
					// columns are not changed.
					if(re == DialogResult.Cancel)
					{
						bFound = false;
						return bFound;
					}
				}
				if(bFound)
				{
					ArrayList al = _departmentBI.GetParentDepts(_employeebi.DEPTID);
					DataView dvOrgLevel = _orglevelbi.QueryByCondition(null);
					int i; 
					for(i=0;i<dvOrgLevel.Count;i++)
					{
						if(i>= al.Count)
						{
							break;
						}
						dgMain.SetValue(dvOrgLevel[i]["orglevelname"].ToString(),al[i]);
					}
					if(i<dvOrgLevel.Count)
					{
						for(;i<dvOrgLevel.Count;i++)
						{
							dgMain.SetValue(dvOrgLevel[i]["orglevelname"].ToString(),"");
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误");
			}
			return bFound;
		}
		/// <summary>
		/// 员工更新响应
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void selectEmployeeUC1_FireSelectedEmployeeChanged(object sender, System.EventArgs e)
		{
			// Picking an employee narrows the grid to that employee's rows.
			ResetDataSource();
		}
		private void dgMain_UpdatingCell(object sender, Janus.Windows.GridEX.UpdatingCellEventArgs e)
		{
			// Only the name and number cells are resolved; a false result sets Cancel, so the grid
			// keeps the old value.
			switch(e.Column.Key)
			{
				case "employeename":
					if(!this.UpdateEmployeeByName(e))
					{
						e.Cancel = true;
					}
					break;
				case "employeeno":
					if(!this.UpdateEmployeeByNo(e))
					{
						e.Cancel = true;
					}
					break;
			}
		}
		#endregion
	}
}
