/*
 * A Windows Forms screen lists fingerprint records for the departments checked in a department
 * tree and lets the user delete the selected rows. Checking tree nodes, one at a time or all at
 * once, reloads the grid by passing the tree's query string to the business object. Toolbar clicks
 * are routed by button tag. Exit closes the form without a permission check, and every other tag
 * must pass the role privilege check first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using etier.business;
using etier.util.system;

namespace att.data
{
	/// <summary>
	/// AttFingerPrintMainForm 的摘要说明。
	/// </summary>
	public class AttFingerPrintMainForm : Form
	{
		/// <summary>
		/// The one business object used for both loading and deleting; the factory supplies it when
		/// the form is constructed.
		/// </summary>
		private att.business.bi.AttFingerPrintBI _attfingerprintbi = att.business.ABOFactory.BOFactory.GetAttFingerPrintBI();
		
        private etier.windows.ui.janus.JanusDataGrid dgMain;
        private ToolBar toolBar2;
        private etier.windows.ui.eTierSplitter splitter1;
        private ToolBarButton tbbdeleterecord;
        private ToolBarButton tbbexit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.ComponentModel.IContainer components;
		private HumanResource.common.PrivilegeDeptTreeView tvDept;

		public AttFingerPrintMainForm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AttFingerPrintMainForm));
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.tbbdeleterecord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbbexit = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.SuspendLayout();
            // 
            // dgMain
            // 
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
            this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgMain.IsShowOrder = false;
            this.dgMain.Location = new System.Drawing.Point(204, 28);
            this.dgMain.Name = "dgMain";
            this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgMain.RecordNavigator = true;
            this.dgMain.RecordNavigatorText = "记录:|到";
            this.dgMain.ReportFooter = "";
            this.dgMain.ReportHeader = "";
            this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgMain.Size = new System.Drawing.Size(556, 506);
            this.dgMain.TabIndex = 7;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // toolBar2
            // 
            this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbdeleterecord,
            this.toolBarButton2,
            this.tbbexit});
            this.toolBar2.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar2.DropDownArrows = true;
            this.toolBar2.ImageList = this.imageList1;
            this.toolBar2.Location = new System.Drawing.Point(0, 0);
            this.toolBar2.Name = "toolBar2";
            this.toolBar2.ShowToolTips = true;
            this.toolBar2.Size = new System.Drawing.Size(760, 28);
            this.toolBar2.TabIndex = 8;
            this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar2.Wrappable = false;
            this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // tbbdeleterecord
            // 
            this.tbbdeleterecord.ImageIndex = 2;
            this.tbbdeleterecord.Tag = "删除记录";
            this.tbbdeleterecord.Text = "删除记录";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbexit
            // 
            this.tbbexit.ImageIndex = 4;
            this.tbbexit.Tag = "exit";
            this.tbbexit.Text = "退出";
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitter1
            // 
            this.splitter1.BindingControl = this.tvDept;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.IsControlOnLeft = true;
            this.splitter1.IsControlOnTop = true;
            this.splitter1.IsControlVisible = true;
            this.splitter1.Location = new System.Drawing.Point(192, 28);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(12, 506);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            // 
            // tvDept
            // 
            this.tvDept.AccessFieldName = null;
            this.tvDept.CheckBoxes = true;
            this.tvDept.DataSource = null;
            this.tvDept.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvDept.HasSetRootID = false;
            this.tvDept.HideSelection = false;
            this.tvDept.IDFieldName = "deptid";
            this.tvDept.IsChecking = false;
            this.tvDept.IsInitializing = false;
            this.tvDept.Location = new System.Drawing.Point(0, 28);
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
            this.tvDept.Size = new System.Drawing.Size(192, 506);
            this.tvDept.TabIndex = 10;
            this.tvDept.TextFieldName = "deptname";
            this.tvDept.UncheckedAccessType = null;
            this.tvDept.UserID = null;
            this.tvDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvDept_AfterCheck);
            this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.tvDept_FireCheckAll);
            // 
            // AttFingerPrintMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(760, 534);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tvDept);
            this.Controls.Add(this.toolBar2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AttFingerPrintMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "员工指纹信息管理";
            this.Load += new System.EventHandler(this.AttFingerPrintMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void InitDataGrid()
		{
			string queryString = tvDept.QueryString;
			this.dgMain.DataSource = _attfingerprintbi.QueryByCondition(queryString);
			// Rebuilds the grid columns from the new data source, so the columns follow whatever
			// fields the query returns.
			this.dgMain.RetrieveStructure();
		}

		private void DeleteRecord()
		{
			DialogResult result = MessageBox.Show("是否要删除选中的指纹信息？","删除", MessageBoxButtons.YesNo);
			if(result == DialogResult.Yes)
			{
				if (dgMain.SelectedItems.Count > 0)
				{
					// Starts the condition with the first selected id and appends the rest
					// separated by commas; ids 5 and 8 give "attfingerprintid in (5,8)".
					string deleteSql = "attfingerprintid in (" + dgMain.SelectedItems[0].GetRow().Cells["attfingerprintid"].Value;
					for(int i=1; i < dgMain.SelectedItems.Count; i++)
					{
						deleteSql = deleteSql + "," + dgMain.SelectedItems[i].GetRow().Cells["attfingerprintid"].Value;
					}
					deleteSql = deleteSql + ")";
					// The grid reloads only when the delete reports success; otherwise it stays as
					// it was.
					if (_attfingerprintbi.DeleteByCondition(deleteSql))
					{
						InitDataGrid();
					}
				}
			}
		}

		/// <summary>
		/// 判断是否有权限
		/// </summary>
		/// <param name="function">操作类型</param>
		/// <returns>是否有权限</returns>
		private bool CanAccessFunction(string function)
		{
			// The process name is fixed, and the function is the button's tag, so a tag's text
			// must match its privilege entry.
			if( !etier.privilege.PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"指纹信息管理",function) )
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}

        private void AttFingerPrintMainForm_Load(object sender,EventArgs e)
        {
        }

		private void btnQuery_Click(object sender, EventArgs e)
		{
			InitDataGrid();
		}

		private void toolBar2_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is matched case-insensitively and checked before the privilege test.
				if(e.Button.Tag.ToString().ToLower() == "exit") 
				{
					this.Close();
					return;
				}

				if(!CanAccessFunction(e.Button.Tag.ToString())) return;
						
				switch(e.Button.Tag.ToString())
				{
					case "删除记录":
						DeleteRecord();
						break;

				}
			}
			catch(Exception ex)
			{
				// Exceptions from the privilege check, the delete or the reload are shown in a
				// message box instead of propagating.
				MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// No reload happens while the tree's IsChecking flag is set; the check-all handler
			// below reloads unconditionally.
			if(!tvDept.IsChecking)
				InitDataGrid();
		}

		private void tvDept_FireCheckAll(object sender, bool bChecked)
		{
			InitDataGrid();
		}
	}
}
