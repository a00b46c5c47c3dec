/*
 * Edits one card-issuing machine record and drives a live connection to it. On load, the business
 * object's errors are routed to message boxes, the dropdowns are filled, and the record named by
 * IDValue, if one was set, is read into the fields. Saving copies the fields back into that same
 * object and calls Update, and sets IsUpdated only when Update succeeds, so the caller can check
 * it afterwards. Connecting gets an IIssueControl for the current IDValue, and SetControlsState
 * switches the device controls on while it is open. Closing the form, or opening the issue or
 * charge dialogs, disconnects first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

using att.business.function;
using att.business.bi;
using static att.business.ABOFactory;
using etier.windows.ui;
using att.util;
using System.Windows.Forms.Design;


namespace att.consume 
{
	/// <summary>
	/// 发卡机设定SETUP用WINDOW
	/// </summary>
	public class IssueMachineConfigForm : System.Windows.Forms.Form
	{
		#region 窗体变量
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Controls built by InitializeComponent. groupBox1 holds the record fields.
		/// gbSystemOperator and gbInfo on the second tab start disabled and are enabled only by
		/// SetControlsState(true).
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtmachinename;
		private eTierNumTextBox txtmachineno;
		private System.Windows.Forms.TextBox txtipaddress;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.Button btnDisconnect;
		private System.Windows.Forms.TextBox txtDeviceinfo;
		private System.Windows.Forms.Button btnGetInfo;
		private System.Windows.Forms.Button btnSettime;
		private System.Windows.Forms.Button btnClearAdmin;
		private System.Windows.Forms.GroupBox gbInfo;
		private System.Windows.Forms.Label label3;
		private eTierNumTextBox txtSetMachineNo;
		private System.Windows.Forms.Button btnSetMachineno;
		private System.Windows.Forms.Button btnClearAll;
		private System.Windows.Forms.Button btnRestartDevice;
		private System.Windows.Forms.Button btnClosedevice;
		private System.Windows.Forms.ComboBox cmbconnecttype;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cmbcomaddress;
		private eTierCategoryControl typspec;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox gbSystemOperator;
		private System.Windows.Forms.GroupBox gbUserOperator;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Button btnCharge;
		private System.Windows.Forms.Button btnIssue;
		private System.Windows.Forms.Button btnClearCard;
		private System.Windows.Forms.Button btnReadCard;
		private System.Windows.Forms.ComboBox cmbsdktype;
		private System.Windows.Forms.Label label11;

		/// <summary>
		/// 机器保存处理任务
		/// </summary>
		private bool _bUpdated = false;
		/// <summary>
		/// Created with the form and shared by load, save and connect, so the record read in
		/// InitValue is the same object that SaveValue later updates.
		/// </summary>
		private IssueMachineBI _issuemachinebi
			=BOFactory.GetIssueMachineBI() as IssueMachineBI;
		/// <summary>
		/// Stays null until a connect attempt. It is replaced on each connect, and the Connect
		/// button is disabled while a connection is open.
		/// </summary>
		private IIssueControl _machinecontrol = null;
		#endregion

		#region 窗体初期化
		#region 构造函数
		public IssueMachineConfigForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		#endregion
		#region 清除所有使用的资源。
		/// <summary>
		/// Releases the designer container. It does not disconnect the device; that happens in the
		/// Closed handler.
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
		#endregion
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cmbsdktype = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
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
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.gbUserOperator = new System.Windows.Forms.GroupBox();
			this.btnReadCard = new System.Windows.Forms.Button();
			this.btnClearCard = new System.Windows.Forms.Button();
			this.btnCharge = new System.Windows.Forms.Button();
			this.btnIssue = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox1.SuspendLayout();
			this.gbSystemOperator.SuspendLayout();
			this.gbInfo.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.gbUserOperator.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cmbsdktype);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.txtDescription);
			this.groupBox1.Controls.Add(this.label1);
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
			this.groupBox1.Size = new System.Drawing.Size(496, 200);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "设备信息";
			// 
			// cmbsdktype
			// 
			this.cmbsdktype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbsdktype.Items.AddRange(new object[] {
															"1",
															"2",
															"3"});
			this.cmbsdktype.Location = new System.Drawing.Point(96, 128);
			this.cmbsdktype.Name = "cmbsdktype";
			this.cmbsdktype.Size = new System.Drawing.Size(144, 20);
			this.cmbsdktype.TabIndex = 119;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(16, 128);
			this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(54, 17);
            this.label11.TabIndex = 120;
            this.label11.Text = "接口类型";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(96, 160);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(384, 21);
			this.txtDescription.TabIndex = 118;
			this.txtDescription.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 160);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 17);
			this.label1.TabIndex = 117;
			this.label1.Text = "备注";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// typspec
			// 
			this.typspec.FormHeight = 0;
			this.typspec.IsReadonly = false;
			this.typspec.IsSort = false;
			this.typspec.KindName = null;
			this.typspec.Location = new System.Drawing.Point(96, 64);
			this.typspec.Name = "typspec";
			this.typspec.NotIsOnly = false;
			this.typspec.Size = new System.Drawing.Size(144, 21);
			this.typspec.TabIndex = 116;
			this.typspec.TypeName = "";
			// 
			// cmbcomaddress
			// 
			this.cmbcomaddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbcomaddress.Items.AddRange(new object[] {
															   "1",
															   "2",
															   "3"});
			this.cmbcomaddress.Location = new System.Drawing.Point(328, 96);
			this.cmbcomaddress.Name = "cmbcomaddress";
			this.cmbcomaddress.Size = new System.Drawing.Size(152, 20);
            this.cmbcomaddress.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(256, 96);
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
            this.txtipaddress.Location = new System.Drawing.Point(96, 96);
            this.txtipaddress.Name = "txtipaddress";
            this.txtipaddress.Size = new System.Drawing.Size(144, 21);
            this.txtipaddress.TabIndex = 4;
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
            this.txtmachineno.Location = new System.Drawing.Point(96, 32);
            this.txtmachineno.Name = "txtmachineno";
            this.txtmachineno.Size = new System.Drawing.Size(144, 21);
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
            this.label29.Size = new System.Drawing.Size(54, 17);
            this.label29.TabIndex = 28;
            this.label29.Text = "设备代码";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(416, 232);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "取消";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(328, 232);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(24, 232);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "连接";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Enabled = false;
            this.btnDisconnect.Location = new System.Drawing.Point(112, 232);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.TabIndex = 1;
            this.btnDisconnect.Text = "断开连接";
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // gbSystemOperator
            // 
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
            this.gbSystemOperator.Size = new System.Drawing.Size(256, 256);
            this.gbSystemOperator.TabIndex = 7;
            this.gbSystemOperator.TabStop = false;
            this.gbSystemOperator.Text = "连接操作";
            // 
            // btnClosedevice
            // 
            this.btnClosedevice.Location = new System.Drawing.Point(136, 152);
            this.btnClosedevice.Name = "btnClosedevice";
            this.btnClosedevice.Size = new System.Drawing.Size(104, 23);
            this.btnClosedevice.TabIndex = 83;
            this.btnClosedevice.Text = "关闭设备";
            this.btnClosedevice.Click += new System.EventHandler(this.btnClosedevice_Click);
            // 
            // btnRestartDevice
            // 
            this.btnRestartDevice.Location = new System.Drawing.Point(16, 152);
            this.btnRestartDevice.Name = "btnRestartDevice";
            this.btnRestartDevice.Size = new System.Drawing.Size(104, 23);
            this.btnRestartDevice.TabIndex = 82;
            this.btnRestartDevice.Text = "重新启动设备";
            this.btnRestartDevice.Click += new System.EventHandler(this.btnRestartDevice_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 72);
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
            this.txtSetMachineNo.Location = new System.Drawing.Point(80, 72);
            this.txtSetMachineNo.Name = "txtSetMachineNo";
            this.txtSetMachineNo.Size = new System.Drawing.Size(112, 21);
            this.txtSetMachineNo.TabIndex = 80;
            this.txtSetMachineNo.Text = "0";
            this.txtSetMachineNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnSetMachineno
            // 
            this.btnSetMachineno.Location = new System.Drawing.Point(192, 72);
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
            this.btnClearAdmin.Location = new System.Drawing.Point(136, 112);
            this.btnClearAdmin.Name = "btnClearAdmin";
            this.btnClearAdmin.Size = new System.Drawing.Size(104, 23);
            this.btnClearAdmin.TabIndex = 2;
            this.btnClearAdmin.Text = "清除管理员数据";
            this.btnClearAdmin.Click += new System.EventHandler(this.btnClearAdmin_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(16, 112);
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
            this.gbInfo.Size = new System.Drawing.Size(232, 256);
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
            this.txtDeviceinfo.Size = new System.Drawing.Size(226, 236);
            this.txtDeviceinfo.TabIndex = 0;
            this.txtDeviceinfo.Text = "";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(528, 352);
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
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(520, 327);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本信息";
            // 
            // gbUserOperator
            // 
            this.gbUserOperator.Controls.Add(this.btnReadCard);
            this.gbUserOperator.Controls.Add(this.btnClearCard);
            this.gbUserOperator.Controls.Add(this.btnCharge);
            this.gbUserOperator.Controls.Add(this.btnIssue);
            this.gbUserOperator.Location = new System.Drawing.Point(8, 264);
            this.gbUserOperator.Name = "gbUserOperator";
            this.gbUserOperator.Size = new System.Drawing.Size(496, 56);
            this.gbUserOperator.TabIndex = 10;
            this.gbUserOperator.TabStop = false;
            this.gbUserOperator.Text = "数据操作";
            // 
            // btnReadCard
            // 
            this.btnReadCard.Location = new System.Drawing.Point(104, 24);
            this.btnReadCard.Name = "btnReadCard";
            this.btnReadCard.TabIndex = 5;
            this.btnReadCard.Text = "卡浏览";
            this.btnReadCard.Click += new System.EventHandler(this.btnReadCard_Click);
            // 
            // btnClearCard
            // 
            this.btnClearCard.Location = new System.Drawing.Point(280, 24);
            this.btnClearCard.Name = "btnClearCard";
            this.btnClearCard.TabIndex = 4;
            this.btnClearCard.Text = "注销卡";
            this.btnClearCard.Click += new System.EventHandler(this.btnClearCard_Click);
            // 
            // btnCharge
            // 
            this.btnCharge.Location = new System.Drawing.Point(192, 24);
            this.btnCharge.Name = "btnCharge";
            this.btnCharge.TabIndex = 3;
            this.btnCharge.Text = "充值";
            this.btnCharge.Click += new System.EventHandler(this.btnCharge_Click);
            // 
            // btnIssue
            // 
            this.btnIssue.Location = new System.Drawing.Point(16, 24);
            this.btnIssue.Name = "btnIssue";
            this.btnIssue.TabIndex = 0;
            this.btnIssue.Text = "批量发卡";
            this.btnIssue.Click += new System.EventHandler(this.btnIssue_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gbInfo);
            this.tabPage2.Controls.Add(this.gbSystemOperator);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(520, 287);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "设备管理";
            // 
            // IssueMachineConfigForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(546, 375);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IssueMachineConfigForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发卡机设置";
            this.Load += new System.EventHandler(this.IssueMachineConfigForm_Load);
            this.Closed += new System.EventHandler(this.IssueMachineConfigForm_Closed);
            this.groupBox1.ResumeLayout(false);
            this.gbSystemOperator.ResumeLayout(false);
            this.gbInfo.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.gbUserOperator.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
		#region 窗体属性
		#region 数据库更新判定
		/// <summary>
		/// Read by the caller after the dialog closes. Load resets it to false, and only a
		/// successful save sets it to true.
		/// </summary>
		public bool IsUpdated
		{
			get{ return _bUpdated;}
			set{ _bUpdated=value;}
		}
		#endregion
		#region 机器代码
		/// <summary>
		/// Passes through to the business object, so setting it before the form is shown picks the
		/// record that Load retrieves.
		/// </summary>
		public string IDValue
		{
			get{ return _issuemachinebi.IDValue;}
			set{ _issuemachinebi.IDValue=value;}
		}
		#endregion
		#endregion
		#region 私有方法
		#region SaveValue
		#region 数据保存
		/// <summary>
		/// 数据保存
		/// </summary>
		/// <returns></returns>
		private bool SaveValue()
		{
			// Fields are copied into the business object before Update, which persists whatever
			// the object holds at that moment.
			_issuemachinebi.MACHINENO = txtmachineno.Text;
			_issuemachinebi.MACHINENAME = txtmachinename.Text;
			_issuemachinebi.SPEC = typspec.TypeName;
			_issuemachinebi.DESCRIPTION = txtDescription.Text;
			_issuemachinebi.CONNECTTYPE = cmbconnecttype.Text;
			_issuemachinebi.SDKTYPE = cmbsdktype.Text;
			// IPADDRESS holds either address, chosen by connection type. For example, type
			// "RS232/RS485" with port "2" selected stores "2", while "TCP/IP" stores the text box
			// value.
			if(cmbconnecttype.Text == "TCP/IP")
				_issuemachinebi.IPADDRESS = txtipaddress.Text;
			else
				_issuemachinebi.IPADDRESS = cmbcomaddress.Text;
			// Failures are reported through the FireBusinessError handler wired in Load, so this
			// method shows nothing itself.
			if(_issuemachinebi.Update())
			{
				return true;
			}
			return false;
		}
		#endregion
		#endregion
		#region InitValue
		#region 初始化数据
		/// <summary>
		/// 初始化数据
		/// </summary>
		/// <param name="idvalue"></param>
		/// <returns></returns>
		private void InitValue(string idvalue)
		{
			// A null or empty id means a new record. Only the number, name and IP boxes are
			// blanked, and the dropdowns keep the defaults set by InitControls.
			if((idvalue != null) && (idvalue.Length > 0))
			{
				_issuemachinebi.IDValue = idvalue;
				// If Retrieve fails, the fields keep their defaults, and any error reaches the
				// user through OnFireBusinessError.
				if(_issuemachinebi.Retrieve())
				{
					//init the values
					txtmachineno.Text =_issuemachinebi.MACHINENO;
					txtmachinename.Text =_issuemachinebi.MACHINENAME;
					typspec.TypeName = _issuemachinebi.SPEC;
					// Setting the connection type can fire SelectedIndexChanged, which resets the
					// port dropdown to index 0. The saved port is applied on the line below
					// afterwards, so it is not lost.
					cmbconnecttype.Text = _issuemachinebi.CONNECTTYPE;
					cmbsdktype.Text = _issuemachinebi.SDKTYPE;
					if(_issuemachinebi.CONNECTTYPE == "TCP/IP")
						txtipaddress.Text = _issuemachinebi.IPADDRESS;
					else
						cmbcomaddress.Text = _issuemachinebi.IPADDRESS;
					txtDescription.Text = _issuemachinebi.DESCRIPTION;
				}
			}
			else
			{
				txtmachineno.Text = "";
				txtmachinename.Text = "";
				txtipaddress.Text = "";
			}
		}
		#endregion
		#endregion
		#region 确认输入值是否合理
		#region InitControls
		/// <summary>
		/// 初始化界面数据
		/// </summary>
		private void InitControls()
		{
			// Must run before InitValue, because the dropdown data sources have to exist before
			// stored values can select items in them.
			typspec.KindName = "发卡机型号" ;
			cmbconnecttype.DataSource = MachineConnType.AllTypes;
			// Makes the serial option the default for a new record, provided that text is in the
			// list. Selecting it also enables the port dropdown through SelectedIndexChanged.
			cmbconnecttype.Text = "RS232/RS485";
			cmbsdktype.DataSource = SDKType.IssueSDKTypes;
		}
		#endregion
		#region SetControlsState
		/// <summary>
		/// 设定控件状态
		/// </summary>
		/// <param name="bconnected"></param>
		private  void SetControlsState(bool bconnected)
		{
			// Connect and Disconnect are always opposite. Other handlers test
			// btnDisconnect.Enabled to find out whether a connection is open.
			btnConnect.Enabled = !bconnected;
			btnDisconnect.Enabled = bconnected;
			gbSystemOperator.Enabled = bconnected;
			gbInfo.Enabled = bconnected;
		}
		#endregion
		#region 窗体加载
		/// <summary>
		/// 窗体加载
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void IssueMachineConfigForm_Load(object sender, System.EventArgs e)
		{
			// Subscribed on each load, so business errors from Retrieve and Update appear as
			// message boxes.
			_issuemachinebi.FireBusinessError +=
				new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
			_bUpdated = false;
			InitControls();
			InitValue(IDValue);
		}
		#endregion
		#region 保存
		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Checks run first, so an empty number or name never reaches SaveValue.
			if(!ValidateValues())
				return;
			if (SaveValue())
			{
				_bUpdated = true;
				MessageBox.Show("保存成功！","提示");
			}
		}
		#endregion
		#region 关闭
		/// <summary>
		/// 关闭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
		
			this.Close();
		}
		#endregion
		#region 画面信息确认
		/// <summary>
		/// 确认输入值是否合理
		/// </summary>
		/// <returns></returns>
		private bool ValidateValues()
		{
			// Trim means a value of only spaces counts as empty.
			if (txtmachineno.Text.Trim().Length == 0)
			{
				MessageBox.Show("设备代码不能为空！",
					"提示",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);	
				return false;
			}
			if (txtmachinename.Text.Trim().Length == 0)
			{
				MessageBox.Show("设备名称不能为空！",
					"提示",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);		
				return false;
			}
			return true;
		}

		#endregion
		#endregion
		#region 处理BI 的BusinessError
		/// <summary>
		/// 处理BI 的BusinessError
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo, 
				MessageBoxButtons.OK,MessageBoxIcon.Information);		
		}
		#endregion
		#region 连接设备
		/// <summary>
		/// 连接设备
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnConnect_Click(object sender, System.EventArgs e)
		{
			// With no id yet, the entered fields must pass validation and save before a connection
			// is tried. If either step fails, nothing is connected.
			if (IDValue == null || IDValue.Length <= 0 ) 
			{
				if(!ValidateValues() || !this.SaveValue())
					return;
			}
			try
			{
				_machinecontrol = BOFactory.GetIssueControl(this.IDValue);
				// Errors from the device control go to the same message box handler as business
				// errors.
				_machinecontrol.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
				if(_machinecontrol.Connect())
				{
					this.SetControlsState(true);
					// After a successful connect, the model field is overwritten with the spec the
					// device reports. It is saved only if Save is clicked later.
					typspec.TypeName = _machinecontrol.GetMachineSpec();
				}
			}
			catch(Exception ex)
			{
				// Any exception from getting the control or connecting is shown as its message,
				// and the controls stay in the disconnected state.
				MessageBox.Show(ex.Message);
			}
		}
		#endregion
		#region 断开设备
		private void btnDisconnect_Click(object sender, System.EventArgs e)
		{
			// Guards against a click before any connect attempt. The controls are reset whether or
			// not a control exists.
			if(_machinecontrol != null)
			{
				this._machinecontrol.Disconnect();
			}
			this.SetControlsState(false);
		}
		#endregion

		#region 取得设备信息
		/// <summary>
		/// 取得设备信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnGetInfo_Click(object sender, System.EventArgs e)
		{

		}
		#endregion
		/// <summary>
		/// 同步时间
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSettime_Click(object sender, System.EventArgs e)
		{

		}
		/// <summary>
		/// 设定设备ID
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetMachineno_Click(object sender, System.EventArgs e)
		{

		}
		/// <summary>
		/// 清除所有数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClearAll_Click(object sender, System.EventArgs e)
		{

		}
		/// <summary>
		/// 清除管理数据进
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClearAdmin_Click(object sender, System.EventArgs e)
		{

		}
		/// <summary>
		/// 重新启动设备
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRestartDevice_Click(object sender, System.EventArgs e)
		{

		}
		/// <summary>
		/// 关闭设备
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClosedevice_Click(object sender, System.EventArgs e)
		{

		}

		private void IssueMachineConfigForm_Closed(object sender, System.EventArgs e)
		{
			// The Disconnect button is enabled only after a successful connect, so _machinecontrol
			// is non-null whenever this branch runs.
			if(this.btnDisconnect.Enabled)
				_machinecontrol.Disconnect();
		}

		private void cmbconnecttype_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cmbconnecttype.Text == "TCP/IP")
			{
				txtipaddress.Enabled = true;
				cmbcomaddress.Enabled = false;
			}
			else
			{
				txtipaddress.Enabled = false;
				cmbcomaddress.Enabled = true;
				// Each switch to a serial type selects the first port. InitValue applies a stored
				// port after this.
				cmbcomaddress.SelectedIndex = 0;
			}	
		}

		private void btnCharge_Click(object sender, System.EventArgs e)
		{
			// Closes the open connection before the modal dialog opens.
			if(this.btnDisconnect.Enabled)
				this.btnDisconnect_Click(null,null);
			ReadWriteCardForm frmRwCard= new ReadWriteCardForm();
			frmRwCard.ShowDialog();
		}

		private void btnIssue_Click(object sender, System.EventArgs e)
		{
			if(this.btnDisconnect.Enabled)
				this.btnDisconnect_Click(null,null);

			IssueCardForm frmIssue = new IssueCardForm();
			// The issue dialog gets this record's id. It is empty for a record that was never
			// saved.
			frmIssue.MachineID = this.IDValue ;
			frmIssue.ShowDialog();
		}

		private void btnClearCard_Click(object sender, System.EventArgs e)
		{
			// Opens the read/write dialog modally without disconnecting first.
			ReadWriteCardForm frmRwCard= new ReadWriteCardForm();
			frmRwCard.ShowDialog();
		}

		private void btnReadCard_Click(object sender, System.EventArgs e)
		{
			ReadWriteCardForm frmRwCard= new ReadWriteCardForm();
			frmRwCard.ShowDialog();
		}
		#endregion
	}
}
