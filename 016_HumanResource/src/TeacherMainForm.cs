/*
 * Shows training-teacher records in a grid, filtered by a query tree on the left, and lets the
 * user add, edit, delete and print them from a toolbar. On load the tree is given its query name
 * and bound. The query button reads the tree's condition string, fetches a DataView from the
 * teacher business object and binds it to both the grid and the tree. Toolbar buttons are
 * dispatched by their Tag text, and every action except exit must first pass a role privilege
 * check. Add and edit open a detail dialog and reload the grid only when the dialog reports a
 * change; delete removes the teacher record and then its linked document.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
namespace HumanResource
{
	/// <summary>
	/// 培训导师
	/// </summary>
	public class TeacherMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Teacher business object shared by querying and deleting; DeleteRecord sets TEACHERID on
		/// it just before calling Delete.
		/// </summary>
		private humanresource.business.bi.TeacherBI _teacherbi=humanresource.business.ABusinessFactory.BusinessFactory.CreateTeacherBI();
		private HumanResource.common.QueryTreeView treeQuery;
		private System.Windows.Forms.Button btnQuery;
		/// <summary>
		/// Removes the document record linked to a teacher, only after that teacher has been
		/// deleted.
		/// </summary>
		private etier.business.bi.FileBI _fileBI=etier.business.ABusinessFactory.BusinessFactory.CreateFileBI();
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelLeftBottom;
		private etier.windows.ui.eTierSplitter splitterTopBottom;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbtnEdit;
		private System.Windows.Forms.ToolBarButton tbtnDel;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbAdd;
		private System.Windows.Forms.ToolBarButton tbPrint;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBarButton toolBarButton4; 
		private System.Windows.Forms.ToolBarButton toolBarButton6;

		public TeacherMainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TeacherMainForm));
			this.panelLeft = new System.Windows.Forms.Panel();
			this.treeQuery = new HumanResource.common.QueryTreeView(this.components);
			this.panelLeftBottom = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.splitterTopBottom = new etier.windows.ui.eTierSplitter(this.components);
			this.panelRight = new System.Windows.Forms.Panel();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbAdd = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbtnEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbtnDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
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
			this.treeQuery.ReferenceColumns = null;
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
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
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
			this.dgMain.Size = new System.Drawing.Size(594, 543);
			this.dgMain.TabIndex = 1;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton2,
																						this.tbAdd,
																						this.toolBarButton1,
																						this.tbtnEdit,
																						this.toolBarButton3,
																						this.tbtnDel,
																						this.toolBarButton5,
																						this.tbPrint,
																						this.toolBarButton6,
																						this.tbtnExit,
																						this.toolBarButton7,
																						this.toolBarButton4});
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
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbAdd
			// 
			this.tbAdd.ImageIndex = 0;
			this.tbAdd.Tag = "新增";
			this.tbAdd.Text = "新增";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
			// TeacherMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitterTopBottom);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TeacherMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "培训导师管理";
			this.Load += new System.EventHandler(this.DormitoryQueryMainUI_Load);
			this.panelLeft.ResumeLayout(false);
			this.panelLeftBottom.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
        #region function
        /// <summary>
        /// QueryName is assigned before BindData so the tree binds using this named query.
        /// </summary>
        private void DormitoryQueryMainUI_Load(object sender, System.EventArgs e)
        {
			treeQuery.QueryName = "培训导师查询";
            treeQuery.BindData();
        }
        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            ResetDataSource();
        }

        private void BI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg , e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information );
        }

        /// <summary>
        /// 重新绑定DataGrid源
        /// </summary>
        private void ResetDataSource()
        {
            // The tree's current condition string is passed unchanged as the where clause of the
            // query.
            string whereString = treeQuery.QueryString;
            //条件查询
            DataView dv =_teacherbi.QueryByCondition(whereString);
            // The tree and the grid receive the same DataView.
            treeQuery.ReferenceColumns = dv;
            dgMain.DataSource = dv;
            // Columns are rebuilt from the view on every reload, so the grid follows whatever
            // columns the query returns.
            dgMain.RetrieveStructure();							//生成表格列

        }


        /// <summary>
        /// Public so a caller can hide or show the query button; no other control is affected.
        /// </summary>
        public void SetControlsVisible(bool bVisible)
        {
            btnQuery.Visible = bVisible;
        }

        /// <summary>
        /// 增加或编辑一条记录
        /// </summary>
        private void EditRecord(bool isnew)
        {
            try
            {
				// The dialog is created before the row check, so a new record opens it with no
				// IDValue set.
				TeacherDetailForm fm=new TeacherDetailForm();
                if (!isnew)
                {
                    // Row below zero means no current row, so editing stops with a prompt.
                    if (dgMain.Row < 0)
                    {
                        MessageBox.Show("请选中一行！", "编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
					// The key is read from the "teacherid" column of the current row and passed to
					// the dialog so it opens that record.
					fm.IDValue=dgMain.GetValue("teacherid").ToString(); 
					fm.ShowDialog();
                }
                else
                {
                    fm.ShowDialog();
                }
                // The grid is reloaded only when the dialog reports a change; a cancelled dialog
                // leaves the grid as it is.
                if(fm.IsUpdated)
                {
                    ResetDataSource();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        private void DeleteRecord()
        {
            try
            {
                // Same no-current-row guard as editing; nothing is asked or deleted without a row.
                if (dgMain.Row < 0)
                {
                    MessageBox.Show("请选中一行", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                DialogResult dlg = MessageBox.Show("确定要删除记录吗", "删除记录", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlg == DialogResult.Yes)
                {
                    // The teacher key is taken from the first grid column of the current row.
                    string str= dgMain.GetValue(0).ToString();
                    _teacherbi.TEACHERID = str;
					// The linked document (from the "documentid" column) is deleted only after the
					// teacher delete returns true, and the grid is then reloaded so the row
					// disappears.
					if (_teacherbi.Delete())
					{
						str= dgMain.GetValue("documentid").ToString();
						_fileBI.IDValue=str;
						_fileBI.Delete();
						MessageBox.Show("删除成功！", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
						ResetDataSource();
					}
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
               
            }
        }
        /// <summary>
        /// 是否有权限操作
        /// </summary>
        private bool CanAccessFunction(string function)
        {

            // Access is checked for the logged-in role against the fixed process name and the
            // function text, which for toolbar calls is the button Tag, e.g. "删除".
            if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(
                etier.util.system.AppGlobalParams.loginBI.RoleID,"培训导师管理",function))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return false;
            }
            return true;

        }

        #endregion 
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                // Exit is handled before the privilege check, so closing the form never needs a
                // permission.
                if (e.Button.Tag.ToString() == "exit")
                {
                    this.Close();
                    return;
                }
                if (!CanAccessFunction(e.Button.Tag.ToString()))
                {
                    return;
                }
                // Tags must match these strings exactly; any other Tag falls through to default
                // and does nothing.
                switch (e.Button.Tag.ToString())		//判断按钮TAG
                {
                    case "新增":				//增加记录
                        EditRecord(true);
                        break;
                    case "编辑":				//编辑记录，双击也行
                        EditRecord(false);
                        break;
                    case "删除":				//删除记录
                        DeleteRecord();
                        break;
                    case "打印":				//打印报表
                        this.PrintDG();
                        break;
                    default:
                        break;

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
        }
        /// <summary>
        /// 打印列表
        /// </summary>
        private void PrintDG()
        {
            try
            {
                // Printing is skipped until a query has bound a data source to the grid.
                if (dgMain != null && dgMain.DataSource != null)
                {
                    dgMain.Print();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
              
            }
        }

        private void dgMain_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click editing is checked against the same "编辑" right as the toolbar edit
            // button.
            if (!CanAccessFunction("编辑"))
            {
                return;
            }

            EditRecord(false);
        }
    }
}
