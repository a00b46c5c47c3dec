/*
 * A Windows Forms screen for leave bills: it lists the bills whose time span overlaps a chosen
 * date range for the departments checked in a tree, and offers toolbar actions to add, edit,
 * audit, unaudit and delete them, edit leave types and set a lock date. Every toolbar action
 * except exit first passes a role privilege check keyed by the button's Tag. A single business
 * object, _attleavebillbi, serves both as the grid's query source and as the one record being
 * changed, loaded by setting IDValue and calling Retrieve. Load casts that object to IFlow, so
 * auditing depends on Load having run. Each action that saves a change then calls InitDataGrid to
 * re-query the grid.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using etier.business;
using etier.business.common;
using etier.windows.ui;
using att.business;
using static att.business.ABOFactory;
using att.business.bi;
using etier.flow;
using hr;

namespace att.apply
{
	public class LeaveBillMainForm : System.Windows.Forms.Form
	{
	    private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBar toolBar2;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolBarButton tbbAddLeaveBill;
        private System.Windows.Forms.ToolBarButton tbbEditChangeBill;
        private System.Windows.Forms.ToolBarButton tbbDeleteChangeBill;
        private System.Windows.Forms.ToolBarButton tbbAudit;
		private System.Windows.Forms.ToolBarButton tbbexit;
        private System.Windows.Forms.ImageList imageList1;
        private ToolBarButton toolBarButton2;
        private ToolBarButton toolBarButton3;
        private ToolBarButton toolBarButton4;
        private ToolBarButton toolBarButton6;
        private DateTimePicker dtpenddate;
        private DateTimePicker dtpstartdate;
        private Button btnQuery;
        private ToolBarButton tbbUnAudit;
        private ToolBarButton toolBarButton7;
        private ToolBarButton toolBarButton8;
        /// <summary>
        /// Shared by every action: the query, audit, unaudit and delete paths each overwrite its
        /// IDValue before acting, so it holds no lasting selection of its own.
        /// </summary>
        private att.business.bi.AttLeaveBillBI _attleavebillbi = att.business.ABOFactory.BOFactory.GetAttLeaveBillBI();
        private hr.FlowHelper _flowhelper = new hr.FlowHelper();
        /// <summary>
        /// Set in LeaveBillMainForm_Load to the same object as _attleavebillbi viewed as a flow,
        /// and stays null before then.
        /// </summary>
        private IFlow _iflow = null;
        /// <summary>
        /// Used only to read and write the lock-date system parameter.
        /// </summary>
        private etier.business.bi.SystemParamBI _systemparambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
        private HumanResource.common.PrivilegeDeptTreeView tvDept;
        private ToolBarButton tbbLeaveType;
        private Button btnUpdateBAccount;
        private ToolBarButton tbbLockDate;
        private ToolBarButton toolBarButton5;
        private System.ComponentModel.IContainer components;

		public LeaveBillMainForm()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LeaveBillMainForm));
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.tbbAddLeaveBill = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbbEditChangeBill = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbbAudit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.tbbUnAudit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbbLeaveType = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbbDeleteChangeBill = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbbLockDate = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tbbexit = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnUpdateBAccount = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpenddate = new System.Windows.Forms.DateTimePicker();
            this.dtpstartdate = new System.Windows.Forms.DateTimePicker();
            this.btnQuery = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgMain
            // 
            this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgMain.AlternatingColors = true;
            this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.AutoFocus = true;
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
            this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Default;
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
            this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgMain.Size = new System.Drawing.Size(556, 470);
            this.dgMain.TabIndex = 7;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
            // 
            // toolBar2
            // 
            this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbAddLeaveBill,
            this.toolBarButton6,
            this.tbbEditChangeBill,
            this.toolBarButton3,
            this.tbbAudit,
            this.toolBarButton8,
            this.tbbUnAudit,
            this.toolBarButton7,
            this.tbbLeaveType,
            this.toolBarButton2,
            this.tbbDeleteChangeBill,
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
            // tbbAddLeaveBill
            // 
            this.tbbAddLeaveBill.ImageIndex = 0;
            this.tbbAddLeaveBill.Tag = "新增请假";
            this.tbbAddLeaveBill.Text = "新增请假";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbEditChangeBill
            // 
            this.tbbEditChangeBill.ImageIndex = 1;
            this.tbbEditChangeBill.Tag = "编辑请假";
            this.tbbEditChangeBill.Text = "编辑请假";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbAudit
            // 
            this.tbbAudit.ImageIndex = 1;
            this.tbbAudit.Tag = "审核请假";
            this.tbbAudit.Text = "审核请假";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbUnAudit
            // 
            this.tbbUnAudit.ImageIndex = 1;
            this.tbbUnAudit.Tag = "反审核";
            this.tbbUnAudit.Text = "反审核";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbLeaveType
            // 
            this.tbbLeaveType.ImageIndex = 1;
            this.tbbLeaveType.Tag = "请假类型";
            this.tbbLeaveType.Text = "请假类型";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbDeleteChangeBill
            // 
            this.tbbDeleteChangeBill.ImageIndex = 2;
            this.tbbDeleteChangeBill.Tag = "删除请假";
            this.tbbDeleteChangeBill.Text = "删除请假";
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbLockDate
            // 
            this.tbbLockDate.ImageIndex = 7;
            this.tbbLockDate.Tag = "锁定日期";
            this.tbbLockDate.Text = "锁定日期";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
            this.panel1.Controls.Add(this.btnUpdateBAccount);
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
            // btnUpdateBAccount
            // 
            this.btnUpdateBAccount.Location = new System.Drawing.Point(384, 8);
            this.btnUpdateBAccount.Name = "btnUpdateBAccount";
            this.btnUpdateBAccount.Size = new System.Drawing.Size(96, 23);
            this.btnUpdateBAccount.TabIndex = 13;
            this.btnUpdateBAccount.Text = "更新其它帐套";
            this.btnUpdateBAccount.Visible = false;
            this.btnUpdateBAccount.Click += new System.EventHandler(this.btnUpdateBAccount_Click);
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
            // LeaveBillMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(760, 534);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tvDept);
            this.Controls.Add(this.toolBar2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LeaveBillMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请假/休假/出差 登记管理";
            this.Load += new System.EventHandler(this.LeaveBillMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        private void InitDataGrid()
        {
            // Picks bills that overlap the range: each must end on or after the start date and
            // start before the day after the end date, so a bill starting at any time on the end
            // date D is included because the bound sent is D+1. The tree's QueryString is appended
            // to limit the rows to the checked departments.
            string strCondition = "endtime>='" + this.dtpstartdate.Text + "'and starttime<='" + this.dtpenddate.Value.AddDays(1).ToString("yyyy-MM-dd") + "' and " + this.tvDept.QueryString;
            this.dgMain.DataSource = this._attleavebillbi.QueryByCondition(strCondition);
            // Rebuilds the grid columns from the new data source.
            this.dgMain.RetrieveStructure();
        }

        /// <summary>
        /// Returns whether the logged-in role may run the named function under the process
        /// "请假登记管理". On refusal it shows a message itself, so callers only need to return.
        /// </summary>
        private bool CanAccessFunction(string function)
        {
            if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID, "请假登记管理", function))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// With bNew true it opens a blank detail form. Otherwise it needs a selected record row
        /// with an editable status and passes that row's id to the form. The grid is re-queried
        /// only when the form reports IsUpdated.
        /// </summary>
        private void EditBill(bool bNew)
        {
            LeaveBillDetailForm frmDetail = new LeaveBillDetailForm();
            if(!bNew)
            {
                if(this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
                {
                    MessageBox.Show("请选中一行!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return;
                }

                // Editing is allowed when the status is "初始状态", null or an empty string; any other
                // value is refused.
                if( !"初始状态".Equals(this.dgMain.GetValue("status"))
                 && this.dgMain.GetValue("status") != null
                 && this.dgMain.GetValue("status").ToString().Length>0)
                {
                    MessageBox.Show("本条记录已经进入审核，不能编辑！", "提示");
                    return ;
                }

                frmDetail.IDValue = this.dgMain.GetValue("attleavebillid").ToString();                
            }
            frmDetail.ShowDialog();
            if(frmDetail.IsUpdated)
                this.InitDataGrid();
        }

        /// <summary>
        /// Needs a selected record row. When the flow defined for _iflow has activities, the user
        /// chooses the next activity and the flow helper performs it. When it has none, the bill's
        /// status is simply set to "已审核".
        /// </summary>
        private void AuditBill()
        {
            if (this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
            {
                MessageBox.Show("请选中一行!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // _iflow is assigned in Load; both branches below load the bill through the shared
            // business object.
            System.Data.DataView activityNames = this._flowhelper.GetActivityNames(this._iflow.FlowID);
            if (activityNames != null && activityNames.Count > 0)
            {
                this._attleavebillbi.IDValue = this.dgMain.GetValue("attleavebillid").ToString();
                if (this._attleavebillbi.Retrieve())
                {
                    SelectNextActivityForm frmSelect = new SelectNextActivityForm();
                    frmSelect.FlowID = this._iflow.FlowID;
                    frmSelect.CurrentStatusName = this._attleavebillbi.STATUS;
                    if (frmSelect.ShowDialog() == DialogResult.OK)
                    {
                        // _iflow is this same object, so the auditor name set here is on the
                        // object handed to DoActivity.
                        this._attleavebillbi.AUDITOR = etier.util.system.AppGlobalParams.loginBI.Username;
                        if (this._flowhelper.DoActivity(this._iflow, null, etier.util.system.AppGlobalParams.loginBI.Userid, frmSelect.SelectActivityID, frmSelect.SelectStatusID, frmSelect.Description))
                        {
                            this.InitDataGrid();
                        }
                    }
                }

                return;
            }
            // Fallback path when the flow has no activities: a bill already marked "已审核" is
            // refused so it is not audited twice.
            if ("已审核".Equals(this.dgMain.GetValue("status")))
            {
                MessageBox.Show("本条记录已经审核，不能重复审核！", "提示");
                return;
            }
            this._attleavebillbi.IDValue = this.dgMain.GetValue("attleavebillid").ToString();
            if (this._attleavebillbi.Retrieve())
            {
                this._attleavebillbi.STATUS = "已审核";
                this._attleavebillbi.AUDITOR = etier.util.system.AppGlobalParams.loginBI.Username;
                if (this._attleavebillbi.Update())
                {
                    this.InitDataGrid();
                }
            }
        }

        /// <summary>
        /// Resets a bill to "初始状态" and clears its auditor, without checking its current status,
        /// which makes it editable and deletable again.
        /// </summary>
        private void UnAuditBill()
        {
            if (this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
            {
                MessageBox.Show("请选中一行!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this._attleavebillbi.IDValue = this.dgMain.GetValue("attleavebillid").ToString();
            if (this._attleavebillbi.Retrieve())
            {
                this._attleavebillbi.STATUS = "初始状态";
                this._attleavebillbi.AUDITOR = "";
                if (this._attleavebillbi.Update())
                {
                    this.InitDataGrid();
                }
            }
        }
        private void DeleteBill()
        {
            if(this.dgMain.Row < 0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
            {
                MessageBox.Show("请选中一行!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Deletion is allowed only when the status equals "初始状态" exactly; unlike editing, a
            // null or empty status blocks it.
            if("status".Length > 0 && !"初始状态".Equals(this.dgMain.GetValue("status")))
            {
                MessageBox.Show("本条记录已经审核，请先反审核以后再删除！", "提示");
                return ;
            }

            // Asks the user to confirm before deleting; the bill is deleted only on Yes.
            if (MessageBox.Show("是否要删除选中的登记记录？", "删除", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this._attleavebillbi.IDValue = this.dgMain.GetValue("attleavebillid").ToString();
                if(this._attleavebillbi.Delete())
                {
                    this.InitDataGrid();
                }
            }
        }

        /// <summary>
        /// Opens a generic update form bound to the leave-type business object; the grid is not
        /// refreshed afterwards.
        /// </summary>
        private void ConfigLeaveType()
        {
            etier.windows.ui.eTierUpdateForm frmUpdate = new etier.windows.ui.eTierUpdateForm();
            frmUpdate.BusinessInterface = att.business.ABOFactory.BOFactory.GetAttLeaveTypeBI();
            frmUpdate.ShowDialog();
        }

        private void LeaveBillMainForm_Load(object sender, System.EventArgs e)
        {
            // The B-account copy button is shown only when the global flag exists and is true.
            if(etier.util.system.GlobalParams.Values["是否B帐套"] != null && (bool)etier.util.system.GlobalParams.Values["是否B帐套"])
                this.btnUpdateBAccount.Visible = true;
            this.dgMain.ModuleName = "员工考勤子系统";
            this.dgMain.ReportModuleName = "请假登记管理";
            // Business errors from both the bill object and the flow helper are shown in message
            // boxes through OnFireBusinessError.
            this._attleavebillbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
            this._flowhelper.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
            this._iflow = (etier.flow.IFlow)this._attleavebillbi;
            // Default query range comes from the global start and end date parameters.
            this.dtpstartdate.Text = att.common.GlobalParam.S_STARTDATE;
            this.dtpenddate.Text = att.common.GlobalParam.S_ENDDATE;
        }

        /// <summary>
        /// Dispatches on the button Tag, which also serves as the privilege function name, so a Tag
        /// must match both a case below and a function granted to the role. Exit is checked first,
        /// case-insensitively, and needs no privilege. Any exception from an action is shown in a
        /// message box instead of escaping the handler.
        /// </summary>
        private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                if (e.Button.Tag.ToString().ToLower() == "exit")
                {
                    this.Close();
                    return;
                }
                if (!this.CanAccessFunction(e.Button.Tag.ToString()))
                {
                    return;
                }
                switch (e.Button.Tag.ToString())
                {
                    case "新增请假":
                    {
                        this.EditBill(true);
                    }
                    break;
                    case "编辑请假":
                    {
                        this.EditBill(false);
                    }
                    break;
                    case "审核请假":
                    {
                        this.AuditBill();
                    }
                    break;
                    case "反审核":
                    {
                        this.UnAuditBill();
                    }
                    break;
                    case "请假类型":
                    {
                        this.ConfigLeaveType();
                    }
                    break;
                    case "删除请假":
                    {
                        this.DeleteBill();
                    }
                    break;
                    case "锁定日期":
                    {
                        // The lock date lives in the system parameter "请假锁定日期"; a stored value is
                        // preselected only when it is non-empty, and it is written back only on
                        // OK.
                        string lockDate = this._systemparambi.QueryValueByName("请假锁定日期");
                        HumanResource.SimpleSelectDateForm frmLockDate = new HumanResource.SimpleSelectDateForm();
                        if (lockDate != null && lockDate.Length > 0)
                            frmLockDate.SelectedDate = lockDate;
                        if (frmLockDate.ShowDialog() == DialogResult.OK)
                        {
                            this._systemparambi.UpdateValue("请假锁定日期", frmLockDate.SelectedDate);
                        }
                    }
                    break;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }        
        }

        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            this.InitDataGrid();
        }

        /// <summary>
        /// Re-queries only when the tree is not in its own checking pass (IsChecking).
        /// </summary>
        private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (!this.tvDept.IsChecking)
                this.InitDataGrid();
        }
        /// <summary>
        /// Re-queries once when the whole tree is checked or unchecked.
        /// </summary>
        private void tvDept_FireCheckAll(object sender, bool bChecked)
        {
            this.InitDataGrid();
        }
        /// <summary>
        /// Double-clicking a row needs the same privilege as the edit button.
        /// </summary>
        private void dgMain_DoubleClick(System.Object sender, System.EventArgs e)
        {
            if (!this.CanAccessFunction("编辑请假"))
            {
                return;
            }
            this.EditBill(false);
        }
        private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo);
        }

        /// <summary>
        /// Copies the selected bills from the current database into each other database the user
        /// picks. Ids are quoted with single quotes doubled, so two rows a and b give
        /// "attleavebillid in('a','b')" once the trailing comma is trimmed. Only the first selected
        /// item is checked to be a record row.
        /// </summary>
        private void btnUpdateBAccount_Click(object sender, System.EventArgs e)
        {
            string dbname = etier.util.system.GlobalParams.Values["数据库名称"].ToString();
            if(this.dgMain.SelectedItems.Count>0 && this.dgMain.SelectedItems[0].RowType == Janus.Windows.GridEX.RowType.Record)
            {
                string strIDs = "";
                for(int i=0;i<this.dgMain.SelectedItems.Count;i++)
                {
                    strIDs +="'" + Convert.ToString(this.dgMain.SelectedItems[i].GetRow().Cells["attleavebillid"].Value).Replace("'", "''") + "',";
                }
                if(strIDs.Length==0)
                    return ;
                strIDs = "attleavebillid in(" + strIDs.Substring(0,strIDs.Length-1) + ")";
                HumanResource.SelectBAccountForm frmSelectDB = new HumanResource.SelectBAccountForm();
                if(frmSelectDB.ShowDialog() == DialogResult.OK)
                {
                    foreach(string account in frmSelectDB.DBNames)
                    {
                        // The current database is skipped as a copy target.
                        if(account == dbname)
                            continue;
                        try
                        {
                            // Names are wrapped in brackets with any closing bracket doubled, so
                            // they can be embedded as SQL Server identifiers.
                            string quotedAccount = "[" + account.Replace("]", "]]") + "]";
                            string quotedDbName = "[" + dbname.Replace("]", "]]") + "]";
                            // Rows whose id already exists in the target are skipped, so repeating
                            // the copy does not insert duplicates.
                            etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery("insert into "
                                + quotedAccount + ".dbo.t_attleavebill select * from " + quotedDbName
                                + ".dbo.t_attleavebill where attleavebillid not in (select attleavebillid from "
                                + quotedAccount + ".dbo.t_attleavebill) and " + strIDs);
                        }
                        catch(Exception ex)
                        {
                            // A failure is reported for that database only, and the loop goes on
                            // to the next one.
                            System.Windows.Forms.MessageBox.Show(ex.Message,account + "更新失败");
                        }
                    }
                    // Shown after the loop ends, even if some databases reported failures above.
                    System.Windows.Forms.MessageBox.Show("所有帐套更新完成!");
                }
            }
        }
    }
}
