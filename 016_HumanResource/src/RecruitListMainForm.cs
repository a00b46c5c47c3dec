/*
 * Shows recruitment plans in a Janus grid, filtered by the departments checked in a department
 * tree and, optionally, by whether each plan's valid date has not yet passed. Load binds the tree
 * and then calls ResetDataSource. That method is called again on every filter change and after
 * each add, edit, delete, recalculate or column update that reports success, so it is the single
 * point where the grid's query is rebuilt. Toolbar clicks are dispatched on the button's Tag
 * string, which also serves as the process name in a role privilege check. Most actions catch
 * exceptions and show them in an error message box.
 */
using System;
using System.Data;

using System.Windows.Forms;
using System.Drawing;
using humanresource.business;

using hr.business.bi;
using etier.windows.ui;
using etier.windows.ui.janus;
using etier.util.system;
using HumanResource.common;

namespace HumanResource
{
	public class RecruitListMainForm : Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel panel1;
		private eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbtnNew;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbtnEdit;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton tbPrint;
		/// <summary>
		/// Starts checked, so the first load already limits the list to plans whose valid date is
		/// today or later.
		/// </summary>
		private System.Windows.Forms.CheckBox chbValid;
		/// <summary>
		/// Holds the department selection; its QueryString property is the base filter for
		/// ResetDataSource.
		/// </summary>
		private PrivilegeDeptTreeView tvDept;
		private System.Windows.Forms.ToolBarButton tbbDelete;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton tbbQuery;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBarButton tbbCustomerColumn;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbReCalculate;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shared by loading, deleting, recalculating and custom-column setup; DeleteRecord writes
        /// IDValue on it before calling Delete.
        /// </summary>
        private RecruitListBI _recruitlistbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitListBI();
        private humanresource.business.bi.EmprecruitBI _emprecruitBI = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmprecruitBI();

		public RecruitListMainForm()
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
			// Managed components are released only on the explicit Dispose path, not from a
			// finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecruitListMainForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.panel3 = new System.Windows.Forms.Panel();
			this.chbValid = new System.Windows.Forms.CheckBox();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbtnNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbtnEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.tbbDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbQuery = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbCustomerColumn = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbReCalculate = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tvDept);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 32);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(208, 490);
			this.panel1.TabIndex = 8;
			// 
			// tvDept
			// 
			this.tvDept.AccessFieldName = null;
			this.tvDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvDept.CheckBoxes = true;
			this.tvDept.DataSource = null;
			this.tvDept.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvDept.HasSetRootID = false;
			this.tvDept.HideSelection = false;
			this.tvDept.IDFieldName = "deptid";
			this.tvDept.IsChecking = false;
			this.tvDept.IsInitializing = false;
			this.tvDept.ItemHeight = 16;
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
			this.tvDept.Size = new System.Drawing.Size(208, 490);
			this.tvDept.TabIndex = 4;
			this.tvDept.TextFieldName = "deptname";
			this.tvDept.UncheckedAccessType = null;
			this.tvDept.UserID = null;
			this.tvDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvDept_AfterCheck);
			this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.tvDept_FireCheckAll);
			// 
			// splitter1
			// 
			this.splitter1.BindingControl = this.panel1;
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.IsControlOnLeft = true;
			this.splitter1.IsControlOnTop = true;
			this.splitter1.IsControlVisible = true;
			this.splitter1.Location = new System.Drawing.Point(208, 32);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(12, 490);
			this.splitter1.TabIndex = 9;
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dgMain);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(220, 32);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(596, 490);
			this.panel2.TabIndex = 10;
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
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.ExpandedGroup;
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
			this.dgMain.Size = new System.Drawing.Size(596, 490);
			this.dgMain.TabIndex = 6;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.chbValid);
			this.panel3.Controls.Add(this.toolBar1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(816, 32);
			this.panel3.TabIndex = 11;
			// 
			// chbValid
			// 
			this.chbValid.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.chbValid.Checked = true;
			this.chbValid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbValid.Location = new System.Drawing.Point(720, 8);
			this.chbValid.Name = "chbValid";
			this.chbValid.Size = new System.Drawing.Size(80, 24);
			this.chbValid.TabIndex = 189;
			this.chbValid.Text = "有效期内";
			this.chbValid.CheckedChanged += new System.EventHandler(this.chbValid_CheckedChanged);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton1,
            this.tbtnNew,
            this.toolBarButton3,
            this.tbtnEdit,
            this.toolBarButton8,
            this.tbbDelete,
            this.toolBarButton5,
            this.tbbQuery,
            this.toolBarButton6,
            this.tbbCustomerColumn,
            this.toolBarButton4,
            this.tbbReCalculate,
            this.toolBarButton9,
            this.tbPrint,
            this.toolBarButton2,
            this.tbtnExit,
            this.toolBarButton7});
			this.toolBar1.ButtonSize = new System.Drawing.Size(39, 35);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(816, 28);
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
			this.tbtnNew.Text = "新增";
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
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbDelete
			// 
			this.tbbDelete.ImageIndex = 2;
			this.tbbDelete.Tag = "删除";
			this.tbbDelete.Text = "删除";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbQuery
			// 
			this.tbbQuery.ImageIndex = 9;
			this.tbbQuery.Tag = "查看简历";
			this.tbbQuery.Text = "查看简历";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbCustomerColumn
			// 
			this.tbbCustomerColumn.ImageIndex = 1;
			this.tbbCustomerColumn.Tag = "自定义列";
			this.tbbCustomerColumn.Text = "自定义列";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
			this.tbPrint.ImageIndex = 8;
			this.tbPrint.Tag = "打印";
			this.tbPrint.Text = "打印";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnExit
			// 
			this.tbtnExit.ImageIndex = 3;
			this.tbtnExit.Tag = "exit";
			this.tbtnExit.Text = "退出";
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.toolBarButton7.Visible = false;
			// 
			// RecruitListMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(816, 522);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RecruitListMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "招聘信息管理";
			this.Load += new System.EventHandler(this.RecruitListMainForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        //重置数据源
        public void ResetDataSource()
        {
            try
            {
                // The tree's condition may be null or empty, which means no department clause.
                string strQryCond = tvDept.QueryString;
                if (chbValid.Checked)
                {
                    // With a department condition, " and validdate>='<today as yyyy-MM-dd>'" is
                    // appended to it. With no department condition, the date clause is used on its
                    // own, so there is no leading "and".
                    if (strQryCond != null && strQryCond.Length > 0)
                        strQryCond = strQryCond + " and validdate>='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    else
                        strQryCond = "validdate>='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
                }
                dgMain.DataSource = _recruitlistbi.QueryByCondition(strQryCond);

                // Rebuilds the grid columns from the new source, so added or recalculated custom
                // columns become visible.
                dgMain.RetrieveStructure();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //删除记录
        private void DeleteRecord()
        {
            try
            {
                // Stops when there is no current row (-1) or when the current row is not a data
                // record, such as a group or total row.
                int iRow = dgMain.Row;
                if (iRow < 0) return;
                if (dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record) return;
                DataView dv = (DataView)dgMain.DataSource;
                // The selected row's id is placed on the shared business object. The grid reloads
                // only when Delete returns true.
                _recruitlistbi.IDValue = dgMain.GetValue("recruitlistid").ToString();
                if (_recruitlistbi.Delete())
                    ResetDataSource();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //增加记录
        private void AddRecord()
        {
            try
            {
                // Unlike EditRecord, no IDValue is given to the modify form. The list reloads only
                // if the dialog returns OK.
                RecruitListModifyForm frm = new RecruitListModifyForm();
                if (frm.ShowDialog() == DialogResult.OK)
                    ResetDataSource();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //编辑记录
        private void EditRecord()
        {
            try
            {
                int iRow = dgMain.Row;
                if (iRow < 0) return;
                if (dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record) return;
                RecruitListModifyForm frm = new RecruitListModifyForm();
                DataView dv = (DataView)dgMain.DataSource;
                // Passes the selected plan's id to the modify form. A Cancel result leaves the
                // grid unchanged.
                frm.IDValue = dgMain.GetValue("recruitlistid").ToString();
                if (frm.ShowDialog() == DialogResult.OK)
                    ResetDataSource();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //查看简历
        private void Search()
        {
            try
            {
                int iRow = dgMain.Row;
                if (iRow < 0) return;
                if (dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record) return;
                // The selected plan's id is handed to the resume form. The dialog result is
                // ignored and the grid is not reloaded.
                string RecruiteListID = dgMain.GetValue("recruitlistid").ToString();
                QueryResumeForm frm = new QueryResumeForm();
                frm.RecruiteListID = RecruiteListID;
                frm.ShowDialog();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows a business error with its operation text as the caption and an error icon.
        /// </summary>
        private void emprecruitBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Exit is handled before the privilege check, so any role can close the form.
            if (e.Button.Tag.ToString() == "exit")
            {
                this.Close();
                return;
            }
            // The button Tag is checked against the role for the "招聘计划管理" process. Renaming a Tag
            // changes both this permission lookup and the switch below.
            if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "招聘计划管理", e.Button.Tag.ToString()))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return;
            }
            switch (e.Button.Tag.ToString())
            {
                case "新增":
                    AddRecord();
                    break;
                case "编辑":
                    EditRecord();
                    break;
                case "删除":
                    DeleteRecord();
                    break;
                case "自定义列":
                    SetCustomerColumns();
                    break;
                case "重新计算":
                    // Recalculates custom columns with a null condition, and reloads the grid only
                    // when the recalculation returns true.
                    var customColumnTableBI = _recruitlistbi.GetCustomColumnTableBI();
                    if (customColumnTableBI.RecalculateByCondition(null))
                    {
                        ResetDataSource();
                    }
                    break;
                case "打印":
                    PrintDG();
                    break;
                case "查看简历":
                    Search();
                    break;
                default:
                    break;
            }
        }

        private void SetCustomerColumns()
        {
            // Has no try/catch, so exceptions here reach the caller. The grid reloads only when
            // the config form reports IsUpdated.
            CustomerColumnTableConfigForm CustomerColumnTableConfigForm = new CustomerColumnTableConfigForm();
            CustomerColumnTableConfigForm.CustomColumnTableBI = _recruitlistbi.GetCustomColumnTableBI();
            CustomerColumnTableConfigForm.ShowDialog();
            if (CustomerColumnTableConfigForm.IsUpdated) ResetDataSource();
        }

        private void PrintDG()
        {
            try
            {
                // Printing is skipped when no data is bound. The report header is the current
                // company name followed by a fixed title.
                if (dgMain != null && dgMain.DataSource != null)
                {
                    dgMain.ReportHeader = humanresource.business.ABusinessParams.BusinessParams.CurrentCompany + "招聘计划报表";
                    dgMain.Print();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		/// <summary>
		/// Same as the other business error handler, but uses an information icon.
		/// </summary>
		private void wantprogramBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);

		}

		private void RecruitListMainForm_Load(object sender, EventArgs e)
		{
			// These module names are set here because the designer leaves them null. The tree is
			// bound before ResetDataSource so that its QueryString reflects the bound departments.
			dgMain.ModuleName = "人员招聘管理";
            dgMain.ReportModuleName = "招聘计划管理";

			//绑定部门
			tvDept.BindData();
            //为表格绑定数据
			ResetDataSource();
		}
     
        private void tvDept_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // While the tree is checking nodes in a batch, IsChecking suppresses a reload for each
            // node. A check-all instead raises FireCheckAll, which reloads once.
            if (!tvDept.IsChecking)
            {
                ResetDataSource();
            }
        }

        private void tvDept_FireCheckAll(object sender, bool bChecked)
        {
            ResetDataSource();
        }


        private void chbValid_CheckedChanged(object sender, EventArgs e)
        {
            this.ResetDataSource();
        }

        private void dgMain_DoubleClick(object sender, EventArgs e)
        {
            // Double-click editing needs the same privilege as the Edit button, looked up through
            // that button's Tag.
            if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "招聘计划管理", tbtnEdit.Tag.ToString()))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return;
            }
            this.EditRecord();
        }
    }
}
