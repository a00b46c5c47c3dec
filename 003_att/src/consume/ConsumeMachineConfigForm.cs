/*
 * Edits one consume-machine record in a two-tab dialog and drives a live connection to the device.
 * On load, the error handler is hooked, the drop-down lists are filled and every device panel is
 * disabled; the record for IDValue is then read into the controls. Saving copies the controls back
 * into the business object, and a single address property holds either the IP address or the COM
 * port. Connect builds an IConsumeControl for IDValue, and every device command on the second tab
 * goes through it. SetControlsState switches the panels so those commands can only be reached
 * while a connection is open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using att.business.bi;
using static att.business.ABOFactory;
using att.business.function;
using att.business;


namespace att.consume
{
	public class ConsumeMachineConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.Button btnDisconnect;
		private System.Windows.Forms.TextBox txtDeviceinfo;
		private System.Windows.Forms.Button btnGetInfo;
		private System.Windows.Forms.Button btnSettime;
		private System.Windows.Forms.Button btnClearAdmin;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts false at every load and is set true only after a save succeeds. The caller reads
		/// it through IsUpdated once the dialog closes.
		/// </summary>
		private bool _bUpdated = false;
		/// <summary>
		/// Built once per form instance. It holds the record being edited, so IDValue, SaveValue
		/// and InitValue all act on the same object.
		/// </summary>
		private  att.business.bi.ConsumeMachineBI _consumemachinebi = att.business.ABOFactory.BOFactory.GetConsumeMachineBI();
		/// <summary>
		/// Stays null until Connect runs. Each Connect replaces it with a fresh control for the
		/// current IDValue.
		/// </summary>
		private att.business.function.IConsumeControl _control = null;
		private System.Windows.Forms.GroupBox gbInfo;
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
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox gbSystemOperator;
		private System.Windows.Forms.Button btnRetrieve;
		private System.Windows.Forms.Button btnUploaduser;
		private System.Windows.Forms.GroupBox gbUserOperator;
		private System.Windows.Forms.Button btnClearConsumerecord;
		private System.Windows.Forms.Button btnDownloaduser;
		private etier.windows.ui.eTierNumTextBox txtipport;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox cmbbaudrate;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtcommpwd;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cmbsdktype;
		private System.Windows.Forms.Label label11;
		private etier.windows.ui.eTierCategoryControl typspec;
		private System.Windows.Forms.ComboBox cmbcomaddress;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cmbconnecttype;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtipaddress;
		private etier.windows.ui.eTierNumTextBox txtmachineno;
		private System.Windows.Forms.TextBox txtmachinename;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label1;
		private etier.windows.ui.eTierNumTextBox txtInterval;
		private System.Windows.Forms.Button btnSetInterval;

		public ConsumeMachineConfigForm()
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
				if(components != null)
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtInterval = new etier.windows.ui.eTierNumTextBox();
			this.btnSetInterval = new System.Windows.Forms.Button();
			this.btnClearConsumerecord = new System.Windows.Forms.Button();
			this.btnClosedevice = new System.Windows.Forms.Button();
			this.btnRestartDevice = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtSetMachineNo = new etier.windows.ui.eTierNumTextBox();
			this.btnSetMachineno = new System.Windows.Forms.Button();
			this.btnGetInfo = new System.Windows.Forms.Button();
			this.btnSettime = new System.Windows.Forms.Button();
			this.btnClearAdmin = new System.Windows.Forms.Button();
			this.btnClearAll = new System.Windows.Forms.Button();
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
			this.btnDownloaduser = new System.Windows.Forms.Button();
			this.btnRetrieve = new System.Windows.Forms.Button();
			this.btnUploaduser = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox1.SuspendLayout();
			this.gbSystemOperator.SuspendLayout();
			this.gbInfo.SuspendLayout();
			this.gbSerial.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.gbUserOperator.SuspendLayout();
			this.tabPage2.SuspendLayout();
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
			this.groupBox1.Size = new System.Drawing.Size(496, 208);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "设备信息";
			// 
			// txtipport
			// 
			this.txtipport.Decimals = -1;
			this.txtipport.DecimalValue = new System.Decimal(new int[] {
																		   0,
																		   0,
																		   0,
																		   0});
			this.txtipport.DoubleValue = 0;
			this.txtipport.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtipport.IntValue = 0;
			this.txtipport.Location = new System.Drawing.Point(329, 94);
			this.txtipport.Name = "txtipport";
			this.txtipport.Size = new System.Drawing.Size(152, 21);
			this.txtipport.TabIndex = 144;
			this.txtipport.Text = "0";
			this.txtipport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(257, 94);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(29, 17);
			this.label14.TabIndex = 143;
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
			this.cmbbaudrate.Location = new System.Drawing.Point(329, 126);
			this.cmbbaudrate.Name = "cmbbaudrate";
			this.cmbbaudrate.Size = new System.Drawing.Size(152, 20);
			this.cmbbaudrate.TabIndex = 142;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(257, 126);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(42, 17);
			this.label13.TabIndex = 141;
			this.label13.Text = "波特率";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtcommpwd
			// 
			this.txtcommpwd.Location = new System.Drawing.Point(329, 158);
			this.txtcommpwd.Name = "txtcommpwd";
			this.txtcommpwd.Size = new System.Drawing.Size(152, 21);
			this.txtcommpwd.TabIndex = 140;
			this.txtcommpwd.Text = "";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(257, 158);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(54, 17);
			this.label12.TabIndex = 139;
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
			this.cmbsdktype.Location = new System.Drawing.Point(113, 158);
			this.cmbsdktype.Name = "cmbsdktype";
			this.cmbsdktype.Size = new System.Drawing.Size(128, 20);
			this.cmbsdktype.TabIndex = 137;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(17, 158);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(54, 17);
			this.label11.TabIndex = 138;
			this.label11.Text = "接口类型";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// typspec
			// 
			this.typspec.FormHeight = 0;
			this.typspec.IsReadonly = false;
			this.typspec.IsSort = false;
			this.typspec.KindName = null;
			this.typspec.Location = new System.Drawing.Point(113, 62);
			this.typspec.Name = "typspec";
			this.typspec.NotIsOnly = false;
			this.typspec.Size = new System.Drawing.Size(128, 21);
			this.typspec.TabIndex = 136;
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
			this.cmbcomaddress.Location = new System.Drawing.Point(113, 126);
			this.cmbcomaddress.Name = "cmbcomaddress";
			this.cmbcomaddress.Size = new System.Drawing.Size(128, 20);
			this.cmbcomaddress.TabIndex = 129;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(17, 126);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(42, 17);
			this.label9.TabIndex = 135;
			this.label9.Text = "串口号";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbconnecttype
			// 
			this.cmbconnecttype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbconnecttype.Location = new System.Drawing.Point(329, 62);
			this.cmbconnecttype.Name = "cmbconnecttype";
			this.cmbconnecttype.Size = new System.Drawing.Size(152, 20);
			this.cmbconnecttype.TabIndex = 127;
			this.cmbconnecttype.SelectedIndexChanged += new System.EventHandler(this.cmbconnecttype_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(257, 62);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(54, 17);
			this.label7.TabIndex = 134;
			this.label7.Text = "通讯方式";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtipaddress
			// 
			this.txtipaddress.Location = new System.Drawing.Point(113, 94);
			this.txtipaddress.Name = "txtipaddress";
			this.txtipaddress.Size = new System.Drawing.Size(128, 21);
			this.txtipaddress.TabIndex = 128;
			this.txtipaddress.Text = "";
			// 
			// txtmachineno
			// 
			this.txtmachineno.Decimals = -1;
			this.txtmachineno.DecimalValue = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.txtmachineno.DoubleValue = 1;
			this.txtmachineno.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtmachineno.IntValue = 1;
			this.txtmachineno.Location = new System.Drawing.Point(113, 30);
			this.txtmachineno.Name = "txtmachineno";
			this.txtmachineno.Size = new System.Drawing.Size(128, 21);
			this.txtmachineno.TabIndex = 125;
			this.txtmachineno.Text = "1";
			this.txtmachineno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtmachinename
			// 
			this.txtmachinename.Location = new System.Drawing.Point(329, 30);
			this.txtmachinename.Name = "txtmachinename";
			this.txtmachinename.Size = new System.Drawing.Size(152, 21);
			this.txtmachinename.TabIndex = 126;
			this.txtmachinename.Text = "";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(17, 94);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(42, 17);
			this.label10.TabIndex = 133;
			this.label10.Text = "IP地址";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(17, 62);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(54, 17);
			this.label5.TabIndex = 132;
			this.label5.Text = "设备型号";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(257, 30);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(54, 17);
			this.label30.TabIndex = 131;
			this.label30.Text = "设备名称";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(16, 30);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(91, 17);
			this.label29.TabIndex = 130;
			this.label29.Text = "设备代码(机号)";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(416, 304);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "取消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point(328, 304);
			this.btnSave.Name = "btnSave";
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnConnect
			// 
			this.btnConnect.Location = new System.Drawing.Point(24, 304);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.TabIndex = 0;
			this.btnConnect.Text = "连接";
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// btnDisconnect
			// 
			this.btnDisconnect.Enabled = false;
			this.btnDisconnect.Location = new System.Drawing.Point(112, 304);
			this.btnDisconnect.Name = "btnDisconnect";
			this.btnDisconnect.TabIndex = 1;
			this.btnDisconnect.Text = "断开连接";
			this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
			// 
			// gbSystemOperator
			// 
			this.gbSystemOperator.Controls.Add(this.label8);
			this.gbSystemOperator.Controls.Add(this.label1);
			this.gbSystemOperator.Controls.Add(this.txtInterval);
			this.gbSystemOperator.Controls.Add(this.btnSetInterval);
			this.gbSystemOperator.Controls.Add(this.btnClearConsumerecord);
			this.gbSystemOperator.Controls.Add(this.btnClosedevice);
			this.gbSystemOperator.Controls.Add(this.btnRestartDevice);
			this.gbSystemOperator.Controls.Add(this.label3);
			this.gbSystemOperator.Controls.Add(this.txtSetMachineNo);
			this.gbSystemOperator.Controls.Add(this.btnSetMachineno);
			this.gbSystemOperator.Controls.Add(this.btnGetInfo);
			this.gbSystemOperator.Controls.Add(this.btnSettime);
			this.gbSystemOperator.Controls.Add(this.btnClearAdmin);
			this.gbSystemOperator.Controls.Add(this.btnClearAll);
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
			this.label8.Location = new System.Drawing.Point(160, 80);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(29, 17);
			this.label8.TabIndex = 88;
			this.label8.Text = "(分)";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 17);
			this.label1.TabIndex = 87;
			this.label1.Text = "刷卡间隔";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtInterval
			// 
			this.txtInterval.Decimals = -1;
			this.txtInterval.DecimalValue = new System.Decimal(new int[] {
																			 0,
																			 0,
																			 0,
																			 0});
			this.txtInterval.DoubleValue = 0;
			this.txtInterval.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtInterval.IntValue = 0;
			this.txtInterval.Location = new System.Drawing.Point(80, 80);
			this.txtInterval.Name = "txtInterval";
			this.txtInterval.Size = new System.Drawing.Size(80, 21);
			this.txtInterval.TabIndex = 86;
			this.txtInterval.Text = "0";
			this.txtInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnSetInterval
			// 
			this.btnSetInterval.Location = new System.Drawing.Point(192, 80);
			this.btnSetInterval.Name = "btnSetInterval";
			this.btnSetInterval.Size = new System.Drawing.Size(48, 23);
			this.btnSetInterval.TabIndex = 85;
			this.btnSetInterval.Text = "设置";
			this.btnSetInterval.Click += new System.EventHandler(this.btnSetInterval_Click);
			// 
			// btnClearConsumerecord
			// 
			this.btnClearConsumerecord.Location = new System.Drawing.Point(16, 152);
			this.btnClearConsumerecord.Name = "btnClearConsumerecord";
			this.btnClearConsumerecord.Size = new System.Drawing.Size(104, 23);
			this.btnClearConsumerecord.TabIndex = 84;
			this.btnClearConsumerecord.Text = "清除消费数据";
			this.btnClearConsumerecord.Click += new System.EventHandler(this.btnClearConsumerecord_Click);
			// 
			// btnClosedevice
			// 
			this.btnClosedevice.Location = new System.Drawing.Point(136, 216);
			this.btnClosedevice.Name = "btnClosedevice";
			this.btnClosedevice.Size = new System.Drawing.Size(104, 23);
			this.btnClosedevice.TabIndex = 83;
			this.btnClosedevice.Text = "关闭设备";
			this.btnClosedevice.Click += new System.EventHandler(this.btnClosedevice_Click);
			// 
			// btnRestartDevice
			// 
			this.btnRestartDevice.Location = new System.Drawing.Point(16, 216);
			this.btnRestartDevice.Name = "btnRestartDevice";
			this.btnRestartDevice.Size = new System.Drawing.Size(104, 23);
			this.btnRestartDevice.TabIndex = 82;
			this.btnRestartDevice.Text = "重新启动设备";
			this.btnRestartDevice.Click += new System.EventHandler(this.btnRestartDevice_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(24, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 17);
			this.label3.TabIndex = 81;
			this.label3.Text = "设备代码";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSetMachineNo
			// 
			this.txtSetMachineNo.Decimals = -1;
			this.txtSetMachineNo.DecimalValue = new System.Decimal(new int[] {
																				 0,
																				 0,
																				 0,
																				 0});
			this.txtSetMachineNo.DoubleValue = 0;
			this.txtSetMachineNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtSetMachineNo.IntValue = 0;
			this.txtSetMachineNo.Location = new System.Drawing.Point(80, 112);
			this.txtSetMachineNo.Name = "txtSetMachineNo";
			this.txtSetMachineNo.Size = new System.Drawing.Size(112, 21);
			this.txtSetMachineNo.TabIndex = 80;
			this.txtSetMachineNo.Text = "0";
			this.txtSetMachineNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnSetMachineno
			// 
			this.btnSetMachineno.Location = new System.Drawing.Point(192, 112);
			this.btnSetMachineno.Name = "btnSetMachineno";
			this.btnSetMachineno.Size = new System.Drawing.Size(48, 23);
			this.btnSetMachineno.TabIndex = 79;
			this.btnSetMachineno.Text = "设置";
			this.btnSetMachineno.Click += new System.EventHandler(this.btnSetMachineno_Click);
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
			this.btnClearAdmin.Location = new System.Drawing.Point(136, 152);
			this.btnClearAdmin.Name = "btnClearAdmin";
			this.btnClearAdmin.Size = new System.Drawing.Size(104, 23);
			this.btnClearAdmin.TabIndex = 2;
			this.btnClearAdmin.Text = "清除管理员数据";
			this.btnClearAdmin.Click += new System.EventHandler(this.btnClearAdmin_Click);
			// 
			// btnClearAll
			// 
			this.btnClearAll.Location = new System.Drawing.Point(16, 184);
			this.btnClearAll.Name = "btnClearAll";
			this.btnClearAll.Size = new System.Drawing.Size(104, 23);
			this.btnClearAll.TabIndex = 1;
			this.btnClearAll.Text = "清除所有数据";
			this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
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
			this.gbSerial.Location = new System.Drawing.Point(8, 240);
			this.gbSerial.Name = "gbSerial";
			this.gbSerial.Size = new System.Drawing.Size(496, 56);
			this.gbSerial.TabIndex = 9;
			this.gbSerial.TabStop = false;
			this.gbSerial.Text = "注册信息";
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
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(528, 432);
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
			this.tabPage1.Size = new System.Drawing.Size(520, 407);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "基本信息";
			// 
			// gbUserOperator
			// 
			this.gbUserOperator.Controls.Add(this.btnDownloaduser);
			this.gbUserOperator.Controls.Add(this.btnRetrieve);
			this.gbUserOperator.Controls.Add(this.btnUploaduser);
			this.gbUserOperator.Location = new System.Drawing.Point(8, 336);
			this.gbUserOperator.Name = "gbUserOperator";
			this.gbUserOperator.Size = new System.Drawing.Size(496, 56);
			this.gbUserOperator.TabIndex = 10;
			this.gbUserOperator.TabStop = false;
			this.gbUserOperator.Text = "数据操作";
			// 
			// btnDownloaduser
			// 
			this.btnDownloaduser.Location = new System.Drawing.Point(104, 24);
			this.btnDownloaduser.Name = "btnDownloaduser";
			this.btnDownloaduser.TabIndex = 4;
			this.btnDownloaduser.Text = "用户管理";
			this.btnDownloaduser.Click += new System.EventHandler(this.btnDownloaduser_Click);
			// 
			// btnRetrieve
			// 
			this.btnRetrieve.Location = new System.Drawing.Point(192, 24);
			this.btnRetrieve.Name = "btnRetrieve";
			this.btnRetrieve.TabIndex = 3;
			this.btnRetrieve.Text = "采集数据";
			this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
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
			this.tabPage2.Size = new System.Drawing.Size(520, 407);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "设备管理";
			// 
			// ConsumeMachineConfigForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(546, 455);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConsumeMachineConfigForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "消费机设置";
			this.Load += new System.EventHandler(this.ConsumeMachineConfigForm_Load);
			this.Closed += new System.EventHandler(this.ConsumeMachineConfigForm_Closed);
			this.groupBox1.ResumeLayout(false);
			this.gbSystemOperator.ResumeLayout(false);
			this.gbInfo.ResumeLayout(false);
			this.gbSerial.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.gbUserOperator.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public and Protected Methodes

		/// <summary>
		/// Lets the caller learn whether at least one save succeeded while the dialog was open.
		/// </summary>
		public bool IsUpdated
		{
			get{return _bUpdated;}
			set{_bUpdated = value;}
		}

		/// <summary>
		/// Goes straight to the business object. When set before the form loads, it picks the
		/// record that InitValue retrieves; an empty value means a new machine.
		/// </summary>
		public string IDValue
		{
			get{return _consumemachinebi.IDValue;}
			set{_consumemachinebi.IDValue = value;}
		}

		#endregion

		#region Private Methodes

		/// <summary>
		/// Copies every field into the business object and returns the result of Update. Errors
		/// raised by Update appear through OnFireBusinessError.
		/// </summary>
		private bool SaveValue()
		{
			_consumemachinebi.MACHINENO = txtmachineno.Text;
			_consumemachinebi.MACHINENAME = txtmachinename.Text;
			_consumemachinebi.SPEC = typspec.TypeName;
			_consumemachinebi.SDKTYPE = cmbsdktype.Text;
			_consumemachinebi.COMMPWD = txtcommpwd.Text;
			_consumemachinebi.BAUDRATE = cmbbaudrate.Text;
			_consumemachinebi.IPPORT = txtipport.Text;
			_consumemachinebi.CONNECTTYPE = cmbconnecttype.Text;
			// IPADDRESS holds one of two things. For "TCP/IP" it takes the address text box; for
			// any other type it takes the COM combo text, for example "3".
			if(cmbconnecttype.Text == "TCP/IP")
			{
				_consumemachinebi.IPADDRESS = txtipaddress.Text;
			}
			else
			{
				_consumemachinebi.IPADDRESS = cmbcomaddress.Text;
			}
			_consumemachinebi.SERIALNO = txtSerialNumber.Text;
			_consumemachinebi.DESCRIPTION = txtRegisterNumber.Text;
			if(_consumemachinebi.Update())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// With a non-empty id, it retrieves the record and fills the controls. If Retrieve fails,
		/// the controls keep their designer defaults. With no id, it clears only the number, name
		/// and IP fields.
		/// </summary>
		private void InitValue(string idvalue)
		{
			if(idvalue !=null && idvalue.Length > 0)
			{
				_consumemachinebi.IDValue = idvalue;
				if(_consumemachinebi.Retrieve())
				{
					txtmachineno.Text = _consumemachinebi.MACHINENO;
					txtmachinename.Text = _consumemachinebi.MACHINENAME;
					typspec.TypeName = _consumemachinebi.SPEC;
					// The connection type is set before the COM address because this assignment
					// can fire cmbconnecttype_SelectedIndexChanged. That handler resets the COM
					// combo, so assigning the address afterwards keeps the stored value.
					cmbconnecttype.Text = _consumemachinebi.CONNECTTYPE;
					cmbsdktype.Text = _consumemachinebi.SDKTYPE;
					txtcommpwd.Text = _consumemachinebi.COMMPWD;
					txtipport.Text = _consumemachinebi.IPPORT;
					cmbbaudrate.Text = _consumemachinebi.BAUDRATE;
					if(_consumemachinebi.CONNECTTYPE == "TCP/IP")
					{
						txtipaddress.Text = _consumemachinebi.IPADDRESS;
					}
					else
					{
						cmbcomaddress.Text = _consumemachinebi.IPADDRESS;
					}
					txtSerialNumber.Text = _consumemachinebi.SERIALNO;
					//检查注册码是否正确,如果不正确清除
					if( !_consumemachinebi.Vefify(_consumemachinebi.SERIALNO,_consumemachinebi.DESCRIPTION))
					{
						_consumemachinebi.DESCRIPTION = "";
					}
					// Shows the stored registration code only if it passes Vefify against the
					// stored serial. Otherwise the box shows an empty string, and the record keeps
					// that empty value until the next save.
					txtRegisterNumber.Text = _consumemachinebi.DESCRIPTION;
				}
			}
			else
			{
				txtmachineno.Text ="";
				txtmachinename.Text="";
				txtipaddress.Text="";
			}
		}

		/// <summary>
		/// Must run before InitValue, because the stored connection, SDK and baud values can only
		/// be selected once the lists have their data sources.
		/// </summary>
		private void InitControls()
		{
			typspec.KindName = "消费机型号";
			this.cmbconnecttype.DataSource = att.util.MachineConnType.AllTypes;			
			this.cmbsdktype.DataSource =  att.business.function.SDKType.ConsumeSDKTypes;
			this.cmbbaudrate.DataSource =  att.util.BaudrateType.AllTypes;

			SetControlsState(false);
		}

		/// <summary>
		/// Keeps the rule that Connect and Disconnect are never enabled together. The
		/// device-command, info and registration panels are usable only while connected.
		/// </summary>
		private void SetControlsState(bool bconnected)
		{
			btnConnect.Enabled = !bconnected;
			btnDisconnect.Enabled = bconnected;
			gbSystemOperator.Enabled = bconnected;
			gbInfo.Enabled = bconnected;
			gbSerial.Enabled = bconnected;
		}
		#endregion

		#region Events

		private void ConsumeMachineConfigForm_Load(object sender, System.EventArgs e)
		{
			// This subscription routes every business-layer error from the record object to a
			// message box.
			_consumemachinebi.FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
			_bUpdated = false;
			InitControls();
			InitValue(IDValue);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{

			// Validation failure or a failed Update leaves IsUpdated unchanged and shows no
			// success message.
			if( !ValidateValues()) return;
			if(!SaveValue()) 
			{
				return;
			}		
			_bUpdated = true;
			MessageBox.Show("保存成功！","提示");
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Rejects a machine number or name that is empty or whitespace only. The first failing
		/// field is reported, and the check stops there.
		/// </summary>
		private bool ValidateValues()
		{
			if( this.txtmachineno.Text.Trim().Length == 0)
			{
				MessageBox.Show("设备代码不能为空！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			if (this.txtmachinename.Text.Trim().Length == 0)
			{
				MessageBox.Show("设备名称不能为空！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			return true;
		}

		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Opens a connection to the device. On success it shows the serial number and model read
		/// from the device and enables the device panels.
		/// </summary>
		private void btnConnect_Click(object sender, System.EventArgs e)
		{
			// A machine with no id is validated and saved first. If either step fails, no
			// connection is attempted.
			if(IDValue == null || IDValue.Length == 0)
			{
				if( !ValidateValues()) 
					return;
				if(!SaveValue()) 
				{
					return;
				}		
			}

			try
			{
				// Any exception from creating or connecting the control appears in a message box,
				// and the form stays in the disconnected state.
				_control = att.business.ABOFactory.BOFactory.GetConsumeControl(IDValue);
				_control.FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
				// When Connect returns false, the buttons stay unchanged, so Disconnect remains
				// disabled.
				if(_control.Connect())
				{
					txtSerialNumber.Text = _control.GetSerialNumber();
					// This global flag, when it is set, is read as a bool. If it is true, the serial
					// number shown and saved gets a "2" on the end, so serial "ABC" becomes
					// "ABC2". Registration codes are then checked against that suffixed value.
					if( etier.util.system.GlobalParams.Values["是否B帐套"] != null && (bool)etier.util.system.GlobalParams.Values["是否B帐套"] == true )	
					{
						txtSerialNumber.Text = txtSerialNumber.Text + "2";
					}
					// The model reported by the device overwrites the model field, and it is
					// stored at the next save.
					typspec.TypeName = _control.GetMachineSpec();
					SetControlsState(true);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Closes the link when one exists and always returns the buttons to the unconnected state.
		/// </summary>
		private void btnDisconnect_Click(object sender, System.EventArgs e)
		{
			if(_control != null)
			{
				_control.Disconnect();
			}
			SetControlsState(false);
		}

		/// <summary>
		/// Reachable only through the panel that SetControlsState enables after a successful
		/// Connect, so _control is set here. The number and interval read from the device replace
		/// the values shown on both tabs.
		/// </summary>
		private void btnGetInfo_Click(object sender, System.EventArgs e)
		{
			//取得设备信息
			txtDeviceinfo.Text = _control.GetDeviceStatus();

			txtmachineno.Text = _control.GetMachineNo();
			txtInterval.Text = _control.GetInterval().ToString();

		}

		private void btnSettime_Click(object sender, System.EventArgs e)
		{
			if(_control.SetMachineTime(System.DateTime.Now))
			{
				MessageBox.Show("设置成功！","提示");
			}
		}

		/// <summary>
		/// An empty box does nothing. For example, a value of "5" that the device accepts is copied
		/// into the machine-number field and saved at once.
		/// </summary>
		private void btnSetMachineno_Click(object sender, System.EventArgs e)
		{
			if(txtSetMachineNo.Text.Length >0 )
			{
				if(_control.SetMachineNo(txtSetMachineNo.Text))
				{
					MessageBox.Show("设置成功！","提示");
					txtmachineno.Text = txtSetMachineNo.Text;
					// Runs the full save path, including validation and the save success message.
					// A failed save leaves the device and the record holding different numbers.
					btnSave_Click(null,null);
				}
			}
		}

		private void btnClearAll_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("是否要清除消费机所有信息？","删除",MessageBoxButtons.YesNo)== DialogResult.Yes)
			{
				if(_control.ClearAll())
				{
					MessageBox.Show("清除消费机所有信息成功！","提示");
				}
			}
		}

		private void btnClearAdmin_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("是否要清除消费机管理员信息？","删除",MessageBoxButtons.YesNo)== DialogResult.Yes)
			{
				if(_control.ClearAdmin())
				{
					MessageBox.Show("清除消费机管理员信息成功！","提示");
				}
			}
		
		}

		/// <summary>
		/// The result of the device command is ignored. The form then goes through the normal
		/// disconnect path and its buttons reset.
		/// </summary>
		private void btnRestartDevice_Click(object sender, System.EventArgs e)
		{
			_control.RestartDevice();
			this.btnDisconnect_Click(null,null);
		}

		private void btnClosedevice_Click(object sender, System.EventArgs e)
		{
			_control.PoweroffDevice();
			this.btnDisconnect_Click(null,null);
		}

		/// <summary>
		/// If the code does not verify against the serial shown, a warning appears and the box is
		/// cleared. A valid code is kept silently.
		/// </summary>
		private void txtRegisterNumber_Leave(object sender, System.EventArgs e)
		{
			if(_consumemachinebi.Vefify(txtSerialNumber.Text,txtRegisterNumber.Text))
			{

			}
			else
			{
				MessageBox.Show("注册码错误，请输入正确的注册码，否则消费机无法正常使用！","提示");
				this.txtRegisterNumber.Text = "";
			}
		}

		/// <summary>
		/// The Disconnect button is enabled only after a successful Connect, so its state shows
		/// whether a live _control needs closing.
		/// </summary>
		private void ConsumeMachineConfigForm_Closed(object sender, System.EventArgs e)
		{
			if(btnDisconnect.Enabled)
			{
				_control.Disconnect();
			}
		}
		/// <summary>
		/// Enables only the inputs that the chosen connection type uses: address and port for
		/// TCP/IP, nothing for USB, and COM port plus baud rate for any other type.
		/// </summary>
		private void cmbconnecttype_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cmbconnecttype.Text == "TCP/IP")
			{
				txtipaddress.Enabled = true;
				txtipport.Enabled = true;
				cmbcomaddress.Enabled = false;
				cmbbaudrate.Enabled = false;
			}
			else if(cmbconnecttype.Text == "USB")
			{
				txtipaddress.Enabled = false;
				txtipport.Enabled = false;
				cmbcomaddress.Enabled = false;
				cmbbaudrate.Enabled = false;
				// With a drop-down list, assigning "0" selects the matching "0" item, which is the
				// last of the ten.
				cmbcomaddress.Text = "0";
			}
			else
			{

				txtipaddress.Enabled = false;
				txtipport.Enabled = false;
				cmbcomaddress.Enabled = true;
				cmbbaudrate.Enabled = true;
				// Selects the first item, "1", so the serial case always starts on that port.
				cmbcomaddress.SelectedIndex = 0;

			}
		}
		#endregion

		/// <summary>
		/// Any open connection is closed first, and then the collection dialog opens modally.
		/// </summary>
		private void btnRetrieve_Click(object sender, System.EventArgs e)
		{
			if(btnDisconnect.Enabled)
			{
				btnDisconnect_Click(null,null);
			}
			ConsumeRecordRetrieveForm frm = new ConsumeRecordRetrieveForm();
			frm.ShowDialog();
		}

		private void btnUploaduser_Click(object sender, System.EventArgs e)
		{
			if(btnDisconnect.Enabled)
			{
				btnDisconnect_Click(null,null);
			}
			ConsumeUserInfoUploadForm frm = new ConsumeUserInfoUploadForm();
			frm.ShowDialog();
		}

		private void btnDownloaduser_Click(object sender, System.EventArgs e)
		{
			if(btnDisconnect.Enabled)
			{
				btnDisconnect_Click(null,null);
			}
			ConsumeUserInfoDownloadForm frm = new ConsumeUserInfoDownloadForm();
			frm.ShowDialog();
		}

		private void btnClearConsumerecord_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("是否要删除消费机所有消费？","删除",MessageBoxButtons.YesNo)== DialogResult.Yes)
			{
				if(_control.DeleteConsumeRecords())
				{
					MessageBox.Show("删除消费机上的消费记录成功！","提示");
				}
			}
		}

		/// <summary>
		/// An empty box does nothing. Otherwise the text is parsed as an integer, for example "5"
		/// becomes SetInterval(5), and a success message appears only when the device accepts it.
		/// </summary>
		private void btnSetInterval_Click(object sender, System.EventArgs e)
		{
			if(txtInterval.Text.Length > 0 )
			{
				if(_control.SetInterval(Int32.Parse(txtInterval.Text)))
				{
					MessageBox.Show("设置成功！","提示");
				}

			}
		}
	}
}
