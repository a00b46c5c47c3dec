/*
 * Shows a grid of training plans that are not yet audited, filtered by conditions picked in a
 * query tree, and lets the user add, edit, import, delete, audit, print, recalculate and customise
 * columns. Toolbar clicks are routed by each button's Tag string: Exit first, then a role
 * privilege check, then a switch to the action. Most actions end by calling ResetDataSource, which
 * requeries and rebinds the grid. One business object is shared by all actions, and its ID and
 * status properties are set just before each Update or Delete.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Excel;
using System.Data.OleDb;

namespace HumanResource
{
	/// <summary>
	/// 员工培训计划管理窗体。
	/// </summary>
	public class TrainingPlanMainUI : System.Windows.Forms.Form
	{
		private HumanResource.common.QueryTreeView tvQuery;
		private System.Windows.Forms.Panel panel1;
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
		private System.Windows.Forms.ToolBarButton tbbCustomerColumns;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbReCalculate;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ToolBarButton tbbImport;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Single cached instance handed out by Trainingmain; replaced only when it is null or has
		/// been disposed.
		/// </summary>
		private static TrainingPlanMainUI trainingmain;
		/// <summary>
		/// Shared business object; IDValue and the status fields are state on it, so they must be
		/// set right before each Update or Delete call that reads them.
		/// </summary>
		private humanresource.business.bi.TrainingPlanBI _trainingplanbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateTrainingPlanBI();

		public TrainingPlanMainUI()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrainingPlanMainUI));
			this.panel1 = new System.Windows.Forms.Panel();
			this.tvQuery = new HumanResource.common.QueryTreeView(this.components);
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbAdd = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbCustomerColumns = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbReCalculate = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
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
			this.tvQuery.Location = new System.Drawing.Point(0, 0);
			this.tvQuery.Name = "tvQuery";
			this.tvQuery.QueryName = null;
			this.tvQuery.ReferenceColumns = null;
			this.tvQuery.SelectedImageIndex = 1;
			this.tvQuery.Size = new System.Drawing.Size(184, 491);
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
			this.dgMain.AutoFocus = true;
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
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Always;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(0, 0);
			this.dgMain.ModuleName = null;
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.ReportModuleName = null;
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
            this.toolBarButton6,
            this.tbbImport,
            this.toolBarButton10,
            this.tbEdit,
            this.toolBarButton3,
            this.tbEmpInfo,
            this.toolBarButton2,
            this.tbDel,
            this.toolBarButton4,
            this.tbbCustomerColumns,
            this.toolBarButton5,
            this.tbbReCalculate,
            this.toolBarButton9,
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
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbEdit
			// 
			this.tbEdit.ImageIndex = 1;
			this.tbEdit.Tag = "编辑";
			this.tbEdit.Text = "编辑";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbEmpInfo
			// 
			this.tbEmpInfo.ImageIndex = 5;
			this.tbEmpInfo.Tag = "审核";
			this.tbEmpInfo.Text = "审核";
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
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbCustomerColumns
			// 
			this.tbbCustomerColumns.ImageIndex = 1;
			this.tbbCustomerColumns.Tag = "自定义列";
			this.tbbCustomerColumns.Text = "自定义列";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbReCalculate
			// 
			this.tbbReCalculate.ImageIndex = 1;
			this.tbbReCalculate.Tag = "重新计算";
			this.tbbReCalculate.Text = "重新计算";
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
			this.tbbImport.ImageIndex = 1;
			this.tbbImport.Tag = "导入";
			this.tbbImport.Text = "导入";
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// TrainingPlanMainUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(794, 575);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TrainingPlanMainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "员工培训计划管理";
			this.Load += new System.EventHandler(this.TrainingPlanMainUI_Load);
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Returns the one live form, creating a new one if none exists or the last one was
		/// disposed by closing, restoring it if minimized and activating it.
		/// </summary>
		public static TrainingPlanMainUI Trainingmain
		{
			get
			{
				if (trainingmain == null || trainingmain.IsDisposed)
				{
					trainingmain = new TrainingPlanMainUI();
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
		/// An empty IDValue opens the dialog for a new record; otherwise it carries the selected
		/// row's trainingplanid. The grid reloads only when the dialog reports IsUpdated.
		/// </summary>
		private void TrainingDetails(bool isadd)
		{
			try
			{
				TrainingPlanModifyForm form = new TrainingPlanModifyForm();

				if (isadd)
				{
					form.IDValue = string.Empty;
				}
				else
				{
					// Row below zero means the grid has no current row, so there is no ID to edit.
					if (this.dgMain.Row < 0)
					{
						MessageBox.Show("请选中一行","培训信息编辑",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						return;
					}
					form.IDValue = (this.dgMain.GetValue("trainingplanid").ToString());
				}
				SetControlsVisible(false);
				form.ShowDialog();
				if(form.IsUpdated)
				{
					ResetDataSource();
				}
				SetControlsVisible(true);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}
	
		private void ResetDataSource()
		{
			// Base filter hides audited plans; the explicit null test is needed because in SQL a
			// NULL planstatus never satisfies <>. With a tree condition such as "a=1" the filter
			// becomes the base text followed by " and a=1".
			string ssql="(planstatus<>'已审核' or planstatus  is null)";
			if(this.tvQuery.QueryString.Length > 0)
			{
				ssql=ssql+" and "+ this.tvQuery.QueryString;
			}
			DataView dv = _trainingplanbi.QueryByCondition(ssql);
			this.dgMain.DataSource = dv;

			// RetrieveStructure rebuilds the columns from the new view, so the aggregate settings
			// below have to be applied again after every rebind.
			this.dgMain.RetrieveStructure();
			this.tvQuery.ReferenceColumns = dv;

			Janus.Windows.GridEX.GridEXTable root=this.dgMain.RootTable;
			if(root != null)
			{
				#region Columns
				// The total row shows the count of coursename and the sum of traningfees.
				root.Columns["coursename"].AggregateFunction=Janus.Windows.GridEX.AggregateFunction.Count;
				root.Columns["traningfees"].AggregateFunction=Janus.Windows.GridEX.AggregateFunction.Sum;
				#endregion Columns
			}
		}
	
		public void SetControlsVisible(bool bVisible)
		{
			this.btnQuery.Visible = bVisible;
		}

		/// <summary>
		/// 审核
		/// </summary>
		private void Audit()
		{
			try
			{
				if (this.dgMain.Row < 0)
				{
					MessageBox.Show("请选中一行","员工信息",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}

				string id= this.dgMain.GetValue("trainingplanid").ToString();

				this._trainingplanbi.IDValue = id;
				// Marks the plan audited, recording the logged-in username and today's date as
				// yyyy-MM-dd; after the requery the row disappears, because the base filter
				// excludes audited plans.
				this._trainingplanbi.PLANSTATUS = "已审核";
				this._trainingplanbi.AUDITOR = etier.util.system.AppGlobalParams.loginBI.Username;
				this._trainingplanbi.AUDITDATE = DateTime.Now.ToString("yyyy-MM-dd");

				// When Update returns false, no message is shown and the grid is not reloaded.
				if (_trainingplanbi.Update()) 
				{
					MessageBox.Show("审核成功！");
					ResetDataSource();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		private void PrintDG()
		{
			try
			{
				this.dgMain.Print();
			} 
			catch(Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
	
		/// <summary>
		/// 判断权限
		/// </summary>
		/// <param name="function"></param>
		/// <returns></returns>
		private bool CanAccessFunction(string function)
		{
			// The function name is the toolbar Tag, checked for the logged-in role under the
			// process "培训计划管理"; a denial shows a message and returns false.
			if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID,"培训计划管理",function))
			{
				System.Windows.Forms.MessageBox.Show("你无权访问此功能，请联系管理员！");

				return false;
			}
			return true;
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is matched case-insensitively and before the privilege check, so closing
				// never needs a permission.
				if (e.Button.Tag.ToString().ToLower() == "exit")
				{
					Close();
					return;
				}

				if (!CanAccessFunction(e.Button.Tag.ToString()))
					return;

				// Case labels must match the Tag strings set in InitializeComponent; any other tag
				// falls through to default and does nothing.
				switch(e.Button.Tag.ToString())
				{
					case "编辑":
						TrainingDetails(false);
						break;
					case "新增":
						TrainingDetails(true);
						break;
					case "导入":
						TrainingPlanImportForm form=new TrainingPlanImportForm();
						// The grid is reloaded only if the import dialog closes with OK.
						if(form.ShowDialog()==DialogResult.OK)
						{
							ResetDataSource();
						}
						break;
					case "删除":
						if (this.dgMain.Row < 0)
						{
							MessageBox.Show("请选中一行","培训信息编辑",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							return;
						}
						DialogResult dr = MessageBox.Show("确定要删除记录吗","删除记录",MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
						if (dr == DialogResult.OK)
						{
							// The row's ID is read only after the user confirms, then Delete is
							// called and the grid reloads.
							this._trainingplanbi.IDValue = this.dgMain.GetValue("trainingplanid").ToString();
							this._trainingplanbi.Delete();
							ResetDataSource();
						}
						break;
					case "自定义列":
						SetCustomerColumns();
						break;
					case "重新计算":
						// A null condition is passed to the recalculation; the grid reloads only
						// when it returns true.
						if (_trainingplanbi.GetCustomColumnTableBI().RecalculateByCondition(null))
						{
							ResetDataSource();
						}
						break;
					case "打印":
						PrintDG();
						break;
					case "审核":
						Audit();
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}		
		}

		/// <summary>
		/// 自定义显示列
		/// </summary>
		private void SetCustomerColumns()
		{
			CustomerColumnTableConfigForm frm = new CustomerColumnTableConfigForm();
			frm.CustomColumnTableBI = this._trainingplanbi.GetCustomColumnTableBI();
			frm.ShowDialog();

			if(frm.IsUpdated)
			{
				ResetDataSource();
			}
		}

		private void TrainingPlanMainUI_Load(object sender, System.EventArgs e)
		{
			// Names are assigned before BindData and the first query, so the tree and the grid
			// start with their module and query names set.
			dgMain.ModuleName = "员工培训管理";
			dgMain.ReportModuleName="培训计划管理";
			this.tvQuery.QueryName = "培训计划查询";
			this.tvQuery.BindData();
			ResetDataSource();			
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			// The button stays disabled while the reload runs.
			this.btnQuery.Enabled = false;
			ResetDataSource();
			this.btnQuery.Enabled = true;
		}

		private void dgMain_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click goes through the same "编辑" privilege check as the toolbar Edit
			// button.
			if (!CanAccessFunction("编辑"))
				return;

			TrainingDetails(false);
		}
	}
}
