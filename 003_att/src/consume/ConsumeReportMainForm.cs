/*
 * Shows a consumption report grid filtered by the start and end date pickers and by the
 * departments checked in tvDept. The grid is reloaded through InitDataGrid when the query button
 * is clicked, when a department check changes while tvDept is not checking, and when check-all
 * fires. Toolbar clicks are dispatched on the button's Tag. Exit closes the form at once. Every
 * other tag is first checked against the logged-in role's privileges and then opens consumption or
 * charge details for the current row, prints the grid or exports it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using etier.windows.ui;

using System.Data;
using att.business;
using att.business.bi;

namespace att.consume
{
	public class ConsumeReportMainForm : System.Windows.Forms.Form
	{
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBar toolBar2;
		/// <summary>
		/// Both BI objects are created once per form and used by every query below.
		/// </summary>
		private att.business.bi.ConsumeRecordBI _consumerecordbi=att.business.ABOFactory.BOFactory.GetConsumeRecordBI();
		private att.business.bi.ChargeRecordBI _chargerecordbi = att.business.ABOFactory.BOFactory.GetChargeRecordBI();
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolBarButton tbbdeleterecord;
		private System.Windows.Forms.ToolBarButton tbbexit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private HumanResource.common.PrivilegeDeptTreeView tvDept;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.DateTimePicker dtpstartdate;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Button btnQuery;
		private System.Windows.Forms.ToolBarButton tbbaddcheck;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbbconsumedetail;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbchargedetail;
		private System.ComponentModel.IContainer components;
		
		private void InitDataGrid()
		{
			// The pickers use the "yyyy-MM-dd" format, so their Text passes dates such as
			// 2024-03-01. The checked departments of tvDept limit the records. RetrieveStructure
			// rebuilds the columns from each new result.
			this.dgMain.DataSource = this._consumerecordbi.QueryConsumeReport(this.dtpstartdate.Text,this.dtpenddate.Text,this.tvDept.QueryString);
			this.dgMain.RetrieveStructure();

		}
		
		private void DataGridEditOrSave()
		{
		}

		private void DeleteRecord()
		{
			if (MessageBox.Show("是否要删除选中的签卡记录？", "删除", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			if (this.dgMain.SelectedItems.Count>0)
			{
				string _deletstr = "attrecordid in (";
				for (int i=0;i<this.dgMain.SelectedItems.Count;i++)
				{
					object key = this.dgMain.SelectedItems[i].GetRow().Cells["attrecordid"].Value;
					if (key != null)
						_deletstr = _deletstr + key + ",";
				}
				int pos = _deletstr.LastIndexOf(',');
				if (pos>0)
				{
					_deletstr = _deletstr.Substring(0,pos) + ")";
					if (this._consumerecordbi.DeleteByCondition(_deletstr))
						this.InitDataGrid();
				}
			}
		}
		
		/// <summary>
		/// Returns whether the logged-in role may use the given function under the consumption
		/// statistics process, and shows a notice when it may not. The toolbar passes each button's
		/// Tag as the function name, so callers must return on false.
		/// </summary>
		private bool CanAccessFunction(string function)
		{
			bool result = etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID,
				"消费统计管理",function);

			if (!result)
				MessageBox.Show("你无权访问此功能，请联系管理员！");
			return result;
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal, so O'Neil
		/// becomes O''Neil. Convert.ToString turns null into an empty string.
		/// </summary>
		private static string EscapeSql(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

		public ConsumeReportMainForm()	{
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()		{
			 this.components = new System.ComponentModel.Container();
			 System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConsumeReportMainForm));
			 this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			 this.toolBar2 = new System.Windows.Forms.ToolBar();
			 this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			 this.tbbaddcheck = new System.Windows.Forms.ToolBarButton();
			 this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			 this.tbbdeleterecord = new System.Windows.Forms.ToolBarButton();
			 this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			 this.tbbexit = new System.Windows.Forms.ToolBarButton();
			 this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			 this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
			 this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			 this.panel1 = new System.Windows.Forms.Panel();
			 this.label1 = new System.Windows.Forms.Label();
			 this.dtpenddate = new System.Windows.Forms.DateTimePicker();
			 this.dtpstartdate = new System.Windows.Forms.DateTimePicker();
			 this.btnQuery = new System.Windows.Forms.Button();
			 this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			 this.tbbconsumedetail = new System.Windows.Forms.ToolBarButton();
			 this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			 this.tbbchargedetail = new System.Windows.Forms.ToolBarButton();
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
			 this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.ExpandedGroupOnly;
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
			 this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			 // 
			 // toolBar2
			 // 
			 this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			 this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						  this.toolBarButton5,
																						  this.tbbconsumedetail,
																						  this.toolBarButton1,
																						  this.tbbchargedetail,
																						  this.toolBarButton4,
																						  this.tbbaddcheck,
																						  this.toolBarButton6,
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
			 // toolBarButton5
			 // 
			 this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			 // 
			 // tbbaddcheck
			 // 
			 this.tbbaddcheck.ImageIndex = 6;
			 this.tbbaddcheck.Tag = "打印";
			 this.tbbaddcheck.Text = "打印";
			 // 
			 // toolBarButton6
			 // 
			 this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			 // 
			 // tbbdeleterecord
			 // 
			 this.tbbdeleterecord.ImageIndex = 8;
			 this.tbbdeleterecord.Tag = "导出";
			 this.tbbdeleterecord.Text = "导出";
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
			 // toolBarButton1
			 // 
			 this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			 // 
			 // tbbconsumedetail
			 // 
			 this.tbbconsumedetail.ImageIndex = 1;
			 this.tbbconsumedetail.Tag = "消费明细";
			 this.tbbconsumedetail.Text = "消费明细";
			 // 
			 // toolBarButton4
			 // 
			 this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			 // 
			 // tbbchargedetail
			 // 
			 this.tbbchargedetail.ImageIndex = 1;
			 this.tbbchargedetail.Tag = "充值明细";
			 this.tbbchargedetail.Text = "充值明细";
			 // 
			 // ConsumeReportMainForm
			 // 
			 this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			 this.ClientSize = new System.Drawing.Size(760, 534);
			 this.Controls.Add(this.dgMain);
			 this.Controls.Add(this.panel1);
			 this.Controls.Add(this.splitter1);
			 this.Controls.Add(this.tvDept);
			 this.Controls.Add(this.toolBar2);
			 this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			 this.Name = "ConsumeReportMainForm";
			 this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			 this.Text = "消费统计报表";
			 this.Load += new System.EventHandler(this.ConsumeReportMainForm_Load);
			 ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			 this.panel1.ResumeLayout(false);
			 this.ResumeLayout(false);

		}
		
		/// <summary>
		/// Only seeds the pickers from global parameters; no query runs here.
		/// </summary>
		private void ConsumeReportMainForm_Load(object sender, System.EventArgs e)
		{
			this.dtpstartdate.Text = att.common.GlobalParam.S_STARTDATE;
			this.dtpenddate.Text = att.common.GlobalParam.S_ENDDATE;
		}
		
		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			this.InitDataGrid();
		}
		
		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Lowercasing lets "Exit" match as well. This check comes before the privilege
				// check, so closing never needs access.
				if (e.Button.Tag.ToString().ToLower() == "exit")
				{
					this.Close();
					return;
				}
			
				if (!this.CanAccessFunction(e.Button.Tag.ToString()))
					return;
		
				if (e.Button.Tag.ToString().Equals("消费明细"))
				{
					// Row below zero means no current row, and group or total rows carry no single
					// employee, so both cases return silently.
					if (this.dgMain.Row<0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
						return;

					eTierQueryResultForm consumeconfirmdetail = new eTierQueryResultForm();
					// The filter comes from the current row's employee-number and date cells. An
					// employee E01 gives employeeid='E01' and consumedate= followed by that row's
					// date, quoted.
					consumeconfirmdetail.DataSource = this._consumerecordbi.QueryByCondition
						("employeeid='"+EscapeSql(this.dgMain.GetValue("员工编号"))+"' and consumedate='"+EscapeSql(this.dgMain.GetValue("日期"))+"'");
					consumeconfirmdetail.ShowDialog();
					return;
				}
				if (e.Button.Tag.ToString().Equals("充值明细"))
				{
					if (this.dgMain.Row<0 || this.dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
						return;

					eTierQueryResultForm chargequerydetail = new eTierQueryResultForm();
					// Same lookup against charge records, matching on chargedate instead of
					// consumedate.
					chargequerydetail.DataSource = this._chargerecordbi.QueryByCondition
						("employeeid='"+EscapeSql(this.dgMain.GetValue("员工编号"))+"' and chargedate='"+EscapeSql(this.dgMain.GetValue("日期"))+"'");
					chargequerydetail.ShowDialog();
					return;
				}
				// This Tag belongs to tbbaddcheck. The "导出" Tag below belongs to tbbdeleterecord.
				if (e.Button.Tag.ToString().Equals("打印"))
				{
					this.dgMain.Print();
					return;
				}
				if (e.Button.Tag.ToString().Equals("导出"))
				{
					this.dgMain.ExportToExcel();
					return;
				}


			}
			catch(Exception ex)
			{
				// Errors from the privilege check, the queries or the dialogs end up here as an
				// information box, and the form stays open.
				MessageBox.Show((ex.Message),"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// While tvDept reports IsChecking, a check change causes no reload.
			if (!this.tvDept.IsChecking)
			{
				this.InitDataGrid();
			}
		}

		private void tvDept_FireCheckAll(object sender, bool bChecked)
		{
			// Reloads whether bChecked is true or false.
			this.InitDataGrid();
		}
		
	}
}
