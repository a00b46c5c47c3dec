/*
 * A Windows Forms window that queries lodging history records and shows them in a grid. On load,
 * the query tree is bound to the 住宿历史查询 query. Each time the form becomes visible or the query
 * button is clicked, ResetDataSource sends the tree's condition string to the lodging history
 * business object and rebinds the grid. Toolbar clicks are checked against the login role's
 * privileges, keyed by button Tag, before running clear, delete, employee info or print. Errors
 * the business object raises appear in message boxes through a handler wired in the constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using etier.business;
using humanresource.business.bi;
using etier.business.common;
using etier.util.system;
using static humanresource.business.ABusinessFactory;

namespace HumanResource
{
	public class DormitoryHistoryQueryMainUI : System.Windows.Forms.Form
	{
		private HumanResource.common.QueryTreeView treeQuery;
		private System.Windows.Forms.Button btnQuery;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelLeftBottom;
		private etier.windows.ui.eTierSplitter splitterTopBottom;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbtnClear;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbtnDel;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ToolBarButton tbEmpInfo;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbPrintdg;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private bool bInitialized = false;
		/// <summary>
		/// One business object, taken from BusinessFactory when the form is constructed, serves
		/// every query and delete on this form.
		/// </summary>
		LodgingHistoryBI lodginghistoryBI = BusinessFactory.LodginghistoryBI;

		public DormitoryHistoryQueryMainUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Business errors are reported by event rather than returned, so this subscription is
			// what makes them visible to the user.
			this.lodginghistoryBI.FireBusinessError+=new etier.business.BusinessErrorEventHandler(lodginghistoryBI_FireBusinessError);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DormitoryHistoryQueryMainUI));
			this.panelLeft = new System.Windows.Forms.Panel();
			this.treeQuery = new HumanResource.common.QueryTreeView(this.components);
			this.panelLeftBottom = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.splitterTopBottom = new etier.windows.ui.eTierSplitter(this.components);
			this.panelRight = new System.Windows.Forms.Panel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbtnClear = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbtnDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbPrintdg = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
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
			this.treeQuery.Location = new System.Drawing.Point(0, 0);
			this.treeQuery.Name = "treeQuery";
			this.treeQuery.QueryName = null;
			this.treeQuery.SelectedImageIndex = 1;
			this.treeQuery.Size = new System.Drawing.Size(184, 489);
			this.treeQuery.TabIndex = 3;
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
			this.panelRight.Size = new System.Drawing.Size(604, 545);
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
																																 this.toolBarButton1,
																																 this.tbtnClear,
																																 this.toolBarButton3,
																																 this.tbtnDel,
																																 this.toolBarButton5,
																																 this.tbEmpInfo,
																																 this.toolBarButton4,
																																 this.tbPrintdg,
																																 this.toolBarButton6,
																																 this.tbtnExit});
			this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(800, 28);
			this.toolBar1.TabIndex = 7;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnClear
			// 
			this.tbtnClear.ImageIndex = 4;
			this.tbtnClear.Tag = "清空记录";
			this.tbtnClear.Text = "清空记录";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnDel
			// 
			this.tbtnDel.ImageIndex = 2;
			this.tbtnDel.Tag = "删除记录";
			this.tbtnDel.Text = "删除记录";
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
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbPrintdg
			// 
			this.tbPrintdg.ImageIndex = 6;
			this.tbPrintdg.Tag = "打印";
			this.tbPrintdg.Text = "打印";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnExit
			// 
			this.tbtnExit.ImageIndex = 3;
			this.tbtnExit.Tag = "Exit";
			this.tbtnExit.Text = "退出";
			// 
			// dgMain
			// 
			this.dgMain.AcceptsEscape = false;
			this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.FlatBorder;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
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
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Always;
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
			this.dgMain.Size = new System.Drawing.Size(602, 543);
			this.dgMain.TabIndex = 7;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			// 
			// DormitoryHistoryQueryMainUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(800, 573);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitterTopBottom);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DormitoryHistoryQueryMainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "住宿历史查询";
			this.Load += new System.EventHandler(this.DormitoryQueryMainUI_Load);
			this.VisibleChanged += new System.EventHandler(this.DormitoryQueryMainUI_VisibleChanged);
			this.panelLeft.ResumeLayout(false);
			this.panelLeftBottom.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// QueryName is assigned before BindData is called, so the tree binds the lodging history
		/// query.
		/// </summary>
		private void DormitoryQueryMainUI_Load(object sender, System.EventArgs e)
		{
			this.dgMain.ModuleName="员工后勤管理";
			this.dgMain.ReportModuleName= "住宿历史查询";
			this.treeQuery.QueryName = "住宿历史查询";
			this.treeQuery.BindData();
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			ResetDataSource();
		}
		/// <summary>
		/// VisibleChanged fires on both show and hide, so the grid reloads only when the form
		/// becomes visible.
		/// </summary>
		private void DormitoryQueryMainUI_VisibleChanged(object sender, System.EventArgs e)
		{

			if(Visible == true)
			{
				bInitialized = false;
				this.ResetDataSource();
				bInitialized = true;
			}
		}

		private void treeDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			
		}

		/// <summary>
		/// Checking or unchecking everything in the tree reloads the grid with the new condition.
		/// </summary>
		private void treeDept_FireCheckAll(object sender, bool bChecked)
		{
			ResetDataSource();
		}

		#region business event
		private void lodginghistoryBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// OperateInfo becomes the caption and ErrMsg the body.
			MessageBox.Show(e.ErrMsg, e.OperateInfo,  MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion
		#region Static Form Methods
		static DormitoryHistoryQueryMainUI dimissionemployee;

		/// <summary>
		/// Reuses the existing window unless it is null or disposed, then restores it from
		/// minimized and activates it. Repeated calls therefore bring the same window forward.
		/// </summary>
		public static DormitoryHistoryQueryMainUI Dimissionemployee 
		{
			get
			{
				if(dimissionemployee == null || dimissionemployee.IsDisposed)
				{
					dimissionemployee = new DormitoryHistoryQueryMainUI();
				}

				if(dimissionemployee.WindowState == FormWindowState.Minimized)
				{
					dimissionemployee.WindowState = FormWindowState.Normal;
				}
				dimissionemployee.Activate();
				return dimissionemployee;
			}
		}
		#endregion

		/// <summary>
		/// Prints only when the grid has a data source. The header is the current company name
		/// followed by the report title, and any exception is shown as an error box.
		/// </summary>
		private void PrintDG()
		{
			try
			{
				if(this.dgMain != null && this.dgMain.DataSource != null)
				{
					dgMain.ReportHeader = humanresource.business.ABusinessParams.BusinessParams.CurrentCompany + "住宿历史查询报表";
					dgMain.Print();
				}
			}
			catch (System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
		}

		/// <summary>
		/// The button stays disabled during the query so it cannot be clicked again. An empty tree
		/// condition passes an empty string. RetrieveStructure rebuilds the columns from the new
		/// source.
		/// </summary>
		private void ResetDataSource()
		{
			this.btnQuery.Enabled = false;
			string whereStr = "";
			if(this.treeQuery.QueryString.Length != 0)
			{
				whereStr = this.treeQuery.QueryString;
			}
			dgMain.DataSource = lodginghistoryBI.QueryByCondition(whereStr);
			dgMain.RetrieveStructure();
			this.btnQuery.Enabled = true;
		}

		private void DeleteRecord()
		{
			DialogResult choice;

			choice = MessageBox.Show("是否要删除选中的员工住宿历史记录？", "删除", MessageBoxButtons.YesNo);

			if(choice == DialogResult.No)
				return;

			// With several selected rows, one OR condition is built from their ids, with single
			// quotes doubled. For ids 7 and 9 the loop yields "lodginghistoryid='7' or
			// lodginghistoryid='9' or ", which is trimmed below.
			if(dgMain.SelectedItems.Count > 1)
			{
				string lodginghistoryid = "";

				for (int i=0;i<dgMain.SelectedItems.Count;i++)
				{
					string selectedId = Convert.ToString(this.dgMain.SelectedItems[i].GetRow().Cells["lodginghistoryid"].Value).Replace("'", "''");
					lodginghistoryid = lodginghistoryid + "lodginghistoryid='"+selectedId+"'"+" or ";
				}

				if(lodginghistoryid.Length!=0)
				{
					// Removes the trailing " or ", which is four characters.
					lodginghistoryid = lodginghistoryid.Remove(lodginghistoryid.Length-4,4);
					if(lodginghistoryBI.DeleteByCondition(lodginghistoryid))
					{
						this.ResetDataSource();
					}
				}
			}
			else
			{
				
				// With zero or one selected row, the current row is deleted by id. On success only
				// that grid row is removed, so no requery is needed.
				if(this.dgMain.Row >= 0)
				{
					string lodginghistoryid = this.dgMain.GetValue("lodginghistoryid").ToString();
					lodginghistoryBI.IDValue = lodginghistoryid;

					if(lodginghistoryBI.Delete())
					{
						dgMain.Delete();
					}
				}
			}
		}

		private void ClearRecords()
		{
			try
			{
				DialogResult result;

				result = MessageBox.Show("您真的要清空所有住宿的历史记录吗？", "提示", MessageBoxButtons.YesNo);

				if(result == DialogResult.Yes)
				{
					//Delete all records
				   if(lodginghistoryBI.DeleteByCondition(null))
				   {
					   // The grid reloads only when the business call reports success.
					   ResetDataSource();
				   }
				}
			}
			catch (System.Exception e)
			{
				MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		}

		private void EmployeeInfo()
		{
			try
			{
				// The grid shows group and total rows, so only a real record row carries an
				// employeeid.
				if(dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record )
				{
					MessageBox.Show("请选中一行", "员工信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				string employeeId = dgMain.GetValue("employeeid").ToString();

				EmployeeInfoModifyForm em = new EmployeeInfoModifyForm();
				
				em.employeeId = employeeId;
				// Opens the employee form modally for the chosen employee.
				em.ShowDialog();
			}
			catch (System.Exception e)
			{
				MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// The function name is the button Tag, checked for the login role under the 住宿历史查询
		/// process. A denial warns the user and returns false.
		/// </summary>
		private bool CanAccessFunction(string function)
		{
			if(!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID, "住宿历史查询", function))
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
				// Exit is matched case-insensitively and skips the privilege check.
				if(e.Button.Tag.ToString().ToLower() == "exit")
				{
					this.Close();
					return;
				}

				if(!CanAccessFunction(e.Button.Tag.ToString()))
				{
					return;
				}

				// Each Tag is both the privilege function name and the switch key, so renaming a
				// Tag affects both. A Tag with no case does nothing once it passes the check.
				switch(e.Button.Tag.ToString())
				{
					case "清空记录":
						ClearRecords();
						break;
					case "删除记录":
						DeleteRecord();
						break;
					case "员工信息":
						EmployeeInfo();
						break;
					case "打印":
						PrintDG();
						break;
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}			
		}

	}
}
