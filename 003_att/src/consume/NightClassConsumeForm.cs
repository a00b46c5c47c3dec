/*
 * A Windows form for picking night-meal staff. It keeps the night-meal start and end times as
 * system parameters: they are loaded on open and written back on save. It queries employees into
 * the grid in one of three ways: those on shift tonight in the checked departments, everyone in
 * those departments, or a condition built by the import dialog. The grid's rows can then go to the
 * upload dialog, and a second dialog collects consumption records.
 */
namespace att.consume
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	using etier.business;
	using static etier.business.ABusinessFactory;
	using etier.windows;
		
	using att.business.bi;
	using static att.business.ABOFactory;

	/// <summary>
	/// 夜餐人员管理主画面：主要用于临时上传人员，管理夜宵人员的界面
	/// </summary>
	public class NightClassConsumeForm : System.Windows.Forms.Form	
	{
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnQuery;
		private System.Windows.Forms.DateTimePicker dtpstarttime;
		private System.Windows.Forms.DateTimePicker dtpEndTime;
		private System.Windows.Forms.Button btnUpload;
		private System.Windows.Forms.Button btnSaveConfig;
		/// <summary>
		/// Employee query service; each of the three query handlers sends its SQL condition through
		/// it and shows the returned view in the grid.
		/// </summary>
		private AttUserInfoBI _attuserinfobi = BOFactory.GetAttUserInfoBI();
		private ConsumeMachineBI _consumemachinebi = BOFactory.GetConsumeMachineBI();
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private HumanResource.common.PrivilegeDeptTreeView tvDept;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Button btnQueryAll;
		private System.Windows.Forms.Button btnRetrieve;
		private System.Windows.Forms.Button btnImport;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Reads and writes the same two night-meal time parameters from both the Load and Save
		/// handlers.
		/// </summary>
		private etier.business.bi.SystemParamBI _systemparambi = BusinessFactory.CreateSystemParamBI();

		public NightClassConsumeForm()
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
			this.dtpstarttime = new System.Windows.Forms.DateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnRetrieve = new System.Windows.Forms.Button();
			this.btnQueryAll = new System.Windows.Forms.Button();
			this.btnSaveConfig = new System.Windows.Forms.Button();
			this.btnUpload = new System.Windows.Forms.Button();
			this.btnQuery = new System.Windows.Forms.Button();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.btnImport = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			// 
			// dtpstarttime
			// 
			this.dtpstarttime.CustomFormat = "HH:mm";
			this.dtpstarttime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpstarttime.Location = new System.Drawing.Point(96, 16);
			this.dtpstarttime.Name = "dtpstarttime";
			this.dtpstarttime.ShowUpDown = true;
			this.dtpstarttime.Size = new System.Drawing.Size(120, 21);
			this.dtpstarttime.TabIndex = 45;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(79, 17);
			this.label5.TabIndex = 46;
			this.label5.Text = "夜宵开始时间";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtpEndTime
			// 
			this.dtpEndTime.CustomFormat = "HH:mm";
			this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEndTime.Location = new System.Drawing.Point(96, 56);
			this.dtpEndTime.Name = "dtpEndTime";
			this.dtpEndTime.ShowUpDown = true;
			this.dtpEndTime.Size = new System.Drawing.Size(120, 21);
			this.dtpEndTime.TabIndex = 47;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(79, 17);
			this.label1.TabIndex = 48;
			this.label1.Text = "夜宵结束时间";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnImport);
			this.panel1.Controls.Add(this.btnRetrieve);
			this.panel1.Controls.Add(this.btnQueryAll);
			this.panel1.Controls.Add(this.btnSaveConfig);
			this.panel1.Controls.Add(this.btnUpload);
			this.panel1.Controls.Add(this.btnQuery);
			this.panel1.Controls.Add(this.dtpstarttime);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.dtpEndTime);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 96);
			this.panel1.TabIndex = 49;
			// 
			// btnRetrieve
			// 
			this.btnRetrieve.Location = new System.Drawing.Point(352, 16);
			this.btnRetrieve.Name = "btnRetrieve";
			this.btnRetrieve.Size = new System.Drawing.Size(96, 23);
			this.btnRetrieve.TabIndex = 55;
			this.btnRetrieve.Text = "采集消费记录";
			this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
			// 
			// btnQueryAll
			// 
			this.btnQueryAll.Location = new System.Drawing.Point(352, 56);
			this.btnQueryAll.Name = "btnQueryAll";
			this.btnQueryAll.Size = new System.Drawing.Size(96, 23);
			this.btnQueryAll.TabIndex = 54;
			this.btnQueryAll.Text = "查询所有人员";
			this.btnQueryAll.Click += new System.EventHandler(this.btnQueryAll_Click);
			// 
			// btnSaveConfig
			// 
			this.btnSaveConfig.Location = new System.Drawing.Point(240, 16);
			this.btnSaveConfig.Name = "btnSaveConfig";
			this.btnSaveConfig.Size = new System.Drawing.Size(96, 23);
			this.btnSaveConfig.TabIndex = 53;
			this.btnSaveConfig.Text = "保存配置";
			this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
			// 
			// btnUpload
			// 
			this.btnUpload.Location = new System.Drawing.Point(568, 56);
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Size = new System.Drawing.Size(88, 23);
			this.btnUpload.TabIndex = 50;
			this.btnUpload.Text = "上传人员";
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// btnQuery
			// 
			this.btnQuery.Location = new System.Drawing.Point(240, 56);
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.Size = new System.Drawing.Size(96, 23);
			this.btnQuery.TabIndex = 49;
			this.btnQuery.Text = "查询值班人员";
			this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
			// 
			// dgMain
			// 
			this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.AutoFocus = true;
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
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.ExpandedGroup;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(219, 96);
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
			this.dgMain.Size = new System.Drawing.Size(581, 429);
			this.dgMain.TabIndex = 85;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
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
			this.tvDept.Location = new System.Drawing.Point(0, 96);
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
			this.tvDept.Size = new System.Drawing.Size(216, 429);
			this.tvDept.TabIndex = 86;
			this.tvDept.TextFieldName = "deptname";
			this.tvDept.UncheckedAccessType = null;
			this.tvDept.UserID = null;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(216, 96);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 429);
			this.splitter1.TabIndex = 87;
			this.splitter1.TabStop = false;
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(464, 56);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(88, 23);
			this.btnImport.TabIndex = 56;
			this.btnImport.Text = "导入人员";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// NightClassConsumeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(800, 525);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tvDept);
			this.Controls.Add(this.panel1);
			this.Name = "NightClassConsumeForm";
			this.Text = "夜宵人员自动上传程序";
			this.Load += new System.EventHandler(this.NightClassConsumeForm_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region BaseController method
		
		/// <summary>
		/// The end time is read only when a stored start time exists and is not empty; otherwise
		/// both pickers fall back to 20:00 and 23:59.
		/// </summary>
		private void NightClassConsumeForm_Load(object sender, System.EventArgs e)
		{
			string dttop1 = this._systemparambi.QueryValueByName("夜餐开始时间");
			if(dttop1 != null && dttop1.Length > 0)
			{
				this.dtpstarttime.Text = dttop1;
				this.dtpEndTime.Text = this._systemparambi.QueryValueByName("夜餐结束时间");
			}
			else
			{
				this.dtpstarttime.Text = "20:00";
				this.dtpEndTime.Text = "23:59";
			}
		}

		/// <summary>
		/// Saves the pickers' "HH:mm" text under the same parameter names that Load reads.
		/// </summary>
		private void btnSaveConfig_Click(object sender, System.EventArgs e)
		{
			this._systemparambi.UpdateValue("夜餐开始时间", this.dtpstarttime.Text);
			this._systemparambi.UpdateValue("夜餐结束时间", this.dtpEndTime.Text);
		}

		/// <summary>
		/// The upload dialog gets a copy of the grid's table, so its changes do not reach the grid;
		/// with no data loaded it opens empty.
		/// </summary>
		private void btnUpload_Click(object sender, System.EventArgs e)
		{
			ConsumeUserInfoUploadForm uploadform = new ConsumeUserInfoUploadForm();
			DataView dv = (DataView) this.dgMain.DataSource;
			if(dv != null)
				uploadform.UserInfoDataView = dv.Table.Copy().DefaultView;
			uploadform.ShowDialog();
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			string sdate = System.DateTime.Now.ToString("yyyy-MM-dd");
			// Matches staff whose temporary shift covers today and whose class ends at or after
			// the start time, or crosses midnight (checkout < checkin) and starts by the end time.
			// It also matches staff with such a class in a regular shift who have no temporary
			// shift today. For example, 22:00–06:00 qualifies because 22:00 <= 23:59. The
			// zero-padded date and time strings compare in order. The result is ANDed with the
			// department filter.
			string sSql = "(employeeid in (select employeeid from t_tempshift where startdate<='"+sdate+"' and enddate>='"+sdate+"' and attclassid in(select attclassid from t_attclass where checkouttime>='"+this.dtpstarttime.Text+"' or (checkouttime<checkintime and checkintime<='"+this.dtpEndTime.Text+"'))) " + 
					"or (employeeid in (select employeeid from t_employeeshift where startdate<='"+sdate+"' and enddate>='"+sdate+"' and shiftid in (select shiftid from t_shiftdetail where attclassid in(select attclassid from t_attclass where checkouttime>='"+this.dtpstarttime.Text+"' or (checkouttime<checkintime and checkintime<='"+this.dtpEndTime.Text+"')))) " +
					"and employeeid not in(select employeeid from t_tempshift where startdate<='"+sdate+"' and enddate>='"+sdate+"' ))) and " + this.tvDept.QueryString;
			DataView ret = _attuserinfobi.QueryByCondition(sSql);
			this.dgMain.DataSource = ret;
			this.dgMain.RetrieveStructure();
		}

		private void btnQueryAll_Click(object sender, System.EventArgs e)
		{
			// No shift filter: everyone in the departments checked in the tree.
			DataView retdv = this._attuserinfobi.QueryByCondition(this.tvDept.QueryString);
			this.dgMain.DataSource = retdv;
			this.dgMain.RetrieveStructure();
		}

		private void btnRetrieve_Click(object sender, System.EventArgs e)
		{
			ConsumeRecordRetrieveForm retrieveform = new ConsumeRecordRetrieveForm();
			retrieveform.ShowDialog();
		}

		private void btnImport_Click(object sender, System.EventArgs e)
		{
			NightClassUserImportForm f = new NightClassUserImportForm();
			// The grid is reloaded only when the import dialog closes with OK.
			if(f.ShowDialog() == DialogResult.OK)
			{
				DataView retdv = this._attuserinfobi.QueryByCondition(f.EmployeeNOCondition);
				this.dgMain.DataSource = retdv;
				this.dgMain.RetrieveStructure();
			}
		}
		#endregion
	}
}
