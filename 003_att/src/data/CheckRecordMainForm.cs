/*
 * Shows attendance check-in records in a grid, filtered by a date range and by the departments
 * ticked in the tree, and lets the user add, import, delete or edit them from the toolbar. Every
 * toolbar click goes through toolBar2_ButtonClick, which dispatches on the button Tag and checks
 * the role's privilege before running the action. Dialog-based actions reload the grid through
 * InitDataGrid only when the dialog reports IsUpdated. InitDataGrid is the single place that
 * queries the records, and it is also called on the query button, on tree checks and after saves
 * or deletes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;


using att.common;

using att.business;
using att.business.bo;
using att.business.bi;


using etier.windows.ui;
using etier.windows.ui.janus;
using etier.business;
using etier.business.bi;

using HumanResource.common;

namespace att.data
{
	/// <summary>
	/// Summary description for CheckRecordMainForm.
	/// </summary>
	public class CheckRecordMainForm : System.Windows.Forms.Form
	{
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBar toolBar2;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolBarButton tbbdeleterecord;
		private System.Windows.Forms.ToolBarButton tbbexit;
		private System.Windows.Forms.ImageList imageList1;
		private HumanResource.common.PrivilegeDeptTreeView tvDept;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.DateTimePicker dtpstartdate;
		private System.Windows.Forms.Button btnQuery;
		/// <summary>
		/// Shared business object for every record query, bulk update and delete in this form.
		/// </summary>
		private att.business.bi.AttRecordBI _attrecordbi = att.business.ABOFactory.BOFactory.GetAttRecordBI();
		private etier.business.bi.SystemParamBI _systemparambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();

		private System.Windows.Forms.ToolBarButton tbbaddcheck;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbRetriveData;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbbXlsToDgv;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton tbbEditOrSave;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.ComponentModel.IContainer components;

		public CheckRecordMainForm()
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
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CheckRecordMainForm));
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbRetriveData = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbaddcheck = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbEditOrSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbXlsToDgv = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbdeleterecord = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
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
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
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
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																																								 this.toolBarButton3,
																																								 this.tbbRetriveData,
																																								 this.toolBarButton5,
																																								 this.tbbaddcheck,
																																								 this.toolBarButton6,
																																								 this.tbbEditOrSave,
																																								 this.toolBarButton1,
																																								 this.tbbXlsToDgv,
																																								 this.toolBarButton4,
																																								 this.tbbdeleterecord,
																																								 this.toolBarButton8,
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
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbRetriveData
			// 
			this.tbbRetriveData.ImageIndex = 7;
			this.tbbRetriveData.Tag = "采集记录";
			this.tbbRetriveData.Text = "采集记录";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbaddcheck
			// 
			this.tbbaddcheck.ImageIndex = 0;
			this.tbbaddcheck.Tag = "新增签卡";
			this.tbbaddcheck.Text = "新增签卡";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbEditOrSave
			// 
			this.tbbEditOrSave.ImageIndex = 1;
			this.tbbEditOrSave.Tag = "编辑列表";
			this.tbbEditOrSave.Text = "编辑列表";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbXlsToDgv
			// 
			this.tbbXlsToDgv.ImageIndex = 8;
			this.tbbXlsToDgv.Tag = "导入数据";
			this.tbbXlsToDgv.Text = "导入数据";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbdeleterecord
			// 
			this.tbbdeleterecord.ImageIndex = 2;
			this.tbbdeleterecord.Tag = "删除记录";
			this.tbbdeleterecord.Text = "删除记录";
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
			this.splitter1.TabIndex = 12;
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
			// CheckRecordMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(760, 534);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tvDept);
			this.Controls.Add(this.toolBar2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CheckRecordMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "考勤签卡记录管理";
			this.Load += new System.EventHandler(this.CheckRecordMainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void InitDataGrid()
		{
			// Both date bounds are inclusive and come from the pickers' yyyy-MM-dd text, and the
			// tree's QueryString is appended as the department condition.
			string wherestr = "checkdate>='" + dtpstartdate.Text + "'and checkdate<='" + dtpenddate.Text + "' and " + tvDept.QueryString;
			dgMain.DataSource = _attrecordbi.QueryByCondition(wherestr);
			// The grid columns are rebuilt from each new data source.
			dgMain.RetrieveStructure();
		}

		private void RetriveData()
		{
			CheckRecordRetrieveForm form = new CheckRecordRetrieveForm();
			form.ShowDialog();
			// The grid is reloaded only when the dialog reports a change, which avoids a needless
			// query.
			if(form.IsUpdated)
			{
				InitDataGrid();
			}
		}

		private void AddCheck()
		{
			att.apply.AddcheckBillDetailForm form = new att.apply.AddcheckBillDetailForm();
			form.ShowDialog();
			if(form.IsUpdated)
			{
				InitDataGrid();
			}		
		}

		private void DataGridEditOrSave()
		{
			try
			{
				// The mode is read from the button Text, while the Tag stays the edit tag, so the
				// dispatcher reaches this method in both states.
				if(tbbEditOrSave.Text == "编辑列表")
				{
					tbbEditOrSave.Text = "保存列表";
					dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
				}
				else
				{
					dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
				
					// The grid source is read back as the DataView set by InitDataGrid; any other
					// type makes the cast throw, and the catch below shows the message.
					DataView dv = (DataView)dgMain.DataSource;
					if(dv != null)
					{
						if(_attrecordbi.UpdateRows(dv))
						{
							MessageBox.Show("保存成功!", "提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							InitDataGrid();
						}
					}

					// The button returns to edit mode whether UpdateRows returned true or false.
					tbbEditOrSave.Text = "编辑列表";
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.Message, "提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void XlsToDgv()
		{
			AttRecordImportForm form = new AttRecordImportForm();
			form.ShowDialog();		
		}

		private void DeleteRecord()
		{
			if(MessageBox.Show("是否要删除选中的签卡记录？","删除",MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				if(dgMain.SelectedItems.Count>0)
				{
					// Builds an IN list from the selected rows and skips null ids; for example,
					// ids 5 and 9 give "attrecordid in (5,9," and the trailing comma is then
					// swapped for ")".
					string condtion = "attrecordid in (" ;
					for(int i=0; i<dgMain.SelectedItems.Count;i++)
					{
						object attrecordid =  dgMain.SelectedItems[i].GetRow().Cells["attrecordid"].Value;
						
						if(attrecordid != null)
						{
							condtion += attrecordid +",";
						}					
					}
					int i_pos = condtion.LastIndexOf(',');
					
					// If no id was collected the string has no comma, LastIndexOf returns -1, and
					// nothing is deleted.
					if(i_pos > 0)
					{
						condtion = condtion.Substring(0,i_pos) +")";
						if(_attrecordbi.DeleteByCondition(condtion))
						{
							InitDataGrid();
						}
					}
				}
			}
		}

		private bool CanAccessFunction(string function)
		{
			// The current login's role is checked against this module's process name and the
			// clicked button's Tag.
			if(!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID, "签卡记录管理", function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}
		

		private void CheckRecordMainForm_Load(object sender, System.EventArgs e)
		{
			dgMain.ModuleName = "员工考勤子系统";
			dgMain.ReportModuleName = "签卡记录管理";
			dtpstartdate.Text = GlobalParam.S_STARTDATE;
			dtpenddate.Text = GlobalParam.S_ENDDATE;

			// The edit/save toggle is hidden when the form loads.
			tbbEditOrSave.Visible = false;
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{			
			InitDataGrid();
		}

		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is handled before the privilege check, so closing the form never needs
				// access rights.
				if (e.Button.Tag.ToString().ToLower() == "exit")			
				{	
					this.Close();
					return;
				}

				if(!CanAccessFunction(e.Button.Tag.ToString()))
				{
					return;
				}

				// Dispatch is by Tag rather than Text, so a button whose caption changes still
				// maps to the same action.
				switch (e.Button.Tag.ToString())
				{
					case "采集记录":
						RetriveData();
						break;
					case "新增签卡":
						AddCheck();
						break;
					case "删除记录":
						DeleteRecord();
						break;
					case "导入数据":
						XlsToDgv();
						break;
					case "编辑列表":
						DataGridEditOrSave();
						break;
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.Message, "提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The grid is not refreshed while the tree reports IsChecking; the FireCheckAll
			// handler below refreshes unconditionally.
			if(!tvDept.IsChecking)
			{
				InitDataGrid();
			}
		}

		private void tvDept_FireCheckAll(object sender, bool bChecked)
		{
			InitDataGrid();
		}
	}
}
