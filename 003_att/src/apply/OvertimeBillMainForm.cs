/*
 * Lists overtime registration records in a grid and lets the user add, edit, audit, un-audit and
 * delete them. The grid shows records that overlap the chosen date range and belong to the
 * departments checked in the tree. Toolbar buttons are routed by their Tag strings, and each
 * action except exit first passes a role privilege check. One business object, created with the
 * form, serves every query, update and delete: IDValue is set before each Update or Delete. After
 * any successful change the grid is reloaded from the database.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace att.apply
{
	/// <summary>
	/// OvertimeBillMainForm 加班登记管理的摘要说明。
	/// </summary>
	public class OvertimeBillMainForm : System.Windows.Forms.Form
	{
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBar toolBar2;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolBarButton tbbAddOvertimeBill;
		private System.Windows.Forms.ToolBarButton tbbEditChangeBill;
		private System.Windows.Forms.ToolBarButton tbbDeleteChangeBill;
		private System.Windows.Forms.ToolBarButton tbbAudit;
		private System.Windows.Forms.ToolBarButton tbbexit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.DateTimePicker dtpstartdate;
		private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.ToolBarButton tbbUnAudit;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton toolBarButton7;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        private HumanResource.common.PrivilegeDeptTreeView tvDept;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		//BI对象
		att.business.bi.AttOvertimeBillBI _attovertimebillbi = att.business.ABOFactory.BOFactory.GetAttOvertimeBillBI();
		
		public OvertimeBillMainForm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OvertimeBillMainForm));
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.tbbAddOvertimeBill = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbEditChangeBill = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbAudit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.tbbUnAudit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbDeleteChangeBill = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbexit = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
			this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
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
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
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
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(204, 64);
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(556, 470);
			this.dgMain.TabIndex = 7;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                        this.tbbAddOvertimeBill,
                                                                                        this.toolBarButton6,
                                                                                        this.tbbEditChangeBill,
                                                                                        this.toolBarButton3,
                                                                                        this.tbbAudit,
                                                                                        this.toolBarButton8,
                                                                                        this.tbbUnAudit,
                                                                                        this.toolBarButton7,
                                                                                        this.toolBarButton5,
                                                                                        this.toolBarButton2,
                                                                                        this.tbbDeleteChangeBill,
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
			// tbbAddOvertimeBill
			// 
			this.tbbAddOvertimeBill.ImageIndex = 0;
			this.tbbAddOvertimeBill.Tag = "新增加班";
			this.tbbAddOvertimeBill.Text = "新增加班";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbEditChangeBill
			// 
			this.tbbEditChangeBill.ImageIndex = 1;
			this.tbbEditChangeBill.Tag = "编辑加班";
			this.tbbEditChangeBill.Text = "编辑加班";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbAudit
			// 
			this.tbbAudit.ImageIndex = 1;
			this.tbbAudit.Tag = "审核加班";
			this.tbbAudit.Text = "审核加班";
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
            // toolBarButton5
            // 
            this.toolBarButton5.ImageIndex = 1;
            this.toolBarButton5.Tag = "加班类型";
            this.toolBarButton5.Text = "加班类型";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbDeleteChangeBill
            // 
            this.tbbDeleteChangeBill.ImageIndex = 2;
            this.tbbDeleteChangeBill.Tag = "删除加班";
            this.tbbDeleteChangeBill.Text = "删除加班";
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
            // OvertimeBillMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(760, 534);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tvDept);
            this.Controls.Add(this.toolBar2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OvertimeBillMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "加班登记管理";
            this.Load += new System.EventHandler(this.OvertimeBillMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		
		private void InitDataGrid()
		{
			// Keeps records that end on or after the start date and start before the day after the
			// end date, so any record overlapping the range is included. For example, an end date
			// of the 10th becomes an upper bound of the 11th, which admits records starting at any
			// time on the 10th. The department tree's QueryString supplies the department filter.
			string strCondition = "endtime>='"+dtpstartdate.Text+"'and starttime<='"+dtpenddate.Value.AddDays(1).ToString("yyyy-MM-dd") +"' and "+tvDept.QueryString;

			dgMain.DataSource = _attovertimebillbi.QueryByCondition(strCondition);
			// Rebuilds the grid columns from the newly assigned data source.
			dgMain.RetrieveStructure();
		}
		/// <summary>
		/// Checks the logged-in role against this module and the given function name, which is the
		/// button Tag. Returns false after showing a message when access is denied.
		/// </summary>
		private bool CanAccessFunction(string function)
		{
			if(!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID,"加班登记管理",function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}

		/// <summary>
		/// With bNew true, an empty detail form opens. With false, the current row must be an
		/// unaudited record, and its id is passed to the form. The grid reloads only when the
		/// dialog reports IsUpdated.
		/// </summary>
		private void EditBill(bool bNew)
		{
			OvertimeBillDetailForm frm = new OvertimeBillDetailForm();
			if(!bNew)
			{
				// A negative Row means no current row, and group or other non-record rows are
				// rejected as well. The short-circuiting || keeps GetRow from being called when
				// Row is negative.
				if(dgMain.Row < 0 ||dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record )
				{
					MessageBox.Show("请选中一行!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				else if("已审核".Equals(dgMain.GetValue("status")))
				{
					MessageBox.Show("本条记录已经审核，不能编辑！","提示");
					return;
				}
				frm.IDValue = dgMain.GetValue("attovertimebillid").ToString();                                 
			}
			frm.ShowDialog();
			if(frm.IsUpdated)
			{
				InitDataGrid();
			}
		}

		private void AuditBill()
		{
			if(dgMain.Row < 0 ||dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record )
			{
				MessageBox.Show("请选中一行!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			else if("已审核".Equals(dgMain.GetValue("status")))
			{
				MessageBox.Show("本条记录已经审核，不能重复审核！","提示");
				return;
			}
			// The shared business object is given the row id, the audited status and the current
			// username as auditor before Update runs.
			_attovertimebillbi.IDValue = dgMain.GetValue("attovertimebillid").ToString();
			_attovertimebillbi.STATUS="已审核";
			_attovertimebillbi.AUDITOR=etier.util.system.AppGlobalParams.loginBI.Username;
			if(_attovertimebillbi.Update())
				InitDataGrid();
		}

        /// <summary>
        /// Acts only on audited rows. An unaudited record row is left unchanged and no message is
        /// shown.
        /// </summary>
        private void UnAuditBill()
        {
            if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
            {
                MessageBox.Show("请选中一行!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if ("已审核".Equals(dgMain.GetValue("status")))
            {
                _attovertimebillbi.IDValue = dgMain.GetValue("attovertimebillid").ToString();
                _attovertimebillbi.STATUS = "未审核";
                // Clears the auditor name along with resetting the status.
                _attovertimebillbi.AUDITOR = "";
                if (_attovertimebillbi.Update())
                    InitDataGrid();
            }
        }
		/// <summary>
		/// Requires an unaudited record row and a Yes confirmation before deleting.
		/// </summary>
		private void DeleteBill()
		{
			if(dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record )
			{
				MessageBox.Show("请选中一行!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			else if("已审核".Equals(dgMain.GetValue("status")))
			{
				MessageBox.Show("本条记录已经审核，请先反审核以后再删除！","提示");
				return;
			}
			
			if (MessageBox.Show("是否要删除选中的登记记录？","删除",MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				_attovertimebillbi.IDValue = dgMain.GetValue("attovertimebillid").ToString();

				if (_attovertimebillbi.Delete()) 
				{
					InitDataGrid();
				}
			}
		}
		/// <summary>
		/// Opens the generic update form over the overtime type business object. The grid is not
		/// reloaded afterwards.
		/// </summary>
		private void ConfigOvertimeType()
		{
			etier.windows.ui.eTierUpdateForm frm = new etier.windows.ui.eTierUpdateForm();
			frm.BusinessInterface = att.business.ABOFactory.BOFactory.GetOvertimeTypeBI();
			frm.ShowDialog();
		}
		
		/// <summary>
		/// Only sets the default date range here; the grid stays empty until a query or a
		/// department check.
		/// </summary>
		private void OvertimeBillMainForm_Load(object sender, System.EventArgs e)
		{
            dgMain.ModuleName = "员工考勤子系统";
            dgMain.ReportModuleName = "加班登记管理";
			dtpstartdate.Text = att.common.GlobalParam.S_STARTDATE;
			dtpenddate.Text = att.common.GlobalParam.S_ENDDATE;
		}

		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is tested before the privilege check, so closing is never blocked by it.
				if(e.Button.Tag.ToString().ToLower()== "exit")
				{
					this.Close();
					return;
				}
				if(!CanAccessFunction(e.Button.Tag.ToString()))
					return;

				// Tags must match the case labels exactly; an unmatched Tag does nothing after the
				// check. Exceptions from any action are shown as a message.
				switch(e.Button.Tag.ToString())
				{
					case "新增加班":
						EditBill(true);
						break;
					case "编辑加班":
						EditBill(false);
						break;
					case "审核加班":
						AuditBill();
						break;
                    case "反审核":
                        UnAuditBill();
                        break;
					case "加班类型":
						ConfigOvertimeType();
						break;
					case "删除加班":
						DeleteBill();
						break;

				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			InitDataGrid();
		}

		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Reloads only while the tree's IsChecking flag is false.
			if(!tvDept.IsChecking)
				InitDataGrid();
		}

		private void tvDept_FireCheckAll(object sender, bool bChecked)
		{
			InitDataGrid();
		}

		private void dgMain_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking skips the toolbar dispatch, so the edit privilege is checked here.
			if(!CanAccessFunction("编辑加班"))
				return;
			EditBill(false);
		}
	}
}
