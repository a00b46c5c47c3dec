/*
 * Manages family-relationship records: a department tree and a query tree on the left build a
 * filter, and the grid on the right shows the records the business object returns for it. Checking
 * department nodes, checking all, or pressing the query button each go through ResetDataSource,
 * which rebinds the grid and hands the new view back to the query tree. Toolbar buttons are
 * dispatched by their Tag text, and every tag other than Exit must pass a role privilege check
 * before the import, edit, delete, employee or print action runs. Edit and import dialogs trigger
 * a reload only when they report a change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using etier.util;
using etier.privilege;
using etier.util.system;
using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;

namespace HumanResource
{
	/// <summary>
	/// MainUI 的摘要说明。
	/// </summary>
	public class FamilyMemberMainUI : System.Windows.Forms.Form
	{
		/// <summary>
		/// One business object per form, shared by querying and both delete paths; the single-row
		/// delete sets its IDValue before calling Delete.
		/// </summary>
		private humanresource.business.bi.FamilyMemberBI _familymemberbi
            = BusinessFactory.CreateFamilyMemberBI();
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
		private System.Windows.Forms.ToolBarButton tbbImport;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
        private etier.windows.ui.janus.JanusDataGrid dgMain;
		public FamilyMemberMainUI()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            // Wired after InitializeComponent because the controls only exist once it has run;
            // double-click reaches the same edit path as the Edit button.
            this.dgMain.DoubleClick += new EventHandler(dgMain_DoubleClick);
            // Check-all refreshes the grid unconditionally, unlike AfterCheck, which is guarded by
            // IsChecking.
            this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(tvDept_FireCheckAll);
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is disposed only on the explicit-dispose path, not from the
			// finalizer.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FamilyMemberMainUI));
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
            this.panel1.Controls.Add(this.tvQuery);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.tvDept);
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
            this.panel4.Controls.Add(this.btnQuery);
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
            this.panel2.Controls.Add(this.dgMain);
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
            this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Auto;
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
            // FamilyMemberMainUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FamilyMemberMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "家庭关系管理";
            this.Load += new System.EventHandler(this.FamilyMemberMainUI_Load);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// With isadd true the dialog opens without an ID; otherwise the current row's first-column
        /// value becomes its IDValue. The grid is reloaded only if the dialog sets IsUpdated.
        /// </summary>
        private void educationDetail(bool isadd)
        {
            FamilyMemberModifyForm dlg = new FamilyMemberModifyForm ();
            if(!isadd)
            {
                dlg.IDValue = dgMain.GetValue(0).ToString();
            }
            dlg.ShowDialog();
            if (dlg.IsUpdated)
            {
                ResetDataSource();
            }
        }

		/// <summary>
		/// The grid is not filled here; it stays empty until a department check or a query click
		/// calls ResetDataSource.
		/// </summary>
		private void FamilyMemberMainUI_Load(object sender, System.EventArgs e)
        {
            dgMain.ModuleName = "人事档案管理";
            dgMain.ReportModuleName = "家庭关系";
            tvQuery.QueryName = "家庭关系查询";
            tvQuery.BindData();
        }

        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            this.btnQuery.Enabled =false;
            ResetDataSource();
            this.btnQuery.Enabled =true;
        }

        private void DeleteRecord()
        {
            if (MessageBox.Show("是否要删除选中的家庭关系记录？", "删除", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // Several selected rows are removed with one OR condition. For ids A and B the loop
            // builds "familymemberid='A' or familymemberid='B' or ", and any single quote inside
            // an id is doubled.
            if(this.dgMain.SelectedItems.Count > 1)
            {
                string whereConditon = "";
                for(int i=0; i<this.dgMain.SelectedItems.Count; i++)
                {
                    whereConditon += "familymemberid='" + Convert.ToString(this.dgMain.SelectedItems[i].GetRow().Cells["familymemberid"].Value).Replace("'", "''") + "' or ";
                }
                if(whereConditon.Length > 0)
                {
                    // Strips the trailing " or " (four characters), leaving "familymemberid='A' or
                    // familymemberid='B'".
                    whereConditon = whereConditon.Remove(whereConditon.Length - 4, 4);
                    if(this._familymemberbi.DeleteByCondition(whereConditon))
                    {
                        ResetDataSource();
                    }
                }
            }
            else
            {
                    //获取当前选定的用户
                if(this.dgMain.Row >= 0)
                {
                    // A single row is deleted by the current row's id and then removed from the
                    // grid locally, without re-querying.
                    string strValue = this.dgMain.GetValue("familymemberid").ToString();
                    this._familymemberbi.IDValue = strValue;
                    if(this._familymemberbi.Delete())
                    {
                        this.dgMain.Delete();
                    }
                }
            }
        }

        private void ResetDataSource()
		{
			//取得符合条件的记录集
			string whereConditon = this.tvDept.QueryString;
			// The department condition is the base, and the query tree's condition is joined with
			// " and " only when it is non-empty, so an empty query tree leaves the department
			// filter alone.
			if (this.tvQuery.QueryString.Length != 0)
			{
				whereConditon = whereConditon + " and " + this.tvQuery.QueryString;
			}

			System.Data.DataView dv = this._familymemberbi.QueryByCondition(whereConditon);

			//设置用户列表的数据网格
			this.dgMain.DataSource = dv;

            // Columns are rebuilt from the new view on every reload.
            this.dgMain.RetrieveStructure();
            
			// The freshly loaded view is passed to the query tree as its reference columns.
			this.tvQuery.ReferenceColumns = dv;
        }

		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Per-node checks reload only while the tree's IsChecking flag is false.
			if (! this.tvDept.IsChecking)
			{
				ResetDataSource();
			}
        }

		private void tvDept_FireCheckAll(object sender, bool bChecked)
		{
			ResetDataSource();
		}
		
		private void PrintDG()
		{
			try
			{
				// Printing is skipped when nothing has been loaded yet.
				if(this.dgMain.DataSource != null)
				{
					this.dgMain.Print();
				}
			}
			catch (System.Exception ex)
			{
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            try
            {
                // Exit is matched case-insensitively and closes the form before any privilege
                // check.
                if(e.Button.Tag.ToString().ToLower() == "exit")
                {
                    this.Close();
                    return;
                }
                // Access is looked up by the logged-in role, the module name and the button's Tag,
                // so each Tag doubles as the permission action name.
                if(!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"家庭关系",e.Button.Tag.ToString()))
                {
                    MessageBox.Show("你无权访问此功能，请联系管理员！");
                    return ;
                }
			    switch(e.Button.Tag.ToString())
			    {
                    case "导入":
				        FamilyMemberImportForm dlg = new FamilyMemberImportForm();
				        // The grid reloads only when the import dialog returns OK.
				        if(dlg.ShowDialog()==DialogResult.OK)
						{
							this.ResetDataSource();
						}
				        break;
                    case "新增":
				        educationDetail(true);
				        break;
			        case "编辑":
				        // Requires a current row that is a data record, which rules out no
				        // selection and group or total rows.
				        if(this.dgMain.Row<0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
				        {
					        MessageBox.Show("请选中一行","编辑",MessageBoxButtons.OK,MessageBoxIcon.Information);
					        return;
				        }
				        educationDetail(false);
				        break;
                    case "删除":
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
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        private void EmployeeInfo()
        {
            try
            {
                if(this.dgMain.Row<0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
                {
                    MessageBox.Show("请选中一行","员工信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return;
                }
                // The employee id comes from the current row; the dialog's result is not used and
                // the grid is not reloaded.
                string employeeid = this.dgMain.GetValue("employeeid").ToString();
                EmployeeInfoModifyForm dlg = new EmployeeInfoModifyForm();
                dlg.employeeId = employeeid;
                dlg.ShowDialog();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgMain_DoubleClick(object sender, EventArgs e)
        {
            // Double-click skips the toolbar handler, so it checks the edit privilege itself.
            if(!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"家庭关系","编辑"))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return ;
            }
            if(this.dgMain.Row<0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
            {
                MessageBox.Show("请选中一行！", "编辑");
                return;
            }
            educationDetail(false);
        }
    }
}
