/*
 * Manages one attendance device: it edits the device's database record through _attmachinebi and
 * drives the live device through an IMachineControl built when the user connects. On load it binds
 * the dropdowns and then fills the fields from the record named by IDValue. Connecting saves a new
 * record first, then builds the controller from the form fields and reads the serial number and
 * spec. It checks the registration code with Vefify, asking the remote register service when
 * needed, and only then enables the device panels through SetControlsState. Most other handlers
 * call one controller method and report success in a message box. Bell, door and time-zone
 * features require the controller to be IAccessControl, and photo features require ExEtierControl.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static att.business.ABOFactory;
using att.business.bi;
using att.business.function;
using att.data;
using att.util;
using etier.business;
using etier.business.common;
using etier.util.system;
using etier.windows.ui;
using etier.windows.ui.janus;
using Janus.Windows.GridEX;

namespace att.config
{
	/// <summary>
	/// Callers set IDValue, and optionally SDKType, before showing the form, and read IsUpdated
	/// afterwards to see whether any save succeeded.
	/// </summary>
	public class MachineConfigForm : Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtmachinename;
		private etier.windows.ui.eTierNumTextBox txtmachineno;
		private System.Windows.Forms.TextBox txtipaddress;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.Button btnDisconnect;
		private System.Windows.Forms.TextBox txtDeviceinfo;
		private System.Windows.Forms.Button btnSetInterval;
		private System.Windows.Forms.Button btnGetInfo;
		private System.Windows.Forms.Button btnSettime;
		private System.Windows.Forms.Button btnClearAdmin;
		private System.Windows.Forms.Button btnClearAttrecord;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox gbInfo;
		private etier.windows.ui.eTierNumTextBox txtInterval;
		private System.Windows.Forms.Button btnSetIp;
		private System.Windows.Forms.TextBox txtSetIp;
		private System.Windows.Forms.Label label3;
		private etier.windows.ui.eTierNumTextBox txtSetMachineNo;
		private System.Windows.Forms.Button btnSetMachineno;
		private System.Windows.Forms.Button btnClearAll;
		private System.Windows.Forms.Button btnRestartDevice;
		private System.Windows.Forms.Button btnClosedevice;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtSerialNumber;
		private System.Windows.Forms.TextBox txtRegisterNumber;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox gbSerial;
		private System.Windows.Forms.ComboBox cmbconnecttype;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cmbcomaddress;
		private System.Windows.Forms.Label label8;
		private etier.windows.ui.eTierCategoryControl typspec;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btnRetrieve;
		private System.Windows.Forms.Button btnUploaduser;
		private System.Windows.Forms.Button btnDownloaduser;
		private System.Windows.Forms.GroupBox gbSystemOperator;
		private System.Windows.Forms.GroupBox gbUserOperator;
		private System.Windows.Forms.TabPage tpMessage;
		private System.Windows.Forms.Button btnGetSMS;
		private System.Windows.Forms.Button btnGetUserSMS;
		private System.Windows.Forms.Button btnSetUserSMS;
		private System.Windows.Forms.Button btnDeleteUserSMS;
		private System.Windows.Forms.Button btnClearUserSMS;
		private System.Windows.Forms.Button btnUpdateSMS;
		private System.Windows.Forms.Button btnClearSMS;
		private System.Windows.Forms.TextBox txtMessage;
		private etier.windows.ui.janus.JanusDataGrid dgUserMSG;
		private System.Windows.Forms.GroupBox gbMSG;
		private System.Windows.Forms.GroupBox gbUserMSG;
		private System.Windows.Forms.ComboBox cmbsdktype;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtcommpwd;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox cmbbaudrate;
		private System.Windows.Forms.Label label14;
		private eTierNumTextBox txtipport;
		private TabPage tabPage3;
		private CheckBox checkBox1;
		private Label label16;
		private DateTimePicker dateTimePicker1;
		private CheckBox checkBox2;
		private DateTimePicker dateTimePicker2;
		private CheckBox checkBox3;
		private DateTimePicker dateTimePicker3;
		private CheckBox checkBox4;
		private DateTimePicker dateTimePicker4;
		private CheckBox checkBox5;
		private DateTimePicker dateTimePicker5;
		private CheckBox checkBox6;
		private DateTimePicker dateTimePicker6;
		private CheckBox checkBox7;
		private DateTimePicker dateTimePicker7;
		private CheckBox checkBox8;
		private DateTimePicker dateTimePicker8;
		private eTierNumTextBox txtbellcount;
		private Button btnReadBell;
		private Button btnupdatebell;
		private TabPage tabPage4;
		private Button btngetdoorstatus;
		private Button btnopendoor;
		private Button btnuncondopen;
		private Button btnuncondclose;
		private Button btnrecover;
		private Button btncancelwarn;
		private Label label15;
		private Label label17;
		private Label label18;
		private Label label19;
		private Label label20;
		private TabPage tabPage5;
		private JanusDataGrid dgtimezone;
		private Button btngettimezone;
		private Button btnsettimezone;
		private TextBox txtDoorStatus;
		private Button btnSetEmployeeTime;
		private Button btnEmployeeTimeZoneGroup;
		private TabPage tabPage6;
		private GroupBox groupBox2;
		private ListBox lbphotos;
		private Button btngetphotos;
		private Button btnsaveas;
		private Panel pnlBell;
		private Panel pnlAccessControl;
		private Panel pnlTimezone;
		private Panel pnlPhoto;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Reset to false on Load and set true only after ValidateValues and SaveValue both succeed
		/// in btnSave_Click, including the saves triggered by btnSetIp and btnSetMachineno.
		/// </summary>
		private bool _bUpdated=false;

		/// <summary>
		/// Holds the device record shared by every save, load and Vefify call; the form's IDValue
		/// property reads and writes its key directly.
		/// </summary>
		private AttMachineBI _attmachinebi = att.business.ABOFactory.BOFactory.GetAttMachineBI();
		/// <summary>
		/// Stays null until btnConnect builds it, and a later connect replaces it. The panels that
		/// use it are enabled only after a successful connect, through SetControlsState.
		/// </summary>
		private IMachineControl _machinecontrol = null;
		private etier.business.bi.SystemParamBI _parambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI() ;
		/// <summary>
		/// When non-null, InitControls forces cmbsdktype to this value and locks the dropdown.
		/// </summary>
		string _sdktype = null;
 

		/// <summary>
		/// Only builds the controls; record loading waits for the Load event so that IDValue and
		/// SDKType can be set after construction.
		/// </summary>
		public MachineConfigForm()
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
            Janus.Windows.GridEX.GridEXLayout dgtimezone_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtipport = new etier.windows.ui.eTierNumTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbbaudrate = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtcommpwd = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbsdktype = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.typspec = new etier.windows.ui.eTierCategoryControl();
            this.cmbcomaddress = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbconnecttype = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtipaddress = new System.Windows.Forms.TextBox();
            this.txtmachineno = new etier.windows.ui.eTierNumTextBox();
            this.txtmachinename = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.gbSystemOperator = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnClosedevice = new System.Windows.Forms.Button();
            this.btnRestartDevice = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSetMachineNo = new etier.windows.ui.eTierNumTextBox();
            this.btnSetMachineno = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSetIp = new System.Windows.Forms.TextBox();
            this.btnSetIp = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtInterval = new etier.windows.ui.eTierNumTextBox();
            this.btnSetInterval = new System.Windows.Forms.Button();
            this.btnGetInfo = new System.Windows.Forms.Button();
            this.btnSettime = new System.Windows.Forms.Button();
            this.btnClearAdmin = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.btnClearAttrecord = new System.Windows.Forms.Button();
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.txtDeviceinfo = new System.Windows.Forms.TextBox();
            this.gbSerial = new System.Windows.Forms.GroupBox();
            this.txtRegisterNumber = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSerialNumber = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gbUserOperator = new System.Windows.Forms.GroupBox();
            this.btnRetrieve = new System.Windows.Forms.Button();
            this.btnDownloaduser = new System.Windows.Forms.Button();
            this.btnUploaduser = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pnlBell = new System.Windows.Forms.Panel();
            this.dateTimePicker8 = new System.Windows.Forms.DateTimePicker();
            this.btnupdatebell = new System.Windows.Forms.Button();
            this.btnReadBell = new System.Windows.Forms.Button();
            this.txtbellcount = new etier.windows.ui.eTierNumTextBox();
            this.dateTimePicker7 = new System.Windows.Forms.DateTimePicker();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker6 = new System.Windows.Forms.DateTimePicker();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker5 = new System.Windows.Forms.DateTimePicker();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pnlAccessControl = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.btncancelwarn = new System.Windows.Forms.Button();
            this.btnrecover = new System.Windows.Forms.Button();
            this.btnuncondclose = new System.Windows.Forms.Button();
            this.btnuncondopen = new System.Windows.Forms.Button();
            this.btnopendoor = new System.Windows.Forms.Button();
            this.btngetdoorstatus = new System.Windows.Forms.Button();
            this.txtDoorStatus = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.dgtimezone = new etier.windows.ui.janus.JanusDataGrid();
            this.pnlTimezone = new System.Windows.Forms.Panel();
            this.btngettimezone = new System.Windows.Forms.Button();
            this.btnEmployeeTimeZoneGroup = new System.Windows.Forms.Button();
            this.btnSetEmployeeTime = new System.Windows.Forms.Button();
            this.btnsettimezone = new System.Windows.Forms.Button();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbphotos = new System.Windows.Forms.ListBox();
            this.pnlPhoto = new System.Windows.Forms.Panel();
            this.btnsaveas = new System.Windows.Forms.Button();
            this.btngetphotos = new System.Windows.Forms.Button();
            this.tpMessage = new System.Windows.Forms.TabPage();
            this.gbUserMSG = new System.Windows.Forms.GroupBox();
            this.dgUserMSG = new etier.windows.ui.janus.JanusDataGrid();
            this.btnClearUserSMS = new System.Windows.Forms.Button();
            this.btnSetUserSMS = new System.Windows.Forms.Button();
            this.btnGetUserSMS = new System.Windows.Forms.Button();
            this.btnDeleteUserSMS = new System.Windows.Forms.Button();
            this.gbMSG = new System.Windows.Forms.GroupBox();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.btnUpdateSMS = new System.Windows.Forms.Button();
            this.btnClearSMS = new System.Windows.Forms.Button();
            this.btnGetSMS = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.gbSystemOperator.SuspendLayout();
            this.gbInfo.SuspendLayout();
            this.gbSerial.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gbUserOperator.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.pnlBell.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.pnlAccessControl.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgtimezone)).BeginInit();
            this.pnlTimezone.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlPhoto.SuspendLayout();
            this.tpMessage.SuspendLayout();
            this.gbUserMSG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUserMSG)).BeginInit();
            this.gbMSG.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtipport);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.cmbbaudrate);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.txtcommpwd);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.cmbsdktype);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.typspec);
            this.groupBox1.Controls.Add(this.cmbcomaddress);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cmbconnecttype);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtipaddress);
            this.groupBox1.Controls.Add(this.txtmachineno);
            this.groupBox1.Controls.Add(this.txtmachinename);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Location = new System.Drawing.Point(8, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(496, 192);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设备信息";
            // 
            // txtipport
            // 
            this.txtipport.Decimals = -1;
            this.txtipport.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtipport.DoubleValue = 0D;
            this.txtipport.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtipport.IntValue = 0;
            this.txtipport.Location = new System.Drawing.Point(328, 96);
            this.txtipport.Name = "txtipport";
            this.txtipport.Size = new System.Drawing.Size(152, 21);
            this.txtipport.TabIndex = 124;
            this.txtipport.Text = "0";
            this.txtipport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(256, 96);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 17);
            this.label14.TabIndex = 123;
            this.label14.Text = "端口";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbbaudrate
            // 
            this.cmbbaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbaudrate.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "0"});
            this.cmbbaudrate.Location = new System.Drawing.Point(328, 128);
            this.cmbbaudrate.Name = "cmbbaudrate";
            this.cmbbaudrate.Size = new System.Drawing.Size(152, 20);
            this.cmbbaudrate.TabIndex = 122;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(256, 128);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(42, 17);
            this.label13.TabIndex = 121;
            this.label13.Text = "波特率";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtcommpwd
            // 
            this.txtcommpwd.Location = new System.Drawing.Point(328, 160);
            this.txtcommpwd.Name = "txtcommpwd";
            this.txtcommpwd.Size = new System.Drawing.Size(152, 21);
            this.txtcommpwd.TabIndex = 120;
            this.txtcommpwd.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(256, 160);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(54, 17);
            this.label12.TabIndex = 119;
            this.label12.Text = "通讯密码";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbsdktype
            // 
            this.cmbsdktype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsdktype.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cmbsdktype.Location = new System.Drawing.Point(112, 160);
            this.cmbsdktype.Name = "cmbsdktype";
            this.cmbsdktype.Size = new System.Drawing.Size(128, 20);
            this.cmbsdktype.TabIndex = 117;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 160);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(54, 17);
            this.label11.TabIndex = 118;
            this.label11.Text = "接口类型";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // typspec
            // 
            this.typspec.FormHeight = 0;
            this.typspec.IsReadonly = false;
            this.typspec.IsSort = false;
            this.typspec.KindName = null;
            this.typspec.Location = new System.Drawing.Point(112, 64);
            this.typspec.Name = "typspec";
            this.typspec.NotIsOnly = false;
            this.typspec.Size = new System.Drawing.Size(128, 21);
            this.typspec.TabIndex = 116;
            this.typspec.TypeName = "";
            // 
            // cmbcomaddress
            // 
            this.cmbcomaddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbcomaddress.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "0"});
            this.cmbcomaddress.Location = new System.Drawing.Point(112, 128);
            this.cmbcomaddress.Name = "cmbcomaddress";
            this.cmbcomaddress.Size = new System.Drawing.Size(128, 20);
            this.cmbcomaddress.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 128);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 17);
            this.label9.TabIndex = 77;
            this.label9.Text = "串口号";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbconnecttype
            // 
            this.cmbconnecttype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbconnecttype.Location = new System.Drawing.Point(328, 64);
            this.cmbconnecttype.Name = "cmbconnecttype";
            this.cmbconnecttype.Size = new System.Drawing.Size(152, 20);
            this.cmbconnecttype.TabIndex = 3;
            this.cmbconnecttype.SelectedIndexChanged += new System.EventHandler(this.cmbconnecttype_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(256, 64);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 17);
            this.label7.TabIndex = 75;
            this.label7.Text = "通讯方式";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtipaddress
            // 
            this.txtipaddress.Location = new System.Drawing.Point(112, 96);
            this.txtipaddress.Name = "txtipaddress";
            this.txtipaddress.Size = new System.Drawing.Size(128, 21);
            this.txtipaddress.TabIndex = 4;
            this.txtipaddress.Text = "";
            // 
            // txtmachineno
            // 
            this.txtmachineno.Decimals = -1;
            this.txtmachineno.DecimalValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtmachineno.DoubleValue = 1D;
            this.txtmachineno.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtmachineno.IntValue = 1;
            this.txtmachineno.Location = new System.Drawing.Point(112, 32);
            this.txtmachineno.Name = "txtmachineno";
            this.txtmachineno.Size = new System.Drawing.Size(128, 21);
            this.txtmachineno.TabIndex = 0;
            this.txtmachineno.Text = "1";
            this.txtmachineno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtmachinename
            // 
            this.txtmachinename.Location = new System.Drawing.Point(328, 32);
            this.txtmachinename.Name = "txtmachinename";
            this.txtmachinename.Size = new System.Drawing.Size(152, 21);
            this.txtmachinename.TabIndex = 1;
            this.txtmachinename.Text = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 96);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 17);
            this.label10.TabIndex = 56;
            this.label10.Text = "IP地址";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 17);
            this.label5.TabIndex = 44;
            this.label5.Text = "设备型号";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(256, 32);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(54, 17);
            this.label30.TabIndex = 29;
            this.label30.Text = "设备名称";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(15, 32);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(91, 17);
            this.label29.TabIndex = 28;
            this.label29.Text = "设备代码(机号)";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(424, 288);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "取消";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(336, 288);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(24, 288);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "连接";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Enabled = false;
            this.btnDisconnect.Location = new System.Drawing.Point(112, 288);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.TabIndex = 1;
            this.btnDisconnect.Text = "断开连接";
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // gbSystemOperator
            // 
            this.gbSystemOperator.Controls.Add(this.label8);
            this.gbSystemOperator.Controls.Add(this.btnClosedevice);
            this.gbSystemOperator.Controls.Add(this.btnRestartDevice);
            this.gbSystemOperator.Controls.Add(this.label3);
            this.gbSystemOperator.Controls.Add(this.txtSetMachineNo);
            this.gbSystemOperator.Controls.Add(this.btnSetMachineno);
            this.gbSystemOperator.Controls.Add(this.label2);
            this.gbSystemOperator.Controls.Add(this.txtSetIp);
            this.gbSystemOperator.Controls.Add(this.btnSetIp);
            this.gbSystemOperator.Controls.Add(this.label1);
            this.gbSystemOperator.Controls.Add(this.txtInterval);
            this.gbSystemOperator.Controls.Add(this.btnSetInterval);
            this.gbSystemOperator.Controls.Add(this.btnGetInfo);
            this.gbSystemOperator.Controls.Add(this.btnSettime);
            this.gbSystemOperator.Controls.Add(this.btnClearAdmin);
            this.gbSystemOperator.Controls.Add(this.btnClearAll);
            this.gbSystemOperator.Controls.Add(this.btnClearAttrecord);
            this.gbSystemOperator.Enabled = false;
            this.gbSystemOperator.Location = new System.Drawing.Point(8, 16);
            this.gbSystemOperator.Name = "gbSystemOperator";
            this.gbSystemOperator.Size = new System.Drawing.Size(256, 272);
            this.gbSystemOperator.TabIndex = 7;
            this.gbSystemOperator.TabStop = false;
            this.gbSystemOperator.Text = "连接操作";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(160, 72);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 17);
            this.label8.TabIndex = 84;
            this.label8.Text = "(分)";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClosedevice
            // 
            this.btnClosedevice.Location = new System.Drawing.Point(128, 240);
            this.btnClosedevice.Name = "btnClosedevice";
            this.btnClosedevice.Size = new System.Drawing.Size(112, 23);
            this.btnClosedevice.TabIndex = 83;
            this.btnClosedevice.Text = "关闭设备";
            this.btnClosedevice.Click += new System.EventHandler(this.btnClosedevice_Click);
            // 
            // btnRestartDevice
            // 
            this.btnRestartDevice.Location = new System.Drawing.Point(16, 240);
            this.btnRestartDevice.Name = "btnRestartDevice";
            this.btnRestartDevice.Size = new System.Drawing.Size(104, 23);
            this.btnRestartDevice.TabIndex = 82;
            this.btnRestartDevice.Text = "重新启动设备";
            this.btnRestartDevice.Click += new System.EventHandler(this.btnRestartDevice_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 136);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 17);
            this.label3.TabIndex = 81;
            this.label3.Text = "设备代码";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSetMachineNo
            // 
            this.txtSetMachineNo.Decimals = -1;
            this.txtSetMachineNo.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtSetMachineNo.DoubleValue = 0D;
            this.txtSetMachineNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSetMachineNo.IntValue = 0;
            this.txtSetMachineNo.Location = new System.Drawing.Point(80, 136);
            this.txtSetMachineNo.Name = "txtSetMachineNo";
            this.txtSetMachineNo.Size = new System.Drawing.Size(112, 21);
            this.txtSetMachineNo.TabIndex = 80;
            this.txtSetMachineNo.Text = "0";
            this.txtSetMachineNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnSetMachineno
            // 
            this.btnSetMachineno.Location = new System.Drawing.Point(192, 136);
            this.btnSetMachineno.Name = "btnSetMachineno";
            this.btnSetMachineno.Size = new System.Drawing.Size(48, 23);
            this.btnSetMachineno.TabIndex = 79;
            this.btnSetMachineno.Text = "设置";
            this.btnSetMachineno.Click += new System.EventHandler(this.btnSetMachineno_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 17);
            this.label2.TabIndex = 78;
            this.label2.Text = "IP地址";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSetIp
            // 
            this.txtSetIp.Location = new System.Drawing.Point(80, 104);
            this.txtSetIp.Name = "txtSetIp";
            this.txtSetIp.Size = new System.Drawing.Size(112, 21);
            this.txtSetIp.TabIndex = 77;
            this.txtSetIp.Text = "";
            // 
            // btnSetIp
            // 
            this.btnSetIp.Location = new System.Drawing.Point(192, 104);
            this.btnSetIp.Name = "btnSetIp";
            this.btnSetIp.Size = new System.Drawing.Size(48, 23);
            this.btnSetIp.TabIndex = 76;
            this.btnSetIp.Text = "设置";
            this.btnSetIp.Click += new System.EventHandler(this.btnSetIp_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 17);
            this.label1.TabIndex = 75;
            this.label1.Text = "签卡间隔";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtInterval
            // 
            this.txtInterval.Decimals = -1;
            this.txtInterval.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtInterval.DoubleValue = 0D;
            this.txtInterval.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInterval.IntValue = 0;
            this.txtInterval.Location = new System.Drawing.Point(80, 72);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Size = new System.Drawing.Size(80, 21);
            this.txtInterval.TabIndex = 74;
            this.txtInterval.Text = "0";
            this.txtInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnSetInterval
            // 
            this.btnSetInterval.Location = new System.Drawing.Point(192, 72);
            this.btnSetInterval.Name = "btnSetInterval";
            this.btnSetInterval.Size = new System.Drawing.Size(48, 23);
            this.btnSetInterval.TabIndex = 5;
            this.btnSetInterval.Text = "设置";
            this.btnSetInterval.Click += new System.EventHandler(this.btnSetInterval_Click);
            // 
            // btnGetInfo
            // 
            this.btnGetInfo.Location = new System.Drawing.Point(16, 32);
            this.btnGetInfo.Name = "btnGetInfo";
            this.btnGetInfo.Size = new System.Drawing.Size(104, 23);
            this.btnGetInfo.TabIndex = 4;
            this.btnGetInfo.Text = "取得设备信息";
            this.btnGetInfo.Click += new System.EventHandler(this.btnGetInfo_Click);
            // 
            // btnSettime
            // 
            this.btnSettime.Location = new System.Drawing.Point(136, 32);
            this.btnSettime.Name = "btnSettime";
            this.btnSettime.Size = new System.Drawing.Size(104, 23);
            this.btnSettime.TabIndex = 3;
            this.btnSettime.Text = "同步设备时间";
            this.btnSettime.Click += new System.EventHandler(this.btnSettime_Click);
            // 
            // btnClearAdmin
            // 
            this.btnClearAdmin.Location = new System.Drawing.Point(128, 176);
            this.btnClearAdmin.Name = "btnClearAdmin";
            this.btnClearAdmin.Size = new System.Drawing.Size(112, 23);
            this.btnClearAdmin.TabIndex = 2;
            this.btnClearAdmin.Text = "清除管理员数据";
            this.btnClearAdmin.Click += new System.EventHandler(this.btnClearAdmin_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(16, 208);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(104, 23);
            this.btnClearAll.TabIndex = 1;
            this.btnClearAll.Text = "清除所有数据";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnClearAttrecord
            // 
            this.btnClearAttrecord.Location = new System.Drawing.Point(16, 176);
            this.btnClearAttrecord.Name = "btnClearAttrecord";
            this.btnClearAttrecord.Size = new System.Drawing.Size(104, 23);
            this.btnClearAttrecord.TabIndex = 0;
            this.btnClearAttrecord.Text = "清除考勤数据";
            this.btnClearAttrecord.Click += new System.EventHandler(this.btnClearAttrecord_Click);
            // 
            // gbInfo
            // 
            this.gbInfo.Controls.Add(this.txtDeviceinfo);
            this.gbInfo.Enabled = false;
            this.gbInfo.Location = new System.Drawing.Point(272, 16);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Size = new System.Drawing.Size(232, 272);
            this.gbInfo.TabIndex = 8;
            this.gbInfo.TabStop = false;
            this.gbInfo.Text = "设备信息";
            // 
            // txtDeviceinfo
            // 
            this.txtDeviceinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDeviceinfo.Location = new System.Drawing.Point(3, 17);
            this.txtDeviceinfo.Multiline = true;
            this.txtDeviceinfo.Name = "txtDeviceinfo";
            this.txtDeviceinfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDeviceinfo.Size = new System.Drawing.Size(226, 252);
            this.txtDeviceinfo.TabIndex = 0;
            this.txtDeviceinfo.Text = "";
            // 
            // gbSerial
            // 
            this.gbSerial.Controls.Add(this.txtRegisterNumber);
            this.gbSerial.Controls.Add(this.label6);
            this.gbSerial.Controls.Add(this.txtSerialNumber);
            this.gbSerial.Controls.Add(this.label4);
            this.gbSerial.Enabled = false;
            this.gbSerial.Location = new System.Drawing.Point(8, 224);
            this.gbSerial.Name = "gbSerial";
            this.gbSerial.Size = new System.Drawing.Size(496, 56);
            this.gbSerial.TabIndex = 9;
            this.gbSerial.TabStop = false;
            this.gbSerial.Text = "考勤机注册信息";
            // 
            // txtRegisterNumber
            // 
            this.txtRegisterNumber.Location = new System.Drawing.Point(328, 24);
            this.txtRegisterNumber.Name = "txtRegisterNumber";
            this.txtRegisterNumber.Size = new System.Drawing.Size(152, 21);
            this.txtRegisterNumber.TabIndex = 3;
            this.txtRegisterNumber.Text = "";
            this.txtRegisterNumber.Leave += new System.EventHandler(this.txtRegisterNumber_Leave);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(256, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 23);
            this.label6.TabIndex = 2;
            this.label6.Text = "注册码";
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.Location = new System.Drawing.Point(96, 24);
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.ReadOnly = true;
            this.txtSerialNumber.Size = new System.Drawing.Size(144, 21);
            this.txtSerialNumber.TabIndex = 1;
            this.txtSerialNumber.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 23);
            this.label4.TabIndex = 0;
            this.label4.Text = "序列号";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tpMessage);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(528, 456);
            this.tabControl1.TabIndex = 10;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gbUserOperator);
            this.tabPage1.Controls.Add(this.btnClose);
            this.tabPage1.Controls.Add(this.btnSave);
            this.tabPage1.Controls.Add(this.btnConnect);
            this.tabPage1.Controls.Add(this.btnDisconnect);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.gbSerial);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(520, 431);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本信息";
            // 
            // gbUserOperator
            // 
            this.gbUserOperator.Controls.Add(this.btnRetrieve);
            this.gbUserOperator.Controls.Add(this.btnDownloaduser);
            this.gbUserOperator.Controls.Add(this.btnUploaduser);
            this.gbUserOperator.Location = new System.Drawing.Point(8, 320);
            this.gbUserOperator.Name = "gbUserOperator";
            this.gbUserOperator.Size = new System.Drawing.Size(496, 56);
            this.gbUserOperator.TabIndex = 10;
            this.gbUserOperator.TabStop = false;
            this.gbUserOperator.Text = "数据操作";
            // 
            // btnRetrieve
            // 
            this.btnRetrieve.Location = new System.Drawing.Point(192, 24);
            this.btnRetrieve.Name = "btnRetrieve";
            this.btnRetrieve.TabIndex = 3;
            this.btnRetrieve.Text = "采集记录";
            this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
            // 
            // btnDownloaduser
            // 
            this.btnDownloaduser.Location = new System.Drawing.Point(104, 24);
            this.btnDownloaduser.Name = "btnDownloaduser";
            this.btnDownloaduser.TabIndex = 1;
            this.btnDownloaduser.Text = "用户管理";
            this.btnDownloaduser.Click += new System.EventHandler(this.btnDownloaduser_Click);
            // 
            // btnUploaduser
            // 
            this.btnUploaduser.Location = new System.Drawing.Point(16, 24);
            this.btnUploaduser.Name = "btnUploaduser";
            this.btnUploaduser.TabIndex = 0;
            this.btnUploaduser.Text = "登记用户";
            this.btnUploaduser.Click += new System.EventHandler(this.btnUploaduser_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gbInfo);
            this.tabPage2.Controls.Add(this.gbSystemOperator);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(520, 431);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "系统管理";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.pnlBell);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(520, 431);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "电铃设置";
            // 
            // pnlBell
            // 
            this.pnlBell.Controls.Add(this.dateTimePicker8);
            this.pnlBell.Controls.Add(this.btnupdatebell);
            this.pnlBell.Controls.Add(this.btnReadBell);
            this.pnlBell.Controls.Add(this.txtbellcount);
            this.pnlBell.Controls.Add(this.dateTimePicker7);
            this.pnlBell.Controls.Add(this.checkBox8);
            this.pnlBell.Controls.Add(this.dateTimePicker6);
            this.pnlBell.Controls.Add(this.checkBox7);
            this.pnlBell.Controls.Add(this.dateTimePicker5);
            this.pnlBell.Controls.Add(this.checkBox6);
            this.pnlBell.Controls.Add(this.dateTimePicker4);
            this.pnlBell.Controls.Add(this.checkBox5);
            this.pnlBell.Controls.Add(this.dateTimePicker3);
            this.pnlBell.Controls.Add(this.checkBox4);
            this.pnlBell.Controls.Add(this.dateTimePicker2);
            this.pnlBell.Controls.Add(this.checkBox3);
            this.pnlBell.Controls.Add(this.dateTimePicker1);
            this.pnlBell.Controls.Add(this.checkBox2);
            this.pnlBell.Controls.Add(this.label16);
            this.pnlBell.Controls.Add(this.checkBox1);
            this.pnlBell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBell.Location = new System.Drawing.Point(0, 0);
            this.pnlBell.Name = "pnlBell";
            this.pnlBell.Size = new System.Drawing.Size(520, 431);
            this.pnlBell.TabIndex = 129;
            // 
            // dateTimePicker8
            // 
            this.dateTimePicker8.CustomFormat = "HH:mm";
            this.dateTimePicker8.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker8.Location = new System.Drawing.Point(216, 264);
            this.dateTimePicker8.Name = "dateTimePicker8";
            this.dateTimePicker8.ShowUpDown = true;
            this.dateTimePicker8.Size = new System.Drawing.Size(88, 21);
            this.dateTimePicker8.TabIndex = 128;
            this.dateTimePicker8.Value = new System.DateTime(2010, 10, 31, 0, 0, 0, 0);
            // 
            // btnupdatebell
            // 
            this.btnupdatebell.Location = new System.Drawing.Point(208, 336);
            this.btnupdatebell.Name = "btnupdatebell";
            this.btnupdatebell.Size = new System.Drawing.Size(96, 23);
            this.btnupdatebell.TabIndex = 127;
            this.btnupdatebell.Text = "设置响铃信息";
            this.btnupdatebell.Click += new System.EventHandler(this.btnupdatebell_Click);
            // 
            // btnReadBell
            // 
            this.btnReadBell.Location = new System.Drawing.Point(96, 336);
            this.btnReadBell.Name = "btnReadBell";
            this.btnReadBell.Size = new System.Drawing.Size(96, 23);
            this.btnReadBell.TabIndex = 126;
            this.btnReadBell.Text = "取得响铃信息";
            this.btnReadBell.Click += new System.EventHandler(this.btnReadBell_Click);
            // 
            // txtbellcount
            // 
            this.txtbellcount.Decimals = -1;
            this.txtbellcount.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtbellcount.DoubleValue = 0D;
            this.txtbellcount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtbellcount.IntValue = 0;
            this.txtbellcount.Location = new System.Drawing.Point(216, 304);
            this.txtbellcount.Name = "txtbellcount";
            this.txtbellcount.Size = new System.Drawing.Size(88, 21);
            this.txtbellcount.TabIndex = 125;
            this.txtbellcount.Text = "0";
            this.txtbellcount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dateTimePicker7
            // 
            this.dateTimePicker7.CustomFormat = "HH:mm";
            this.dateTimePicker7.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker7.Location = new System.Drawing.Point(216, 232);
            this.dateTimePicker7.Name = "dateTimePicker7";
            this.dateTimePicker7.ShowUpDown = true;
            this.dateTimePicker7.Size = new System.Drawing.Size(88, 21);
            this.dateTimePicker7.TabIndex = 17;
            this.dateTimePicker7.Value = new System.DateTime(2010, 10, 31, 0, 0, 0, 0);
            // 
            // checkBox8
            // 
            this.checkBox8.Location = new System.Drawing.Point(104, 264);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.TabIndex = 16;
            this.checkBox8.Text = "启用第八组";
            // 
            // dateTimePicker6
            // 
            this.dateTimePicker6.CustomFormat = "HH:mm";
            this.dateTimePicker6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker6.Location = new System.Drawing.Point(216, 200);
            this.dateTimePicker6.Name = "dateTimePicker6";
            this.dateTimePicker6.ShowUpDown = true;
            this.dateTimePicker6.Size = new System.Drawing.Size(88, 21);
            this.dateTimePicker6.TabIndex = 15;
            this.dateTimePicker6.Value = new System.DateTime(2010, 10, 31, 0, 0, 0, 0);
            // 
            // checkBox7
            // 
            this.checkBox7.Location = new System.Drawing.Point(104, 232);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.TabIndex = 14;
            this.checkBox7.Text = "启用第七组";
            // 
            // dateTimePicker5
            // 
            this.dateTimePicker5.CustomFormat = "HH:mm";
            this.dateTimePicker5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker5.Location = new System.Drawing.Point(216, 168);
            this.dateTimePicker5.Name = "dateTimePicker5";
            this.dateTimePicker5.ShowUpDown = true;
            this.dateTimePicker5.Size = new System.Drawing.Size(88, 21);
            this.dateTimePicker5.TabIndex = 13;
            this.dateTimePicker5.Value = new System.DateTime(2010, 10, 31, 0, 0, 0, 0);
            // 
            // checkBox6
            // 
            this.checkBox6.Location = new System.Drawing.Point(104, 200);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.TabIndex = 12;
            this.checkBox6.Text = "启用第六组";
            // 
            // dateTimePicker4
            // 
            this.dateTimePicker4.CustomFormat = "HH:mm";
            this.dateTimePicker4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker4.Location = new System.Drawing.Point(216, 136);
            this.dateTimePicker4.Name = "dateTimePicker4";
            this.dateTimePicker4.ShowUpDown = true;
            this.dateTimePicker4.Size = new System.Drawing.Size(88, 21);
            this.dateTimePicker4.TabIndex = 11;
            this.dateTimePicker4.Value = new System.DateTime(2010, 10, 31, 0, 0, 0, 0);
            // 
            // checkBox5
            // 
            this.checkBox5.Location = new System.Drawing.Point(104, 168);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.TabIndex = 10;
            this.checkBox5.Text = "启用第五组";
            // 
            // dateTimePicker3
            // 
            this.dateTimePicker3.CustomFormat = "HH:mm";
            this.dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3.Location = new System.Drawing.Point(216, 104);
            this.dateTimePicker3.Name = "dateTimePicker3";
            this.dateTimePicker3.ShowUpDown = true;
            this.dateTimePicker3.Size = new System.Drawing.Size(88, 21);
            this.dateTimePicker3.TabIndex = 9;
            this.dateTimePicker3.Value = new System.DateTime(2010, 10, 31, 0, 0, 0, 0);
            // 
            // checkBox4
            // 
            this.checkBox4.Location = new System.Drawing.Point(104, 136);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.TabIndex = 8;
            this.checkBox4.Text = "启用第四组";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "HH:mm";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(216, 72);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.Size = new System.Drawing.Size(88, 21);
            this.dateTimePicker2.TabIndex = 7;
            this.dateTimePicker2.Value = new System.DateTime(2010, 10, 31, 0, 0, 0, 0);
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(104, 104);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.TabIndex = 6;
            this.checkBox3.Text = "启用第三组";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "HH:mm";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(216, 40);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(88, 21);
            this.dateTimePicker1.TabIndex = 5;
            this.dateTimePicker1.Value = new System.DateTime(2010, 10, 31, 0, 0, 0, 0);
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(104, 72);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.TabIndex = 4;
            this.checkBox2.Text = "启用第二组";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(104, 304);
            this.label16.Name = "label16";
            this.label16.TabIndex = 3;
            this.label16.Text = "每次响铃次数：";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(104, 40);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "启用第一组";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.pnlAccessControl);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(520, 431);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "门禁控制";
            // 
            // pnlAccessControl
            // 
            this.pnlAccessControl.Controls.Add(this.label15);
            this.pnlAccessControl.Controls.Add(this.btncancelwarn);
            this.pnlAccessControl.Controls.Add(this.btnrecover);
            this.pnlAccessControl.Controls.Add(this.btnuncondclose);
            this.pnlAccessControl.Controls.Add(this.btnuncondopen);
            this.pnlAccessControl.Controls.Add(this.btnopendoor);
            this.pnlAccessControl.Controls.Add(this.btngetdoorstatus);
            this.pnlAccessControl.Controls.Add(this.txtDoorStatus);
            this.pnlAccessControl.Controls.Add(this.label20);
            this.pnlAccessControl.Controls.Add(this.label19);
            this.pnlAccessControl.Controls.Add(this.label18);
            this.pnlAccessControl.Controls.Add(this.label17);
            this.pnlAccessControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAccessControl.Location = new System.Drawing.Point(0, 0);
            this.pnlAccessControl.Name = "pnlAccessControl";
            this.pnlAccessControl.Size = new System.Drawing.Size(520, 431);
            this.pnlAccessControl.TabIndex = 13;
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label15.Location = new System.Drawing.Point(176, 88);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(256, 23);
            this.label15.TabIndex = 8;
            this.label15.Text = "远程开门";
            // 
            // btncancelwarn
            // 
            this.btncancelwarn.Location = new System.Drawing.Point(80, 248);
            this.btncancelwarn.Name = "btncancelwarn";
            this.btncancelwarn.Size = new System.Drawing.Size(80, 23);
            this.btncancelwarn.TabIndex = 7;
            this.btncancelwarn.Text = "取消警报";
            this.btncancelwarn.Click += new System.EventHandler(this.btncancelwarn_Click);
            // 
            // btnrecover
            // 
            this.btnrecover.Location = new System.Drawing.Point(80, 208);
            this.btnrecover.Name = "btnrecover";
            this.btnrecover.Size = new System.Drawing.Size(80, 23);
            this.btnrecover.TabIndex = 6;
            this.btnrecover.Text = "恢复自控";
            this.btnrecover.Click += new System.EventHandler(this.btnrecover_Click);
            // 
            // btnuncondclose
            // 
            this.btnuncondclose.Location = new System.Drawing.Point(80, 168);
            this.btnuncondclose.Name = "btnuncondclose";
            this.btnuncondclose.Size = new System.Drawing.Size(80, 23);
            this.btnuncondclose.TabIndex = 5;
            this.btnuncondclose.Text = "门恒关";
            this.btnuncondclose.Click += new System.EventHandler(this.btnuncondclose_Click);
            // 
            // btnuncondopen
            // 
            this.btnuncondopen.Location = new System.Drawing.Point(80, 128);
            this.btnuncondopen.Name = "btnuncondopen";
            this.btnuncondopen.Size = new System.Drawing.Size(80, 23);
            this.btnuncondopen.TabIndex = 4;
            this.btnuncondopen.Text = "门恒开";
            this.btnuncondopen.Click += new System.EventHandler(this.btnuncondopen_Click);
            // 
            // btnopendoor
            // 
            this.btnopendoor.Location = new System.Drawing.Point(80, 88);
            this.btnopendoor.Name = "btnopendoor";
            this.btnopendoor.Size = new System.Drawing.Size(80, 23);
            this.btnopendoor.TabIndex = 3;
            this.btnopendoor.Text = "开门";
            this.btnopendoor.Click += new System.EventHandler(this.btnopendoor_Click);
            // 
            // btngetdoorstatus
            // 
            this.btngetdoorstatus.Location = new System.Drawing.Point(80, 48);
            this.btngetdoorstatus.Name = "btngetdoorstatus";
            this.btngetdoorstatus.Size = new System.Drawing.Size(80, 23);
            this.btngetdoorstatus.TabIndex = 2;
            this.btngetdoorstatus.Text = "查看门状态";
            this.btngetdoorstatus.Click += new System.EventHandler(this.btngetdoorstatus_Click);
            // 
            // txtDoorStatus
            // 
            this.txtDoorStatus.Location = new System.Drawing.Point(176, 48);
            this.txtDoorStatus.Name = "txtDoorStatus";
            this.txtDoorStatus.ReadOnly = true;
            this.txtDoorStatus.Size = new System.Drawing.Size(128, 21);
            this.txtDoorStatus.TabIndex = 1;
            this.txtDoorStatus.Text = "";
            // 
            // label20
            // 
            this.label20.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label20.Location = new System.Drawing.Point(176, 248);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(256, 23);
            this.label20.TabIndex = 12;
            this.label20.Text = "取消当前的警报";
            // 
            // label19
            // 
            this.label19.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label19.Location = new System.Drawing.Point(176, 208);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(256, 23);
            this.label19.TabIndex = 11;
            this.label19.Text = "恢复门状态到自动控制";
            // 
            // label18
            // 
            this.label18.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label18.Location = new System.Drawing.Point(176, 168);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(256, 23);
            this.label18.TabIndex = 10;
            this.label18.Text = "设置门状态为长期关闭";
            // 
            // label17
            // 
            this.label17.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label17.Location = new System.Drawing.Point(176, 128);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(256, 23);
            this.label17.TabIndex = 9;
            this.label17.Text = "设置门状态为长期打开";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.dgtimezone);
            this.tabPage5.Controls.Add(this.pnlTimezone);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(520, 431);
            this.tabPage5.TabIndex = 5;
            this.tabPage5.Text = "门禁时段";
            // 
            // dgtimezone
            // 
            this.dgtimezone.AlternatingColors = true;
            this.dgtimezone.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgtimezone.BackColor = System.Drawing.Color.GhostWhite;
            this.dgtimezone.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgtimezone.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgtimezone.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgtimezone.Cursor = System.Windows.Forms.Cursors.Default;
            dgtimezone_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Caption>TimeZone</Caption><CellLayoutMode>UseColumnSets</CellLayoutMode><ColumnSets Collection=\"true\"><ColumnSet0 ID=\"ColumnSet1\"><Key>ColumnSet1</Key><Caption>星期日</Caption><HeaderAlignment>Center</HeaderAlignment><Position>0</Position><ColumnWidth0>100</ColumnWidth0><ColumnWidth1>100</ColumnWidth1><EntriesCount>2</EntriesCount><ColIndex0>0</ColIndex0><Row0>0</Row0><Col0>0</Col0><RowSpan0>1</RowSpan0><ColSpan0>1</ColSpan0><ColIndex1>1</ColIndex1><Row1>0</Row1><Col1>1</Col1><RowSpan1>1</RowSpan1><ColSpan1>1</ColSpan1></ColumnSet0><ColumnSet1 ID=\"ColumnSet2\"><Key>ColumnSet2</Key><Caption>星期一</Caption><HeaderAlignment>Center</HeaderAlignment><Position>1</Position><ColumnWidth0>100</ColumnWidth0><ColumnWidth1>100</ColumnWidth1><EntriesCount>2</EntriesCount><ColIndex0>2</ColIndex0><Row0>0</Row0><Col0>0</Col0><RowSpan0>1</RowSpan0><ColSpan0>1</ColSpan0><ColIndex1>3</ColIndex1><Row1>0</Row1><Col1>1</Col1><RowSpan1>1</RowSpan1><ColSpan1>1</ColSpan1></ColumnSet1><ColumnSet2 ID=\"ColumnSet3\"><Key>ColumnSet3</Key><Caption>星期二</Caption><HeaderAlignment>Center</HeaderAlignment><Position>2</Position><ColumnWidth0>100</ColumnWidth0><ColumnWidth1>100</ColumnWidth1><EntriesCount>2</EntriesCount><ColIndex0>4</ColIndex0><Row0>0</Row0><Col0>0</Col0><RowSpan0>1</RowSpan0><ColSpan0>1</ColSpan0><ColIndex1>5</ColIndex1><Row1>0</Row1><Col1>1</Col1><RowSpan1>1</RowSpan1><ColSpan1>1</ColSpan1></ColumnSet2><ColumnSet3 ID=\"ColumnSet4\"><Key>ColumnSet4</Key><Caption>星期三</Caption><HeaderAlignment>Center</HeaderAlignment><Position>3</Position><ColumnWidth0>100</ColumnWidth0><ColumnWidth1>100</ColumnWidth1><EntriesCount>2</EntriesCount><ColIndex0>6</ColIndex0><Row0>0</Row0><Col0>0</Col0><RowSpan0>1</RowSpan0><ColSpan0>1</ColSpan0><ColIndex1>7</ColIndex1><Row1>0</Row1><Col1>1</Col1><RowSpan1>1</RowSpan1><ColSpan1>1</ColSpan1></ColumnSet3><ColumnSet4 ID=\"ColumnSet5\"><Key>ColumnSet5</Key><Caption>星期四</Caption><HeaderAlignment>Center</HeaderAlignment><Position>4</Position><ColumnWidth0>100</ColumnWidth0><ColumnWidth1>100</ColumnWidth1><EntriesCount>2</EntriesCount><ColIndex0>8</ColIndex0><Row0>0</Row0><Col0>0</Col0><RowSpan0>1</RowSpan0><ColSpan0>1</ColSpan0><ColIndex1>9</ColIndex1><Row1>0</Row1><Col1>1</Col1><RowSpan1>1</RowSpan1><ColSpan1>1</ColSpan1></ColumnSet4><ColumnSet5 ID=\"ColumnSet6\"><Key>ColumnSet6</Key><Caption>星期五</Caption><HeaderAlignment>Center</HeaderAlignment><Position>5</Position><ColumnWidth0>100</ColumnWidth0><ColumnWidth1>100</ColumnWidth1><EntriesCount>2</EntriesCount><ColIndex0>10</ColIndex0><Row0>0</Row0><Col0>0</Col0><RowSpan0>1</RowSpan0><ColSpan0>1</ColSpan0><ColIndex1>11</ColIndex1><Row1>0</Row1><Col1>1</Col1><RowSpan1>1</RowSpan1><ColSpan1>1</ColSpan1></ColumnSet5><ColumnSet6 ID=\"ColumnSet7\"><Key>ColumnSet7</Key><Caption>星期六</Caption><HeaderAlignment>Center</HeaderAlignment><Position>6</Position><ColumnWidth0>100</ColumnWidth0><ColumnWidth1>100</ColumnWidth1><EntriesCount>2</EntriesCount><ColIndex0>12</ColIndex0><Row0>0</Row0><Col0>0</Col0><RowSpan0>1</RowSpan0><ColSpan0>1</ColSpan0><ColIndex1>13</ColIndex1><Row1>0</Row1><Col1>1</Col1><RowSpan1>1</RowSpan1><ColSpan1>1</ColSpan1></ColumnSet6><ColumnSet7 ID=\"ColumnSet8\"><Key>ColumnSet8</Key><Caption>假期</Caption><HeaderAlignment>Center</HeaderAlignment><Position>7</Position><ColumnWidth0>100</ColumnWidth0><ColumnWidth1>100</ColumnWidth1><EntriesCount>2</EntriesCount><ColIndex0>14</ColIndex0><Row0>0</Row0><Col0>0</Col0><RowSpan0>1</RowSpan0><ColSpan0>1</ColSpan0><ColIndex1>15</ColIndex1><Row1>0</Row1><Col1>1</Col1><RowSpan1>1</RowSpan1><ColSpan1>1</ColSpan1></ColumnSet7></ColumnSets><Columns Collection=\"true\"><Column0 ID=\"SunStart\"><Caption>开始</Caption><DataMember>SunStart</DataMember><Key>SunStart</Key><Position>0</Position></Column0><Column1 ID=\"SunEnd\"><Caption>结束</Caption><DataMember>SunEnd</DataMember><Key>SunEnd</Key><Position>1</Position></Column1><Column2 ID=\"MonStart\"><Caption>开始</Caption><DataMember>MonStart</DataMember><Key>MonStart</Key><Position>2</Position></Column2><Column3 ID=\"MonEnd\"><Caption>结束</Caption><DataMember>MonEnd</DataMember><Key>MonEnd</Key><Position>3</Position></Column3><Column4 ID=\"TueStart\"><Caption>开始</Caption><DataMember>TueStart</DataMember><Key>TueStart</Key><Position>4</Position></Column4><Column5 ID=\"TueEnd\"><Caption>结束</Caption><DataMember>TueEnd</DataMember><Key>TueEnd</Key><Position>5</Position></Column5><Column6 ID=\"WedStart\"><Caption>开始</Caption><DataMember>WedStart</DataMember><Key>WedStart</Key><Position>6</Position></Column6><Column7 ID=\"WedEnd\"><Caption>结束</Caption><DataMember>WedEnd</DataMember><Key>WedEnd</Key><Position>7</Position></Column7><Column8 ID=\"ThuStart\"><Caption>开始</Caption><DataMember>ThuStart</DataMember><Key>ThuStart</Key><Position>8</Position></Column8><Column9 ID=\"ThuEnd\"><Caption>结束</Caption><DataMember>ThuEnd</DataMember><Key>ThuEnd</Key><Position>9</Position></Column9><Column10 ID=\"FriStart\"><Caption>开始</Caption><DataMember>FriStart</DataMember><Key>FriStart</Key><Position>10</Position></Column10><Column11 ID=\"FriEnd\"><Caption>结束</Caption><DataMember>FriEnd</DataMember><Key>FriEnd</Key><Position>11</Position></Column11><Column12 ID=\"SatStart\"><Caption>开始</Caption><DataMember>SatStart</DataMember><Key>SatStart</Key><Position>12</Position></Column12><Column13 ID=\"SatEnd\"><Caption>结束</Caption><DataMember>SatEnd</DataMember><Key>SatEnd</Key><Position>13</Position></Column13><Column14 ID=\"HolidayStart\"><Caption>开始</Caption><DataMember>HolidayStart</DataMember><Key>HolidayStart</Key><Position>14</Position></Column14><Column15 ID=\"HolidayEnd\"><Caption>结束</Caption><DataMember>HolidayEnd</DataMember><Key>HolidayEnd</Key><Position>15</Position></Column15></Columns><ColumnSetRowCount>1</ColumnSetRowCount><GroupCondition ID=\"\" /><Key>TimeZone</Key></RootTable></GridEXLayoutData>";
            this.dgtimezone.DesignTimeLayout = dgtimezone_DesignTimeLayout;
            this.dgtimezone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgtimezone.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgtimezone.FilterText = "";
            this.dgtimezone.Font = new System.Drawing.Font("宋体", 9F);
            this.dgtimezone.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgtimezone.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgtimezone.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgtimezone.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgtimezone.GroupByBoxVisible = false;
            this.dgtimezone.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgtimezone.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgtimezone.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgtimezone.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgtimezone.IsShowOrder = false;
            this.dgtimezone.Location = new System.Drawing.Point(0, 48);
            this.dgtimezone.ModuleName = null;
            this.dgtimezone.Name = "dgtimezone";
            this.dgtimezone.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgtimezone.RecordNavigator = true;
            this.dgtimezone.RecordNavigatorText = "记录:|到";
            this.dgtimezone.ReportFooter = "";
            this.dgtimezone.ReportHeader = "";
            this.dgtimezone.ReportModuleName = null;
            this.dgtimezone.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgtimezone.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgtimezone.Size = new System.Drawing.Size(520, 383);
            this.dgtimezone.TabIndex = 10;
            this.dgtimezone.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // pnlTimezone
            // 
            this.pnlTimezone.Controls.Add(this.btngettimezone);
            this.pnlTimezone.Controls.Add(this.btnEmployeeTimeZoneGroup);
            this.pnlTimezone.Controls.Add(this.btnSetEmployeeTime);
            this.pnlTimezone.Controls.Add(this.btnsettimezone);
            this.pnlTimezone.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTimezone.Location = new System.Drawing.Point(0, 0);
            this.pnlTimezone.Name = "pnlTimezone";
            this.pnlTimezone.Size = new System.Drawing.Size(520, 48);
            this.pnlTimezone.TabIndex = 31;
            // 
            // btngettimezone
            // 
            this.btngettimezone.Location = new System.Drawing.Point(16, 16);
            this.btngettimezone.Name = "btngettimezone";
            this.btngettimezone.TabIndex = 27;
            this.btngettimezone.Text = "获取时段";
            this.btngettimezone.Click += new System.EventHandler(this.btngettimezone_Click);
            // 
            // btnEmployeeTimeZoneGroup
            // 
            this.btnEmployeeTimeZoneGroup.Location = new System.Drawing.Point(280, 16);
            this.btnEmployeeTimeZoneGroup.Name = "btnEmployeeTimeZoneGroup";
            this.btnEmployeeTimeZoneGroup.Size = new System.Drawing.Size(120, 23);
            this.btnEmployeeTimeZoneGroup.TabIndex = 30;
            this.btnEmployeeTimeZoneGroup.Text = "设置人员时段组";
            this.btnEmployeeTimeZoneGroup.Click += new System.EventHandler(this.btnEmployeeTimeZoneGroup_Click);
            // 
            // btnSetEmployeeTime
            // 
            this.btnSetEmployeeTime.Location = new System.Drawing.Point(408, 16);
            this.btnSetEmployeeTime.Name = "btnSetEmployeeTime";
            this.btnSetEmployeeTime.Size = new System.Drawing.Size(96, 23);
            this.btnSetEmployeeTime.TabIndex = 29;
            this.btnSetEmployeeTime.Text = "设置人员时段";
            this.btnSetEmployeeTime.Click += new System.EventHandler(this.btnSetEmployeeTime_Click);
            // 
            // btnsettimezone
            // 
            this.btnsettimezone.Location = new System.Drawing.Point(96, 16);
            this.btnsettimezone.Name = "btnsettimezone";
            this.btnsettimezone.TabIndex = 28;
            this.btnsettimezone.Text = "设置时段";
            this.btnsettimezone.Click += new System.EventHandler(this.btnsettimezone_Click);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupBox2);
            this.tabPage6.Controls.Add(this.pnlPhoto);
            this.tabPage6.Location = new System.Drawing.Point(4, 21);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(520, 431);
            this.tabPage6.TabIndex = 6;
            this.tabPage6.Text = "照片下载";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbphotos);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 48);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(520, 383);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "照片列表（文件名格式：日期-时间-登记号,双击打开）";
            // 
            // lbphotos
            // 
            this.lbphotos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbphotos.ItemHeight = 12;
            this.lbphotos.Location = new System.Drawing.Point(3, 17);
            this.lbphotos.MultiColumn = true;
            this.lbphotos.Name = "lbphotos";
            this.lbphotos.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbphotos.Size = new System.Drawing.Size(514, 352);
            this.lbphotos.TabIndex = 0;
            this.lbphotos.DoubleClick += new System.EventHandler(this.lbphotos_DoubleClick);
            // 
            // pnlPhoto
            // 
            this.pnlPhoto.Controls.Add(this.btnsaveas);
            this.pnlPhoto.Controls.Add(this.btngetphotos);
            this.pnlPhoto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPhoto.Location = new System.Drawing.Point(0, 0);
            this.pnlPhoto.Name = "pnlPhoto";
            this.pnlPhoto.Size = new System.Drawing.Size(520, 48);
            this.pnlPhoto.TabIndex = 3;
            // 
            // btnsaveas
            // 
            this.btnsaveas.Location = new System.Drawing.Point(128, 16);
            this.btnsaveas.Name = "btnsaveas";
            this.btnsaveas.Size = new System.Drawing.Size(96, 23);
            this.btnsaveas.TabIndex = 2;
            this.btnsaveas.Text = "选中文件另存";
            this.btnsaveas.Click += new System.EventHandler(this.btnsaveas_Click);
            // 
            // btngetphotos
            // 
            this.btngetphotos.Location = new System.Drawing.Point(16, 16);
            this.btngetphotos.Name = "btngetphotos";
            this.btngetphotos.Size = new System.Drawing.Size(104, 23);
            this.btngetphotos.TabIndex = 1;
            this.btngetphotos.Text = "获取所有照片";
            this.btngetphotos.Click += new System.EventHandler(this.btngetphotos_Click);
            // 
            // tpMessage
            // 
            this.tpMessage.Controls.Add(this.gbUserMSG);
            this.tpMessage.Controls.Add(this.gbMSG);
            this.tpMessage.Location = new System.Drawing.Point(4, 21);
            this.tpMessage.Name = "tpMessage";
            this.tpMessage.Size = new System.Drawing.Size(520, 431);
            this.tpMessage.TabIndex = 2;
            this.tpMessage.Text = "消息管理";
            // 
            // gbUserMSG
            // 
            this.gbUserMSG.Controls.Add(this.dgUserMSG);
            this.gbUserMSG.Controls.Add(this.btnClearUserSMS);
            this.gbUserMSG.Controls.Add(this.btnSetUserSMS);
            this.gbUserMSG.Controls.Add(this.btnGetUserSMS);
            this.gbUserMSG.Controls.Add(this.btnDeleteUserSMS);
            this.gbUserMSG.Enabled = false;
            this.gbUserMSG.Location = new System.Drawing.Point(8, 128);
            this.gbUserMSG.Name = "gbUserMSG";
            this.gbUserMSG.Size = new System.Drawing.Size(504, 232);
            this.gbUserMSG.TabIndex = 1;
            this.gbUserMSG.TabStop = false;
            this.gbUserMSG.Text = "用户消息";
            // 
            // dgUserMSG
            // 
            this.dgUserMSG.AlternatingColors = true;
            this.dgUserMSG.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgUserMSG.BackColor = System.Drawing.Color.GhostWhite;
            this.dgUserMSG.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgUserMSG.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgUserMSG.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgUserMSG.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgUserMSG.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgUserMSG.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgUserMSG.FilterText = "";
            this.dgUserMSG.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgUserMSG.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgUserMSG.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgUserMSG.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgUserMSG.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgUserMSG.GroupByBoxVisible = false;
            this.dgUserMSG.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgUserMSG.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgUserMSG.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgUserMSG.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgUserMSG.IsShowOrder = false;
            this.dgUserMSG.Location = new System.Drawing.Point(3, 17);
            this.dgUserMSG.ModuleName = null;
            this.dgUserMSG.Name = "dgUserMSG";
            this.dgUserMSG.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgUserMSG.RecordNavigator = true;
            this.dgUserMSG.RecordNavigatorText = "记录:|到";
            this.dgUserMSG.ReportFooter = "";
            this.dgUserMSG.ReportHeader = "";
            this.dgUserMSG.ReportModuleName = null;
            this.dgUserMSG.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgUserMSG.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgUserMSG.Size = new System.Drawing.Size(413, 212);
            this.dgUserMSG.TabIndex = 9;
            this.dgUserMSG.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // btnClearUserSMS
            // 
            this.btnClearUserSMS.Location = new System.Drawing.Point(424, 120);
            this.btnClearUserSMS.Name = "btnClearUserSMS";
            this.btnClearUserSMS.TabIndex = 6;
            this.btnClearUserSMS.Text = "清空消息";
            this.btnClearUserSMS.Click += new System.EventHandler(this.btnClearUserSMS_Click);
            // 
            // btnSetUserSMS
            // 
            this.btnSetUserSMS.Location = new System.Drawing.Point(424, 56);
            this.btnSetUserSMS.Name = "btnSetUserSMS";
            this.btnSetUserSMS.TabIndex = 4;
            this.btnSetUserSMS.Text = "更新消息";
            this.btnSetUserSMS.Click += new System.EventHandler(this.btnSetUserSMS_Click);
            // 
            // btnGetUserSMS
            // 
            this.btnGetUserSMS.Location = new System.Drawing.Point(424, 24);
            this.btnGetUserSMS.Name = "btnGetUserSMS";
            this.btnGetUserSMS.TabIndex = 3;
            this.btnGetUserSMS.Text = "获取消息";
            this.btnGetUserSMS.Click += new System.EventHandler(this.btnGetUserSMS_Click);
            // 
            // btnDeleteUserSMS
            // 
            this.btnDeleteUserSMS.Location = new System.Drawing.Point(424, 88);
            this.btnDeleteUserSMS.Name = "btnDeleteUserSMS";
            this.btnDeleteUserSMS.TabIndex = 5;
            this.btnDeleteUserSMS.Text = "删除消息";
            this.btnDeleteUserSMS.Click += new System.EventHandler(this.btnDeleteUserSMS_Click);
            // 
            // gbMSG
            // 
            this.gbMSG.Controls.Add(this.txtMessage);
            this.gbMSG.Controls.Add(this.btnUpdateSMS);
            this.gbMSG.Controls.Add(this.btnClearSMS);
            this.gbMSG.Controls.Add(this.btnGetSMS);
            this.gbMSG.Enabled = false;
            this.gbMSG.Location = new System.Drawing.Point(8, 16);
            this.gbMSG.Name = "gbMSG";
            this.gbMSG.Size = new System.Drawing.Size(504, 104);
            this.gbMSG.TabIndex = 0;
            this.gbMSG.TabStop = false;
            this.gbMSG.Text = "设备消息";
            // 
            // txtMessage
            // 
            this.txtMessage.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtMessage.Location = new System.Drawing.Point(3, 17);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMessage.Size = new System.Drawing.Size(413, 84);
            this.txtMessage.TabIndex = 1;
            this.txtMessage.Text = "";
            // 
            // btnUpdateSMS
            // 
            this.btnUpdateSMS.Location = new System.Drawing.Point(424, 48);
            this.btnUpdateSMS.Name = "btnUpdateSMS";
            this.btnUpdateSMS.TabIndex = 7;
            this.btnUpdateSMS.Text = "更新消息";
            this.btnUpdateSMS.Click += new System.EventHandler(this.btnUpdateSMS_Click);
            // 
            // btnClearSMS
            // 
            this.btnClearSMS.Location = new System.Drawing.Point(424, 80);
            this.btnClearSMS.Name = "btnClearSMS";
            this.btnClearSMS.TabIndex = 8;
            this.btnClearSMS.Text = "清空消息";
            this.btnClearSMS.Click += new System.EventHandler(this.btnClearSMS_Click);
            // 
            // btnGetSMS
            // 
            this.btnGetSMS.Location = new System.Drawing.Point(424, 16);
            this.btnGetSMS.Name = "btnGetSMS";
            this.btnGetSMS.TabIndex = 2;
            this.btnGetSMS.Text = "获取消息";
            this.btnGetSMS.Click += new System.EventHandler(this.btnGetSMS_Click);
            // 
            // MachineConfigForm
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(546, 479);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MachineConfigForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "考勤设备登记管理";
            this.Load += new System.EventHandler(this.MachineConfigForm_Load);
            this.Closed += new System.EventHandler(this.MachineConfigForm_Closed);
            this.groupBox1.ResumeLayout(false);
            this.gbSystemOperator.ResumeLayout(false);
            this.gbInfo.ResumeLayout(false);
            this.gbSerial.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.gbUserOperator.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.pnlBell.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.pnlAccessControl.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgtimezone)).EndInit();
            this.pnlTimezone.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.pnlPhoto.ResumeLayout(false);
            this.tpMessage.ResumeLayout(false);
            this.gbUserMSG.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgUserMSG)).EndInit();
            this.gbMSG.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 数据更新标志,该属性在保存后会被设置为真，在其它时候为假
		/// </summary>
		public bool IsUpdated
		{
			set
			{
				_bUpdated=value;
			}
			get
			{	
				return _bUpdated;
			}
		}
		/// <summary>
		/// 主键值,为字符串类型,指出当前操作的记录是什么,保存时使用. 当主键不为空时将作为更新操作取出数据，当主键为空时将作为新增操作
		/// </summary>
		public string IDValue
		{
			set
			{
				// Must be set before the form loads, because MachineConfigForm_Load passes it to
				// InitValue once.
				_attmachinebi.IDValue=value;
			}
			get
			{
				return _attmachinebi.IDValue;
			}
		}
		public string SDKType
		{
			set
			{
				// InitControls reads this once on load, so a change made after the form is shown
				// has no effect.
				_sdktype = value;
			}
			get
			{
				return _sdktype;
			}
		}
		/// <summary>
		/// 保存数据到数据库,保存时调用该函数
		/// </summary>
		private bool SaveValue()
		{			
			// Copies every edited field into the business object, then writes it through Update;
			// the result of Update is the method's result.
			_attmachinebi.ATTMACHINENO=txtmachineno.Text;
			_attmachinebi.MACHINENAME=txtmachinename.Text;
			_attmachinebi.SPEC = typspec.TypeName;
			_attmachinebi.SDKTYPE = cmbsdktype.Text;
			_attmachinebi.COMMPWD = txtcommpwd.Text;
			_attmachinebi.BAUDRATE = cmbbaudrate.Text;
			_attmachinebi.IPPORT = txtipport.Text;
			_attmachinebi.CONNECTTYPE = cmbconnecttype.Text;
			if (cmbconnecttype.Text == "TCP/IP")
			_attmachinebi.IPADDRESS = txtipaddress.Text;
			else
				_attmachinebi.IPADDRESS = cmbcomaddress.Text;

			// The serial number shown after connecting is stored in SERIALPORT and the
			// registration code in DESCRIPTION; InitValue reads both back from the same fields.
			_attmachinebi.SERIALPORT=txtSerialNumber.Text;
			_attmachinebi.DESCRIPTION = txtRegisterNumber.Text;
			// Failures inside Update are reported by OnFireBusinessError, which Load subscribes
			// before any call can run.
			if(_attmachinebi.Update())
				return true;
			return false;

		}
		/// <summary>
		/// 出值传给界面控件
		/// </summary>
		private void InitValue(string idvalue)
		{
			// A null or empty id means a new record: only the name and IP are cleared, and the
			// machine number keeps the designer default "1".
			if (idvalue!=null&&idvalue.Length>0)
			{	
				_attmachinebi.IDValue=idvalue;
				// If Retrieve returns false, the controls keep whatever they already show.
				if (_attmachinebi.Retrieve())
				{
					txtmachineno.Text=_attmachinebi.ATTMACHINENO;
					txtmachinename.Text=_attmachinebi.MACHINENAME;
					typspec.TypeName = _attmachinebi.SPEC;
					// The connection type is assigned before the address because its
					// SelectedIndexChanged handler resets cmbcomaddress (to index 0 or "0").
					// Writing the stored address afterwards keeps that reset from overwriting it.
					cmbconnecttype.Text = _attmachinebi.CONNECTTYPE;
					cmbsdktype.Text = _attmachinebi.SDKTYPE;
					txtcommpwd.Text =_attmachinebi.COMMPWD;
					txtipport.Text = _attmachinebi.IPPORT;
					cmbbaudrate.Text = _attmachinebi.BAUDRATE;
					if (_attmachinebi.CONNECTTYPE == "TCP/IP")
						txtipaddress.Text=_attmachinebi.IPADDRESS;
					else
						cmbcomaddress.Text = _attmachinebi.IPADDRESS;

					txtSerialNumber.Text = _attmachinebi.SERIALPORT;
					// A stored code that does not pass Vefify against the stored serial is blanked
					// on the business object, so the text box shows an empty code instead of the
					// bad one.
					if(!_attmachinebi.Vefify(_attmachinebi.SERIALPORT,_attmachinebi.DESCRIPTION))
						_attmachinebi.DESCRIPTION = "";
					txtRegisterNumber.Text = _attmachinebi.DESCRIPTION ;
				}

			}
			else
			{
				txtmachinename.Text="";
				txtipaddress.Text="";
				
			}
		}

		/// <summary>
		/// 初始化界面，包括一些关联数据的下拉框
		/// </summary>
		private void InitControls()
		{

			// Sets the category kind that typspec takes its model choices from.
			typspec.KindName = "型号";
			// Binding DataSource can select the first item and fire
			// cmbconnecttype_SelectedIndexChanged, so the address fields start enabled to match
			// the first connection type.
			cmbconnecttype.DataSource = MachineConnType.AllTypes;
			cmbsdktype.DataSource = att.business.function.SDKType.AttSDKTypes;
			// Runs after the SDK list is bound, so the forced value selects an existing entry
			// instead of being replaced by the binding.
			if (_sdktype != null)
			{
				cmbsdktype.Text = _sdktype;
				cmbsdktype.Enabled = false;
			}
			cmbbaudrate.DataSource = BaudrateType.AllTypes;
			// The form always opens in the disconnected state.
			SetControlsState(false);
		}


		/// <summary>
		/// The single switch for the connected state: it toggles the connect and disconnect buttons
		/// and every device-dependent group and panel. The save button and the data-operation group
		/// are left enabled either way.
		/// </summary>
		private void SetControlsState(bool bconnected)
		{
			btnConnect.Enabled = !bconnected;
			btnDisconnect.Enabled = bconnected;
			gbSystemOperator.Enabled = bconnected;
			gbInfo.Enabled = bconnected;
			gbSerial.Enabled = bconnected;
			gbMSG.Enabled = bconnected;
			gbUserMSG.Enabled = bconnected;
			pnlAccessControl.Enabled = bconnected;
			pnlBell.Enabled =bconnected ;
			pnlPhoto.Enabled = bconnected;
			pnlTimezone.Enabled = bconnected;

		}


		/// <summary>
		/// Order matters: the error handler is attached first so Retrieve errors are shown, and the
		/// dropdowns are bound before InitValue assigns their Text.
		/// </summary>
		private void MachineConfigForm_Load(object sender, System.EventArgs e)
		{	
			_attmachinebi.FireBusinessError+=new BusinessErrorEventHandler(this.OnFireBusinessError);
			this._bUpdated=false;
			InitControls();
			InitValue(this.IDValue);

		}

		/// <summary>
		/// The &amp;&amp; short-circuits, so nothing is written when validation fails. btnSetIp and
		/// btnSetMachineno also call this handler with null arguments.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (ValidateValues() && SaveValue())
			{
				this._bUpdated=true;
				MessageBox.Show("保存成功！","提示");
			}

		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Checks only that the machine number and name are non-blank after trimming; for example,
		/// a name of "  " is rejected.
		/// </summary>
		private bool ValidateValues()
		{
			if (txtmachineno.Text.Trim().Length==0)
			{
				MessageBox.Show("设备代码不能为空！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			if (txtmachinename.Text.Trim().Length==0)
			{
				MessageBox.Show("设备名称不能为空！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			return true;


		}

		/// <summary>
		/// Shared by the record object and, after connecting, the device controller, so errors from
		/// both appear the same way.
		/// </summary>
		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void btnConnect_Click(object sender, System.EventArgs e)
		{
			// A record without a key is validated and saved before any connection attempt; if
			// either step fails, the connect is abandoned.
			if (IDValue == null || IDValue.Length==0)
			{
				if (!ValidateValues() || !SaveValue())
					return;
			}
			try
			{
                // int.Parse turns a non-numeric machine number into an exception, which the outer
                // catch shows as a message. The address is chosen by the same TCP/IP rule that
                // SaveValue uses.
                _machinecontrol = BOFactory.GetMachineControl(typspec.TypeName,cmbsdktype.Text,cmbconnecttype.Text,cmbconnecttype.Text=="TCP/IP"?this.txtipaddress.Text:cmbcomaddress.Text,int.Parse(this.txtmachineno.Text),this.txtipport.Text,this.cmbbaudrate.Text,this.txtcommpwd.Text);
                // A null result means the factory found no driver for this spec, SDK type and
                // connection type.
                if (_machinecontrol != null)
                {
                    ((BaseBI)_machinecontrol).FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
					if (_machinecontrol.Connect())
					{
						string serialnumber = _machinecontrol.GetSerialNumber();
						// A non-empty device serial is prefixed with GlobalParams.versionno; for
						// example, a serial "A1" shows as versionno followed by "A1". An empty or
						// null serial leaves the field blank.
						if (serialnumber!=null && serialnumber.Length>0)
							txtSerialNumber.Text = GlobalParams.versionno + serialnumber;
						else
							txtSerialNumber.Text = "";
						// The model reported by the device overwrites whatever the user had chosen
						// in typspec.
						this.typspec.TypeName = _machinecontrol.GetMachineSpec();
						// The remote service is asked only when the current serial and code fail
						// Vefify.
						if (!_attmachinebi.Vefify(this.txtSerialNumber.Text,this.txtRegisterNumber.Text))
						{
							try
							{
								att.MachineRegisterService.CustomerLogService registersvc = new att.MachineRegisterService.CustomerLogService();
								string regino = registersvc.RegisterMachine(GlobalParams.companyname,this.txtSerialNumber.Text,this.typspec.TypeName);
								// A reply of "0" means the service refused the device, so the
								// connection is closed and the method returns. Any other reply is
								// taken as the registration code. If the service call throws, the
								// exception is ignored and control falls through to the local
								// check.
								if (regino == "0")
								{
								MessageBox.Show("考勤机注册不成功，不能连接！");
								_machinecontrol.Disconnect();
								return;
								}
								else
									this.txtRegisterNumber.Text = regino;
							}
							catch
							{
							}
							// For SDK types other than ETIER and ETIER3000, and only when a serial
							// was read, a missing or still-invalid code blocks the connection.
							// gbSerial is then enabled so the user can type a code, which
							// txtRegisterNumber_Leave checks. ETIER types and devices with no
							// serial skip this check.
							if (cmbsdktype.Text != att.business.function.SDKType.ETIER && cmbsdktype.Text != att.business.function.SDKType.ETIER3000 && txtSerialNumber.Text.Length>0)
							{
								if (txtRegisterNumber.Text.Length==0 || !_attmachinebi.Vefify(this.txtSerialNumber.Text,this.txtRegisterNumber.Text))
								{
									gbSerial.Enabled = true;
									MessageBox.Show("考勤机注册不成功，不能连接！");
									_machinecontrol.Disconnect();
									return;
								}
							}
						}
						// Reached only when the code passed Vefify or the check above was skipped.
						SetControlsState(true);
					}
					else
						MessageBox.Show("连接失败！");
				}
				else
					MessageBox.Show("找不到指定型号考勤机驱动！");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btnDisconnect_Click(object sender, System.EventArgs e)
		{
			// The controller object is kept after disconnecting; the next connect replaces it.
			if (_machinecontrol != null)
				_machinecontrol.Disconnect();
			SetControlsState(false);
		}

		private void btnGetInfo_Click(object sender, System.EventArgs e)
		{
			// Besides the status and interval, this overwrites the machine-number field with the
			// number the device reports; the record changes only if the user saves.
			txtDeviceinfo.Text = _machinecontrol.GetDeviceStatus();
			txtInterval.Text = _machinecontrol.GetInterval().ToString();
            txtmachineno.Text = _machinecontrol.GetMachineNo();
		}

		private void btnSettime_Click(object sender, System.EventArgs e)
		{
			// Sends the PC's current local clock to the device.
			if (_machinecontrol.SetMachineTime(System.DateTime.Now))
			{
				MessageBox.Show("设置成功！","提示");
			}
		}

		private void btnSetIp_Click(object sender, System.EventArgs e)
		{
			// An empty IP is skipped. On success the new IP also becomes the connection address,
			// and the record is saved so later connections use it.
			if(this.txtSetIp.Text.Length>0 && _machinecontrol.SetMachineIP(this.txtSetIp.Text))
			{
				MessageBox.Show("设置成功，在考勤机重新启动以后生效！","提示");
				this.txtipaddress.Text = this.txtSetIp.Text;
				btnSave_Click(null,null);
			}
		}

		private void btnSetInterval_Click(object sender, System.EventArgs e)
		{
			// The interval is parsed as a whole number of minutes, as the label beside the field
			// shows.
			if(this.txtInterval.Text.Length>0 && _machinecontrol.SetInterval(int.Parse(this.txtInterval.Text)))
			{
				MessageBox.Show("设置成功！","提示");
			}
		}

		private void btnSetMachineno_Click(object sender, System.EventArgs e)
		{
            // After the device accepts the new number, it is copied to the record's machine number
            // and saved, in the same way as btnSetIp_Click.
            if(this.txtSetMachineNo.Text.Length>0 && _machinecontrol.SetMachineNo(this.txtSetMachineNo.Text))
			{
				MessageBox.Show("设置成功！","提示");
				this.txtmachineno.Text = this.txtSetMachineNo.Text;
				this.btnSave_Click(null,null);
			}
		}

		private void btnClearAttrecord_Click(object sender, System.EventArgs e)
		{
			// Nothing is deleted unless the user confirms. The log entry, naming the logged-in
			// user and this record's id, is written only after the device reports success.
			if (MessageBox.Show("是否要删除所有考勤记录？","删除",MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				if (_machinecontrol.DeleteAttRecords())
				{
					Log.AddLog("用户"+AppGlobalParams.loginBI.Username+"删除了考勤机"+this.IDValue+"上的考勤记录！");
					MessageBox.Show("删除考勤记录成功！","提示");
				}
			}
		}

		private void btnClearAll_Click(object sender, System.EventArgs e)
		{
			// Follows the same confirm, act and log sequence as deleting attendance records.
			if (MessageBox.Show("是否要清除考勤机所有信息？","删除",MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				if (_machinecontrol.ClearAll())
				{
					Log.AddLog("用户"+AppGlobalParams.loginBI.Username+"删除了考勤机"+this.IDValue+"上的所有数据！");
					MessageBox.Show("清除考勤机所有信息成功！","提示");
				}
			}
		}

		private void btnClearAdmin_Click(object sender, System.EventArgs e)
		{
			// Unlike the other clear actions, this one writes no log entry.
			if (MessageBox.Show("是否要清除考勤机管理员信息？","删除",MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				if (_machinecontrol.ClearAdmin())
				{
					MessageBox.Show("清除考勤机管理员信息成功！","提示");
				}
			}
		
		}

		private void btnRestartDevice_Click(object sender, System.EventArgs e)
		{
			// The device will drop the link, so the form resets to the disconnected state right
			// away.
			_machinecontrol.RestartDevice();
			btnDisconnect_Click(null,null);

		}

		private void btnClosedevice_Click(object sender, System.EventArgs e)
		{
			_machinecontrol.PoweroffDevice();
			btnDisconnect_Click(null,null);

		}

		/// <summary>
		/// Checks the typed code against the serial shown; a code that fails Vefify is cleared so
		/// it cannot be saved.
		/// </summary>
		private void txtRegisterNumber_Leave(object sender, System.EventArgs e)
		{
			if (!_attmachinebi.Vefify(this.txtSerialNumber.Text,this.txtRegisterNumber.Text) )
			{
				MessageBox.Show("注册码错误，请输入正确的注册码，否则考勤机无法正常使用！","提示");
				this.txtRegisterNumber.Text = "";
			}

		}

		/// <summary>
		/// btnDisconnect.Enabled serves as the "connected" flag because SetControlsState always
		/// keeps it in step with the connection.
		/// </summary>
		private void MachineConfigForm_Closed(object sender, System.EventArgs e)
		{
			if (btnDisconnect.Enabled)
				_machinecontrol.Disconnect();
		}

		/// <summary>
		/// TCP/IP enables the IP and port fields. USB disables every address field and forces the
		/// port value "0". Any other type enables the serial fields and selects the first port,
		/// which is "1" in the designer list.
		/// </summary>
		private void cmbconnecttype_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cmbconnecttype.Text == "TCP/IP")
			{
				txtipaddress.Enabled = true;
				txtipport.Enabled = true;
				cmbcomaddress.Enabled = false;
				cmbbaudrate.Enabled = false;
			}
			else if (cmbconnecttype.Text == "USB")
			{
				txtipaddress.Enabled = false;
				txtipport.Enabled = false;
				cmbcomaddress.Enabled = false;
				cmbbaudrate.Enabled = false;
				cmbcomaddress.Text = "0";
			}
			else
			{
				txtipaddress.Enabled = false;
				txtipport.Enabled = false;
				cmbcomaddress.Enabled = true;
				cmbbaudrate.Enabled = true;
				cmbcomaddress.SelectedIndex = 0;
			}
		}

		private void btnRetrieve_Click(object sender, System.EventArgs e)
		{
			// This form's connection is dropped before the modal record-retrieval form opens, so
			// the user must reconnect afterwards.
			if (btnDisconnect.Enabled)
				btnDisconnect_Click(null,null);
			att.data.CheckRecordRetrieveForm frm = new att.data.CheckRecordRetrieveForm();
			frm.ShowDialog();

		}

		private void btnUploaduser_Click(object sender, System.EventArgs e)
		{
			// Disconnects first, as the other data-operation buttons do, before the modal upload
			// form runs.
			if (btnDisconnect.Enabled)
				btnDisconnect_Click(null,null);
			att.data.AttUserInfoUploadForm frm = new att.data.AttUserInfoUploadForm();
			frm.ShowDialog();
		}

		private void btnDownloaduser_Click(object sender, System.EventArgs e)
		{
			if (btnDisconnect.Enabled)
				btnDisconnect_Click(null,null);
			att.data.AttUserInfoDownloadForm frm = new att.data.AttUserInfoDownloadForm();
			// The download form is told which device record to work with.
			frm.MachineID = this.IDValue;
			frm.ShowDialog();
		}

		private void btnUpdateSMS_Click(object sender, System.EventArgs e)
		{
            // Sends the text box content as the device message.
            if (_machinecontrol.SendMSG(txtMessage.Text))
            {
                MessageBox.Show("设备消息更新成功！");
            }
		}

		private void btnClearSMS_Click(object sender, System.EventArgs e)
		{
			// The confirmation warns that this also removes per-user messages; the text box is
			// emptied only after the device reports success.
			if (MessageBox.Show("清空设备消息将删除包括用户消息在内的所有消息，是否继续？","提示",MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
                if (_machinecontrol.ClearMSG())
                {
                    MessageBox.Show("设备所有消息清空成功！");
                    txtMessage.Text = "";
                }
			}
		}

		private void btnGetSMS_Click(object sender, System.EventArgs e)
		{
			// Replaces the text box with the message read from the device.
			txtMessage.Text = _machinecontrol.GetMSG();
		}

		private void btnGetUserSMS_Click(object sender, System.EventArgs e)
		{
            // This requires the controller object to also be a Form; it is shown while GetUserMSG
            // runs and hidden afterwards.
            System.Windows.Forms.Form f = (Form)_machinecontrol;
            f.Show();
            DataView dv = _machinecontrol.GetUserMSG();
            f.Hide();
            if (dv != null)
			{
                this.dgUserMSG.DataSource = dv;
                // Rebuilds the grid columns from the returned view.
                this.dgUserMSG.RetrieveStructure();
			}

		}

		private void btnClearUserSMS_Click(object sender, System.EventArgs e)
		{
			// Every row's "message" is blanked, and EndEdit commits each row before the whole view
			// is sent back. For example, three rows send three empty messages.
			DataView dv = (DataView)dgUserMSG.DataSource;
			if(dv!=null)
			{
				for (int i=0 ; i<dv.Count ;i++)
				{
					dv[i]["message"] = "";
					dv[i].EndEdit() ;
				}
				if(_machinecontrol.UpdateUserMSG(dv))
				{
					MessageBox.Show("用户消息删除成功！");
				}

			}
		}

		private void btnSetUserSMS_Click(object sender, System.EventArgs e)
		{
			// Sends whatever edits the user made in the grid back to the device.
			if (dgUserMSG.DataSource != null)
			{
				DataView dv = (DataView)dgUserMSG.DataSource;
                if (_machinecontrol.UpdateUserMSG(dv))
				{
					MessageBox.Show("用户消息更新成功！");
				}
			}

		}

		private void btnDeleteUserSMS_Click(object sender, System.EventArgs e)
		{
			// Only the selected rows are blanked. UpdateData commits those grid edits into the
			// view before it is sent.
			if (dgUserMSG.DataSource != null && dgUserMSG.SelectedItems.Count>0)
			{
				DataView dv = (DataView)dgUserMSG.DataSource;
				for (int i=0;i<dgUserMSG.SelectedItems.Count;i++)
					dgUserMSG.SelectedItems[i].GetRow().Cells["message"].Value="";
				dgUserMSG.UpdateData();
                if (_machinecontrol.UpdateUserMSG(dv))
				{
					MessageBox.Show("用户消息删除成功！");
				}


			}
		}

		private void btnReadBell_Click(object sender, System.EventArgs e)
		{
			// Controllers that are not IAccessControl ignore this click.
			if (_machinecontrol is IAccessControl)
			{
				IAccessControl ac = (IAccessControl)_machinecontrol;
				int bellcount = 0;
				string[] bellstrings = null;
				bool[] bellstatus = null;
				// Results come back through the ref arrays. Index n fills checkbox n+1 (enabled)
				// and picker n+1 (time text); nothing is copied when no time strings are returned.
				if (ac.GetBellTime(ref bellcount,ref bellstrings,ref bellstatus))
				{
					txtbellcount.Text = bellcount.ToString();
					if(bellstrings != null && bellstrings.Length>0)
					{
						checkBox1.Checked = bellstatus[0];
						dateTimePicker1.Text = bellstrings[0];
						checkBox2.Checked = bellstatus[1];
						dateTimePicker2.Text = bellstrings[1];
						checkBox3.Checked = bellstatus[2];
						dateTimePicker3.Text = bellstrings[2];
						checkBox4.Checked = bellstatus[3];
						dateTimePicker4.Text = bellstrings[3];
						checkBox5.Checked = bellstatus[4];
						dateTimePicker5.Text = bellstrings[4];
						checkBox6.Checked = bellstatus[5];
						dateTimePicker6.Text = bellstrings[5];
						checkBox7.Checked = bellstatus[6];
						dateTimePicker7.Text = bellstrings[6];
						checkBox8.Checked = bellstatus[7];
						dateTimePicker8.Text = bellstrings[7];
						
					}
					
				}
			}
		}

		private void btnupdatebell_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol is IAccessControl)
			{
				IAccessControl ac = (IAccessControl)_machinecontrol;
				int bellcount = 0;
				// Always sends eight slots. Times are the pickers' "HH:mm" text, for example
				// "08:30".
				string[] bellstrings = new string[8];
				bool[] bellstatus = new bool[8];
				bellcount = int.Parse(txtbellcount.Text);
				bellstatus[0] = checkBox1.Checked ;
				bellstrings[0] = dateTimePicker1.Text;
				bellstatus[1] = checkBox2.Checked ;
				bellstrings[1] = dateTimePicker2.Text;
				bellstatus[2] = checkBox3.Checked ;
				bellstrings[2] = dateTimePicker3.Text;
				bellstatus[3] = checkBox4.Checked ;
				bellstrings[3] = dateTimePicker4.Text;
				bellstatus[4] = checkBox5.Checked ;
				bellstrings[4] = dateTimePicker5.Text;
				bellstatus[5] = checkBox6.Checked ;
				bellstrings[5] = dateTimePicker6.Text;
				bellstatus[6] = checkBox7.Checked ;
				bellstrings[6] = dateTimePicker7.Text;
				bellstatus[7] = checkBox8.Checked ;
				bellstrings[7] = dateTimePicker8.Text;
				
				ac.SetBellTime(bellcount,bellstrings,bellstatus);
				
			}
		}

		/// <summary>
		/// Each door button sends its own fixed status word to SetDoorStatus; clicks do nothing for
		/// controllers that are not IAccessControl.
		/// </summary>
		private void btncancelwarn_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol is IAccessControl)
			{
				IAccessControl ac = (IAccessControl)_machinecontrol;
				ac.SetDoorStatus("待关");
			}	
		}

		private void btnrecover_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol is IAccessControl)
			{
				IAccessControl ac = (IAccessControl)_machinecontrol;
				ac.SetDoorStatus("自动恢复");
			}		
		}

		private void btnuncondclose_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol is IAccessControl)
			{
				IAccessControl ac = (IAccessControl)_machinecontrol;
				ac.SetDoorStatus("恒关");
			}	
		}

		private void btnuncondopen_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol is IAccessControl)
			{
				IAccessControl ac = (IAccessControl)_machinecontrol;
				ac.SetDoorStatus("恒开");
			}		
		}

		private void btnopendoor_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol is IAccessControl)
			{
				IAccessControl ac = (IAccessControl)_machinecontrol;
				ac.SetDoorStatus("开");
			}
		}

		private void btngetdoorstatus_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol is IAccessControl)
			{
				IAccessControl ac = (IAccessControl)_machinecontrol;
				// Shows the status text exactly as the controller returns it.
				this.txtDoorStatus.Text = ac.GetDoorStatus();
			}
		}

		private void btngettimezone_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol is IAccessControl)
			{
				IAccessControl ac = (IAccessControl)_machinecontrol;
				DataView dv = ac.GetTimeZone();
				// The grid layout binds columns named SunStart through HolidayEnd, so only view
				// columns with those names appear.
				this.dgtimezone.DataSource = dv;
				this.dgtimezone.AutoSizeColumns();
			}
		}

		private void btnsettimezone_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol is IAccessControl)
			{
				IAccessControl ac = (IAccessControl)_machinecontrol;
				// Nothing is sent while the grid has no rows.
				if (dgtimezone.RowCount>0)
				{
					DataView dv = (DataView)dgtimezone.DataSource;
					ac.SetTimeZone(dv);
				}
			}
		}

		private void btnSetEmployeeTime_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol is IAccessControl)
			{
				// The per-employee time-zone form works against the live controller handed to it
				// here.
				EmployeeTimeZoneForm frm = new EmployeeTimeZoneForm();
				frm.AccessControl = (IAccessControl)_machinecontrol;
				frm.ShowDialog();
			}

		}

		private void btnEmployeeTimeZoneGroup_Click(object sender, System.EventArgs e)
		{
			// Enabled only for ExEtierControl, but the form receives the controller as
			// IAccessControl.
			if (_machinecontrol is ExEtierControl)
			{
				EmployeeTimeZoneGroupForm frm = new EmployeeTimeZoneGroupForm();
				frm.AccessControl = (IAccessControl)_machinecontrol;
				frm.ShowDialog();
			}
		}

		private void btnsaveas_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol is ExEtierControl && lbphotos.SelectedItems.Count>0)
			{
				FolderBrowserDialog fbd = new FolderBrowserDialog();
				fbd.ShowNewFolderButton = true;
				if(fbd.ShowDialog()==DialogResult.OK)
				{
					string sourcepath = fbd.SelectedPath ;
					// Each selected item's "value", which is the device file name, is saved into
					// the chosen folder.
					foreach (object o in lbphotos.SelectedItems)
					{
                        _machinecontrol.SavePhotoTo(((DataRowView)o)["value"].ToString(), sourcepath);
					}
				}
			}
		}

		private void btngetphotos_Click(object sender, System.EventArgs e)
		{
            if (_machinecontrol is ExEtierControl)
			{
				// Clears the old list first, so an empty result leaves the box empty.
				lbphotos.DataSource = null;
				ArrayList photolist = _machinecontrol.GetLogPhotoList();
				if(photolist != null && photolist.Count>0)
				{
					DataTable dt = new DataTable();
					dt.Columns.Add("name");
					dt.Columns.Add("value");
					DataView userdv = att.business.ABOFactory.BOFactory.GetAttUserInfoBI().QueryByCondition(null);

					foreach (object o in photolist)
					{
						string photoname = o.ToString();
						// Names are split on '-' as date, time and enrollment number, as the list
						// caption describes. For a name "d-t-15", the filter compares enrollno
						// converted to Int32 with 15, so "0015" matches, and the row shows the
						// date, time and employee name. Photos with no matching user are left out.
						string[] strs = photoname.Split('-');
						DataRow [] drs = userdv.Table.Select("convert(enrollno,'System.Int32')="+strs[2]);
						if (drs.Length > 0)
							dt.Rows.Add(new object[]{"日期"+strs[0]+" 时间"+strs[1]+drs[0]["employeename"],photoname});
					}
					lbphotos.DataSource = dt;
					lbphotos.DisplayMember = "name";
					lbphotos.ValueMember  = "value";

				}

			}
		}

		private void lbphotos_DoubleClick(object sender, System.EventArgs e)
		{
            if (_machinecontrol is ExEtierControl && lbphotos.SelectedValue!=null)
            {
                // The photo is saved to the startup folder as its name plus ".jpg", copied over a
                // single fixed logphoto.jpg and deleted, then opened with the system's default
                // viewer. Only one preview file is kept at a time.
                if (_machinecontrol.SavePhotoTo(lbphotos.SelectedValue.ToString(), Application.StartupPath))
                {
                    string filephoto = Application.StartupPath + System.IO.Path.DirectorySeparatorChar + lbphotos.SelectedValue.ToString() + ".jpg";
                    string namephoto = System.IO.Path.Combine(Application.StartupPath, "logphoto.jpg");
                    File.Copy(filephoto, namephoto, true);
                    File.Delete(filephoto);
                    Process pview = Process.Start(namephoto);
                }
            }
		}

	
	
	}
}
