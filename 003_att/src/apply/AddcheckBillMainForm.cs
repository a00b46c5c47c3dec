/*
 * Shows supplementary check-in records in a grid, filtered by a date range and the departments
 * checked in tvDept, and lets the user add, edit, audit, unaudit and delete them or set a lock
 * date parameter. Each toolbar button's Tag string serves as both the privilege function name
 * passed to CanAccessFunction and the key for the switch in toolBar2_ButtonClick. Audit, unaudit
 * and delete first copy the selected row's addcheckbillid into the shared _addcheckbillbi.IDValue
 * and then call the business object. After a successful change, InitDataGrid rebuilds the filter
 * and reloads the grid, and edit and audit actions then reselect the row by its id.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using att.business.bi;
using static att.business.ABOFactory;
using etier.privilege;
using etier.business;
using etier.business.bi;
using static etier.business.ABusinessFactory;
using etier.util.system;
using etier.windows.ui;
using etier.windows.ui.janus;
using att.common;

namespace att.apply
{
	public class AddcheckBillMainForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Shared by all actions; IDValue stays set between calls, so each action writes it just
		/// before calling Audit, UnAudit or Delete.
		/// </summary>
		AddCheckBillBI _addcheckbillbi = BOFactory.GetAddCheckBillBI();
		/// <summary>
		/// Used only for reading and writing the "补签锁定日期" parameter in the lock date case.
		/// </summary>
		SystemParamBI _systemparambi = BusinessFactory.CreateSystemParamBI();


		// dataGrid主窗口
		private etier.windows.ui.janus.JanusDataGrid dgMain;


		private System.Windows.Forms.ToolBar toolBar2;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnQuery;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.DateTimePicker dtpstartdate;
		private System.Windows.Forms.ToolBarButton tbbAddCheckBill;
		private System.Windows.Forms.ToolBarButton tbbEditCheckBill ;
		private System.Windows.Forms.ToolBarButton tbbAudit ;
		private System.Windows.Forms.ToolBarButton tbbDeleteCheckBill;
		private System.Windows.Forms.ToolBarButton tbbexit;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton tbbUnAudit;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private HumanResource.common.PrivilegeDeptTreeView tvDept;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbLockDate;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// 构造器
        /// </summary>
		public AddcheckBillMainForm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddcheckBillMainForm));
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.tbbAddCheckBill = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbEditCheckBill = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbAudit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbUnAudit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbDeleteCheckBill = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbexit = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
			this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.dtpenddate = new System.Windows.Forms.DateTimePicker();
			this.dtpstartdate = new System.Windows.Forms.DateTimePicker();
			this.btnQuery = new System.Windows.Forms.Button();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbLockDate = new System.Windows.Forms.ToolBarButton();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.panel1.SuspendLayout();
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
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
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
			this.dgMain.Location = new System.Drawing.Point(204, 64);
			this.dgMain.ModuleName = null;
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.ReportModuleName = null;
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
			this.dgMain.Size = new System.Drawing.Size(556, 470);
			this.dgMain.TabIndex = 7;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbAddCheckBill,
            this.toolBarButton1,
            this.tbbEditCheckBill,
            this.toolBarButton2,
            this.tbbAudit,
            this.toolBarButton6,
            this.tbbUnAudit,
            this.toolBarButton3,
            this.tbbDeleteCheckBill,
            this.toolBarButton5,
            this.tbbLockDate,
            this.toolBarButton4,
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
			// tbbAddCheckBill
			// 
			this.tbbAddCheckBill.ImageIndex = 0;
			this.tbbAddCheckBill.Tag = "新增补签";
			this.tbbAddCheckBill.Text = "新增补签";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbEditCheckBill
			// 
			this.tbbEditCheckBill.ImageIndex = 1;
			this.tbbEditCheckBill.Tag = "编辑补签";
			this.tbbEditCheckBill.Text = "编辑补签";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbAudit
			// 
			this.tbbAudit.ImageIndex = 1;
			this.tbbAudit.Tag = "审核补签";
			this.tbbAudit.Text = "审核补签";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbUnAudit
			// 
			this.tbbUnAudit.ImageIndex = 1;
			this.tbbUnAudit.Tag = "反审核";
			this.tbbUnAudit.Text = "反审核";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbDeleteCheckBill
			// 
			this.tbbDeleteCheckBill.ImageIndex = 2;
			this.tbbDeleteCheckBill.Tag = "删除补签";
			this.tbbDeleteCheckBill.Text = "删除补签";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.dtpenddate);
			this.panel1.Controls.Add(this.dtpstartdate);
			this.panel1.Controls.Add(this.btnQuery);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(204, 28);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(556, 36);
			this.panel1.TabIndex = 11;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(144, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 23);
			this.label1.TabIndex = 7;
			this.label1.Text = "到";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtpenddate
			// 
			this.dtpenddate.CustomFormat = "yyyy-MM-dd";
			this.dtpenddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpenddate.Location = new System.Drawing.Point(168, 8);
			this.dtpenddate.Name = "dtpenddate";
			this.dtpenddate.Size = new System.Drawing.Size(112, 21);
			this.dtpenddate.TabIndex = 6;
			// 
			// dtpstartdate
			// 
			this.dtpstartdate.CustomFormat = "yyyy-MM-dd";
			this.dtpstartdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpstartdate.Location = new System.Drawing.Point(24, 8);
			this.dtpstartdate.Name = "dtpstartdate";
			this.dtpstartdate.Size = new System.Drawing.Size(112, 21);
			this.dtpstartdate.TabIndex = 5;
			// 
			// btnQuery
			// 
			this.btnQuery.Location = new System.Drawing.Point(288, 8);
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.TabIndex = 12;
			this.btnQuery.Text = "查询";
			this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbLockDate
			// 
			this.tbbLockDate.ImageIndex = 7;
			this.tbbLockDate.Tag = "锁定日期";
			this.tbbLockDate.Text = "锁定日期";
			// 
			// AddcheckBillMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(760, 534);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tvDept);
			this.Controls.Add(this.toolBar2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AddcheckBillMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "补签登记管理";
			this.Load += new System.EventHandler(this.AddcheckBillMainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// 初始化dataGrid
        /// </summary>
        private void InitDataGrid()
        {
            // The filter compares checkdate with the pickers' text in their yyyy-MM-dd custom
            // format and ANDs it with the department condition that tvDept.QueryString supplies.
            string sqlstr;
            sqlstr = "checkdate>='" + dtpstartdate.Text + "'" +
                "and checkdate<='" + dtpenddate.Text + "' and " +
                tvDept.QueryString;

            // RetrieveStructure rebuilds the grid columns from the new source, so the
            // addcheckbillid and status columns used later must exist in the query result.
            dgMain.DataSource = _addcheckbillbi.QueryByCondition(sqlstr);
            dgMain.RetrieveStructure();

        }


		/// <summary>
		/// 判断是否有功能访问权限，如果没有，则显示提示信息
		/// </summary>
		/// <param name="function"></param>
		/// <returns></returns>
		private bool CanAccessFunction(string function)
		{
			// The role comes from the logged-in user, the process name is fixed for this screen,
			// and function is the clicked button's Tag.
			if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "补签登记管理",function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;		
		}                                                                  

		/// <summary>
		/// 增删改登记
		/// </summary>
		private void EditBill(bool bNew)
		{
			// With bNew true the dialog opens without an IDValue; otherwise a selected, unaudited
			// record row is required first.
			AddcheckBillDetailForm frm=new AddcheckBillDetailForm();

			if (!bNew)
			{
                // The || short-circuits, so GetRow is never called when no row is selected;
                // non-record rows such as group rows are also rejected.
                if ((dgMain.Row < 0) || (dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record))
                {
                    MessageBox.Show("请选中一行!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
				}

				// Status is compared as a string; rows whose status is "已审核" cannot be edited.
				if ("已审核".Equals(dgMain.GetValue("status")))
				{
					MessageBox.Show("本条记录已经审核，不能编辑！","提示");
					return;
				}

				frm.IDValue=dgMain.GetValue("addcheckbillid").ToString();
			}

			frm.ShowDialog();

			// The grid reloads only when the dialog reports a change, and then the row is
			// reselected if IDValue is non-empty; int.Parse requires IDValue to hold integer text.
			if(frm.IsUpdated)//update datagrid
			{
                InitDataGrid();
                if (frm.IDValue != null && frm.IDValue.Length > 0)
                {
                    // Moves the grid position to the row whose addcheckbillid equals the edited id
                    // in the freshly loaded data.
                    dgMain.Find(dgMain.RootTable.Columns["addcheckbillid"], Janus.Windows.GridEX.ConditionOperator.Equal, int.Parse(frm.IDValue), -1, 1);
                }
			}

		}

		/// <summary>
		/// 审核登记
		/// </summary>
		private void AuditBill()
		{
            if ((dgMain.Row < 0) || (dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record))
            {
                MessageBox.Show("请选中一行!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
			}

			if ("已审核".Equals(dgMain.GetValue("status")))
			{
				MessageBox.Show("本条记录已经审核，不能重复审核！","提示");
				return;
			}
			_addcheckbillbi.IDValue = dgMain.GetValue("addcheckbillid").ToString();
			// Audit receives the login username; on success the grid reloads and the same id,
			// still held in IDValue, is found again.
			if(_addcheckbillbi.Audit(AppGlobalParams.loginBI.Username))
			{		
				InitDataGrid();
                dgMain.Find(dgMain.RootTable.Columns["addcheckbillid"], Janus.Windows.GridEX.ConditionOperator.Equal, int.Parse(_addcheckbillbi.IDValue), -1, 1);
			}
			
		}

		/// <summary>
		/// 反审核
		/// </summary>
		private void UnAuditBill()
		{
            if ((dgMain.Row < 0) || (dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record))
            {
                MessageBox.Show("请选中一行!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
			}

			// Only rows whose status is "已审核" are unaudited; any other row is ignored without a
			// message.
			if ("已审核".Equals(dgMain.GetValue("status")))
			{
				_addcheckbillbi.IDValue = dgMain.GetValue("addcheckbillid").ToString();
				if (_addcheckbillbi.UnAudit())
				{
					InitDataGrid();
                    dgMain.Find(dgMain.RootTable.Columns["addcheckbillid"], Janus.Windows.GridEX.ConditionOperator.Equal, int.Parse(_addcheckbillbi.IDValue), -1, 1);
				}

			}

		}

		/// <summary>
		/// 删除登记记录
		/// </summary>
		private void DeleteBill()
		{
            if ((dgMain.Row < 0) || (dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record))
            {
                MessageBox.Show("请选中一行!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
			}

			if ("已审核".Equals(dgMain.GetValue("status")))
			{
				// For an audited row, the user is asked to confirm unaudit and delete together;
				// because && short-circuits, Delete runs only if UnAudit returns true, and the
				// grid reloads only when both succeed.
				if(MessageBox.Show("本条记录已经审核，是否反审核同时删除记录？","提示",MessageBoxButtons.YesNo)==DialogResult.Yes)
				{
					_addcheckbillbi.IDValue = dgMain.GetValue("addcheckbillid").ToString();
					if (_addcheckbillbi.UnAudit() && _addcheckbillbi.Delete())
					{
						// No reselect follows, since the deleted row is no longer in the reloaded
						// data.
						InitDataGrid();
					}
				}

			}
			else if(MessageBox.Show("是否要删除选中的登记记录？","删除",MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				_addcheckbillbi.IDValue = dgMain.GetValue("addcheckbillid").ToString();
				if (_addcheckbillbi.Delete())
				{
					InitDataGrid();
				}

			}
		}

		private void AddcheckBillMainForm_Load(object sender, System.EventArgs e)
		{
			// Load only sets the grid's module names and the default dates; the grid is first
			// filled by the query button or a tree check event.
			dgMain.ModuleName="员工考勤子系统";
			dgMain.ReportModuleName="补签登记管理";
			dtpstartdate.Text=GlobalParam.S_STARTDATE;
			dtpenddate.Text=GlobalParam.S_ENDDATE;
			
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			InitDataGrid();
		}

		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            try
            {
                // Exit is handled before the privilege check, so closing the form needs no
                // permission.
                if (e.Button.Tag.ToString().ToLower() == "exit")
                {
                    this.Close();
                    return;
                }

                //判断是否有访问功能的权限
                if (!CanAccessFunction(e.Button.Tag.ToString()))
                    return;

                // Changing a button's Tag changes both the privilege name it is checked against
                // and the case it reaches.
                switch (e.Button.Tag.ToString())
                {
                    case "新增补签":
                        EditBill(true);
                        break;
                    case "编辑补签":
                        EditBill(false);
                        break;
                    case "审核补签":
                        AuditBill();
                        break;
                    case "反审核":
                        UnAuditBill();
                        break;
                    case "删除补签":
                        DeleteBill();
                        break;
                    case "锁定日期":
                        // A stored non-empty lock date is preselected in the dialog, and the
                        // parameter is written back only when the dialog returns OK.
                        string lockdate = _systemparambi.QueryValueByName("补签锁定日期");
                        HumanResource.SimpleSelectDateForm form = new HumanResource.SimpleSelectDateForm();
                        if (lockdate != null && lockdate.Length > 0)
                        {
                            form.SelectedDate = lockdate;
                        }

                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            _systemparambi.UpdateValue("补签锁定日期", form.SelectedDate);
                        }
                        break;
                    default:					
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception thrown by the actions above is shown as a message, and the form
                // stays open.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}


		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The reload is skipped while tvDept.IsChecking is true; the check-all handler below
			// reloads unconditionally.
			if(!tvDept.IsChecking)
				InitDataGrid();
		}

		private void tvDept_FireCheckAll(object sender, bool bChecked)
		{
			InitDataGrid();
		}

		private void dgMain_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking checks the edit button's Tag, so it needs the same permission as the
			// edit button.
			if (!CanAccessFunction(tbbEditCheckBill.Tag.ToString()))
				return;
			EditBill(false);
		}
	}
}
