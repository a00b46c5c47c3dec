/*
 * A form for entering and managing water and electricity fee records for rooms. ResetDataSource
 * builds a filter from three sources: the checked departments in treeDept, the month range in the
 * two date pickers, and any extra condition from treeQuery. It passes that filter to
 * RoomFeesBI.QueryByCondition and binds the resulting view to dgMain. Toolbar clicks are routed by
 * each button's Tag string: first a role privilege check, then the add/edit dialog, charging the
 * fee to employees, reversing that charge, deleting or printing. Every successful change reloads
 * the grid through ResetDataSource.
 */
using System;
using System.ComponentModel;
using System.Data;

using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;

using HumanResource.common;
using etier.util.system;
using etier.privilege;
using humanresource.business;
using humanresource.business.bi;
using etier.business.common;

using etier.windows;
using etier.windows.ui;
using etier.windows.ui.janus;

namespace HumanResource
{
	/// <summary>
	/// 房间水电费用录入
	/// </summary>
	public class RoomFeesAddMainUI : System.Windows.Forms.Form
	{
		private HumanResource.common.PrivilegeDeptTreeView treeDept;
		private HumanResource.common.QueryTreeView treeQuery;
		private System.Windows.Forms.Button btnQuery;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelLeftBottom;
		private System.Windows.Forms.Splitter splitterLeft;
		private etier.windows.ui.eTierSplitter splitterTopBottom;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ToolBarButton tbPrintdg;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbtnDelete;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton tbbAdd;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbEdit;
		private System.Windows.Forms.ToolBarButton tbbAccount;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ToolBarButton tbbDisaccount;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnQuery1;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.Panel panel1;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		
		//是否初始化完成，避免页面读取相关数据未完成前，执行查询操作
		private bool bInitialized = false;

		//业务逻辑类
		private humanresource.business.bi.RoomFeesBI _roomfeesBI = humanresource.business.ABusinessFactory.BusinessFactory.CreateRoomFeesBI();

		public RoomFeesAddMainUI()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// Subscribed after InitializeComponent because treeDept only exists once the designer
			// code has run; checking or unchecking all departments triggers a reload.
			this.treeDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(treeDept_FireCheckAll);
			// Failures reported by the business object arrive through this event and are shown as
			// a message box by BI_FireBusinessError.
			this._roomfeesBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(BI_FireBusinessError);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RoomFeesAddMainUI));
			this.panelLeft = new System.Windows.Forms.Panel();
			this.treeQuery = new HumanResource.common.QueryTreeView(this.components);
			this.splitterLeft = new System.Windows.Forms.Splitter();
			this.treeDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.panelLeftBottom = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.splitterTopBottom = new etier.windows.ui.eTierSplitter(this.components);
			this.panelRight = new System.Windows.Forms.Panel();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnQuery1 = new System.Windows.Forms.Button();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbAdd = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbAccount = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.tbbDisaccount = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.tbtnDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbPrintdg = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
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
			// panelLeftBottom
			// 
			this.panelLeftBottom.BackColor = System.Drawing.SystemColors.Control;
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
			this.panelRight.Controls.Add(this.dgMain);
			this.panelRight.Controls.Add(this.panel1);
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
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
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
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Always;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(0, 56);
			this.dgMain.ModuleName = null;
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.AfterCurrentRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.ReportModuleName = null;
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(596, 489);
			this.dgMain.TabIndex = 8;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnQuery1);
			this.panel1.Controls.Add(this.dtpTo);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.dtpFrom);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(596, 56);
			this.panel1.TabIndex = 14;
			// 
			// btnQuery1
			// 
			this.btnQuery1.Location = new System.Drawing.Point(304, 16);
			this.btnQuery1.Name = "btnQuery1";
			this.btnQuery1.TabIndex = 13;
			this.btnQuery1.Text = "查询";
			this.btnQuery1.Click += new System.EventHandler(this.btnQuery_Click);
			// 
			// dtpTo
			// 
			this.dtpTo.CustomFormat = "yyyy-MM";
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpTo.Location = new System.Drawing.Point(208, 16);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(88, 21);
			this.dtpTo.TabIndex = 12;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(184, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 23);
			this.label2.TabIndex = 11;
			this.label2.Text = "至";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 10;
			this.label1.Text = "月份从：";
			// 
			// dtpFrom
			// 
			this.dtpFrom.CustomFormat = "yyyy-MM";
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpFrom.Location = new System.Drawing.Point(88, 16);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(88, 21);
			this.dtpFrom.TabIndex = 9;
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
																						this.tbbAdd,
																						this.toolBarButton1,
																						this.tbbEdit,
																						this.toolBarButton4,
																						this.tbbAccount,
																						this.toolBarButton8,
																						this.tbbDisaccount,
																						this.toolBarButton9,
																						this.tbtnDelete,
																						this.toolBarButton3,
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
			// tbbAdd
			// 
			this.tbbAdd.ImageIndex = 0;
			this.tbbAdd.Tag = "新增记录";
			this.tbbAdd.Text = "新增记录";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbEdit
			// 
			this.tbbEdit.ImageIndex = 1;
			this.tbbEdit.Tag = "编辑记录";
			this.tbbEdit.Text = "编辑记录";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbAccount
			// 
			this.tbbAccount.ImageIndex = 1;
			this.tbbAccount.Tag = "员工扣款";
			this.tbbAccount.Text = "员工扣款";
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbDisaccount
			// 
			this.tbbDisaccount.ImageIndex = 1;
			this.tbbDisaccount.Tag = "撤销扣款";
			this.tbbDisaccount.Text = "撤销扣款";
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnDelete
			// 
			this.tbtnDelete.ImageIndex = 2;
			this.tbtnDelete.Tag = "删除记录";
			this.tbtnDelete.Text = "删除记录";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
			// RoomFeesAddMainUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitterTopBottom);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RoomFeesAddMainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "房间水电费用录入";
			this.Load += new System.EventHandler(this.RoomFeesAddMainUI_Load);
			this.panelLeft.ResumeLayout(false);
			this.panelLeftBottom.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shared single window handed out by CreateInstrance; it is replaced with a new form only
		/// when none exists yet or the previous one has been disposed after closing.
		/// </summary>
		private static RoomFeesAddMainUI dormitoryquery;
		public static RoomFeesAddMainUI CreateInstrance()
		{
			if(dormitoryquery == null || dormitoryquery.IsDisposed)
				dormitoryquery = new RoomFeesAddMainUI();

			// A minimized window is restored before Activate, so a second call brings the existing
			// form back into view instead of opening another.
			if(dormitoryquery.WindowState == FormWindowState.Minimized)
				dormitoryquery.WindowState = FormWindowState.Normal;

			dormitoryquery.Activate();

			return dormitoryquery;
		}
		
		/// <summary>
		/// In edit mode the dialog receives the key columns of the current row; in add mode it
		/// starts empty. Either way the grid is reloaded only when the dialog reports IsUpdated.
		/// </summary>
		private void EditRecord(bool isnew)
		{
			RoomFeesEditForm dlg = new RoomFeesEditForm();
			
			if(!isnew)
			{
				// Row below zero means no current row, and a non-Record row type is a group or
				// total row; neither has fee columns to edit.
				if(this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != RowType.Record)
				{
					MessageBox.Show("请选中一行!","修改",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}

				dlg.ID = this.dgMain.GetValue("roomfeesid").ToString();
				dlg.RoomID = this.dgMain.GetValue("roomid").ToString();
				dlg.RoomName = this.dgMain.GetValue("roomno").ToString();
				dlg.DormName = this.dgMain.GetValue("dormitoryname").ToString();
				
			}

			dlg.ShowDialog();

			if(dlg.IsUpdated)
				this.ResetDataSource();
		}
		
		private void Account()
		{
			if(this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != RowType.Record)
			{
				MessageBox.Show("请选中一行!","修改",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			// The && short-circuit means Account is called only for rows whose iscounted is not
			// "是". For a row that is already charged nothing happens and no message appears. The
			// grid reloads only when the business call returns true.
			if(!"是".Equals(this.dgMain.GetValue("iscounted")) && _roomfeesBI.Account(this.dgMain.GetValue("roomfeesid").ToString(),this.dgMain.GetValue("roomno").ToString(),this.dgMain.GetValue("dormitoryname").ToString()))
			{
				MessageBox.Show("员工费用扣款操作成功！","提示");
				this.ResetDataSource();
			}
		}
		
		private void Disaccount()
		{
			if(this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != RowType.Record)
			{
				MessageBox.Show("请选中一行!","修改",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
				// Mirror of Account: Disaccount is called only for rows already marked "是", and a
				// reload follows only on success.
				if("是".Equals(this.dgMain.GetValue("iscounted")) && _roomfeesBI.Disaccount(this.dgMain.GetValue("roomfeesid").ToString(),this.dgMain.GetValue("roomno").ToString(),this.dgMain.GetValue("dormitoryname").ToString()))
			{
				MessageBox.Show("撤销扣款操作成功！","提示");
				this.ResetDataSource();
			}
		}
		/// <summary>
		/// 删除记录
		/// </summary>
		private void DeleteRecord()
		{
			// Builds an IN list from every selected row. For example, ids 5 and 9 give "roomfeesid
			// in (5,9," and trimming at the last comma yields "roomfeesid in (5,9)". If any
			// selected row is already charged, the method returns before deleting anything.
			if(MessageBox.Show("是否要删除选中的水电费用记录？","删除",
				MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				if(this.dgMain.SelectedItems.Count > 0)
				{
					string strcondition="roomfeesid in (";

					for(int i=0;i<this.dgMain.SelectedItems.Count;i++)
					{
						object roomfeesid = this.dgMain.SelectedItems[i].GetRow().Cells["roomfeesid"].Value;
						if(roomfeesid!=null)
						{
							if("是".Equals(this.dgMain.SelectedItems[i].GetRow().Cells["iscounted"].Value))
							{
								MessageBox.Show("已经对员工进行扣除的水电费用记录不能删除？","删除失败");
								return;
							}
							else
								strcondition+=roomfeesid + ",";
						}
					}
					
					int index = strcondition.LastIndexOf(',');
					// When no id was appended, the string has no comma, LastIndexOf returns -1 and
					// no delete is issued.
					if(index>0)
					{
						strcondition = strcondition.Substring(0,index) + ")";
						if(_roomfeesBI.DeleteByCondition(strcondition))
							this.ResetDataSource();
					}
				}
			}
		}

		#region 事件处理
		private void RoomFeesAddMainUI_Load(object sender, System.EventArgs e)
		{
			// QueryName must be set before BindData so the tree loads the conditions for this
			// query.
			this.treeQuery.QueryName = "住宿费用查询";
			this.treeQuery.BindData();
		}
		
		/// <summary>
		/// 按条件查询
		/// </summary>
		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			this.ResetDataSource();
		}

		/// <summary>
		/// 人员组织树选中发生变化
		/// </summary>
		private void treeDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Node check events are ignored while the tree reports IsChecking; otherwise each
			// check change triggers a reload.
			if(!treeDept.IsChecking)
				this.ResetDataSource();
		}

		/// <summary>
		/// 全选或全不选部门
		/// </summary>
		/// <param name="bChecked"></param>
		private void treeDept_FireCheckAll(object sender, bool bChecked)
		{
			this.ResetDataSource();
		}

		/// <summary>
		/// 业务逻辑类可能出现的异常
		/// </summary>
		private void BI_FireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		#endregion

		/// <summary>
		/// 重设数据源
		/// </summary>
		private void ResetDataSource()
		{
			// The left query button is disabled while the query runs, so repeated clicks cannot
			// start overlapping reloads.
			this.btnQuery.Enabled = false;

			// The department condition always comes first. The month bounds are the pickers' text
			// in yyyy-MM form, quoted and compared with BETWEEN, so both end months are included.
			string condition = this.treeDept.QueryString + " and (roomfeesmonth between '" + this.dtpFrom.Text + "' and '" + this.dtpTo.Text + "')";
			
			if(this.treeQuery.QueryString != null && this.treeQuery.QueryString.Length > 0)
			{
				condition += " and " + this.treeQuery.QueryString;
			}

			DataView dv = this._roomfeesBI.QueryByCondition(condition);
			
			this.dgMain.DataSource = dv;
			// RetrieveStructure rebuilds the grid columns from the newly bound view.
			this.dgMain.RetrieveStructure();
			this.btnQuery.Enabled = true;
		}
		
		/// <summary>
		/// The privilege check uses the logged-in role, the process name "住宿费用查询" and the button
		/// Tag as the function name. A denial shows a message and returns false.
		/// </summary>
		private bool CanAccessFunction(string function)
		{
			if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"住宿费用查询",function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// 对按钮的操作
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is tested before the privilege check, so closing the form never requires a
				// permission.
				if (e.Button.Tag.ToString().ToLower()=="exit")
				{
					this.Close();
					return;
				}
				
				if (!this.CanAccessFunction(e.Button.Tag.ToString()))
					return;

				this.toolBar1.Focus();

				// The Tag values serve both as privilege function names and as these case labels,
				// so both must stay identical.
				switch(e.Button.Tag.ToString())
				{
					case "新增记录":
						this.EditRecord(true);
						break;
					case "编辑记录":
						this.EditRecord(false);
						break;
					case "员工扣款":
						this.Account();   	 			
						break;
					case "撤销扣款":
						this.Disaccount();   	 			
						break;
					case "删除记录":
						this.DeleteRecord();
						break;
					case "打印":
						this.PrintDG();
						break;
				}
			}
			catch (Exception ex)
			{
				// An exception thrown by any toolbar action is caught here and shown as an error
				// box, so the form stays open.
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// 打印
		/// </summary>
		private void PrintDG()
		{
			try
			{
				// Printing is skipped until a query has bound a data source to the grid.
				if(this.dgMain !=null && this.dgMain.DataSource != null)
				{
					this.dgMain.Print();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
	}
}
