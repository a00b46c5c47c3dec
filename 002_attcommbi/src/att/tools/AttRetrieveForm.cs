/*
 * Runs a Windows Forms tool that collects punch records from attendance machines on a daily
 * schedule and can push local attendance data to a remote web service. Main checks for a second
 * instance, sets up the database connection and log file, then shows the form. Load and
 * InitializeData read the saved XML settings into the controls and into the schedule fields
 * (_altimes, the recalculation tables, _nexttimeindex and _nextdate). The 30-second timer reads
 * those fields to fire RetrieveData on the helper and then optionally UpdataToServer, and it also
 * sets machine clocks once a day. btnOK_Click writes the settings back to the same XML and calls
 * InitializeData again, so schedule changes only take effect through that path or a restart.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using Microsoft.Win32;

using etier.util.system;
using etier.db;
using etier.business;
using etier.report;
using att.business;
using att.business.function;
using att.business.bo;
using att.business.bi;
using att.business.dataset;
using att.tools.common;
using att.tools.dataset;
using att.common;

namespace att.tools
{
	/// <summary>
	/// Summary description for AttRetrieveForm.
	/// </summary>
	public class AttRetrieveForm : System.Windows.Forms.Form
	{
		#region        属性变量
		/// <summary>
		/// Web service proxy. It is only created once a server address is used: in InitializeData
		/// when uploading is enabled, on manual upload, or lazily for report items. Until then it
		/// stays null.
		/// </summary>
		private att.tools.AttService.AttendanceService _attendanceservice;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
        private NotifyIcon ntiIcon;
		private System.Windows.Forms.ContextMenu cntMenu;
		private System.Windows.Forms.MenuItem meuitemRestore;
		private System.Windows.Forms.MenuItem meuitemClose;
		private System.Windows.Forms.Timer tmrCompareTime;
		private System.Windows.Forms.MenuItem meuitemContact;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabDefault;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox grpRetrieveTime;
		private System.Windows.Forms.CheckBox chkPointInTime4;
		private System.Windows.Forms.CheckBox chkPointInTime3;
		private System.Windows.Forms.CheckBox chkPointInTime2;
		private System.Windows.Forms.CheckBox chkPointInTime1;
		private System.Windows.Forms.GroupBox grpOthers;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.CheckBox chkRunOnStart;
		private System.Windows.Forms.GroupBox grpOtherSettings;
		private System.Windows.Forms.Button btnUpdataLocalReportItem;
		private System.Windows.Forms.Label lblAlterReportTip;
		private System.Windows.Forms.Button btnEmployeIdAndFingerPrint;
		private System.Windows.Forms.GroupBox grpServerAddressConfiguration;
		private System.Windows.Forms.TextBox txtServerAddress;
		private System.Windows.Forms.CheckBox chbServerAddress;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dtpPointInTime1;
		private System.Windows.Forms.DateTimePicker dtpPointInTime2;
		private System.Windows.Forms.DateTimePicker dtpPointInTime3;
		private System.Windows.Forms.DateTimePicker dtpPointInTime4;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckedListBox clbMachines;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.IContainer components;
		private DSSetting _dssetting = new DSSetting(); 
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtstatus;
		private System.Windows.Forms.CheckBox chbAutoDelete;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.DateTimePicker dtpstartdate;
		private System.Windows.Forms.CheckBox chkPeriod;
		private System.Windows.Forms.Button btnRetrieveRecordToXml;
		private System.Windows.Forms.Button btnRetrieveRecord;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkRecalculatedaily1;
		private System.Windows.Forms.CheckBox chbRecalmonth1;
		private System.Windows.Forms.CheckBox chbRecalmonth2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chkRecalculatedaily2;
		private System.Windows.Forms.CheckBox chbRecalmonth3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox chkRecalculatedaily3;
		private System.Windows.Forms.CheckBox chbRecalmonth4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox chkRecalculatedaily4;

		/// <summary>
		/// Start times of the active retrieval slots as "HH:mm" strings, sorted in InitializeData.
		/// Zero-padded 24-hour strings sort lexically in clock order, so string comparison works as
		/// time comparison.
		/// </summary>
		private ArrayList _altimes = null;

		/// <summary>
		/// Whether to recalculate daily and monthly reports, keyed by the slot's "HH:mm" text.
		/// Every loaded row is entered, active or not, so the (bool) casts in the timer find a key
		/// for any active slot. If two rows share the same time, the later row's flags win.
		/// </summary>
		private Hashtable _htRecalDaily = null;
		private Hashtable _htRecalMonth = null;

		private CheckBox chkDeleteMachineRecord;

		private att.business.bi.AttMachineBI _attmachinebi = att.business.ABOFactory.BOFactory.GetAttMachineBI();
        private AttMonthReportBI _monthreportbi = ABOFactory.BOFactory.GetAttMonthReportBI();
        private AttDailyReportBI _dailyreportbi = ABOFactory.BOFactory.GetAttDailyReportBI();
		private att.business.bi.AttRecordBI _attrecordbi = att.business.ABOFactory.BOFactory.GetAttRecordBI();

		private etier.windows.ui.eTierNumTextBox txtMachinecount;
        private Label label8;

		/// <summary>
		/// Performs the actual machine download and record insertion, both for scheduled runs and
		/// for the manual and XML imports.
		/// </summary>
		private att.common.CheckRetrieveHelper _helper = new CheckRetrieveHelper();

		/// <summary>
		/// Position of the next slot to fire. It only grows, and readers take it modulo
		/// _altimes.Count. A wrap back to a multiple of Count marks the move to the next day.
		/// </summary>
		private int _nexttimeindex = 0;
		/// <summary>
		/// Date (yyyy-MM-dd) joined with the slot time to form the next firing moment.
		/// </summary>
		private string _nextdate = DateTime.Now.ToString("yyyy-MM-dd");

		/// <summary>
		/// Set while a scheduled retrieval is running. The timer and the manual upload both refuse
		/// to start while it is true.
		/// </summary>
		private bool _isRun = false;

		/// <summary>
		/// Becomes true once the saved machine selection has been applied to the checklist, so the
		/// Paint handler does it only once.
		/// </summary>
		private bool _bmachineschecked = false;

        private CheckBox chbCalMonth;
        private CheckBox chbCalDaily;

		private Button btnManualUpload;
        private Label label9;
        private ProgressBar pbUpload;

		/// <summary>
		/// Win32 call that reports whether the machine has an internet connection. The timer uses
		/// it to skip the upload when the machine is offline.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
		private static extern bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

		/// <summary>
		/// Starts true, so no clock sync happens on the first day if the program starts after the
		/// sync time. It is reset to false only while the clock is before the sync time.
		/// </summary>
		private bool _bhasadjust = true;
        private CheckBox chbAdjustTime;
        private Button btnImportType2;
        private Button btnImportType1;
        private Button btnRealtime;

		/// <summary>
		/// Supplies the local side of the upload: organisation codes, department mapping and the
		/// datasets of employees, bills, records and reports.
		/// </summary>
		private AttDataUpOperateClass _attdataupoperateclass = new AttDataUpOperateClass();

		//attributes use for sending data
		private BinaryFormatterClass _bfc = new BinaryFormatterClass();
        private Button btnDBConfig;
        private Button btnUploaduser;
        private Button btnConfigDevice;
        private DateTimePicker dtpAdjustTime;
		#endregion

		#region        windows窗体设计器生成的构造函数
		public AttRetrieveForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		#endregion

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

		#region        Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AttRetrieveForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ntiIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.cntMenu = new System.Windows.Forms.ContextMenu();
            this.meuitemContact = new System.Windows.Forms.MenuItem();
            this.meuitemRestore = new System.Windows.Forms.MenuItem();
            this.meuitemClose = new System.Windows.Forms.MenuItem();
            this.tmrCompareTime = new System.Windows.Forms.Timer(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabDefault = new System.Windows.Forms.TabPage();
            this.btnConfigDevice = new System.Windows.Forms.Button();
            this.grpOthers = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dtpAdjustTime = new System.Windows.Forms.DateTimePicker();
            this.chbAdjustTime = new System.Windows.Forms.CheckBox();
            this.txtMachinecount = new etier.windows.ui.eTierNumTextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.chkRunOnStart = new System.Windows.Forms.CheckBox();
            this.chkDeleteMachineRecord = new System.Windows.Forms.CheckBox();
            this.grpRetrieveTime = new System.Windows.Forms.GroupBox();
            this.chbRecalmonth4 = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkRecalculatedaily4 = new System.Windows.Forms.CheckBox();
            this.chbRecalmonth3 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkRecalculatedaily3 = new System.Windows.Forms.CheckBox();
            this.chbRecalmonth2 = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkRecalculatedaily2 = new System.Windows.Forms.CheckBox();
            this.chbRecalmonth1 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpPointInTime4 = new System.Windows.Forms.DateTimePicker();
            this.dtpPointInTime3 = new System.Windows.Forms.DateTimePicker();
            this.dtpPointInTime2 = new System.Windows.Forms.DateTimePicker();
            this.chkPointInTime4 = new System.Windows.Forms.CheckBox();
            this.chkPointInTime3 = new System.Windows.Forms.CheckBox();
            this.chkPointInTime2 = new System.Windows.Forms.CheckBox();
            this.chkRecalculatedaily1 = new System.Windows.Forms.CheckBox();
            this.chkPointInTime1 = new System.Windows.Forms.CheckBox();
            this.dtpPointInTime1 = new System.Windows.Forms.DateTimePicker();
            this.btnUploaduser = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.chbCalMonth = new System.Windows.Forms.CheckBox();
            this.chbCalDaily = new System.Windows.Forms.CheckBox();
            this.btnRetrieveRecordToXml = new System.Windows.Forms.Button();
            this.btnRetrieveRecord = new System.Windows.Forms.Button();
            this.chbAutoDelete = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpenddate = new System.Windows.Forms.DateTimePicker();
            this.dtpstartdate = new System.Windows.Forms.DateTimePicker();
            this.chkPeriod = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtstatus = new System.Windows.Forms.TextBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnImportType2 = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.btnImportType1 = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpOtherSettings = new System.Windows.Forms.GroupBox();
            this.btnUpdataLocalReportItem = new System.Windows.Forms.Button();
            this.lblAlterReportTip = new System.Windows.Forms.Label();
            this.btnEmployeIdAndFingerPrint = new System.Windows.Forms.Button();
            this.grpServerAddressConfiguration = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtServerAddress = new System.Windows.Forms.TextBox();
            this.chbServerAddress = new System.Windows.Forms.CheckBox();
            this.btnManualUpload = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.clbMachines = new System.Windows.Forms.CheckedListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDBConfig = new System.Windows.Forms.Button();
            this.btnRealtime = new System.Windows.Forms.Button();
            this.pbUpload = new System.Windows.Forms.ProgressBar();
            this.tabControl1.SuspendLayout();
            this.tabDefault.SuspendLayout();
            this.grpOthers.SuspendLayout();
            this.grpRetrieveTime.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpOtherSettings.SuspendLayout();
            this.grpServerAddressConfiguration.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(432, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(520, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ntiIcon
            // 
            this.ntiIcon.ContextMenu = this.cntMenu;
            this.ntiIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("ntiIcon.Icon")));
            this.ntiIcon.Text = "定时采集考勤记录工具";
            this.ntiIcon.DoubleClick += new System.EventHandler(this.ntiIcon_DoubleClick);
            // 
            // cntMenu
            // 
            this.cntMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.meuitemContact,
            this.meuitemRestore,
            this.meuitemClose});
            // 
            // meuitemContact
            // 
            this.meuitemContact.Index = 0;
            this.meuitemContact.Text = "关于我们";
            this.meuitemContact.Click += new System.EventHandler(this.meuitemContact_Click);
            // 
            // meuitemRestore
            // 
            this.meuitemRestore.Index = 1;
            this.meuitemRestore.Text = "还原";
            this.meuitemRestore.Click += new System.EventHandler(this.meuitemRestore_Click);
            // 
            // meuitemClose
            // 
            this.meuitemClose.Index = 2;
            this.meuitemClose.Text = "退出";
            this.meuitemClose.Click += new System.EventHandler(this.meuitemClose_Click);
            // 
            // tmrCompareTime
            // 
            this.tmrCompareTime.Interval = 30000;
            this.tmrCompareTime.Tick += new System.EventHandler(this.tmrCompareTime_Tick);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDefault);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(200, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(418, 431);
            this.tabControl1.TabIndex = 5;
            // 
            // tabDefault
            // 
            this.tabDefault.Controls.Add(this.btnConfigDevice);
            this.tabDefault.Controls.Add(this.grpOthers);
            this.tabDefault.Controls.Add(this.grpRetrieveTime);
            this.tabDefault.Controls.Add(this.btnUploaduser);
            this.tabDefault.Location = new System.Drawing.Point(4, 21);
            this.tabDefault.Name = "tabDefault";
            this.tabDefault.Size = new System.Drawing.Size(410, 406);
            this.tabDefault.TabIndex = 0;
            this.tabDefault.Tag = "";
            this.tabDefault.Text = "常规设置";
            // 
            // btnConfigDevice
            // 
            this.btnConfigDevice.Location = new System.Drawing.Point(120, 360);
            this.btnConfigDevice.Name = "btnConfigDevice";
            this.btnConfigDevice.TabIndex = 4;
            this.btnConfigDevice.Text = "配置设备";
            this.btnConfigDevice.Click += new System.EventHandler(this.btnConfigDevice_Click);
            // 
            // grpOthers
            // 
            this.grpOthers.Controls.Add(this.label9);
            this.grpOthers.Controls.Add(this.dtpAdjustTime);
            this.grpOthers.Controls.Add(this.chbAdjustTime);
            this.grpOthers.Controls.Add(this.txtMachinecount);
            this.grpOthers.Controls.Add(this.lblNote);
            this.grpOthers.Controls.Add(this.chkRunOnStart);
            this.grpOthers.Controls.Add(this.chkDeleteMachineRecord);
            this.grpOthers.Location = new System.Drawing.Point(16, 200);
            this.grpOthers.Name = "grpOthers";
            this.grpOthers.Size = new System.Drawing.Size(376, 144);
            this.grpOthers.TabIndex = 2;
            this.grpOthers.TabStop = false;
            this.grpOthers.Text = "其它设置";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(176, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(176, 23);
            this.label9.TabIndex = 128;
            this.label9.Text = "自动同步考勤机时间";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpAdjustTime
            // 
            this.dtpAdjustTime.CustomFormat = "HH:mm";
            this.dtpAdjustTime.Enabled = false;
            this.dtpAdjustTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAdjustTime.Location = new System.Drawing.Point(80, 24);
            this.dtpAdjustTime.Name = "dtpAdjustTime";
            this.dtpAdjustTime.ShowUpDown = true;
            this.dtpAdjustTime.Size = new System.Drawing.Size(88, 21);
            this.dtpAdjustTime.TabIndex = 127;
            // 
            // chbAdjustTime
            // 
            this.chbAdjustTime.Location = new System.Drawing.Point(24, 24);
            this.chbAdjustTime.Name = "chbAdjustTime";
            this.chbAdjustTime.Size = new System.Drawing.Size(56, 24);
            this.chbAdjustTime.TabIndex = 126;
            this.chbAdjustTime.Text = "时间";
            this.chbAdjustTime.CheckedChanged += new System.EventHandler(this.chbAdjustTime_CheckedChanged);
            // 
            // txtMachinecount
            // 
            this.txtMachinecount.Decimals = -1;
            this.txtMachinecount.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMachinecount.DoubleValue = 0;
            this.txtMachinecount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMachinecount.IntValue = 0;
            this.txtMachinecount.Location = new System.Drawing.Point(136, 56);
            this.txtMachinecount.Name = "txtMachinecount";
            this.txtMachinecount.Size = new System.Drawing.Size(48, 21);
            this.txtMachinecount.TabIndex = 125;
            this.txtMachinecount.Text = "0";
            this.txtMachinecount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNote
            // 
            this.lblNote.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNote.ForeColor = System.Drawing.Color.Red;
            this.lblNote.Location = new System.Drawing.Point(24, 88);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(240, 18);
            this.lblNote.TabIndex = 3;
            this.lblNote.Text = "(注:记录数0表示每次采集都清除机上记录)";
            // 
            // chkRunOnStart
            // 
            this.chkRunOnStart.Location = new System.Drawing.Point(24, 112);
            this.chkRunOnStart.Name = "chkRunOnStart";
            this.chkRunOnStart.Size = new System.Drawing.Size(90, 24);
            this.chkRunOnStart.TabIndex = 1;
            this.chkRunOnStart.Text = "开机启动";
            this.chkRunOnStart.CheckedChanged += new System.EventHandler(this.chkRunOnStart_CheckedChanged);
            // 
            // chkDeleteMachineRecord
            // 
            this.chkDeleteMachineRecord.Location = new System.Drawing.Point(24, 56);
            this.chkDeleteMachineRecord.Name = "chkDeleteMachineRecord";
            this.chkDeleteMachineRecord.Size = new System.Drawing.Size(250, 24);
            this.chkDeleteMachineRecord.TabIndex = 0;
            this.chkDeleteMachineRecord.Tag = "";
            this.chkDeleteMachineRecord.Text = "考勤机上记录大于         自动删除";
            // 
            // grpRetrieveTime
            // 
            this.grpRetrieveTime.Controls.Add(this.chbRecalmonth4);
            this.grpRetrieveTime.Controls.Add(this.label7);
            this.grpRetrieveTime.Controls.Add(this.chkRecalculatedaily4);
            this.grpRetrieveTime.Controls.Add(this.chbRecalmonth3);
            this.grpRetrieveTime.Controls.Add(this.label6);
            this.grpRetrieveTime.Controls.Add(this.chkRecalculatedaily3);
            this.grpRetrieveTime.Controls.Add(this.chbRecalmonth2);
            this.grpRetrieveTime.Controls.Add(this.label5);
            this.grpRetrieveTime.Controls.Add(this.chkRecalculatedaily2);
            this.grpRetrieveTime.Controls.Add(this.chbRecalmonth1);
            this.grpRetrieveTime.Controls.Add(this.label4);
            this.grpRetrieveTime.Controls.Add(this.dtpPointInTime4);
            this.grpRetrieveTime.Controls.Add(this.dtpPointInTime3);
            this.grpRetrieveTime.Controls.Add(this.dtpPointInTime2);
            this.grpRetrieveTime.Controls.Add(this.chkPointInTime4);
            this.grpRetrieveTime.Controls.Add(this.chkPointInTime3);
            this.grpRetrieveTime.Controls.Add(this.chkPointInTime2);
            this.grpRetrieveTime.Controls.Add(this.chkRecalculatedaily1);
            this.grpRetrieveTime.Controls.Add(this.chkPointInTime1);
            this.grpRetrieveTime.Controls.Add(this.dtpPointInTime1);
            this.grpRetrieveTime.Location = new System.Drawing.Point(16, 16);
            this.grpRetrieveTime.Name = "grpRetrieveTime";
            this.grpRetrieveTime.Size = new System.Drawing.Size(376, 176);
            this.grpRetrieveTime.TabIndex = 1;
            this.grpRetrieveTime.TabStop = false;
            this.grpRetrieveTime.Text = "采集时间";
            // 
            // chbRecalmonth4
            // 
            this.chbRecalmonth4.Location = new System.Drawing.Point(304, 128);
            this.chbRecalmonth4.Name = "chbRecalmonth4";
            this.chbRecalmonth4.Size = new System.Drawing.Size(64, 24);
            this.chbRecalmonth4.TabIndex = 25;
            this.chbRecalmonth4.Text = "月报表";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(168, 128);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 23);
            this.label7.TabIndex = 24;
            this.label7.Text = "自动计算：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkRecalculatedaily4
            // 
            this.chkRecalculatedaily4.Location = new System.Drawing.Point(240, 128);
            this.chkRecalculatedaily4.Name = "chkRecalculatedaily4";
            this.chkRecalculatedaily4.Size = new System.Drawing.Size(64, 24);
            this.chkRecalculatedaily4.TabIndex = 23;
            this.chkRecalculatedaily4.Text = "日报表";
            // 
            // chbRecalmonth3
            // 
            this.chbRecalmonth3.Location = new System.Drawing.Point(304, 96);
            this.chbRecalmonth3.Name = "chbRecalmonth3";
            this.chbRecalmonth3.Size = new System.Drawing.Size(64, 24);
            this.chbRecalmonth3.TabIndex = 22;
            this.chbRecalmonth3.Text = "月报表";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(168, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 23);
            this.label6.TabIndex = 21;
            this.label6.Text = "自动计算：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkRecalculatedaily3
            // 
            this.chkRecalculatedaily3.Location = new System.Drawing.Point(240, 96);
            this.chkRecalculatedaily3.Name = "chkRecalculatedaily3";
            this.chkRecalculatedaily3.Size = new System.Drawing.Size(64, 24);
            this.chkRecalculatedaily3.TabIndex = 20;
            this.chkRecalculatedaily3.Text = "日报表";
            // 
            // chbRecalmonth2
            // 
            this.chbRecalmonth2.Location = new System.Drawing.Point(304, 64);
            this.chbRecalmonth2.Name = "chbRecalmonth2";
            this.chbRecalmonth2.Size = new System.Drawing.Size(64, 24);
            this.chbRecalmonth2.TabIndex = 19;
            this.chbRecalmonth2.Text = "月报表";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(168, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 23);
            this.label5.TabIndex = 18;
            this.label5.Text = "自动计算：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkRecalculatedaily2
            // 
            this.chkRecalculatedaily2.Location = new System.Drawing.Point(240, 64);
            this.chkRecalculatedaily2.Name = "chkRecalculatedaily2";
            this.chkRecalculatedaily2.Size = new System.Drawing.Size(64, 24);
            this.chkRecalculatedaily2.TabIndex = 17;
            this.chkRecalculatedaily2.Text = "日报表";
            // 
            // chbRecalmonth1
            // 
            this.chbRecalmonth1.Location = new System.Drawing.Point(304, 32);
            this.chbRecalmonth1.Name = "chbRecalmonth1";
            this.chbRecalmonth1.Size = new System.Drawing.Size(64, 24);
            this.chbRecalmonth1.TabIndex = 16;
            this.chbRecalmonth1.Text = "月报表";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(168, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 23);
            this.label4.TabIndex = 15;
            this.label4.Text = "自动计算：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpPointInTime4
            // 
            this.dtpPointInTime4.CustomFormat = "HH:mm";
            this.dtpPointInTime4.Enabled = false;
            this.dtpPointInTime4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPointInTime4.Location = new System.Drawing.Point(80, 128);
            this.dtpPointInTime4.Name = "dtpPointInTime4";
            this.dtpPointInTime4.ShowUpDown = true;
            this.dtpPointInTime4.Size = new System.Drawing.Size(88, 21);
            this.dtpPointInTime4.TabIndex = 14;
            // 
            // dtpPointInTime3
            // 
            this.dtpPointInTime3.CustomFormat = "HH:mm";
            this.dtpPointInTime3.Enabled = false;
            this.dtpPointInTime3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPointInTime3.Location = new System.Drawing.Point(80, 96);
            this.dtpPointInTime3.Name = "dtpPointInTime3";
            this.dtpPointInTime3.ShowUpDown = true;
            this.dtpPointInTime3.Size = new System.Drawing.Size(88, 21);
            this.dtpPointInTime3.TabIndex = 13;
            // 
            // dtpPointInTime2
            // 
            this.dtpPointInTime2.CustomFormat = "HH:mm";
            this.dtpPointInTime2.Enabled = false;
            this.dtpPointInTime2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPointInTime2.Location = new System.Drawing.Point(80, 64);
            this.dtpPointInTime2.Name = "dtpPointInTime2";
            this.dtpPointInTime2.ShowUpDown = true;
            this.dtpPointInTime2.Size = new System.Drawing.Size(88, 21);
            this.dtpPointInTime2.TabIndex = 12;
            // 
            // chkPointInTime4
            // 
            this.chkPointInTime4.Location = new System.Drawing.Point(22, 128);
            this.chkPointInTime4.Name = "chkPointInTime4";
            this.chkPointInTime4.Size = new System.Drawing.Size(56, 24);
            this.chkPointInTime4.TabIndex = 6;
            this.chkPointInTime4.Text = "时间4";
            this.chkPointInTime4.CheckedChanged += new System.EventHandler(this.chkPointInTime_CheckedChanged);
            // 
            // chkPointInTime3
            // 
            this.chkPointInTime3.Location = new System.Drawing.Point(22, 96);
            this.chkPointInTime3.Name = "chkPointInTime3";
            this.chkPointInTime3.Size = new System.Drawing.Size(56, 24);
            this.chkPointInTime3.TabIndex = 4;
            this.chkPointInTime3.Text = "时间3";
            this.chkPointInTime3.CheckedChanged += new System.EventHandler(this.chkPointInTime_CheckedChanged);
            // 
            // chkPointInTime2
            // 
            this.chkPointInTime2.Location = new System.Drawing.Point(22, 64);
            this.chkPointInTime2.Name = "chkPointInTime2";
            this.chkPointInTime2.Size = new System.Drawing.Size(56, 20);
            this.chkPointInTime2.TabIndex = 2;
            this.chkPointInTime2.Text = "时间2";
            this.chkPointInTime2.CheckedChanged += new System.EventHandler(this.chkPointInTime_CheckedChanged);
            // 
            // chkRecalculatedaily1
            // 
            this.chkRecalculatedaily1.Location = new System.Drawing.Point(240, 32);
            this.chkRecalculatedaily1.Name = "chkRecalculatedaily1";
            this.chkRecalculatedaily1.Size = new System.Drawing.Size(64, 24);
            this.chkRecalculatedaily1.TabIndex = 1;
            this.chkRecalculatedaily1.Text = "日报表";
            // 
            // chkPointInTime1
            // 
            this.chkPointInTime1.Location = new System.Drawing.Point(22, 32);
            this.chkPointInTime1.Name = "chkPointInTime1";
            this.chkPointInTime1.Size = new System.Drawing.Size(56, 24);
            this.chkPointInTime1.TabIndex = 0;
            this.chkPointInTime1.Text = "时间1";
            this.chkPointInTime1.CheckedChanged += new System.EventHandler(this.chkPointInTime_CheckedChanged);
            // 
            // dtpPointInTime1
            // 
            this.dtpPointInTime1.CustomFormat = "HH:mm";
            this.dtpPointInTime1.Enabled = false;
            this.dtpPointInTime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPointInTime1.Location = new System.Drawing.Point(80, 32);
            this.dtpPointInTime1.Name = "dtpPointInTime1";
            this.dtpPointInTime1.ShowUpDown = true;
            this.dtpPointInTime1.Size = new System.Drawing.Size(88, 21);
            this.dtpPointInTime1.TabIndex = 4;
            // 
            // btnUploaduser
            // 
            this.btnUploaduser.Location = new System.Drawing.Point(32, 360);
            this.btnUploaduser.Name = "btnUploaduser";
            this.btnUploaduser.TabIndex = 3;
            this.btnUploaduser.Text = "登记用户";
            this.btnUploaduser.Click += new System.EventHandler(this.btnUploaduser_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.chbCalMonth);
            this.tabPage3.Controls.Add(this.chbCalDaily);
            this.tabPage3.Controls.Add(this.btnRetrieveRecordToXml);
            this.tabPage3.Controls.Add(this.btnRetrieveRecord);
            this.tabPage3.Controls.Add(this.chbAutoDelete);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.dtpenddate);
            this.tabPage3.Controls.Add(this.dtpstartdate);
            this.tabPage3.Controls.Add(this.chkPeriod);
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(410, 406);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "手动采集";
            // 
            // chbCalMonth
            // 
            this.chbCalMonth.Location = new System.Drawing.Point(136, 328);
            this.chbCalMonth.Name = "chbCalMonth";
            this.chbCalMonth.TabIndex = 103;
            this.chbCalMonth.Text = "生成月报表";
            // 
            // chbCalDaily
            // 
            this.chbCalDaily.Location = new System.Drawing.Point(24, 328);
            this.chbCalDaily.Name = "chbCalDaily";
            this.chbCalDaily.TabIndex = 102;
            this.chbCalDaily.Text = "生成日报表";
            // 
            // btnRetrieveRecordToXml
            // 
            this.btnRetrieveRecordToXml.Location = new System.Drawing.Point(104, 368);
            this.btnRetrieveRecordToXml.Name = "btnRetrieveRecordToXml";
            this.btnRetrieveRecordToXml.Size = new System.Drawing.Size(104, 23);
            this.btnRetrieveRecordToXml.TabIndex = 101;
            this.btnRetrieveRecordToXml.Text = "从XML采集导入";
            this.btnRetrieveRecordToXml.Click += new System.EventHandler(this.btnRetrieveRecordToXml_Click);
            // 
            // btnRetrieveRecord
            // 
            this.btnRetrieveRecord.BackColor = System.Drawing.SystemColors.Control;
            this.btnRetrieveRecord.Location = new System.Drawing.Point(24, 368);
            this.btnRetrieveRecord.Name = "btnRetrieveRecord";
            this.btnRetrieveRecord.Size = new System.Drawing.Size(72, 23);
            this.btnRetrieveRecord.TabIndex = 100;
            this.btnRetrieveRecord.Text = "采集记录";
            this.btnRetrieveRecord.Click += new System.EventHandler(this.btnRetrieveRecord_Click);
            // 
            // chbAutoDelete
            // 
            this.chbAutoDelete.Location = new System.Drawing.Point(24, 296);
            this.chbAutoDelete.Name = "chbAutoDelete";
            this.chbAutoDelete.Size = new System.Drawing.Size(232, 24);
            this.chbAutoDelete.TabIndex = 99;
            this.chbAutoDelete.Text = "采集好以后自动删除考勤机上记录";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(176, 264);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 23);
            this.label2.TabIndex = 98;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpenddate
            // 
            this.dtpenddate.CustomFormat = "yyyy-MM-dd";
            this.dtpenddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpenddate.Location = new System.Drawing.Point(200, 264);
            this.dtpenddate.Name = "dtpenddate";
            this.dtpenddate.Size = new System.Drawing.Size(88, 21);
            this.dtpenddate.TabIndex = 97;
            // 
            // dtpstartdate
            // 
            this.dtpstartdate.CustomFormat = "yyyy-MM-dd";
            this.dtpstartdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpstartdate.Location = new System.Drawing.Point(88, 264);
            this.dtpstartdate.Name = "dtpstartdate";
            this.dtpstartdate.Size = new System.Drawing.Size(88, 21);
            this.dtpstartdate.TabIndex = 96;
            // 
            // chkPeriod
            // 
            this.chkPeriod.Location = new System.Drawing.Point(24, 264);
            this.chkPeriod.Name = "chkPeriod";
            this.chkPeriod.Size = new System.Drawing.Size(72, 24);
            this.chkPeriod.TabIndex = 95;
            this.chkPeriod.Text = "时间段";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtstatus);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(376, 232);
            this.groupBox2.TabIndex = 85;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "考勤机信息";
            // 
            // txtstatus
            // 
            this.txtstatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtstatus.Location = new System.Drawing.Point(3, 17);
            this.txtstatus.Multiline = true;
            this.txtstatus.Name = "txtstatus";
            this.txtstatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtstatus.Size = new System.Drawing.Size(370, 212);
            this.txtstatus.TabIndex = 0;
            this.txtstatus.Text = "";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(410, 406);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "U盘采集";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.btnImportType2);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.btnImportType1);
            this.groupBox3.Location = new System.Drawing.Point(16, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(376, 128);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "数据导入";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label3.Location = new System.Drawing.Point(112, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(256, 23);
            this.label3.TabIndex = 11;
            this.label3.Text = "请选择GLOG.TXT文件";
            // 
            // btnImportType2
            // 
            this.btnImportType2.Location = new System.Drawing.Point(16, 80);
            this.btnImportType2.Name = "btnImportType2";
            this.btnImportType2.Size = new System.Drawing.Size(88, 23);
            this.btnImportType2.TabIndex = 10;
            this.btnImportType2.Text = "类型二导入";
            this.btnImportType2.Click += new System.EventHandler(this.btnImportType2_Click);
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label15.Location = new System.Drawing.Point(112, 40);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(256, 23);
            this.label15.TabIndex = 9;
            this.label15.Text = "请选择GLG_*.TXT;AGL_*.TXT文件";
            // 
            // btnImportType1
            // 
            this.btnImportType1.Location = new System.Drawing.Point(16, 32);
            this.btnImportType1.Name = "btnImportType1";
            this.btnImportType1.Size = new System.Drawing.Size(88, 23);
            this.btnImportType1.TabIndex = 0;
            this.btnImportType1.Text = "类型一导入";
            this.btnImportType1.Click += new System.EventHandler(this.btnImportType1_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grpOtherSettings);
            this.tabPage2.Controls.Add(this.grpServerAddressConfiguration);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(410, 406);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "远程上传";
            // 
            // grpOtherSettings
            // 
            this.grpOtherSettings.Controls.Add(this.btnUpdataLocalReportItem);
            this.grpOtherSettings.Controls.Add(this.lblAlterReportTip);
            this.grpOtherSettings.Controls.Add(this.btnEmployeIdAndFingerPrint);
            this.grpOtherSettings.Location = new System.Drawing.Point(16, 200);
            this.grpOtherSettings.Name = "grpOtherSettings";
            this.grpOtherSettings.Size = new System.Drawing.Size(376, 120);
            this.grpOtherSettings.TabIndex = 25;
            this.grpOtherSettings.TabStop = false;
            this.grpOtherSettings.Text = "其它操作";
            // 
            // btnUpdataLocalReportItem
            // 
            this.btnUpdataLocalReportItem.Location = new System.Drawing.Point(24, 29);
            this.btnUpdataLocalReportItem.Name = "btnUpdataLocalReportItem";
            this.btnUpdataLocalReportItem.Size = new System.Drawing.Size(128, 23);
            this.btnUpdataLocalReportItem.TabIndex = 20;
            this.btnUpdataLocalReportItem.Text = "匹配服务器报表项目";
            this.btnUpdataLocalReportItem.Click += new System.EventHandler(this.btnUpdataLocalReportItem_Click);
            // 
            // lblAlterReportTip
            // 
            this.lblAlterReportTip.ForeColor = System.Drawing.Color.Red;
            this.lblAlterReportTip.Location = new System.Drawing.Point(32, 58);
            this.lblAlterReportTip.Name = "lblAlterReportTip";
            this.lblAlterReportTip.Size = new System.Drawing.Size(120, 16);
            this.lblAlterReportTip.TabIndex = 21;
            this.lblAlterReportTip.Text = "会影响本地报表项目";
            // 
            // btnEmployeIdAndFingerPrint
            // 
            this.btnEmployeIdAndFingerPrint.Location = new System.Drawing.Point(208, 30);
            this.btnEmployeIdAndFingerPrint.Name = "btnEmployeIdAndFingerPrint";
            this.btnEmployeIdAndFingerPrint.Size = new System.Drawing.Size(128, 23);
            this.btnEmployeIdAndFingerPrint.TabIndex = 22;
            this.btnEmployeIdAndFingerPrint.Text = "下载员工信息和指纹";
            this.btnEmployeIdAndFingerPrint.Click += new System.EventHandler(this.btnEmployeIdAndFingerPrint_Click);
            // 
            // grpServerAddressConfiguration
            // 
            this.grpServerAddressConfiguration.Controls.Add(this.pbUpload);
            this.grpServerAddressConfiguration.Controls.Add(this.label8);
            this.grpServerAddressConfiguration.Controls.Add(this.label1);
            this.grpServerAddressConfiguration.Controls.Add(this.txtServerAddress);
            this.grpServerAddressConfiguration.Controls.Add(this.chbServerAddress);
            this.grpServerAddressConfiguration.Controls.Add(this.btnManualUpload);
            this.grpServerAddressConfiguration.Location = new System.Drawing.Point(16, 16);
            this.grpServerAddressConfiguration.Name = "grpServerAddressConfiguration";
            this.grpServerAddressConfiguration.Size = new System.Drawing.Size(376, 168);
            this.grpServerAddressConfiguration.TabIndex = 24;
            this.grpServerAddressConfiguration.TabStop = false;
            this.grpServerAddressConfiguration.Text = "远程服务器地址配置";
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(72, 80);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(296, 24);
            this.label8.TabIndex = 28;
            this.label8.Text = "系统自动加上/service/AttendanceService.asmx";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(72, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(264, 16);
            this.label1.TabIndex = 27;
            this.label1.Text = "格式如：http://localhost";
            // 
            // txtServerAddress
            // 
            this.txtServerAddress.Location = new System.Drawing.Point(94, 29);
            this.txtServerAddress.Name = "txtServerAddress";
            this.txtServerAddress.Size = new System.Drawing.Size(210, 21);
            this.txtServerAddress.TabIndex = 1;
            this.txtServerAddress.Text = "";
            // 
            // chbServerAddress
            // 
            this.chbServerAddress.Location = new System.Drawing.Point(9, 29);
            this.chbServerAddress.Name = "chbServerAddress";
            this.chbServerAddress.TabIndex = 20;
            this.chbServerAddress.Text = "服务器地址:";
            this.chbServerAddress.CheckedChanged += new System.EventHandler(this.chbServerAddress_CheckedChanged);
            // 
            // btnManualUpload
            // 
            this.btnManualUpload.Location = new System.Drawing.Point(304, 32);
            this.btnManualUpload.Name = "btnManualUpload";
            this.btnManualUpload.Size = new System.Drawing.Size(62, 23);
            this.btnManualUpload.TabIndex = 26;
            this.btnManualUpload.Text = "手动上传";
            this.btnManualUpload.Click += new System.EventHandler(this.btnManualUpload_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.clbMachines);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 431);
            this.groupBox1.TabIndex = 84;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择考勤机";
            // 
            // clbMachines
            // 
            this.clbMachines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbMachines.Location = new System.Drawing.Point(3, 17);
            this.clbMachines.Name = "clbMachines";
            this.clbMachines.Size = new System.Drawing.Size(194, 404);
            this.clbMachines.TabIndex = 80;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDBConfig);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnRealtime);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 431);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(618, 40);
            this.panel1.TabIndex = 85;
            // 
            // btnDBConfig
            // 
            this.btnDBConfig.Location = new System.Drawing.Point(128, 8);
            this.btnDBConfig.Name = "btnDBConfig";
            this.btnDBConfig.Size = new System.Drawing.Size(80, 23);
            this.btnDBConfig.TabIndex = 105;
            this.btnDBConfig.Text = "数据库配置";
            this.btnDBConfig.Click += new System.EventHandler(this.btnDBConfig_Click);
            // 
            // btnRealtime
            // 
            this.btnRealtime.Location = new System.Drawing.Point(24, 8);
            this.btnRealtime.Name = "btnRealtime";
            this.btnRealtime.Size = new System.Drawing.Size(80, 23);
            this.btnRealtime.TabIndex = 104;
            this.btnRealtime.Text = "实时采集(&R)";
            this.btnRealtime.Click += new System.EventHandler(this.btnRealtime_Click);
            // 
            // pbUpload
            // 
            this.pbUpload.Location = new System.Drawing.Point(16, 120);
            this.pbUpload.Name = "pbUpload";
            this.pbUpload.Size = new System.Drawing.Size(344, 23);
            this.pbUpload.TabIndex = 29;
            // 
            // AttRetrieveForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(618, 471);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AttRetrieveForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "考勤记录采集工具";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AttRetrieveForm_Closing);
            this.SizeChanged += new System.EventHandler(this.AttRetrieveForm_SizeChanged);
            this.Load += new System.EventHandler(this.AttRetrieveForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AttRetrieveForm_Paint);
            this.tabControl1.ResumeLayout(false);
            this.tabDefault.ResumeLayout(false);
            this.grpOthers.ResumeLayout(false);
            this.grpRetrieveTime.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.grpOtherSettings.ResumeLayout(false);
            this.grpServerAddressConfiguration.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region        程序主入口
		/// <summary>
		/// Windows Forms requires a single-threaded apartment on the UI thread, for example for the
		/// file dialogs and the tray icon.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// ExistsProcesses counts the current process too, so it only reports true when a
			// second copy is running.
			if (ExistsProcesses()) 
			{
				MessageBox.Show("有一个和本程序相同的应用程序已经在运行，请不要同时运行多个本程序。\n\n这个程序即将退出。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			//初始化连接
			etier.util.system.GlobalParams.dbConnectionString = etier.db.ConnectInfo.GetConnectInfo("hr");
            // No stored "hr" connection. A fixed local SQL Express database is used if
            // attsystem.exe sits in the working directory; otherwise the database dialog lets the
            // user configure one.
            if (etier.util.system.GlobalParams.dbConnectionString == null || etier.util.system.GlobalParams.dbConnectionString.Length == 0)
            {

                if (System.IO.File.Exists("attsystem.exe"))
                {
                    etier.util.system.GlobalParams.dbConnectionString = @"server=(local)\sqlexpress;database=humanresource;Integrated Security=True";
                    etier.util.system.GlobalParams.dbType = 1;
                }
                else
                {
                    HumanResource.DBConfigForm form = new HumanResource.DBConfigForm();
                    form.ShowDialog();
                }
            }
			else
			{
				etier.db.DBConnection dbConnection = new etier.db.DBConnection(etier.util.system.GlobalParams.dbConnectionString); 
				// A non-negative stored type wins; otherwise the type is taken from a connection
				// built from the string.
				etier.util.system.GlobalParams.dbType = etier.db.ConnectInfo.GetDBType("hr") >= 0 ? etier.db.ConnectInfo.GetDBType("hr") : dbConnection.DBType;
			}

			// The log file is created empty in the working directory if it is missing, before Log
			// is pointed at it.
			if (!System.IO.File.Exists("log.txt"))
			{
				System.IO.StreamWriter sw = System.IO.File.CreateText("log.txt");
				sw.Close();
			}

			//设置日志路径
			etier.business.Log.LogFilePath = "log.txt";

            AttRetrieveForm aa = new AttRetrieveForm();
            System.Windows.Forms.Application.Run(aa);
		}

		/// <summary>
		/// Returns true when more than one process named attretrieve exists. The current process is
		/// one of them, so a count of 2 means another copy is already running.
		/// </summary>
		private static bool ExistsProcesses() 
		{
			System.Diagnostics.Process[] myProcesses = System.Diagnostics.Process.GetProcessesByName("attretrieve");
			int n = 0;
			foreach (System.Diagnostics.Process myProcess in myProcesses) 
			{
				if (myProcess.ProcessName == "attretrieve") 
				{
					n++;
					// The first match is normally this process, so only a second match counts.
					if (n > 1) 
					{
						return true;
					}
				}
			}
			return false;
		}
		#endregion

		//事件响应，提示捕获型错误
		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Binds the machine checklist to the machine table: display name, id as value. It then
		/// loads the settings, and starts hidden in the tray when any slot is active.
		/// </summary>
		private void AttRetrieveForm_Load(object sender, System.EventArgs e)
		{
			//载入考勤机列表
			DataView attmachinedv = ((BusinessInterface)_attmachinebi).QueryByCondition(null);
			if (attmachinedv != null && attmachinedv.Count>0)
			{
				this.clbMachines.DataSource=attmachinedv;
				this.clbMachines.DisplayMember="machinename";
				this.clbMachines.ValueMember="attmachineid";
			}


			InitializeData();
			// With at least one active slot, the window goes straight to the tray. The SizeChanged
			// handler is called by hand to hide the taskbar entry and show the icon.
			if (_altimes != null && _altimes.Count>0)
			{
				this.ShowInTaskbar = false;
				this.WindowState = FormWindowState.Minimized;
				AttRetrieveForm_SizeChanged(null, null);
			}
		}

		/// <summary>
		/// Loads attretrieve.xml from the program folder into the checkboxes, time pickers and the
		/// schedule fields. It ensures the database objects exist and probes the server when
		/// uploading is on. It then computes the first slot to fire and enables the timer. A
		/// missing file leaves _altimes null, so only clock sync can enable the timer.
		/// </summary>
		private void InitializeData()
		{
			//初始化配置
			string xmlpath = Application.StartupPath + "/attretrieve.xml";
			if (File.Exists(xmlpath))
			{
				try
				{
					this._dssetting = new DSSetting();
					this._dssetting.ReadXml(xmlpath);

					// Up to four RetrieveSetting rows map in order to the four slot controls;
					// extra rows are ignored.
					int ncount = this._dssetting.RetrieveSetting.Rows.Count;

					_altimes = new ArrayList();
					this._htRecalDaily = new Hashtable();
					this._htRecalMonth = new Hashtable();

					this._dssetting.ReadXml(xmlpath);

					// The Parameters rows are read only when at least one slot row exists.
					if (ncount > 0)
					{
						this.chkPointInTime1.Checked = this._dssetting.RetrieveSetting.Rows[0]["isactive"].ToString()=="是";
						if (this.chkPointInTime1.Checked)
						{
							this._altimes.Add(this._dssetting.RetrieveSetting.Rows[0]["retrievetime"]);
						}
						this.dtpPointInTime1.Text = this._dssetting.RetrieveSetting.Rows[0]["retrievetime"].ToString();
						this.chkRecalculatedaily1.Checked = this._dssetting.RetrieveSetting.Rows[0]["dailyreport"].ToString()=="是";
						this.chbRecalmonth1.Checked = this._dssetting.RetrieveSetting.Rows[0]["monthreport"].ToString()=="是";

						// Flags are stored under the raw retrievetime value, which is the same
						// value added to _altimes, so the timer can look them up by slot text.
						this._htRecalDaily[this._dssetting.RetrieveSetting.Rows[0]["retrievetime"]] = this.chkRecalculatedaily1.Checked;
						this._htRecalMonth[this._dssetting.RetrieveSetting.Rows[0]["retrievetime"]] = this.chbRecalmonth1.Checked;

						if (ncount > 1)
						{
							this.chkPointInTime2.Checked = this._dssetting.RetrieveSetting.Rows[1]["isactive"].ToString()=="是";
							if (this.chkPointInTime2.Checked)
							{
								this._altimes.Add(this._dssetting.RetrieveSetting.Rows[1]["retrievetime"]);
							}
							this.dtpPointInTime2.Text = this._dssetting.RetrieveSetting.Rows[1]["retrievetime"].ToString();
							this.chkRecalculatedaily2.Checked = this._dssetting.RetrieveSetting.Rows[1]["dailyreport"].ToString()=="是";
							this.chbRecalmonth2.Checked = this._dssetting.RetrieveSetting.Rows[1]["monthreport"].ToString()=="是";

							this._htRecalDaily[this._dssetting.RetrieveSetting.Rows[1]["retrievetime"]] = this.chkRecalculatedaily2.Checked;
							this._htRecalMonth[this._dssetting.RetrieveSetting.Rows[1]["retrievetime"]] = this.chbRecalmonth2.Checked;
						}
						if (ncount > 2)
						{
							this.chkPointInTime3.Checked = this._dssetting.RetrieveSetting.Rows[2]["isactive"].ToString()=="是";
							if (this.chkPointInTime3.Checked)
							{
								this._altimes.Add(this._dssetting.RetrieveSetting.Rows[2]["retrievetime"]);
							}
							this.dtpPointInTime3.Text = this._dssetting.RetrieveSetting.Rows[2]["retrievetime"].ToString();
							this.chkRecalculatedaily3.Checked = this._dssetting.RetrieveSetting.Rows[2]["dailyreport"].ToString()=="是";
							this.chbRecalmonth3.Checked = this._dssetting.RetrieveSetting.Rows[2]["monthreport"].ToString()=="是";

							this._htRecalDaily[this._dssetting.RetrieveSetting.Rows[2]["retrievetime"]] = this.chkRecalculatedaily3.Checked;
							this._htRecalMonth[this._dssetting.RetrieveSetting.Rows[2]["retrievetime"]] = this.chbRecalmonth3.Checked;
						}
						if (ncount > 3)
						{
							this.chkPointInTime4.Checked = this._dssetting.RetrieveSetting.Rows[3]["isactive"].ToString()=="是";
							if (this.chkPointInTime4.Checked)
							{
								this._altimes.Add(this._dssetting.RetrieveSetting.Rows[3]["retrievetime"]);
							}
							this.dtpPointInTime4.Text = this._dssetting.RetrieveSetting.Rows[3]["retrievetime"].ToString();
							this.chkRecalculatedaily4.Checked = this._dssetting.RetrieveSetting.Rows[3]["dailyreport"].ToString()=="是";
							this.chbRecalmonth4.Checked = this._dssetting.RetrieveSetting.Rows[3]["monthreport"].ToString()=="是";

							this._htRecalDaily[this._dssetting.RetrieveSetting.Rows[3]["retrievetime"]] = this.chkRecalculatedaily4.Checked;
							this._htRecalMonth[this._dssetting.RetrieveSetting.Rows[3]["retrievetime"]] = this.chbRecalmonth4.Checked;
						}



						// Each parameter is looked up by name; a missing row leaves the control at
						// its designer default.
						DataRow[] rows = this._dssetting.Parameters.Select("paramname='采集后删除'");
						if (rows.Length>0)
						{
							this.chkDeleteMachineRecord.Checked = rows[0]["value"].ToString()=="是";
						}

						rows = this._dssetting.Parameters.Select("paramname='超出记录数'");
						if (rows.Length>0)
						{
							this.txtMachinecount.Text = rows[0]["value"].ToString();
						}
						rows = this._dssetting.Parameters.Select("paramname='开机启动'");
						if (rows.Length>0)
						{
							this.chkRunOnStart.Checked = rows[0]["value"].ToString()=="是";
						}
						rows = this._dssetting.Parameters.Select("paramname='上传到服务器'");
						if (rows.Length>0)
						{
							this.chbServerAddress.Checked = rows[0]["value"].ToString()=="是";
						}
						rows = this._dssetting.Parameters.Select("paramname='服务器网址'");
						if (rows.Length>0)
						{
							this.txtServerAddress.Text = rows[0]["value"].ToString();
						}
                        // An empty value means clock sync is off; any text is taken as the sync
                        // time and turns the checkbox on.
                        rows = this._dssetting.Parameters.Select("paramname='自动调时'");
                        if (rows.Length > 0 && rows[0]["value"].ToString().Length > 0)
                        {
                            this.chbAdjustTime.Checked = true;
                            this.dtpAdjustTime.Text = rows[0]["value"].ToString();
                        }
					}

					
					// Runs on every load of a settings file, before the server probe, to ensure
					// the raw record table and the id procedure exist.
					CreateTable.CreateAttrawrecordTable();
					CreateTable.CreateGetNewIdProcedure();

					// The proxy URL is the entered base address plus the fixed service path.
					// GetVersion is called only to test the connection; a failure only shows a
					// message and leaves the proxy set.
					if (chbServerAddress.Checked && this.txtServerAddress.Text.Length>0)
					{
						string url=this.txtServerAddress.Text+"/service/AttendanceService.asmx";
						this._attendanceservice = new att.tools.AttService.AttendanceService();
						this._attendanceservice.Url=url;
						try
						{
							this._attendanceservice.GetVersion();
						}
						catch(Exception e)
						{
							MessageBox.Show("连接不上服务器或服务器地址不正确,请检查网络或验证地址！\n("+ e.Message+")");
						}
					}
				}
				catch(Exception e)
				{
					MessageBox.Show(e.Message);
				}
			}

			//查找最近采集时间点和日期
			_nexttimeindex = 0 ;
			this._nextdate = DateTime.Now.ToString("yyyy-MM-dd");
			// Finds the first slot not earlier than now. Example: slots 08:00, 12:00, 18:00 at
			// 13:05 give index 2, firing at 18:00 today. At 19:00 the index reaches 3, equal to
			// Count, so the date moves to tomorrow and 3 % 3 = 0 points at 08:00.
			if (_altimes != null && _altimes.Count>0)
			{
				string currtime = DateTime.Now.ToString("HH:mm");

				//排序
				_altimes.Sort();

				// A slot equal to the current minute compares as 0 and is not skipped, so it still
				// fires on the next tick.
				while (_altimes.Count> _nexttimeindex && currtime.CompareTo(_altimes[_nexttimeindex])>0)
				{
					_nexttimeindex ++;
				}

				if (_nexttimeindex == _altimes.Count)
				{
					this._nextdate = DateTime.Parse(_nextdate).AddDays(1).ToString("yyyy-MM-dd");
				}

				this.tmrCompareTime.Enabled = true;
			}
            else
            {
                // Without retrieval slots, the timer still runs when clock sync is enabled.
                if (this.chbAdjustTime.Checked)
                {
                    this.tmrCompareTime.Enabled = true;
                }
            }
		}

		/// <summary>
		/// Returns the result of InternetGetConnectedState; the connection description flags are
		/// ignored.
		/// </summary>
		private bool IsConnected()
		{
			int desc = 0;
			//调用函数，获取返回值是布尔型，若连接则返回值是TRUE
			bool b = InternetGetConnectedState(out desc, 0);

			return b;
		}

		/// <summary> 
		/// 设定程序运行时自动启动方式 
		/// </summary> 
		/// <param name="ApplicationPath">应用程序路径</param> 
		/// <param name="isAutoRun">是否保存路径</param> 
		private void RunOnStart(string ApplicationPath, bool isAutoRun) 
		{ 
			// Adds or removes a Run value under HKEY_LOCAL_MACHINE so Windows starts the
			// executable at logon. Writing there usually needs administrator rights; failures only
			// show a message. The finally block closes both keys.
			RegistryKey R_local = null; 
			RegistryKey R_run = null;
			try
			{
				R_local = Microsoft.Win32.Registry.LocalMachine ; 

				R_run = R_local.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run"); 

				string path = null; 
				// Callers pass null here, so the value written is the current executable path.
				if(ApplicationPath == null || ApplicationPath.Length <= 0) 
				{ 
					path = Application.ExecutablePath; 
				} 
				if(isAutoRun)
				{
					R_run.SetValue( "AttRetrieve", path);
				}
				else
				{ 
					if(R_run.GetValue("AttRetrieve") != null) 
					{ 
						R_run.DeleteValue("AttRetrieve"); 
					} 
				} 
			}
			catch (Exception e)
			{
				MessageBox.Show("设置自动开机运行失败："+e.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
				if (R_run != null)
				{
					R_run.Close() ;
				}
				if (R_local != null)
				{
					R_local.Close() ;
				}
			}
		} 


		/// <summary>
		/// Uploads local data to the server in stages, moving the progress bar 0→100. The stages:
		/// check organisation codes, resolve the server department condition, sync employees and
		/// server employee ids, then send fingerprints, overtime, add-check and leave bills, punch
		/// records, daily and monthly reports. Datasets cross the service as byte arrays through
		/// _bfc. Any exception shows a message and leaves the bar at the last stage reached.
		/// </summary>
		private void UpdataToServer()
		{
			try
			{
				this.pbUpload.Value=0;

				this.txtstatus.Text += System.DateTime.Now.ToString("\n\ryyyy-MM-dd HH:mm 开始上传");


				att.tools.common.CreateTable.CreateServerEmployeeIdTable();

				
				// The local organisation number must exist and be known to the server; the
				// server's answer (ret) is reused later when updating employees.
				string organizenumber = _attdataupoperateclass.GetOrganizeNumber();
				string ret = null;
                
				if (organizenumber != null && organizenumber.Length >0)
				{
					ret = this._attendanceservice.IsExistOrganizeNumber(organizenumber);
				}
				else
				{
					if (DialogResult.OK == MessageBox.Show("企业代码不存在!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information))
					{
						return;
					}
				}
				if (ret==null || ret.Length==0)
				{
					if (DialogResult.OK == MessageBox.Show("服务器端没有相对应的企业代码!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information))
					{
						return;
					}
				}
                
                DataSet ds = null;
				byte[] retbyte;
				DataSet dsdeptclient = null;
				DataSet ds2 = null, ds3=null, ds5=null;
				string sdeptid=null;
                // The client department code is sent to the server. sdeptid, derived from the
                // returned dataset, is the department condition used by every later server call.
                string clientorgnum = _attdataupoperateclass.GetClientDeptOrganizeNumber(organizenumber);
				if (clientorgnum != null && clientorgnum.Length >0)
				{
					retbyte=this._attendanceservice.GetDeptOrganizeNumber(clientorgnum);
					dsdeptclient=this._bfc.QueryDataSetByArrayByte(retbyte);
				}
				else
				{
					if (DialogResult.OK == MessageBox.Show("本地企业代码和部门代码都没有设置，请在企业信息或者部门备注中设置代码!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information))
					{
						return;
					}
				}
				if (dsdeptclient != null && dsdeptclient.Tables.Count>0 && dsdeptclient.Tables[0].Rows.Count>0)
				{
					sdeptid=this._attdataupoperateclass.GetServerDeptId(dsdeptclient);
					Log.AddLog("服务器端部门条件："+sdeptid);
				}
				else 
				{
					if (DialogResult.OK == MessageBox.Show("服务器上找不到对应的企业代码!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information))
					{
						return;
					}
				}
					
				this.pbUpload.Value=10;
				// Sends all local employee numbers along with the department condition. A
				// non-empty reply goes through UpdateEmployee, and its result ds2 is posted back
				// with UpdataEmployeeTable.
				retbyte=this._attendanceservice.GetNewEmployee(this._bfc.QueryArrayByteByDataSet(this._attdataupoperateclass.QueryAllEmployeeNo()),sdeptid);
				if (retbyte != null)
				{
					ds = this._bfc.QueryDataSetByArrayByte(retbyte);
					if (ds!= null && ds.Tables[0].Rows.Count>0)
					{
						ds2 = this._attdataupoperateclass.UpdateEmployee(dsdeptclient,ds, ret);
					}
				}

				this.pbUpload.Value=20;
				if (ds2 !=null && ds2.Tables.Count>0 && ds2.Tables[0].Rows.Count>0)
				{
					this._attendanceservice.UpdataEmployeeTable(this._bfc.QueryArrayByteByDataSet(ds2));

					Log.AddLog("新的员工上传成功！");
					this.txtstatus.Text +="\n\r新的员工上传成功！";
				}
				else
				{
					Log.AddLog("没有新的员工需要上传！");
				}

				this.pbUpload.Value=30;

				// Fetches the server's employee ids for the department. Each time, the local
				// server-employee table is emptied and refilled with them.
				retbyte=this._attendanceservice.GetEmployeeID(sdeptid);
				ds3 = this._bfc.QueryDataSetByArrayByte(retbyte);
				if (ds3 != null && ds3.Tables.Count>0 && ds3.Tables[0].Rows.Count>0)
				{
					ds3.Tables[0].Columns["employeeno"].ColumnName = "employeeno";
					ds3.Tables[0].Columns["employeeid"].ColumnName = "serveremployeeid";

					ServerEmployeeBI serveremployeebi = new ServerEmployeeBO();
					((BusinessInterface)serveremployeebi).DeleteByCondition(null);
					((BusinessInterface)serveremployeebi).InsertRows(ds3.Tables[0].DefaultView);
					Log.AddLog("重新导入t_serveremployee数据成功！");
				}
				else
				{
					Log.AddLog("获取服务端员工编号失败！");
				}

				//指纹
				DataSet ds4 = this._attdataupoperateclass.GetAttFingetPrint(this._attendanceservice.QueryAttFingerPrint(sdeptid));

				if (ds4 != null && ds4.Tables.Count>0 && ds4.Tables[0].Rows.Count>0)
				{
					this._attendanceservice.UpdataAttFingerPrint(this._bfc.QueryArrayByteByDataSet(ds4));
					Log.AddLog("指纹数据成功！");
					this.txtstatus.Text +="\n\r指纹数据成功！";
				}
				else
				{
					Log.AddLog("没有需要上传的指纹数据！");
				}


				this.pbUpload.Value=40;
                //加班单
				retbyte=this._attendanceservice.QueryAttOverTimeBill();
				// Overtime and leave bills start from server query results; add-check bills and
				// records start from a server maximum date for the department.
				ds4=this._attdataupoperateclass.GetAttOvertimeBill(this._bfc.QueryDataSetByArrayByte(retbyte));
				if (ds4 != null && ds4.Tables.Count>0 && ds4.Tables[0].Rows.Count>0)
				{
					this._attendanceservice.UpdataAttOverTimeBill(this._bfc.QueryArrayByteByDataSet(ds4));
				}

				//签卡单
				ds4=this._attdataupoperateclass.GetAttAddCheckBill(this._attendanceservice.GetAttAddCheckBillMaxDate(sdeptid));
				if (ds4 != null && ds4.Tables.Count>0 && ds4.Tables[0].Rows.Count>0)
				{
					this._attendanceservice.UpdataAttAddCheckBill(this._bfc.QueryArrayByteByDataSet(ds4));
				}

				//请假单
				ds4=this._attdataupoperateclass.GetAttLeaveBill(this._bfc.QueryDataSetByArrayByte(this._attendanceservice.QueryAttLeaveBill()));
				if (ds4 != null && ds4.Tables.Count>0 && ds4.Tables[0].Rows.Count>0)
				{
					this._attendanceservice.UpdataAttLeaveBill(this._bfc.QueryArrayByteByDataSet(ds4));
				}


				this.pbUpload.Value=50;



				this.txtstatus.Text +="\n\r开始上传签卡记录数据！";
				Log.AddLog("开始上传签卡记录数据！");

				//记录
				ds4=this._attdataupoperateclass.GetAttRecord(this._attendanceservice.GetAttRecordMaxDate(sdeptid));
				// Punch records go up in batches of at most 1000 rows per call. Example: 2500 rows
				// are sent as 1000, 1000, then the remaining 500 in the final call.
				if (ds4 != null && ds4.Tables.Count>0)
				{
					int ncount = ds4.Tables[0].Rows.Count;
					if (ncount>0)
					{
						while (ncount > 1000)
						{
							DataSet TempDs4 = ds4.Copy();
							// The copy is cut down to its first 1000 rows by removing from the
							// end, so earlier indexes never shift.
							for (int i=ncount-1; i>=1000; i--)
							{

								TempDs4.Tables[0].Rows.RemoveAt(i);
							}
							this._attendanceservice.UpdataAttRecord(this._bfc.QueryArrayByteByDataSet(TempDs4));

							// After the batch is sent, the same first 1000 rows are dropped from
							// the original, highest index first, leaving the unsent remainder.
							for (int j=999; j>=0; j--)
							{
								ds4.Tables[0].Rows.RemoveAt(j);
							}
							ncount = ds4.Tables[0].Rows.Count;
						}
						if (ncount>0)
						{
							this._attendanceservice.UpdataAttRecord(this._bfc.QueryArrayByteByDataSet(ds4));
						}
					}
				}


				this.pbUpload.Value=70;

				this.txtstatus.Text +="\n\r开始上传日报表数据！";
				Log.AddLog("开始上传日报表数据！");

				//日报表
				ds5 = this._attdataupoperateclass.GetAttDailyReport();
				if (ds5 != null && ds5.Tables.Count>0)
				{
					int ncount = ds5.Tables[0].Rows.Count;
					if (ncount>0)
					{
						// Daily report rows use the same 1000-row batching, sent with the
						// department condition.
						while (ncount > 1000)
						{
							DataSet TempDs5 = ds5.Copy();
							for (int i=ncount-1; i>=1000; i--)
							{
								TempDs5.Tables[0].Rows.RemoveAt(i);
							}
							this._attendanceservice.UpdataAttDailyReport(sdeptid,this._bfc.QueryArrayByteByDataSet(TempDs5));

							for (int j=999; j>=0; j--)
							{
								ds5.Tables[0].Rows.RemoveAt(j);
							}
							ncount = ds5.Tables[0].Rows.Count;
						}
						if (ncount>0)
						{
							this._attendanceservice.UpdataAttDailyReport(sdeptid,this._bfc.QueryArrayByteByDataSet(ds5));
						}
					}
				}


				this.pbUpload.Value=90;

				//月报表
				this.txtstatus.Text +="\n\r开始上传月报表数据！";
				Log.AddLog("开始上传月报表数据！");

				// Monthly reports are sent in a single call without batching.
				ds4 = this._attdataupoperateclass.GetAttMonthReport();

				if (ds4 != null && ds4.Tables.Count>0 && ds4.Tables[0].Rows.Count>0)
				{
					this._attendanceservice.UpdataAttMonthReport(sdeptid,this._bfc.QueryArrayByteByDataSet(ds4));
				}


				this.txtstatus.Text +="\n\r所有数据上传成功！";
				Log.AddLog("所有数据上传成功！");

				this.pbUpload.Value=100;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// Enables the record-count box only while deletion of machine records is checked.
		/// </summary>
		private void chkMachineRecord_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.chkDeleteMachineRecord.Checked)
			{
				this.txtMachinecount.Enabled = true;
			}
			else
			{
                this.txtMachinecount.Enabled = false;
			}
		}

		/// <summary>
		/// Shared handler for the four slot checkboxes; each enables only its own time picker.
		/// </summary>
		private void chkPointInTime_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			switch(cb.Name)
			{
				case "chkPointInTime1":
					if (cb.Checked)
					{
						this.dtpPointInTime1.Enabled = true;
					}
					else
					{
						this.dtpPointInTime1.Enabled = false;
					}
					break;
				case "chkPointInTime2":
					if (cb.Checked)
					{
						this.dtpPointInTime2.Enabled = true;
					}
					else
					{
						this.dtpPointInTime2.Enabled = false;
					}
					break;
				case "chkPointInTime3":
					if (cb.Checked)
					{
						this.dtpPointInTime3.Enabled = true;
					}
					else
					{
						this.dtpPointInTime3.Enabled = false;
					}
					break;
				case "chkPointInTime4":
					if (cb.Checked)
					{
						this.dtpPointInTime4.Enabled = true;
					}
					else
					{
						this.dtpPointInTime4.Enabled = false;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Minimizing hides the taskbar entry and shows the tray icon; the double-click handler
		/// undoes both.
		/// </summary>
		private void AttRetrieveForm_SizeChanged(object sender, System.EventArgs e)
		{
			if (this.WindowState == FormWindowState.Minimized)
			{
                
				this.ShowInTaskbar = false;
                ntiIcon.Visible = true;
			}
		}

		/// <summary>
		/// Each toggle writes or removes the startup registry value at once, before any save with
		/// OK.
		/// </summary>
		private void chkRunOnStart_CheckedChanged(object sender, System.EventArgs e)
		{
			RunOnStart(null, this.chkRunOnStart.Checked); 
		}

		/// <summary>
		/// Asks for confirmation on every close path, including the tray menu's exit item; Cancel
		/// keeps the form open.
		/// </summary>
		private void AttRetrieveForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{		
			DialogResult res = MessageBox.Show("真的要关闭程序吗?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
			if (DialogResult.Cancel == res)
			{
				e.Cancel = true;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Fires every 30 seconds. First it runs any due retrieval slot, then it checks the daily
		/// clock sync. An exception is logged and the form is re-enabled and unlocked.
		/// </summary>
		private void tmrCompareTime_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// Due when now is past the next slot's date and time and no run is in progress.
				// Because the comparison is ">", a run missed while the program was busy still
				// fires on the next tick.
				if (this._altimes != null && this._altimes.Count>0 && System.DateTime.Now > System.DateTime.Parse(this._nextdate + " "+this._altimes[this._nexttimeindex%this._altimes.Count]) && !this._isRun )
				{
                    // The slot text is captured before the index moves, because it is the key for
                    // this run's report flags.
                    string sControlTime = this._altimes[this._nexttimeindex % this._altimes.Count].ToString();

					this._isRun = true;
					// Example with slots 08:00 and 18:00: after the 18:00 run the index goes from
					// 1 to 2, and 2 % 2 = 0, so the next run is 08:00 tomorrow.
					this._nexttimeindex ++;
					if (this._nexttimeindex%this._altimes.Count == 0)
					{
						this._nextdate = DateTime.Parse(this._nextdate).AddDays(1).ToString("yyyy-MM-dd");
					}

					this.ntiIcon.Text = "请稍后打开,正在工作中....";
					// The form stays disabled and the tray tooltip shows it is busy until the
					// retrieval returns.
					this.Enabled = false;


					// Scheduled runs use the machine ids saved with OK, not the current checklist.
					// Without a saved selection the run is only logged, while the slot still
					// counts as consumed.
					DataRow[] rows = this._dssetting.Parameters.Select("paramname='选中考勤机'");
                    if (rows.Length == 0)
                    {

						Log.AddLog("选中考勤机为空！请选中考勤机!");
						this.ntiIcon.Text = "定时采集考勤记录工具";
						this.Enabled = true;
						this._isRun = false;
                        return;
                    }
					string machines = rows[0]["value"].ToString() ;

					// The threshold is parsed from the record-count box; non-numeric text throws,
					// and the outer catch logs it. Both report flags come from the hashtables for
					// this slot.
					this._helper.RetrieveData(machines,this.txtstatus,this.chkDeleteMachineRecord.Checked,int.Parse(this.txtMachinecount.Text),false,null,null,(bool)this._htRecalDaily[sControlTime],(bool)this._htRecalMonth[sControlTime]);

					this.ntiIcon.Text = "定时采集考勤记录工具";
					this.Enabled = true;
					this._isRun = false;

					// The upload runs after the busy state is cleared, and only when a connection
					// exists and uploading is enabled.
					if (IsConnected())
					{
						if (this.chbServerAddress.Checked)
						{
							this.UpdataToServer();
						}
					}
				}

                //判断是否调整时间
                if (this.chbAdjustTime.Checked)
                {
                    // "HH:mm" strings compare in clock order. Example with a 03:00 sync time: a
                    // tick at 02:59 resets _bhasadjust, the first tick at or after 03:00 syncs
                    // once, and the rest of the day is skipped.
                    if (System.DateTime.Now.ToString("HH:mm").CompareTo(this.dtpAdjustTime.Text) >= 0)
                    {
                        if (!this._bhasadjust)
                        {
                            this._bhasadjust = true;
                            // A missing saved selection returns from the whole handler.
                            DataRow[] rows = this._dssetting.Parameters.Select("paramname='选中考勤机'");
                            if (rows.Length == 0)
                            {
                                return;
                            }
                            string machines = rows[0]["value"].ToString();
                            if (machines.Length > 0)
                            {
                                // Each saved id gets its own controller. A machine that fails to
                                // connect is skipped silently; for the others the result is
                                // written to the status box, replacing its text.
                                string[] amachines = machines.Split(',');
                                foreach (string machineid in amachines)
                                {
                                    IMachineControl machinecontrol = ABOFactory.BOFactory.GetMachineControl(machineid);

                                    if (machinecontrol.Connect())
                                    {
                                        if (machinecontrol.SetMachineTime(System.DateTime.Now))
                                        {
                                            this.txtstatus.Text = "\r\n" + machineid + "时间设置成功！";
                                        }
                                        else
                                        {
                                            this.txtstatus.Text = "\r\n" + machineid + "时间设置失败！";
                                        }
                                        machinecontrol.Disconnect();
                                    }
                                }

                            }
                        }
                    }
                    else
                    {
                        this._bhasadjust = false;
                    }

                
                }

			}
			catch (Exception ex)
			{
                // The recovery repeats the reset of the busy state, so an exception mid-run does
                // not leave the form disabled or block later slots.
                Log.AddLog(ex.Message);
                ntiIcon.Text = "定时采集考勤记录工具";
                this.Enabled = true;
                this._isRun = false;
			}
		}

		/// <summary>
		/// Acts only while minimized: brings back the window and taskbar entry and hides the tray
		/// icon.
		/// </summary>
		private void ntiIcon_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.WindowState == FormWindowState.Minimized)
			{
				this.ShowInTaskbar = true;
				this.WindowState = FormWindowState.Normal;
                ntiIcon.Visible = false;
			}
		}

		private void meuitemRestore_Click(object sender, System.EventArgs e)
		{
			ntiIcon_DoubleClick(null, null);
		}

		private void meuitemClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Opens a fixed web page in the default browser through the shell.
		/// </summary>
		private void meuitemContact_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.bellazo.com");
		}

		/// <summary>
		/// Saves the form to attretrieve.xml as a fresh settings set. It always writes four slot
		/// rows, active or not, plus the parameters, so the next load finds every row. Slot times
		/// are saved as the pickers' "HH:mm" text, the format the timer parses.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				//save the configuration
				DSSetting dssetting = new DSSetting();

				dssetting.RetrieveSetting.AddRetrieveSettingRow(this.dtpPointInTime1.Text, this.chkPointInTime1.Checked?"是":"否", this.chkRecalculatedaily1.Checked?"是":"否",this.chbRecalmonth1.Checked?"是":"否");
				dssetting.RetrieveSetting.AddRetrieveSettingRow(this.dtpPointInTime2.Text, this.chkPointInTime2.Checked?"是":"否", this.chkRecalculatedaily2.Checked?"是":"否",this.chbRecalmonth2.Checked?"是":"否");
				dssetting.RetrieveSetting.AddRetrieveSettingRow(this.dtpPointInTime3.Text, this.chkPointInTime3.Checked?"是":"否", this.chkRecalculatedaily3.Checked?"是":"否",this.chbRecalmonth3.Checked?"是":"否");
				dssetting.RetrieveSetting.AddRetrieveSettingRow(this.dtpPointInTime4.Text, this.chkPointInTime4.Checked?"是":"否", this.chkRecalculatedaily4.Checked?"是":"否",this.chbRecalmonth4.Checked?"是":"否");

				dssetting.Parameters.AddParametersRow("采集后删除", this.chkDeleteMachineRecord.Checked?"是":"否");
				dssetting.Parameters.AddParametersRow("超出记录数", this.txtMachinecount.Text);
				dssetting.Parameters.AddParametersRow("上传到服务器", this.chbServerAddress.Checked?"是":"否");
				dssetting.Parameters.AddParametersRow("服务器网址", this.txtServerAddress.Text);
				dssetting.Parameters.AddParametersRow("开机启动", this.chkRunOnStart.Checked?"是":"否");
                // Clock sync is stored as the time text when enabled and as empty text otherwise,
                // matching the length check in InitializeData.
                dssetting.Parameters.AddParametersRow("自动调时", this.chbAdjustTime.Checked ? this.dtpAdjustTime.Text : "");

				string machines;

				// Checked machines are joined into a comma-separated list of ids. With none
				// checked, no row is written, and scheduled runs then find no selection.
				if (this.clbMachines.CheckedItems.Count > 0)
				{
					machines = ((DataRowView)this.clbMachines.CheckedItems[0])["attmachineid"].ToString();
					for (int i=1; i<this.clbMachines.CheckedItems.Count; i++)
					{
						machines += "," + ((DataRowView)this.clbMachines.CheckedItems[i])["attmachineid"].ToString();
					}
					dssetting.Parameters.AddParametersRow("选中考勤机", machines);
				}

				string xmlpath = Application.StartupPath + "/attretrieve.xml";
				dssetting.WriteXml(xmlpath);

				// The schedule is reloaded only when the user picks OK here; on Cancel the file is
				// saved, but the running schedule keeps its old values.
				if (DialogResult.OK ==MessageBox.Show("信息保存成功,是否最小化窗口!","提示信息",MessageBoxButtons.OKCancel,MessageBoxIcon.Information))
				{
					this.WindowState = FormWindowState.Minimized;
					AttRetrieveForm_SizeChanged(null, null);

					//重新初始化配置信息
					InitializeData();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Fetches report items from the server and applies them locally only when all three
		/// returned tables have rows. The proxy is created on first use from the entered address.
		/// </summary>
		private void btnUpdataLocalReportItem_Click(object sender, System.EventArgs e)
		{
			if (chbServerAddress.Checked)
			{
				try
				{
					if (this._attendanceservice == null)
					{
						this._attendanceservice = new att.tools.AttService.AttendanceService();
						this._attendanceservice.Url = this.txtServerAddress.Text+"/service/AttendanceService.asmx";
					}
					DataSet ds=this._bfc.QueryDataSetByArrayByte(this._attendanceservice.GetReportItem());
					if (ds.Tables[0].DefaultView != null && ds.Tables[0].DefaultView.Count>0 && ds.Tables[1].DefaultView != null && ds.Tables[1].DefaultView.Count>0 && ds.Tables[2].DefaultView != null && ds.Tables[2].DefaultView.Count>0)
					{
					

						if (this._attdataupoperateclass.UpdataReportItem(ds))
							MessageBox.Show("匹配成功!");
						else
							MessageBox.Show("匹配失败!");
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("连接不上服务器或服务器地址不正确,请检查网络或验证地址！\n(" + ex.Message + ")");
				}
			}
		}

		private void btnEmployeIdAndFingerPrint_Click(object sender, System.EventArgs e)
		{
            
			// Passes the current proxy, which is only set after a server address has been used.
			DownLoadFingerPrintForm form = new DownLoadFingerPrintForm(this._attendanceservice);
			form.ShowDialog();
		}

		/// <summary>
		/// The button is disabled during the upload and re-enabled in finally. A fresh proxy is
		/// built from the current address each time, and GetVersion is probed before the upload
		/// starts.
		/// </summary>
		private void btnManualUpload_Click(object sender, System.EventArgs e)
		{
			try
			{
                this.btnManualUpload.Enabled = false;
				if (!_isRun)
				{
					if (this.chbServerAddress.Checked && this.txtServerAddress.Text.Length>0)
					{
						string url=this.txtServerAddress.Text+"/service/AttendanceService.asmx";
						this._attendanceservice = new att.tools.AttService.AttendanceService();
						this._attendanceservice.Url=url;
						try
						{
							this._attendanceservice.GetVersion();
							this.UpdataToServer();
						}
                        catch (Exception ex1)
                        {
                            MessageBox.Show("连接不上服务器或服务器地址不正确,请检查网络或验证地址！\n(" + ex1.Message + ")");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("请稍后再操作,应用程序正在运行....");
                }
			}
			catch (Exception ex)
			{
				MessageBox.Show("连接不上服务器或服务器地址不正确,请检查网络或验证地址！\n(" + ex.Message + ")");
			}
			finally
			{
                this.btnManualUpload.Enabled = true;
			}
		}

		/// <summary>
		/// The address box can be edited only while uploading to the server is checked.
		/// </summary>
		private void chbServerAddress_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.chbServerAddress.Checked)
			{
				this.txtServerAddress.Enabled = true;
			}
			else
			{
				this.txtServerAddress.Enabled = false;
			}
		}

		/// <summary>
		/// Requires at least one checked machine before a manual retrieval.
		/// </summary>
		private bool ValidateValues()
		{
            if (clbMachines.CheckedItems.Count <= 0)
            {
                MessageBox.Show("请选择考勤机！", "提示");
                return false;
            }
			return true ;
		}

		#region 得到文件路径
		/// <summary>
		/// Shows a single-file open dialog; returns the chosen path, or null on cancel or error.
		/// </summary>
		private string GetFilePath(string title,string filter)
		{
			try
			{		
				OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Title = title;
				openFileDialog.Filter = filter;
				openFileDialog.RestoreDirectory = true;
				openFileDialog.Multiselect = false;
				openFileDialog.CheckFileExists =true ;
                
				if(openFileDialog.ShowDialog() == DialogResult.OK)
				{
                    return openFileDialog.FileName;
				}
				return null;
			}
			catch(Exception e1)
			{
				MessageBox.Show(e1.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return null;
			}
		}
		#endregion

		#region 导入数据
		/// <summary>
		/// 导入数据
		/// </summary>
		/// <param name="filepath"></param>
		/// <returns></returns>
		public bool RetrieveDataToXml(string filepath)
		{
			// Loads punch records from an XML file saved in the record dataset format and inserts
			// them through the helper, using the manual-tab options.
			DSAttRecord dsAttRecord = new DSAttRecord();
			dsAttRecord.ReadXml(filepath);
			DataView dataview = new DataView(dsAttRecord.Tables[0]);
			if (dataview.Count>0)
			{
				// The machine id comes from the first row only, and the last retrieval time is
				// passed empty.
				string attmachineid = dataview[0]["attmachineid"].ToString();
				string lastretrievetime="";
				return this._helper.InsertRecords(this.txtstatus,dataview,attmachineid,lastretrievetime,this.chbAutoDelete.Checked,0,this.chkPeriod.Checked,this.dtpstartdate.Text,this.dtpenddate.Text,this.chbCalDaily.Checked,this.chbCalMonth.Checked);
			}
			else
			{
				MessageBox.Show("没有记录！");
			}
			return false;
		}
		#endregion

		private void btnRetrieveRecordToXml_Click(object sender, System.EventArgs e)
		{
			string filepath = GetFilePath("选择需要导入的XML文件","Xml文件(*.xml)|*.xml");
			if (filepath != null )
			{
				if (this.RetrieveDataToXml(filepath))
				{
					MessageBox.Show("数据采集成功！");
				}
			}
		}

		/// <summary>
		/// Manual retrieval from the checked machines, using the manual-tab options: delete after
		/// retrieval, date period and report generation. The threshold is passed as 0.
		/// </summary>
		private void btnRetrieveRecord_Click(object sender, System.EventArgs e)
		{
			if (this.ValidateValues())
			{
				if (clbMachines.CheckedItems.Count>0)
                {
                    // Builds the same comma-separated id list that btnOK_Click saves.
                    string machines = ((DataRowView)this.clbMachines.CheckedItems[0])["attmachineid"].ToString();
                    for (int i = 1; i < this.clbMachines.CheckedItems.Count; i++)
                    {
                        machines += "," + ((DataRowView)this.clbMachines.CheckedItems[i])["attmachineid"].ToString();
                    }
					if (this._helper.RetrieveData(machines, this.txtstatus,this.chbAutoDelete.Checked,0,this.chkPeriod.Checked,this.dtpstartdate.Text,this.dtpenddate.Text,this.chbCalDaily.Checked,this.chbCalMonth.Checked))
					{
						MessageBox.Show("数据采集成功！");
					}
                }
                else
                {
                    MessageBox.Show("请对打勾选中考勤机！");
                }
			}
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			this.WindowState = FormWindowState.Minimized;
			AttRetrieveForm_SizeChanged(null, null);
		}

		/// <summary>
		/// Applies the saved machine selection to the checklist. It runs on paint, after Load has
		/// bound the list; the flag makes it run only once.
		/// </summary>
		private void AttRetrieveForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this._bmachineschecked)
			{
				return;
			}
			// Ids are matched as exact strings against the comma-split saved list.
			DataRow[] rows = this._dssetting.Parameters.Select("paramname='选中考勤机'");
            if (rows.Length > 0)
            {
                string machines = rows[0]["value"].ToString();
                
                string[] aMachines = machines.Split(',');
                System.Collections.ArrayList machineArray = new System.Collections.ArrayList();
                machineArray.AddRange(aMachines);

                for (int i = 0; i < this.clbMachines.Items.Count; i++)
                {
                    if (machineArray.Contains(((DataRowView)this.clbMachines.Items[i])["attmachineid"].ToString()))
                    {
                        this.clbMachines.SetItemChecked(i, true);
                        this.clbMachines.SetItemCheckState(i, CheckState.Checked);
                    }
                }
            }
			// The flag is set only once the list has items, so an empty list is checked again on
			// later paints.
			if (this.clbMachines.Items.Count > 0)
			{
				this._bmachineschecked = true;
			}
		}

		/// <summary>
		/// Imports a tab-separated text export. Tabs become commas, the text is written to
		/// tempimportfile.txt in the program folder, and the file is then queried as a table. Rows
		/// are previewed, matched to employees by enrollment number, inserted, deduplicated, and
		/// any unmatched rows are shown.
		/// </summary>
		private void btnImportType2_Click(object sender, System.EventArgs e)
		{
			string filepath = GetFilePath("选择需要导入的文本文件","文本文件(*.txt)|*.txt");
			if (filepath != null && filepath.Length>0)
			{
				// Read and written in the system default code page, so the copy keeps the file's
				// original bytes.
				StreamReader sReader = new StreamReader(filepath,System.Text.Encoding.Default);
				string sFileText = sReader.ReadToEnd();
				sFileText = sFileText.Replace('\t',',');

				filepath = Application.StartupPath + "/tempimportfile.txt";
				StreamWriter sWriter = new StreamWriter(filepath,false,System.Text.Encoding.Default);
				sWriter.Write(sFileText);
				sWriter.Flush();
				sWriter.Close();
				sReader.Close();



				// The text-file table is named after the file with the dot written as "#". This
				// type takes enno as the enrollment number and splits the antipass column into a
				// date and an "hh:nn" time.
				IExcelAccess dbexcel = DBAccessFactory.GetExcelAccess(filepath);
				filepath = "tempimportfile.txt";

				DataView dv = dbexcel.QueryDataView("select enno as 登记号,format(antipass,\"yyyy-mm-dd\") as checkdate,format(antipass,\"hh:nn\") as checktime from [tempimportfile#txt]","tempimportfile#txt");

				dv.Table.Columns[1].Caption = "打卡日期";
				dv.Table.Columns[2].Caption = "打卡时间";
                
				etier.windows.ui.eTierQueryResultForm form = new etier.windows.ui.eTierQueryResultForm();
				form.Text = "将要导入考勤记录...";
				form.DataSource = dv;       
				// Only after the preview is confirmed are the employee columns added and filled.
				if (DialogResult.OK == form.ShowDialog())
				{
					DataColumn column = dv.Table.Columns.Add("employeeid", typeof(string));
					column.Caption = "员工编号";
					column = dv.Table.Columns.Add("employeeno", typeof(string));
					column.Caption = "员工工号";
					column = dv.Table.Columns.Add("employeename", typeof(string));
					column.Caption = "员工姓名";
					column = dv.Table.Columns.Add("checktype", typeof(string));
					column.Caption = "打卡类型";
					column = dv.Table.Columns.Add("attrecordid", typeof(int));
					column.Caption = "打卡编号";
				
	
					// For each user with an enrollment number, the view is filtered to that number
					// and the employee fields are copied into every matching row.
					DataView infodv = ((BusinessInterface)ABOFactory.BOFactory.GetAttUserInfoBI()).QueryByCondition(null);
					for (int userinfodvrow=0;userinfodvrow<infodv.Count; userinfodvrow++)
					{
						if (infodv[userinfodvrow]["enrollno"].ToString().Length>0)
						{
							// The filter text is built by concatenation.
							dv.RowFilter = "登记号='"+infodv[userinfodvrow]["enrollno"]+"'";
							for (int i=0;i<dv.Count; i++)
							{
								dv[i]["employeeid"] = infodv[userinfodvrow]["employeeid"];
								dv[i]["employeeno"] = infodv[userinfodvrow]["employeeno"];
								dv[i]["employeename"] = infodv[userinfodvrow]["employeename"];
								dv[i]["checktype"] = "导入";
								dv[i].EndEdit();
							}
						}
					}
				
					dv.RowFilter = "employeeid <>'' or employeeid is not null";
					if (((BusinessInterface)this._attrecordbi).InsertRows(dv))
					{
						MessageBox.Show("导入成功！","提示");

						//删除重复数据
						try
						{
							// Keeps only the highest attrecordid for each employee, date and time,
							// removing duplicates this or earlier imports created. A failure here
							// is only logged, because the insert has already succeeded.
							DBAccessFactory.GetDBAccess(null).ExecNonQuery("delete from t_attrecord where  attrecordid not in(select max(attrecordid) from t_attrecord group by  employeeid,checkdate,checktime)");
						}
						catch (Exception ex)
						{
							Log.AddLog(ex.Message);
						}
					}

					// Rows that matched no employee are shown afterwards, whether or not the
					// insert succeeded.
					dv.RowFilter = "employeeid='' or employeeid is null";

					form = new etier.windows.ui.eTierQueryResultForm();
					form.Text = "警告：存在未导入记录！";
				
					form.DataSource = dv;       
					form.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Same pipeline as the type-two import, but for the other export layout.
		/// </summary>
		private void btnImportType1_Click(object sender, System.EventArgs e)
		{
			
			string filepath = GetFilePath("选择需要导入的文本文件","文本文件(*.txt)|*.txt");
            if (filepath != null && filepath.Length>0)
            {
				StreamReader sReader = new StreamReader(filepath,System.Text.Encoding.Default);
				string sFileText = sReader.ReadToEnd();
				sFileText = sFileText.Replace('\t',',');

				filepath = Application.StartupPath + "/tempimportfile.txt";
				StreamWriter sWriter = new StreamWriter(filepath,false,System.Text.Encoding.Default);
				sWriter.Write(sFileText);
				sWriter.Flush();
				sWriter.Close();
				sReader.Close();



				IExcelAccess dbexcel = DBAccessFactory.GetExcelAccess(filepath);
				filepath = "tempimportfile.txt";

				// Here the date and time are taken from the mode column instead of antipass.
				DataView dv = dbexcel.QueryDataView("select enno as 登记号,format(mode,\"yyyy-mm-dd\") as checkdate,format(mode,\"hh:nn\") as checktime from [tempimportfile#txt]","tempimportfile#txt");

                dv.Table.Columns[1].Caption = "打卡日期";
                dv.Table.Columns[2].Caption = "打卡时间";
                
				etier.windows.ui.eTierQueryResultForm form = new etier.windows.ui.eTierQueryResultForm();
				form.Text = "将要导入考勤记录...";
				form.DataSource = dv;       
				if (DialogResult.OK == form.ShowDialog())
				{
					DataColumn column = dv.Table.Columns.Add("employeeid", typeof(string));
					column.Caption = "员工编号";
					column = dv.Table.Columns.Add("employeeno", typeof(string));
					column.Caption = "员工工号";
					column = dv.Table.Columns.Add("employeename", typeof(string));
					column.Caption = "员工姓名";
					column = dv.Table.Columns.Add("checktype", typeof(string));
					column.Caption = "打卡类型";
					column = dv.Table.Columns.Add("attrecordid", typeof(int));
					column.Caption = "打卡编号";
				
	
					DataView infodv = ((BusinessInterface)ABOFactory.BOFactory.GetAttUserInfoBI()).QueryByCondition(null);
					for (int userinfodvrow=0;userinfodvrow<infodv.Count; userinfodvrow++)
					{
						if (infodv[userinfodvrow]["enrollno"].ToString().Length>0)
						{
							dv.RowFilter = "登记号='"+infodv[userinfodvrow]["enrollno"]+"'";
							for (int i=0;i<dv.Count; i++)
							{
								dv[i]["employeeid"] = infodv[userinfodvrow]["employeeid"];
								dv[i]["employeeno"] = infodv[userinfodvrow]["employeeno"];
								dv[i]["employeename"] = infodv[userinfodvrow]["employeename"];
								dv[i]["checktype"] = "导入";
								dv[i].EndEdit();
							}
						}
					}
				
					dv.RowFilter = "employeeid <>'' or employeeid is not null";
					if (((BusinessInterface)this._attrecordbi).InsertRows(dv))
					{
						MessageBox.Show("导入成功！","提示");

						//删除重复数据
						try
						{
							DBAccessFactory.GetDBAccess(null).ExecNonQuery("delete from t_attrecord where  attrecordid not in(select max(attrecordid) from t_attrecord group by  employeeid,checkdate,checktime)");
						}
						catch (Exception ex)
						{
							Log.AddLog(ex.Message);
						}
					}

					dv.RowFilter = "employeeid='' or employeeid is null";

					form = new etier.windows.ui.eTierQueryResultForm();
					form.Text = "存在未导入成功记录";
				
					form.DataSource = dv;       
					form.ShowDialog();
				}
			}
		}

        /// <summary>
        /// Opens the real-time check window modally.
        /// </summary>
        private void btnRealtime_Click(object sender, EventArgs e)
        {
            att.config.RealTimeCheckForm form = new att.config.RealTimeCheckForm();
            form.ShowDialog();
        }

        private void btnDBConfig_Click(object sender, EventArgs e)
        {

            HumanResource.DBConfigForm form = new HumanResource.DBConfigForm();
            form.ShowDialog();
        }

        private void btnUploaduser_Click(object sender, EventArgs e)
        {
			//考勤信息上传窗口
            att.data.AttUserInfoUploadForm attUserInfoUploadForm=new att.data.AttUserInfoUploadForm();
            attUserInfoUploadForm.ShowDialog();
		}

        /// <summary>
        /// The device configuration window opens only after the login dialog returns OK.
        /// </summary>
        private void btnConfigDevice_Click(object sender, EventArgs e)
        {
            att.tools.LoginForm login = new att.tools.LoginForm();

            //用户权限验证
            if (login.ShowDialog() == DialogResult.OK)
            {
                att.config.MachineMainForm machinemainform = new att.config.MachineMainForm();
                machinemainform.ShowDialog();
            }
        }

        /// <summary>
        /// The sync time picker is editable only while clock sync is checked.
        /// </summary>
        private void chbAdjustTime_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbAdjustTime.Checked)
            {
                this.dtpAdjustTime.Enabled = true;
            }
            else
            {
                this.dtpAdjustTime.Enabled = false;
            }
        }

	}
}
