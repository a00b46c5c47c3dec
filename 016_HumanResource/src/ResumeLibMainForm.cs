/*
 * A Windows Forms screen for browsing and maintaining a talent pool of job applicant resumes.
 * Checked departments in the tree, plus the 内部 box, make up a query condition. ResetDataSource
 * sends that condition to EmprecruitBI and binds the resulting DataView to the grid. It runs
 * whenever the form loads or becomes visible, the filters change or a dialog reports changes.
 * Toolbar actions are first gated by a role privilege check, using the button Tag as the process
 * name. They then act on the selected grid rows: add, edit, delete, make an employee, print,
 * import, customize columns, view online resumes and send SMS.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using etier.util;
using etier.util.system;
using etier.business;
using etier.business.common;
using etier.windows.ui;
using etier.privilege;

using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;
using humanresource.business.util;
using humanresource.business.bo;

using renrelio.business.bi;
using static renrelio.business.ABOFactory;

namespace HumanResource
{
	/// <summary>
	/// 人才库主表单类
	/// </summary>
	public class ResumeLibMainForm : Form
	{
		#region 组件定义部份
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton tbtnNew;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton tbtnEdit;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton tbtnDel;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton tbEmpInfo;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.ToolBarButton tbtnExit;
        private System.Windows.Forms.ToolBarButton toolBarButton7;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panel1;
        private etier.windows.ui.eTierSplitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolBarButton tbPrint;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        /// <summary>
        /// Department tree with checkboxes; its QueryString is the base of every query, and
        /// checking nodes triggers a reload.
        /// </summary>
        private HumanResource.common.PrivilegeDeptTreeView tvDept;
        private System.Windows.Forms.CheckBox chbInside;
        /// <summary>
        /// Grid allowing multiple selection; delete and SMS read the recruitid cell of each
        /// selected row, while other actions read values from the current row only.
        /// </summary>
        private etier.windows.ui.janus.JanusDataGrid dgMain;
        private System.Windows.Forms.ToolBarButton tbbNetResume;
        private System.Windows.Forms.ToolBarButton tbbImport;
        private System.Windows.Forms.ToolBarButton toolBarButton10;
        private System.Windows.Forms.ToolBarButton tbbCustomerColumn;
        private System.Windows.Forms.ToolBarButton toolBarButton11;
        private System.Windows.Forms.ToolBarButton toolBarButton9;
        private System.Windows.Forms.ToolBar toolBar2;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton tbbSendSms;
		/// <summary>
		/// 设计器变量
		/// </summary>
		private System.ComponentModel.IContainer components;
        #endregion

        #region 本地成员定义

        // BI对象
        private EmprecruitBI emprecruitBI = BusinessFactory.CreateEmprecruitBI();
        private DeptPositionBI _deptprositionbi = BusinessFactory.DeptPositionBI;
		
        // decalre the web message object
		private IJobWebsite _webmsg = renrelio.business.ABOFactory.BOFactory.GetJobWebsiteBI(etier.util.system.GlobalParams.proxyname);
		
        // 1. 当前在DataGrid中显示的DataView对象
        private DataView dvRecruit;
		
        #endregion

        #region 构造函数和析构函数
        /// <summary>
        /// 默认的构造函数
        /// </summary>
        public ResumeLibMainForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the business objects held in fields
			// are left alone.
			if (disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResumeLibMainForm));
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbtnNew = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbtnEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbtnDel = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
            this.tbbCustomerColumn = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbbImport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
            this.tbPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
            this.tbbNetResume = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbtnExit = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chbInside = new System.Windows.Forms.CheckBox();
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tbbSendSms = new System.Windows.Forms.ToolBarButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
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
            this.tbEmpInfo,
            this.toolBarButton11,
            this.tbbCustomerColumn,
            this.toolBarButton6,
            this.tbbImport,
            this.toolBarButton10,
            this.tbPrint,
            this.toolBarButton8,
            this.toolBarButton9,
            this.tbbNetResume,
            this.toolBarButton7,
            this.tbtnExit});
            this.toolBar1.ButtonSize = new System.Drawing.Size(39, 35);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(840, 28);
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
            this.tbtnNew.Tag = "New";
            this.tbtnNew.Text = "新增简历";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnEdit
            // 
            this.tbtnEdit.ImageIndex = 1;
            this.tbtnEdit.Tag = "Edit";
            this.tbtnEdit.Text = "详细信息";
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnDel
            // 
            this.tbtnDel.ImageIndex = 2;
            this.tbtnDel.Tag = "Delete";
            this.tbtnDel.Text = "删除简历";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbEmpInfo
            // 
            this.tbEmpInfo.ImageIndex = 4;
            this.tbEmpInfo.Tag = "EmpInfo";
            this.tbEmpInfo.Text = "编入员工";
            // 
            // toolBarButton11
            // 
            this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbCustomerColumn
            // 
            this.tbbCustomerColumn.ImageIndex = 1;
            this.tbbCustomerColumn.Tag = "自定义列";
            this.tbbCustomerColumn.Text = "自定义列";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbImport
            // 
            this.tbbImport.ImageIndex = 10;
            this.tbbImport.Tag = "导入简历";
            this.tbbImport.Text = "导入简历";
            // 
            // toolBarButton10
            // 
            this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbPrint
            // 
            this.tbPrint.ImageIndex = 8;
            this.tbPrint.Tag = "print";
            this.tbPrint.Text = "打印列表";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton8.Visible = false;
            // 
            // toolBarButton9
            // 
            this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbNetResume
            // 
            this.tbbNetResume.ImageIndex = 9;
            this.tbbNetResume.Tag = "在线简历";
            this.tbbNetResume.Text = "在线简历";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnExit
            // 
            this.tbtnExit.ImageIndex = 3;
            this.tbtnExit.Tag = "Exit";
            this.tbtnExit.Text = "关闭";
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
            this.panel1.Location = new System.Drawing.Point(0, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(192, 493);
            this.panel1.TabIndex = 8;
            // 
            // tvDept
            // 
            this.tvDept.AccessFieldName = null;
            this.tvDept.CheckBoxes = true;
            this.tvDept.DataSource = null;
            this.tvDept.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.tvDept.Size = new System.Drawing.Size(192, 493);
            this.tvDept.TabIndex = 5;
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
            this.splitter1.Location = new System.Drawing.Point(192, 56);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(12, 493);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgMain);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(204, 56);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(636, 493);
            this.panel2.TabIndex = 10;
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
            this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.FlatBorder;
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
            this.dgMain.Size = new System.Drawing.Size(636, 493);
            this.dgMain.TabIndex = 5;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chbInside);
            this.panel3.Controls.Add(this.toolBar2);
            this.panel3.Controls.Add(this.toolBar1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(840, 56);
            this.panel3.TabIndex = 11;
            // 
            // chbInside
            // 
            this.chbInside.Location = new System.Drawing.Point(760, 32);
            this.chbInside.Name = "chbInside";
            this.chbInside.Size = new System.Drawing.Size(55, 24);
            this.chbInside.TabIndex = 189;
            this.chbInside.Text = "内部";
            this.chbInside.CheckedChanged += new System.EventHandler(this.chbInside_CheckedChanged);
            // 
            // toolBar2
            // 
            this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton4,
            this.tbbSendSms});
            this.toolBar2.DropDownArrows = true;
            this.toolBar2.ImageList = this.imageList1;
            this.toolBar2.Location = new System.Drawing.Point(0, 28);
            this.toolBar2.Name = "toolBar2";
            this.toolBar2.ShowToolTips = true;
            this.toolBar2.Size = new System.Drawing.Size(840, 28);
            this.toolBar2.TabIndex = 190;
            this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbSendSms
            // 
            this.tbbSendSms.ImageIndex = 11;
            this.tbbSendSms.Tag = "发送手机短信";
            this.tbbSendSms.Text = "发送手机短信";
            // 
            // ResumeLibMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(840, 549);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ResumeLibMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "人才简历库";
            this.Load += new System.EventHandler(this.ResumeLibMainForm_Load);
            this.VisibleChanged += new System.EventHandler(this.ResumeLibMainForm_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region 本地方法定义
        /// <summary>
        /// 组合出查询语句
        /// </summary>
        /// <returns></returns>
        private string BuilderQueryString()
        {
            try
            {
                // Starts from the condition the department tree derives from its checked nodes.
                StringBuilder sb = new StringBuilder(tvDept.QueryString);

                // When checked, only applicants that already have a non-empty employeeid are kept,
                // narrowing the result to people linked to employees.
                if (chbInside.Checked)
                {
                    sb.Append(" and (employeeid <> '' and not employeeid is null)");
                }

                return sb.ToString();
            }
            catch(Exception e)
            {
                // On failure the error is shown and an empty condition is returned, so the caller
                // still queries, just with no filter.
                MessageBox.Show(e.Message, "错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// 重新查询数据并填充到DataGrid
        /// </summary>
        public void ResetDataSource()
        {
            try
            {
                string sqlString = BuilderQueryString();
                // Every reload is a fresh query, and the grid is rebound to the new view rather
                // than the old view being refreshed.
                dvRecruit = emprecruitBI.QueryByCondition(sqlString);
                dgMain.DataSource = dvRecruit;
                // Rebuilds the grid columns from the new view's schema, which is how column
                // changes made in the custom column dialog become visible.
                dgMain.RetrieveStructure();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message, "错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// 入职
        /// </summary>
        private void IncorporationEmployee()
        {
            try
            {
                // The view must have rows and the current grid row must be a data record, not a
                // group or total row, before anything is read from it.
                if (dvRecruit.Count == 0 
                    || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
                {
                    MessageBox.Show("请选中一行", "应聘人员信息编辑",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return;
                }

                string state = dgMain.GetValue("currentstate").ToString();
                // A record already marked 已录用 needs an extra confirmation before it is added
                // again.
                if(state=="已录用")
                     if(MessageBox.Show("【"+dgMain.GetValue("employeename").ToString()+"】已经编入，是否重新编入？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Information)!=DialogResult.Yes)
                     {
                         return;
                     }
                
                if (MessageBox.Show("你确定要将【"+dgMain.GetValue("employeename").ToString()+"】编入员工？", 
                    "提示", 
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    string recruitId = dgMain.GetValue("recruitid").ToString();
                    SelectDepartmentForm sdform = new SelectDepartmentForm();
                    // Cancelling the department picker aborts without any change.
                    if (sdform.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    string dept_id=sdform .DeptID;
                    string dept_name = sdform.DeptName;
                    //编入
                    string newEmpId = emprecruitBI.InEmployee(recruitId, null, null, dept_id);
                    if(newEmpId != null &&newEmpId.Length>0)
                    {
                        //生活记录入职状态
                        emprecruitBI.RECRUITID = recruitId;
                        emprecruitBI.CURRENTSTATE = "已录用";
                        if (emprecruitBI.Update())
                        {
                            // The grid cell is patched only if the save succeeded, so the list
                            // reflects the new state without a full reload.
                            dgMain.SetValue("currentstate","已录用");
                        }
                        //显示明细浏览
                        EmployeeInfoModifyForm mform = new EmployeeInfoModifyForm();
                        //赋值属性：新员工编号
                        mform.employeeId = newEmpId;
                        // Opens the new employee's details in edit mode, so the remaining fields
                        // can be filled in right away.
                        mform.IsEdit = true;
                        mform.ShowDialog();
                    }
                    
                }
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message, "错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 新增/编辑记录
        /// </summary>
        /// <param name="isnew">新增为true，编辑为false</param>
		private void EditRecord(bool isnew)
		{
		    try
		    {
                ResumeLibModifyForm mform = new ResumeLibModifyForm();
                string sid = string.Empty;
                // An id is passed only when editing and the current row is a record; otherwise the
                // empty id opens the dialog blank. This also happens when a double click lands on
                // a non-record row.
                if( dgMain.Row>=0 
                    && dgMain.GetRow().RowType == Janus.Windows.GridEX.RowType.Record 
                    && !isnew)
                {
                    sid = dgMain.GetValue("recruitid").ToString();
                }
                mform.IDValue = sid;
                mform.ShowDialog(this);
                // The list is requeried only when the dialog reports a change.
                if( mform.IsUpdated )
                {
                    ResetDataSource();
                }
		    }
            catch(Exception e)
            {
                MessageBox.Show(e.Message, "错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }		
		}
        
        /// <summary>
        /// 删除选中记录
        /// </summary>
		private void DeleteSelectedRecords()
		{
		    try
		    {
                string sids = "";
                for(int i=0;i<dgMain.SelectedItems.Count;i++)
                {
                    // Builds a quoted list with single quotes doubled inside each id. For example,
                    // ids A and B give 'A','B', with a trailing comma.
                    sids += "'" + (dgMain.SelectedItems[i].GetRow().Cells["recruitid"].Text ?? "").Replace("'", "''") + "',";
                }
                // An empty selection skips the confirmation entirely.
                if(sids.Length>0)
                {
                    if( MessageBox.Show("你确定要删除选中纪录？", "提示", 
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        // Drops the trailing comma, so A and B yield the condition recruitid in
                        // ('A','B').
                        sids = sids.Remove(sids.Length-1,1).ToString();
                        string strCondition = "recruitid in (" + sids+ ")";
                        // The grid is reloaded only when the business layer reports success.
                        if (emprecruitBI.DeleteByCondition(strCondition))
                        {
                            MessageBox.Show("删除成功！", "提示", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Information);
                            ResetDataSource();
                        }
                    }
                }
		    }
            catch(Exception e)
            {
                MessageBox.Show(e.Message, "错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }		
        }
		/// <summary>
		/// Opens the custom column configuration for applicant records and requeries if it changed,
		/// so RetrieveStructure picks up the new columns. Errors are shown as information, not as
		/// errors.
		/// </summary>
		private void SetCustomerColumn()
		{
			try
			{
				CustomerColumnConfigForm ccForm = new CustomerColumnConfigForm();
				ccForm.CustomerColumnBI = new EmprecruitCustomerColumnBO();
				ccForm.ShowDialog();
				if(ccForm.IsUpdated)
				{
                    ResetDataSource();
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "提示", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information);
			}
		}


        #endregion 


        private void emprecruitBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            // Shows errors raised by the business object, using the operation description as the
            // dialog title.
            MessageBox.Show(e.ErrMsg, e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Error);
        }

        private void ResumeLibMainForm_Load(object sender, EventArgs e)
        {
            // Subscribed before the first query, so errors raised while loading are already shown.
            emprecruitBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(emprecruitBI_FireBusinessError);
            // Module names are set before data is bound; the grid uses them to tell which module
            // and report its settings belong to.
            dgMain.ModuleName = "人员招聘管理";
            dgMain.ReportModuleName = "人才库";
            ResetDataSource();
        }

		#region 本地自定义方法
		/// <summary>
		/// 预览报表
		/// </summary>
		private void PrintDG()
		{
			try
			{
				dgMain.Print();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion

		#region 组件的事件处理
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            // Closing is handled before the privilege check, so any role can close the form.
            if(e.Button.Tag.ToString() == "Exit")
            { 
                Close();
                return;
            }
            // The button Tag serves as both the privilege process name under 人才库 and the switch
            // key below.
            if(!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID,"人才库",e.Button.Tag.ToString()))
            {
              MessageBox.Show("你无权访问此功能，请联系管理员！");
              return; 
            }
            switch(e.Button.Tag.ToString())
            {
                case "New":
                    EditRecord(true);
                    break;

                case "Edit":
                    // Nothing happens on an empty list, so no edit dialog opens for a missing row.
                    if (dvRecruit.Count <= 0) { return; }
                    EditRecord(false);
                    break;
                case "EmpInfo":
                    if (dvRecruit.Count <= 0) { return; }
                    IncorporationEmployee();
                    break;

                case "print":
                    PrintDG();
                    break;
                case "Delete":
                    DeleteSelectedRecords();
                    break;
                case "Exit":
                    Close();
                    break;
				// Gets the resume list URL for the configured web account and loads it in the
				// browser control. The null refs fill Navigate2's optional flags, target frame,
				// post data and headers.
				case "在线简历":
					object nulobj = null;
					string username = renrelio.business.ABOFactory.BOFactory.WebUserName;
					string password = renrelio.business.ABOFactory.BOFactory.WebPassword;
					object url = _webmsg.GetResumeListURL(username,password);
					NetDetailsForm detailsForm = new NetDetailsForm();
					detailsForm.axWebBrowser1.Navigate2( ref url,ref nulobj,ref nulobj,ref nulobj,ref nulobj);
					detailsForm.ShowDialog();
					break;
				case "导入简历":
					ResumeLibImportForm importform = new ResumeLibImportForm();
					// Only an OK result from the import dialog triggers a reload.
					if(importform.ShowDialog()==DialogResult.OK)
						ResetDataSource();
					break;
				case "自定义列":
					SetCustomerColumn();
					break;
            }
		}

		private void ResumeLibMainForm_VisibleChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Each time the form is shown again, the data is requeried so changes made
				// elsewhere appear.
				if(this.Visible)
					ResetDataSource();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}


		private void chbInside_CheckedChanged(object sender, System.EventArgs e)
		{
			ResetDataSource();
		}

		private void dgMain_DoubleClick(object sender, System.EventArgs e)
		{
            // Uses the Edit button's Tag, so double click is allowed under exactly the same
            // privilege as the Edit button.
            if(!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID,"人才库",tbtnEdit.Tag.ToString()))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return; 
            }
			EditRecord(false);
			
		}

		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// While the tree reports IsChecking, individual check events are ignored, so a batch
			// of checks does not run one query per node.
			if(!tvDept.IsChecking)
				ResetDataSource();
		}

        private void tvDept_FireCheckAll(object sender, bool bChecked)
        {
            // The check-all event triggers a single reload for the whole batch.
            ResetDataSource();
        }

        private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID, "人才库", e.Button.Tag.ToString()))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return;
            }
            try
            {
                if (e.Button.Tag.ToString() == "发送手机短信")
                {
                    SMSSendResumeForm sendMsgForm = new SMSSendResumeForm();
                    string condition = "";
                    for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                    {
                        // Only record rows contribute; group or total rows in the selection are
                        // skipped.
                        if (dgMain.SelectedItems[i].RowType == Janus.Windows.GridEX.RowType.Record)
                            condition += "recruitid='" + Convert.ToString(dgMain.SelectedItems[i].GetRow().Cells["recruitid"].Value).Replace("'", "''") + "' or ";
                    }
                    if (condition.Length != 0)
                    {
                        // Removes the trailing " or ". For example, ids A and B give recruitid='A'
                        // or recruitid='B'. With no record rows, the SMS dialog opens with no
                        // condition set.
                        condition = condition.Remove(condition.Length - 4, 4);
                        sendMsgForm.Condition = condition;
                    }
                    sendMsgForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		#endregion
    }
}
