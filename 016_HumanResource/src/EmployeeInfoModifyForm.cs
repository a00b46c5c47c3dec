/*
 * Builds the employee edit dialog: a name, number and department header, a tabbed body of fields
 * and grids, and a bottom button row, with control events wired to handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using etier.windows;
using etier.windows.ui;
using etier.windows.ui.janus;
using HumanResource.common;
using System.Management;
using Microsoft.Win32;

namespace HumanResource  
{
	/// <summary>
	/// EmployeeInfo_Modify 的摘要说明。
	/// </summary>
	public partial class EmployeeInfoModifyForm:System.Windows.Forms.Form
	{
		#region 自动生成 代码

		/// <summary>
		/// Layout is suspended and the grids' BeginInit/EndInit bracket every property setting, so
		/// layout and grid setup run once, after all values are in place.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EmployeeInfoModifyForm));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageBaseInfo = new System.Windows.Forms.TabPage();
			this.btnRotateImg = new System.Windows.Forms.Button();
			this.btnConfigStatus = new System.Windows.Forms.Button();
			this.cmbStatus = new System.Windows.Forms.ComboBox();
			this.btnIDCardReader = new System.Windows.Forms.Button();
			this.btnScan = new System.Windows.Forms.Button();
			this.groupDormitory = new System.Windows.Forms.GroupBox();
			this.txtBedStatus = new System.Windows.Forms.TextBox();
			this.label51 = new System.Windows.Forms.Label();
			this.btnApplyDormitory = new System.Windows.Forms.Button();
			this.txtBed = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.txtRoom = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.txtDormitory = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btnCamera = new System.Windows.Forms.Button();
			this.txtLastSchool = new System.Windows.Forms.TextBox();
			this.label50 = new System.Windows.Forms.Label();
			this.cmbSex = new System.Windows.Forms.ComboBox();
			this.txtCounty = new System.Windows.Forms.TextBox();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.txtProvince = new System.Windows.Forms.TextBox();
			this.btnConfigLocal = new System.Windows.Forms.Button();
			this.typMarriage = new etier.windows.ui.eTierCategoryControl();
			this.label44 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.typPositiontype = new etier.windows.ui.eTierCategoryControl();
			this.btnIDCopySelect = new System.Windows.Forms.Button();
			this.btnIDCopyOpen = new System.Windows.Forms.Button();
			this.txtMajor = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.chkDateType = new System.Windows.Forms.CheckBox();
			this.butClear = new System.Windows.Forms.Button();
			this.butSelect = new System.Windows.Forms.Button();
			this.dtptemplength = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.chbStay = new System.Windows.Forms.CheckBox();
			this.label19 = new System.Windows.Forms.Label();
			this.useQuality = new etier.windows.ui.eTierCategoryControl();
			this.useTitle1 = new etier.windows.ui.eTierCategoryControl();
			this.usePolitics = new etier.windows.ui.eTierCategoryControl();
			this.usePeople = new etier.windows.ui.eTierCategoryControl();
			this.label6 = new System.Windows.Forms.Label();
			this.txtTempidno = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dtBirthday = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.txtTelephone = new System.Windows.Forms.TextBox();
			this.txtMobile = new System.Windows.Forms.TextBox();
			this.txtOtherContact = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.txtIdCardNo = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.txtContactAddress = new System.Windows.Forms.TextBox();
			this.ckBirthday = new System.Windows.Forms.CheckBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.groupLeaveInfo = new System.Windows.Forms.GroupBox();
			this.txtLeaveCause = new System.Windows.Forms.TextBox();
			this.label48 = new System.Windows.Forms.Label();
			this.txtLeaveType = new System.Windows.Forms.TextBox();
			this.label47 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.txtLeaveDate = new System.Windows.Forms.TextBox();
			this.tabPagePositionInfo = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnDeleteparttimejob = new System.Windows.Forms.Button();
			this.btnEditParttimejob = new System.Windows.Forms.Button();
			this.btnAddparttimejob = new System.Windows.Forms.Button();
			this.dgParttimejob = new etier.windows.ui.janus.JanusDataGrid();
			this.gbSalary = new System.Windows.Forms.GroupBox();
			this.btnSalaryHistory = new System.Windows.Forms.Button();
			this.pnlSalary = new System.Windows.Forms.Panel();
			this.txtPositionpay = new etier.windows.ui.eTierNumTextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.cmbSalaryLevel = new System.Windows.Forms.ComboBox();
			this.label24 = new System.Windows.Forms.Label();
			this.txtBaseSalary = new etier.windows.ui.eTierNumTextBox();
			this.txtPositionpayFactor = new etier.windows.ui.eTierNumTextBox();
			this.txtBaseSalaryFactor = new etier.windows.ui.eTierNumTextBox();
			this.label42 = new System.Windows.Forms.Label();
			this.txtBankAccount = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.gbPosition = new System.Windows.Forms.GroupBox();
			this.chbAllPosition = new System.Windows.Forms.CheckBox();
			this.txtPositionLevel = new System.Windows.Forms.TextBox();
			this.label49 = new System.Windows.Forms.Label();
			this.btnSelectPosition = new System.Windows.Forms.Button();
			this.label27 = new System.Windows.Forms.Label();
			this.typEmployeeType = new etier.windows.ui.eTierCategoryControl();
			this.txtServiceLength = new etier.windows.ui.eTierNumTextBox();
			this.txtDeptEmpNO = new System.Windows.Forms.TextBox();
			this.label40 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.cmbPosition = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.dtStartDate = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.label25 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.treeDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.tpCustomColumn = new System.Windows.Forms.TabPage();
			this.dgCustomeColumn = new etier.windows.ui.janus.JanusDataGrid();
			this.tpFamily = new System.Windows.Forms.TabPage();
			this.btnEditFamily = new System.Windows.Forms.Button();
			this.btnAddFamily = new System.Windows.Forms.Button();
			this.btnDeleteFamily = new System.Windows.Forms.Button();
			this.dgFamily = new etier.windows.ui.eTierDataGrid();
			this.tabPageTraining = new System.Windows.Forms.TabPage();
			this.btnTrainingDelete = new System.Windows.Forms.Button();
			this.btnTrainingAdd = new System.Windows.Forms.Button();
			this.dgTraining = new etier.windows.ui.eTierDataGrid();
			this.tabPageTransfer = new System.Windows.Forms.TabPage();
			this.btnTransferDelete = new System.Windows.Forms.Button();
			this.btnTransferAdd = new System.Windows.Forms.Button();
			this.dgTransfer = new etier.windows.ui.eTierDataGrid();
			this.tabPageContract = new System.Windows.Forms.TabPage();
			this.btnContractDelte = new System.Windows.Forms.Button();
			this.btnContractAdd = new System.Windows.Forms.Button();
			this.dgContract = new etier.windows.ui.eTierDataGrid();
			this.tabrec = new System.Windows.Forms.TabPage();
			this.dgBorrow = new etier.windows.ui.eTierDataGrid();
			this.butReturn = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.btnReport = new System.Windows.Forms.Button();
			this.tabReward = new System.Windows.Forms.TabPage();
			this.butrewardModify = new System.Windows.Forms.Button();
			this.butrewardDelete = new System.Windows.Forms.Button();
			this.butrewardAdd = new System.Windows.Forms.Button();
			this.etdgreward = new etier.windows.ui.eTierDataGrid();
			this.tabPageWorkExperience = new System.Windows.Forms.TabPage();
			this.btnWorkDelete = new System.Windows.Forms.Button();
			this.btnWorkAdd = new System.Windows.Forms.Button();
			this.dgWorkExperience = new etier.windows.ui.eTierDataGrid();
			this.tpMarriage = new System.Windows.Forms.TabPage();
			this.txtMarriage = new System.Windows.Forms.TextBox();
			this.label45 = new System.Windows.Forms.Label();
			this.ckMarryAlter = new System.Windows.Forms.CheckBox();
			this.txtRemas = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.txtbirthstep = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.txtbeardetails = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.dtpcheckupdate = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.label35 = new System.Windows.Forms.Label();
			this.dtpgoodlength = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.label34 = new System.Windows.Forms.Label();
			this.txtmarrynumber = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.tabAssociateDocument = new System.Windows.Forms.TabPage();
			this.butModify = new System.Windows.Forms.Button();
			this.butDocDelete = new System.Windows.Forms.Button();
			this.butAssociateAdd = new System.Windows.Forms.Button();
			this.dgDocument = new etier.windows.ui.eTierDataGrid();
			this.tabPageEducation = new System.Windows.Forms.TabPage();
			this.dgEducation = new etier.windows.ui.eTierDataGrid();
			this.btnEducationDelete = new System.Windows.Forms.Button();
			this.btnEducationAdd = new System.Windows.Forms.Button();
			this.txtEmployeeName = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.btnRecommender = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.txtEmployeNo = new System.Windows.Forms.TextBox();
			this.lblDeptName = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tpCustom1 = new System.Windows.Forms.TabPage();
			this.dgCustom1 = new etier.windows.ui.eTierDataGrid();
			this.tpCustom2 = new System.Windows.Forms.TabPage();
			this.dgCustom2 = new etier.windows.ui.eTierDataGrid();
			this.tpCustom3 = new System.Windows.Forms.TabPage();
			this.dgCustom3 = new etier.windows.ui.eTierDataGrid();
			this.tabControl1.SuspendLayout();
			this.tabPageBaseInfo.SuspendLayout();
			this.groupDormitory.SuspendLayout();
			this.groupLeaveInfo.SuspendLayout();
			this.tabPagePositionInfo.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgParttimejob)).BeginInit();
			this.gbSalary.SuspendLayout();
			this.pnlSalary.SuspendLayout();
			this.gbPosition.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tpCustomColumn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCustomeColumn)).BeginInit();
			this.tpFamily.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgFamily)).BeginInit();
			this.tabPageTraining.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgTraining)).BeginInit();
			this.tabPageTransfer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgTransfer)).BeginInit();
			this.tabPageContract.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgContract)).BeginInit();
			this.tabrec.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgBorrow)).BeginInit();
			this.tabReward.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.etdgreward)).BeginInit();
			this.tabPageWorkExperience.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgWorkExperience)).BeginInit();
			this.tpMarriage.SuspendLayout();
			this.tabAssociateDocument.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgDocument)).BeginInit();
			this.tabPageEducation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgEducation)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tpCustom1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCustom1)).BeginInit();
			this.tpCustom2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCustom2)).BeginInit();
			this.tpCustom3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCustom3)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageBaseInfo);
			this.tabControl1.Controls.Add(this.tabPagePositionInfo);
			this.tabControl1.Controls.Add(this.tpCustomColumn);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Multiline = true;
			this.tabControl1.Location = new System.Drawing.Point(0, 48);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(754, 464);
			this.tabControl1.TabIndex = 5;
			this.tabControl1.TabStop = false;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPageBaseInfo
			// 
			this.tabPageBaseInfo.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageBaseInfo.Controls.Add(this.btnRotateImg);
			this.tabPageBaseInfo.Controls.Add(this.btnConfigStatus);
			this.tabPageBaseInfo.Controls.Add(this.cmbStatus);
			this.tabPageBaseInfo.Controls.Add(this.btnIDCardReader);
			this.tabPageBaseInfo.Controls.Add(this.btnScan);
			this.tabPageBaseInfo.Controls.Add(this.groupDormitory);
			this.tabPageBaseInfo.Controls.Add(this.btnCamera);
			this.tabPageBaseInfo.Controls.Add(this.txtLastSchool);
			this.tabPageBaseInfo.Controls.Add(this.label50);
			this.tabPageBaseInfo.Controls.Add(this.cmbSex);
			this.tabPageBaseInfo.Controls.Add(this.txtCounty);
			this.tabPageBaseInfo.Controls.Add(this.txtCity);
			this.tabPageBaseInfo.Controls.Add(this.txtProvince);
			this.tabPageBaseInfo.Controls.Add(this.btnConfigLocal);
			this.tabPageBaseInfo.Controls.Add(this.typMarriage);
			this.tabPageBaseInfo.Controls.Add(this.label44);
			this.tabPageBaseInfo.Controls.Add(this.label41);
			this.tabPageBaseInfo.Controls.Add(this.typPositiontype);
			this.tabPageBaseInfo.Controls.Add(this.btnIDCopySelect);
			this.tabPageBaseInfo.Controls.Add(this.btnIDCopyOpen);
			this.tabPageBaseInfo.Controls.Add(this.txtMajor);
			this.tabPageBaseInfo.Controls.Add(this.label30);
			this.tabPageBaseInfo.Controls.Add(this.chkDateType);
			this.tabPageBaseInfo.Controls.Add(this.butClear);
			this.tabPageBaseInfo.Controls.Add(this.butSelect);
			this.tabPageBaseInfo.Controls.Add(this.dtptemplength);
			this.tabPageBaseInfo.Controls.Add(this.chbStay);
			this.tabPageBaseInfo.Controls.Add(this.label19);
			this.tabPageBaseInfo.Controls.Add(this.useQuality);
			this.tabPageBaseInfo.Controls.Add(this.useTitle1);
			this.tabPageBaseInfo.Controls.Add(this.usePolitics);
			this.tabPageBaseInfo.Controls.Add(this.usePeople);
			this.tabPageBaseInfo.Controls.Add(this.label6);
			this.tabPageBaseInfo.Controls.Add(this.txtTempidno);
			this.tabPageBaseInfo.Controls.Add(this.label2);
			this.tabPageBaseInfo.Controls.Add(this.dtBirthday);
			this.tabPageBaseInfo.Controls.Add(this.pictureBox1);
			this.tabPageBaseInfo.Controls.Add(this.label18);
			this.tabPageBaseInfo.Controls.Add(this.txtAddress);
			this.tabPageBaseInfo.Controls.Add(this.txtEmail);
			this.tabPageBaseInfo.Controls.Add(this.txtTelephone);
			this.tabPageBaseInfo.Controls.Add(this.txtMobile);
			this.tabPageBaseInfo.Controls.Add(this.txtOtherContact);
			this.tabPageBaseInfo.Controls.Add(this.label14);
			this.tabPageBaseInfo.Controls.Add(this.label15);
			this.tabPageBaseInfo.Controls.Add(this.label16);
			this.tabPageBaseInfo.Controls.Add(this.label17);
			this.tabPageBaseInfo.Controls.Add(this.txtIdCardNo);
			this.tabPageBaseInfo.Controls.Add(this.label13);
			this.tabPageBaseInfo.Controls.Add(this.label12);
			this.tabPageBaseInfo.Controls.Add(this.label10);
			this.tabPageBaseInfo.Controls.Add(this.label9);
			this.tabPageBaseInfo.Controls.Add(this.label8);
			this.tabPageBaseInfo.Controls.Add(this.label7);
			this.tabPageBaseInfo.Controls.Add(this.label3);
			this.tabPageBaseInfo.Controls.Add(this.label29);
			this.tabPageBaseInfo.Controls.Add(this.txtContactAddress);
			this.tabPageBaseInfo.Controls.Add(this.ckBirthday);
			this.tabPageBaseInfo.Controls.Add(this.label23);
			this.tabPageBaseInfo.Controls.Add(this.txtDescription);
			this.tabPageBaseInfo.Controls.Add(this.groupLeaveInfo);
			this.tabPageBaseInfo.Location = new System.Drawing.Point(4, 21);
			this.tabPageBaseInfo.Name = "tabPageBaseInfo";
			this.tabPageBaseInfo.Size = new System.Drawing.Size(746, 439);
			this.tabPageBaseInfo.TabIndex = 0;
			this.tabPageBaseInfo.Text = "基本信息";
			// 
			// btnRotateImg
			// 
			this.btnRotateImg.Location = new System.Drawing.Point(608, 160);
			this.btnRotateImg.Name = "btnRotateImg";
			this.btnRotateImg.Size = new System.Drawing.Size(37, 24);
			this.btnRotateImg.TabIndex = 120;
			this.btnRotateImg.TabStop = false;
			this.btnRotateImg.Text = "旋转";
			this.btnRotateImg.Click += new System.EventHandler(this.btnRotateImg_Click);
			// 
			// btnConfigStatus
			// 
			this.btnConfigStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnConfigStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConfigStatus.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigStatus.Image")));
			this.btnConfigStatus.Location = new System.Drawing.Point(576, 132);
			this.btnConfigStatus.Name = "btnConfigStatus";
			this.btnConfigStatus.Size = new System.Drawing.Size(24, 21);
			this.btnConfigStatus.TabIndex = 119;
			this.btnConfigStatus.Tag = "设置项目组";
			this.btnConfigStatus.Click += new System.EventHandler(this.btnConfigStatus_Click);
			// 
			// cmbStatus
			// 
			this.cmbStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStatus.Location = new System.Drawing.Point(472, 133);
			this.cmbStatus.Name = "cmbStatus";
			this.cmbStatus.Size = new System.Drawing.Size(104, 20);
			this.cmbStatus.TabIndex = 118;
			this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
			// 
			// btnIDCardReader
			// 
			this.btnIDCardReader.Location = new System.Drawing.Point(608, 208);
			this.btnIDCardReader.Name = "btnIDCardReader";
			this.btnIDCardReader.Size = new System.Drawing.Size(112, 23);
			this.btnIDCardReader.TabIndex = 117;
			this.btnIDCardReader.Text = "二代身份证";
			this.btnIDCardReader.Click += new System.EventHandler(this.btnIDCardReader_Click);
			// 
			// btnScan
			// 
			this.btnScan.Location = new System.Drawing.Point(352, 20);
			this.btnScan.Name = "btnScan";
			this.btnScan.Size = new System.Drawing.Size(40, 23);
			this.btnScan.TabIndex = 116;
			this.btnScan.TabStop = false;
			this.btnScan.Text = "扫描";
			this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
			// 
			// groupDormitory
			// 
			this.groupDormitory.Controls.Add(this.txtBedStatus);
			this.groupDormitory.Controls.Add(this.label51);
			this.groupDormitory.Controls.Add(this.btnApplyDormitory);
			this.groupDormitory.Controls.Add(this.txtBed);
			this.groupDormitory.Controls.Add(this.label33);
			this.groupDormitory.Controls.Add(this.txtRoom);
			this.groupDormitory.Controls.Add(this.label32);
			this.groupDormitory.Controls.Add(this.txtDormitory);
			this.groupDormitory.Controls.Add(this.label5);
			this.groupDormitory.Location = new System.Drawing.Point(8, 368);
			this.groupDormitory.Name = "groupDormitory";
			this.groupDormitory.Size = new System.Drawing.Size(704, 64);
			this.groupDormitory.TabIndex = 66;
			this.groupDormitory.TabStop = false;
			this.groupDormitory.Text = "住宿信息";
			// 
			// txtBedStatus
			// 
			this.txtBedStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBedStatus.Location = new System.Drawing.Point(536, 24);
			this.txtBedStatus.Name = "txtBedStatus";
			this.txtBedStatus.ReadOnly = true;
			this.txtBedStatus.Size = new System.Drawing.Size(72, 21);
			this.txtBedStatus.TabIndex = 75;
			this.txtBedStatus.TabStop = false;
			this.txtBedStatus.Text = "";
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Location = new System.Drawing.Point(480, 24);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(54, 17);
			this.label51.TabIndex = 74;
			this.label51.Text = "状    态";
			this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnApplyDormitory
			// 
			this.btnApplyDormitory.Location = new System.Drawing.Point(616, 24);
			this.btnApplyDormitory.Name = "btnApplyDormitory";
			this.btnApplyDormitory.TabIndex = 73;
			this.btnApplyDormitory.Text = "申请";
			this.btnApplyDormitory.Click += new System.EventHandler(this.btnApplyDormitory_Click);
			// 
			// txtBed
			// 
			this.txtBed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBed.Location = new System.Drawing.Point(400, 24);
			this.txtBed.Name = "txtBed";
			this.txtBed.ReadOnly = true;
			this.txtBed.Size = new System.Drawing.Size(72, 21);
			this.txtBed.TabIndex = 72;
			this.txtBed.TabStop = false;
			this.txtBed.Text = "";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(344, 24);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(54, 17);
			this.label33.TabIndex = 71;
			this.label33.Text = "床    号";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtRoom
			// 
			this.txtRoom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRoom.Location = new System.Drawing.Point(256, 24);
			this.txtRoom.Name = "txtRoom";
			this.txtRoom.ReadOnly = true;
			this.txtRoom.Size = new System.Drawing.Size(80, 21);
			this.txtRoom.TabIndex = 70;
			this.txtRoom.TabStop = false;
			this.txtRoom.Text = "";
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(200, 24);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(54, 17);
			this.label32.TabIndex = 69;
			this.label32.Text = "房    间";
			this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDormitory
			// 
			this.txtDormitory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDormitory.Location = new System.Drawing.Point(72, 24);
			this.txtDormitory.Name = "txtDormitory";
			this.txtDormitory.ReadOnly = true;
			this.txtDormitory.Size = new System.Drawing.Size(120, 21);
			this.txtDormitory.TabIndex = 68;
			this.txtDormitory.TabStop = false;
			this.txtDormitory.Text = "";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(54, 17);
			this.label5.TabIndex = 67;
			this.label5.Text = "宿    舍";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnCamera
			// 
			this.btnCamera.Location = new System.Drawing.Point(608, 184);
			this.btnCamera.Name = "btnCamera";
			this.btnCamera.Size = new System.Drawing.Size(112, 23);
			this.btnCamera.TabIndex = 115;
			this.btnCamera.Text = "拍照和设置";
			this.btnCamera.Click += new System.EventHandler(this.btnCamera_Click);
			// 
			// txtLastSchool
			// 
			this.txtLastSchool.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLastSchool.Location = new System.Drawing.Point(360, 192);
			this.txtLastSchool.Name = "txtLastSchool";
			this.txtLastSchool.Size = new System.Drawing.Size(240, 21);
			this.txtLastSchool.TabIndex = 17;
			this.txtLastSchool.Text = "";
			// 
			// label50
			// 
			this.label50.AutoSize = true;
			this.label50.Location = new System.Drawing.Point(296, 192);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(54, 17);
			this.label50.TabIndex = 113;
			this.label50.Text = "毕业院校";
			this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbSex
			// 
			this.cmbSex.Items.AddRange(new object[] {
														"男",
														"女"});
			this.cmbSex.Location = new System.Drawing.Point(472, 21);
			this.cmbSex.Name = "cmbSex";
			this.cmbSex.Size = new System.Drawing.Size(128, 20);
			this.cmbSex.TabIndex = 1;
			this.cmbSex.Text = "男";
			// 
			// txtCounty
			// 
			this.txtCounty.Location = new System.Drawing.Point(280, 48);
			this.txtCounty.Name = "txtCounty";
			this.txtCounty.Size = new System.Drawing.Size(80, 21);
			this.txtCounty.TabIndex = 110;
			this.txtCounty.TabStop = false;
			this.txtCounty.Text = "";
			// 
			// txtCity
			// 
			this.txtCity.Location = new System.Drawing.Point(200, 48);
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(80, 21);
			this.txtCity.TabIndex = 109;
			this.txtCity.TabStop = false;
			this.txtCity.Text = "";
			// 
			// txtProvince
			// 
			this.txtProvince.Location = new System.Drawing.Point(80, 48);
			this.txtProvince.Name = "txtProvince";
			this.txtProvince.Size = new System.Drawing.Size(120, 21);
			this.txtProvince.TabIndex = 108;
			this.txtProvince.TabStop = false;
			this.txtProvince.Text = "";
			// 
			// btnConfigLocal
			// 
			this.btnConfigLocal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConfigLocal.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigLocal.Image")));
			this.btnConfigLocal.Location = new System.Drawing.Point(360, 48);
			this.btnConfigLocal.Name = "btnConfigLocal";
			this.btnConfigLocal.Size = new System.Drawing.Size(24, 21);
			this.btnConfigLocal.TabIndex = 107;
			this.btnConfigLocal.TabStop = false;
			this.btnConfigLocal.Click += new System.EventHandler(this.btnConfigLocal_Click);
			// 
			// typMarriage
			// 
			this.typMarriage.FormHeight = 0;
			this.typMarriage.IsReadonly = false;
			this.typMarriage.IsSort = false;
			this.typMarriage.KindName = null;
			this.typMarriage.Location = new System.Drawing.Point(472, 48);
			this.typMarriage.Name = "typMarriage";
			this.typMarriage.NotIsOnly = false;
			this.typMarriage.Size = new System.Drawing.Size(128, 21);
			this.typMarriage.TabIndex = 2;
			this.typMarriage.TypeName = "";
			this.typMarriage.TypeNameChanged += new System.EventHandler(this.typMarriage_TypeNameChanged);
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.Location = new System.Drawing.Point(416, 48);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(54, 17);
			this.label44.TabIndex = 97;
			this.label44.Text = "婚姻状况";
			this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(16, 136);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(54, 17);
			this.label41.TabIndex = 87;
			this.label41.Text = "工    种";
			this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// typPositiontype
			// 
			this.typPositiontype.FormHeight = 0;
			this.typPositiontype.IsReadonly = false;
			this.typPositiontype.IsSort = false;
			this.typPositiontype.KindName = null;
			this.typPositiontype.Location = new System.Drawing.Point(80, 133);
			this.typPositiontype.Name = "typPositiontype";
			this.typPositiontype.NotIsOnly = false;
			this.typPositiontype.Size = new System.Drawing.Size(160, 20);
			this.typPositiontype.TabIndex = 11;
			this.typPositiontype.TypeName = "";
			// 
			// btnIDCopySelect
			// 
			this.btnIDCopySelect.Location = new System.Drawing.Point(312, 20);
			this.btnIDCopySelect.Name = "btnIDCopySelect";
			this.btnIDCopySelect.Size = new System.Drawing.Size(40, 23);
			this.btnIDCopySelect.TabIndex = 86;
			this.btnIDCopySelect.TabStop = false;
			this.btnIDCopySelect.Text = "选择";
			this.btnIDCopySelect.Click += new System.EventHandler(this.btnIDCopySelect_Click);
			// 
			// btnIDCopyOpen
			// 
			this.btnIDCopyOpen.Location = new System.Drawing.Point(272, 20);
			this.btnIDCopyOpen.Name = "btnIDCopyOpen";
			this.btnIDCopyOpen.Size = new System.Drawing.Size(40, 23);
			this.btnIDCopyOpen.TabIndex = 85;
			this.btnIDCopyOpen.TabStop = false;
			this.btnIDCopyOpen.Text = "查看";
			this.btnIDCopyOpen.Click += new System.EventHandler(this.btnIDCopyOpen_Click);
			// 
			// txtMajor
			// 
			this.txtMajor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtMajor.Location = new System.Drawing.Point(360, 165);
			this.txtMajor.Name = "txtMajor";
			this.txtMajor.Size = new System.Drawing.Size(240, 21);
			this.txtMajor.TabIndex = 15;
			this.txtMajor.Text = "";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(296, 168);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(54, 17);
			this.label30.TabIndex = 83;
			this.label30.Text = "专    业";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkDateType
			// 
			this.chkDateType.Location = new System.Drawing.Point(296, 72);
			this.chkDateType.Name = "chkDateType";
			this.chkDateType.Size = new System.Drawing.Size(56, 24);
			this.chkDateType.TabIndex = 5;
			this.chkDateType.Text = "阴历";
			this.chkDateType.CheckedChanged += new System.EventHandler(this.chkDateType_CheckedChanged);
			// 
			// butClear
			// 
			this.butClear.Location = new System.Drawing.Point(683, 160);
			this.butClear.Name = "butClear";
			this.butClear.Size = new System.Drawing.Size(37, 24);
			this.butClear.TabIndex = 79;
			this.butClear.TabStop = false;
			this.butClear.Text = "清空";
			this.butClear.Click += new System.EventHandler(this.butClear_Click);
			// 
			// butSelect
			// 
			this.butSelect.Location = new System.Drawing.Point(645, 160);
			this.butSelect.Name = "butSelect";
			this.butSelect.Size = new System.Drawing.Size(37, 24);
			this.butSelect.TabIndex = 78;
			this.butSelect.TabStop = false;
			this.butSelect.Text = "选择";
			this.butSelect.Click += new System.EventHandler(this.butSelect_Click);
			// 
			// dtptemplength
			// 
			this.dtptemplength.BindableValue = new System.DateTime(2009, 8, 11, 0, 0, 0, 0);
			this.dtptemplength.CustomFormat = "yyyy-MM-dd";
			this.dtptemplength.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
			// 
			// 
			// 
			this.dtptemplength.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dtptemplength.DropDownCalendar.Name = "";
			this.dtptemplength.DropDownCalendar.Size = new System.Drawing.Size(164, 168);
			this.dtptemplength.DropDownCalendar.TabIndex = 0;
			this.dtptemplength.Location = new System.Drawing.Point(296, 100);
			this.dtptemplength.Name = "dtptemplength";
			this.dtptemplength.ShowCheckBox = true;
			this.dtptemplength.Size = new System.Drawing.Size(112, 21);
			this.dtptemplength.TabIndex = 9;
			this.dtptemplength.TabStop = false;
			this.dtptemplength.Value = new System.DateTime(2009, 8, 11, 0, 0, 0, 0);
			// 
			// chbStay
			// 
			this.chbStay.Location = new System.Drawing.Point(240, 97);
			this.chbStay.Name = "chbStay";
			this.chbStay.Size = new System.Drawing.Size(56, 24);
			this.chbStay.TabIndex = 8;
			this.chbStay.Text = "提醒";
			this.chbStay.CheckedChanged += new System.EventHandler(this.chbStay_CheckedChanged);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(416, 136);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(54, 17);
			this.label19.TabIndex = 73;
			this.label19.Text = "当前状态";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// useQuality
			// 
			this.useQuality.FormHeight = 0;
			this.useQuality.IsReadonly = false;
			this.useQuality.IsSort = false;
			this.useQuality.KindName = null;
			this.useQuality.Location = new System.Drawing.Point(472, 100);
			this.useQuality.Name = "useQuality";
			this.useQuality.NotIsOnly = false;
			this.useQuality.Size = new System.Drawing.Size(128, 21);
			this.useQuality.TabIndex = 10;
			this.useQuality.TypeName = "";
			// 
			// useTitle1
			// 
			this.useTitle1.FormHeight = 0;
			this.useTitle1.IsReadonly = false;
			this.useTitle1.IsSort = false;
			this.useTitle1.KindName = null;
			this.useTitle1.Location = new System.Drawing.Point(80, 165);
			this.useTitle1.Name = "useTitle1";
			this.useTitle1.NotIsOnly = false;
			this.useTitle1.Size = new System.Drawing.Size(160, 21);
			this.useTitle1.TabIndex = 14;
			this.useTitle1.TypeName = "";
			// 
			// usePolitics
			// 
			this.usePolitics.FormHeight = 0;
			this.usePolitics.IsReadonly = false;
			this.usePolitics.IsSort = false;
			this.usePolitics.KindName = null;
			this.usePolitics.Location = new System.Drawing.Point(296, 132);
			this.usePolitics.Name = "usePolitics";
			this.usePolitics.NotIsOnly = false;
			this.usePolitics.Size = new System.Drawing.Size(112, 21);
			this.usePolitics.TabIndex = 12;
			this.usePolitics.TypeName = "";
			// 
			// usePeople
			// 
			this.usePeople.FormHeight = 0;
			this.usePeople.IsReadonly = false;
			this.usePeople.IsSort = false;
			this.usePeople.KindName = null;
			this.usePeople.Location = new System.Drawing.Point(472, 72);
			this.usePeople.Name = "usePeople";
			this.usePeople.NotIsOnly = false;
			this.usePeople.Size = new System.Drawing.Size(128, 21);
			this.usePeople.TabIndex = 6;
			this.usePeople.TypeName = "";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 102);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(54, 17);
			this.label6.TabIndex = 61;
			this.label6.Text = "暂住证号";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTempidno
			// 
			this.txtTempidno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTempidno.Location = new System.Drawing.Point(80, 100);
			this.txtTempidno.Name = "txtTempidno";
			this.txtTempidno.Size = new System.Drawing.Size(160, 21);
			this.txtTempidno.TabIndex = 7;
			this.txtTempidno.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 165);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 17);
			this.label2.TabIndex = 59;
			this.label2.Text = "职    称";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtBirthday
			// 
			this.dtBirthday.BindableValue = new System.DateTime(2009, 8, 11, 0, 0, 0, 0);
			this.dtBirthday.CustomFormat = "yyyy-MM-dd";
			this.dtBirthday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
			// 
			// 
			// 
			this.dtBirthday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dtBirthday.DropDownCalendar.Name = "";
			this.dtBirthday.DropDownCalendar.Size = new System.Drawing.Size(164, 168);
			this.dtBirthday.DropDownCalendar.TabIndex = 0;
			this.dtBirthday.Location = new System.Drawing.Point(80, 73);
			this.dtBirthday.Name = "dtBirthday";
			this.dtBirthday.Size = new System.Drawing.Size(160, 21);
			this.dtBirthday.TabIndex = 3;
			this.dtBirthday.Value = new System.DateTime(2009, 8, 11, 0, 0, 0, 0);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(608, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(112, 144);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 49;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(416, 102);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(54, 17);
			this.label18.TabIndex = 47;
			this.label18.Text = "文化程度";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtAddress
			// 
			this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAddress.Location = new System.Drawing.Point(80, 276);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(624, 21);
			this.txtAddress.TabIndex = 22;
			this.txtAddress.Text = "";
			// 
			// txtEmail
			// 
			this.txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEmail.Location = new System.Drawing.Point(360, 220);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(240, 21);
			this.txtEmail.TabIndex = 19;
			this.txtEmail.Text = "";
			// 
			// txtTelephone
			// 
			this.txtTelephone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTelephone.Location = new System.Drawing.Point(80, 192);
			this.txtTelephone.Name = "txtTelephone";
			this.txtTelephone.Size = new System.Drawing.Size(192, 21);
			this.txtTelephone.TabIndex = 16;
			this.txtTelephone.Text = "";
			// 
			// txtMobile
			// 
			this.txtMobile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtMobile.Location = new System.Drawing.Point(80, 220);
			this.txtMobile.Name = "txtMobile";
			this.txtMobile.Size = new System.Drawing.Size(192, 21);
			this.txtMobile.TabIndex = 18;
			this.txtMobile.Text = "";
			// 
			// txtOtherContact
			// 
			this.txtOtherContact.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtOtherContact.Location = new System.Drawing.Point(504, 248);
			this.txtOtherContact.Name = "txtOtherContact";
			this.txtOtherContact.Size = new System.Drawing.Size(200, 21);
			this.txtOtherContact.TabIndex = 21;
			this.txtOtherContact.Text = "";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(16, 224);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(54, 17);
			this.label14.TabIndex = 36;
			this.label14.Text = "手机号码";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(440, 248);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(54, 17);
			this.label15.TabIndex = 35;
			this.label15.Text = "其它联系";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(416, 76);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(54, 17);
			this.label16.TabIndex = 3;
			this.label16.Text = "民    族";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(240, 136);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(54, 17);
			this.label17.TabIndex = 31;
			this.label17.Text = "政治面貌";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtIdCardNo
			// 
			this.txtIdCardNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtIdCardNo.Location = new System.Drawing.Point(80, 20);
			this.txtIdCardNo.Name = "txtIdCardNo";
			this.txtIdCardNo.Size = new System.Drawing.Size(192, 21);
			this.txtIdCardNo.TabIndex = 0;
			this.txtIdCardNo.Text = "";
			this.txtIdCardNo.TextChanged += new System.EventHandler(this.txtIdCardNo_TextChanged);
			this.txtIdCardNo.Leave += new System.EventHandler(this.txtIdCardNo_Leave);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(416, 22);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(54, 17);
			this.label13.TabIndex = 12;
			this.label13.Text = "性    别";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(16, 76);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(54, 17);
			this.label12.TabIndex = 1;
			this.label12.Text = "出生年月";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(16, 51);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(54, 17);
			this.label10.TabIndex = 9;
			this.label10.Text = "籍    贯";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(16, 192);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(54, 17);
			this.label9.TabIndex = 8;
			this.label9.Text = "联系电话";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(296, 220);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(54, 17);
			this.label8.TabIndex = 7;
			this.label8.Text = "电子邮件";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(16, 275);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(54, 17);
			this.label7.TabIndex = 6;
			this.label7.Text = "家庭地址";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 17);
			this.label3.TabIndex = 2;
			this.label3.Text = "身份证号";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(16, 248);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(54, 17);
			this.label29.TabIndex = 6;
			this.label29.Text = "联系地址";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtContactAddress
			// 
			this.txtContactAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtContactAddress.Location = new System.Drawing.Point(80, 248);
			this.txtContactAddress.Name = "txtContactAddress";
			this.txtContactAddress.Size = new System.Drawing.Size(352, 21);
			this.txtContactAddress.TabIndex = 20;
			this.txtContactAddress.Text = "";
			// 
			// ckBirthday
			// 
			this.ckBirthday.Location = new System.Drawing.Point(240, 72);
			this.ckBirthday.Name = "ckBirthday";
			this.ckBirthday.Size = new System.Drawing.Size(56, 24);
			this.ckBirthday.TabIndex = 4;
			this.ckBirthday.Text = "提醒";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(16, 304);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(54, 17);
			this.label23.TabIndex = 4;
			this.label23.Text = "备    注";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDescription
			// 
			this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDescription.Location = new System.Drawing.Point(80, 304);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(624, 48);
			this.txtDescription.TabIndex = 23;
			this.txtDescription.Text = "";
			// 
			// groupLeaveInfo
			// 
			this.groupLeaveInfo.Controls.Add(this.txtLeaveCause);
			this.groupLeaveInfo.Controls.Add(this.label48);
			this.groupLeaveInfo.Controls.Add(this.txtLeaveType);
			this.groupLeaveInfo.Controls.Add(this.label47);
			this.groupLeaveInfo.Controls.Add(this.label46);
			this.groupLeaveInfo.Controls.Add(this.txtLeaveDate);
			this.groupLeaveInfo.Location = new System.Drawing.Point(8, 360);
			this.groupLeaveInfo.Name = "groupLeaveInfo";
			this.groupLeaveInfo.Size = new System.Drawing.Size(704, 72);
			this.groupLeaveInfo.TabIndex = 112;
			this.groupLeaveInfo.TabStop = false;
			this.groupLeaveInfo.Text = "离职信息";
			this.groupLeaveInfo.Visible = false;
			// 
			// txtLeaveCause
			// 
			this.txtLeaveCause.Location = new System.Drawing.Point(448, 24);
			this.txtLeaveCause.Multiline = true;
			this.txtLeaveCause.Name = "txtLeaveCause";
			this.txtLeaveCause.ReadOnly = true;
			this.txtLeaveCause.Size = new System.Drawing.Size(240, 40);
			this.txtLeaveCause.TabIndex = 5;
			this.txtLeaveCause.Text = "";
			// 
			// label48
			// 
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(392, 24);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(54, 17);
			this.label48.TabIndex = 4;
			this.label48.Text = "离职备注";
			this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLeaveType
			// 
			this.txtLeaveType.Location = new System.Drawing.Point(264, 24);
			this.txtLeaveType.Name = "txtLeaveType";
			this.txtLeaveType.ReadOnly = true;
			this.txtLeaveType.Size = new System.Drawing.Size(120, 21);
			this.txtLeaveType.TabIndex = 3;
			this.txtLeaveType.Text = "";
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(208, 24);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(54, 17);
			this.label47.TabIndex = 2;
			this.label47.Text = "离职类型";
			this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(16, 24);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(54, 17);
			this.label46.TabIndex = 1;
			this.label46.Text = "离职日期";
			this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLeaveDate
			// 
			this.txtLeaveDate.Location = new System.Drawing.Point(72, 24);
			this.txtLeaveDate.Name = "txtLeaveDate";
			this.txtLeaveDate.ReadOnly = true;
			this.txtLeaveDate.Size = new System.Drawing.Size(128, 21);
			this.txtLeaveDate.TabIndex = 0;
			this.txtLeaveDate.Text = "";
			// 
			// tabPagePositionInfo
			// 
			this.tabPagePositionInfo.BackColor = System.Drawing.SystemColors.Control;
			this.tabPagePositionInfo.Controls.Add(this.groupBox2);
			this.tabPagePositionInfo.Controls.Add(this.gbSalary);
			this.tabPagePositionInfo.Controls.Add(this.gbPosition);
			this.tabPagePositionInfo.Controls.Add(this.panel2);
			this.tabPagePositionInfo.Location = new System.Drawing.Point(4, 21);
			this.tabPagePositionInfo.Name = "tabPagePositionInfo";
			this.tabPagePositionInfo.Size = new System.Drawing.Size(746, 439);
			this.tabPagePositionInfo.TabIndex = 1;
			this.tabPagePositionInfo.Text = "岗位信息";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnDeleteparttimejob);
			this.groupBox2.Controls.Add(this.btnEditParttimejob);
			this.groupBox2.Controls.Add(this.btnAddparttimejob);
			this.groupBox2.Controls.Add(this.dgParttimejob);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(224, 240);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(522, 199);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "兼职信息";
			// 
			// btnDeleteparttimejob
			// 
			this.btnDeleteparttimejob.Location = new System.Drawing.Point(432, 168);
			this.btnDeleteparttimejob.Name = "btnDeleteparttimejob";
			this.btnDeleteparttimejob.TabIndex = 5;
			this.btnDeleteparttimejob.Text = "删除兼职";
			this.btnDeleteparttimejob.Click += new System.EventHandler(this.btnDeleteparttimejob_Click);
			// 
			// btnEditParttimejob
			// 
			this.btnEditParttimejob.Location = new System.Drawing.Point(352, 168);
			this.btnEditParttimejob.Name = "btnEditParttimejob";
			this.btnEditParttimejob.TabIndex = 4;
			this.btnEditParttimejob.Text = "修改兼职";
			this.btnEditParttimejob.Click += new System.EventHandler(this.btnEditParttimejob_Click);
			// 
			// btnAddparttimejob
			// 
			this.btnAddparttimejob.Location = new System.Drawing.Point(272, 168);
			this.btnAddparttimejob.Name = "btnAddparttimejob";
			this.btnAddparttimejob.TabIndex = 3;
			this.btnAddparttimejob.Text = "新增兼职";
			this.btnAddparttimejob.Click += new System.EventHandler(this.btnAddparttimejob_Click);
			// 
			// dgParttimejob
			// 
			this.dgParttimejob.AlternatingColors = true;
			this.dgParttimejob.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgParttimejob.BackColor = System.Drawing.Color.GhostWhite;
			this.dgParttimejob.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgParttimejob.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgParttimejob.CardWidth = 720;
			this.dgParttimejob.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgParttimejob.Dock = System.Windows.Forms.DockStyle.Top;
			this.dgParttimejob.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
			this.dgParttimejob.FilterText = "";
			this.dgParttimejob.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgParttimejob.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgParttimejob.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgParttimejob.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgParttimejob.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgParttimejob.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgParttimejob.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgParttimejob.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgParttimejob.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgParttimejob.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgParttimejob.IsShowOrder = false;
			this.dgParttimejob.Location = new System.Drawing.Point(3, 17);
			this.dgParttimejob.ModuleName = null;
			this.dgParttimejob.Name = "dgParttimejob";
			this.dgParttimejob.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgParttimejob.RecordNavigator = true;
			this.dgParttimejob.RecordNavigatorText = "记录:|到";
			this.dgParttimejob.ReportFooter = "";
			this.dgParttimejob.ReportHeader = "";
			this.dgParttimejob.ReportModuleName = null;
			this.dgParttimejob.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgParttimejob.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
			this.dgParttimejob.Size = new System.Drawing.Size(516, 143);
			this.dgParttimejob.TabIndex = 2;
			this.dgParttimejob.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.NextCell;
			this.dgParttimejob.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// gbSalary
			// 
			this.gbSalary.Controls.Add(this.btnSalaryHistory);
			this.gbSalary.Controls.Add(this.pnlSalary);
			this.gbSalary.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbSalary.Location = new System.Drawing.Point(224, 120);
			this.gbSalary.Name = "gbSalary";
			this.gbSalary.Size = new System.Drawing.Size(522, 120);
			this.gbSalary.TabIndex = 2;
			this.gbSalary.TabStop = false;
			this.gbSalary.Text = "薪资信息";
			// 
			// btnSalaryHistory
			// 
			this.btnSalaryHistory.Location = new System.Drawing.Point(432, 88);
			this.btnSalaryHistory.Name = "btnSalaryHistory";
			this.btnSalaryHistory.TabIndex = 97;
			this.btnSalaryHistory.Text = "薪酬历史";
			this.btnSalaryHistory.Click += new System.EventHandler(this.btnSalaryHistory_Click);
			// 
			// pnlSalary
			// 
			this.pnlSalary.Controls.Add(this.txtPositionpay);
			this.pnlSalary.Controls.Add(this.label39);
			this.pnlSalary.Controls.Add(this.label43);
			this.pnlSalary.Controls.Add(this.cmbSalaryLevel);
			this.pnlSalary.Controls.Add(this.label24);
			this.pnlSalary.Controls.Add(this.txtBaseSalary);
			this.pnlSalary.Controls.Add(this.txtPositionpayFactor);
			this.pnlSalary.Controls.Add(this.txtBaseSalaryFactor);
			this.pnlSalary.Controls.Add(this.label42);
			this.pnlSalary.Controls.Add(this.txtBankAccount);
			this.pnlSalary.Controls.Add(this.label31);
			this.pnlSalary.Controls.Add(this.label28);
			this.pnlSalary.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlSalary.Location = new System.Drawing.Point(3, 17);
			this.pnlSalary.Name = "pnlSalary";
			this.pnlSalary.Size = new System.Drawing.Size(429, 100);
			this.pnlSalary.TabIndex = 98;
			// 
			// txtPositionpay
			// 
			this.txtPositionpay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPositionpay.Decimals = -1;
			this.txtPositionpay.DecimalValue = new System.Decimal(new int[] {
																				0,
																				0,
																				0,
																				0});
			this.txtPositionpay.DoubleValue = 0;
			this.txtPositionpay.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtPositionpay.IntValue = 0;
			this.txtPositionpay.Location = new System.Drawing.Point(312, 8);
			this.txtPositionpay.Name = "txtPositionpay";
			this.txtPositionpay.Size = new System.Drawing.Size(104, 21);
			this.txtPositionpay.TabIndex = 1;
			this.txtPositionpay.Text = "0";
			this.txtPositionpay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(248, 40);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(54, 17);
			this.label39.TabIndex = 94;
			this.label39.Text = "岗薪系数";
			this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label43
			// 
			this.label43.AutoSize = true;
			this.label43.Location = new System.Drawing.Point(248, 72);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(54, 17);
			this.label43.TabIndex = 96;
			this.label43.Text = "效益系数";
			this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbSalaryLevel
			// 
			this.cmbSalaryLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSalaryLevel.Location = new System.Drawing.Point(64, 8);
			this.cmbSalaryLevel.Name = "cmbSalaryLevel";
			this.cmbSalaryLevel.Size = new System.Drawing.Size(136, 20);
			this.cmbSalaryLevel.TabIndex = 0;
			this.cmbSalaryLevel.SelectedIndexChanged += new System.EventHandler(this.cmbSalaryLevel_SelectedIndexChanged);
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(0, 72);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(54, 17);
			this.label24.TabIndex = 6;
			this.label24.Text = "基本工资";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBaseSalary
			// 
			this.txtBaseSalary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBaseSalary.Decimals = -1;
			this.txtBaseSalary.DecimalValue = new System.Decimal(new int[] {
																			   0,
																			   0,
																			   0,
																			   0});
			this.txtBaseSalary.DoubleValue = 0;
			this.txtBaseSalary.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtBaseSalary.IntValue = 0;
			this.txtBaseSalary.Location = new System.Drawing.Point(64, 72);
			this.txtBaseSalary.Name = "txtBaseSalary";
			this.txtBaseSalary.Size = new System.Drawing.Size(136, 21);
			this.txtBaseSalary.TabIndex = 4;
			this.txtBaseSalary.Text = "0";
			this.txtBaseSalary.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPositionpayFactor
			// 
			this.txtPositionpayFactor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPositionpayFactor.Decimals = -1;
			this.txtPositionpayFactor.DecimalValue = new System.Decimal(new int[] {
																					  0,
																					  0,
																					  0,
																					  0});
			this.txtPositionpayFactor.DoubleValue = 0;
			this.txtPositionpayFactor.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtPositionpayFactor.IntValue = 0;
			this.txtPositionpayFactor.Location = new System.Drawing.Point(312, 40);
			this.txtPositionpayFactor.Name = "txtPositionpayFactor";
			this.txtPositionpayFactor.Size = new System.Drawing.Size(104, 21);
			this.txtPositionpayFactor.TabIndex = 3;
			this.txtPositionpayFactor.Text = "0";
			this.txtPositionpayFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBaseSalaryFactor
			// 
			this.txtBaseSalaryFactor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBaseSalaryFactor.Decimals = -1;
			this.txtBaseSalaryFactor.DecimalValue = new System.Decimal(new int[] {
																					 0,
																					 0,
																					 0,
																					 0});
			this.txtBaseSalaryFactor.DoubleValue = 0;
			this.txtBaseSalaryFactor.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtBaseSalaryFactor.IntValue = 0;
			this.txtBaseSalaryFactor.Location = new System.Drawing.Point(312, 72);
			this.txtBaseSalaryFactor.Name = "txtBaseSalaryFactor";
			this.txtBaseSalaryFactor.Size = new System.Drawing.Size(104, 21);
			this.txtBaseSalaryFactor.TabIndex = 5;
			this.txtBaseSalaryFactor.Text = "0";
			this.txtBaseSalaryFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.ForeColor = System.Drawing.Color.IndianRed;
			this.label42.Location = new System.Drawing.Point(24, 40);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(29, 17);
			this.label42.TabIndex = 92;
			this.label42.Text = "账号";
			this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBankAccount
			// 
			this.txtBankAccount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBankAccount.Location = new System.Drawing.Point(64, 40);
			this.txtBankAccount.Name = "txtBankAccount";
			this.txtBankAccount.ReadOnly = true;
			this.txtBankAccount.Size = new System.Drawing.Size(136, 21);
			this.txtBankAccount.TabIndex = 2;
			this.txtBankAccount.Text = "";
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(248, 8);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(54, 17);
			this.label31.TabIndex = 21;
			this.label31.Text = "职务工资";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(24, 8);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(29, 17);
			this.label28.TabIndex = 31;
			this.label28.Text = "薪级";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gbPosition
			// 
			this.gbPosition.Controls.Add(this.chbAllPosition);
			this.gbPosition.Controls.Add(this.txtPositionLevel);
			this.gbPosition.Controls.Add(this.label49);
			this.gbPosition.Controls.Add(this.btnSelectPosition);
			this.gbPosition.Controls.Add(this.label27);
			this.gbPosition.Controls.Add(this.typEmployeeType);
			this.gbPosition.Controls.Add(this.txtServiceLength);
			this.gbPosition.Controls.Add(this.txtDeptEmpNO);
			this.gbPosition.Controls.Add(this.label40);
			this.gbPosition.Controls.Add(this.label22);
			this.gbPosition.Controls.Add(this.cmbPosition);
			this.gbPosition.Controls.Add(this.label26);
			this.gbPosition.Controls.Add(this.dtStartDate);
			this.gbPosition.Controls.Add(this.label25);
			this.gbPosition.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbPosition.Location = new System.Drawing.Point(224, 0);
			this.gbPosition.Name = "gbPosition";
			this.gbPosition.Size = new System.Drawing.Size(522, 120);
			this.gbPosition.TabIndex = 1;
			this.gbPosition.TabStop = false;
			this.gbPosition.Text = "岗位信息";
			// 
			// chbAllPosition
			// 
			this.chbAllPosition.Location = new System.Drawing.Point(200, 56);
			this.chbAllPosition.Name = "chbAllPosition";
			this.chbAllPosition.Size = new System.Drawing.Size(48, 24);
			this.chbAllPosition.TabIndex = 99;
			this.chbAllPosition.Text = "所有";
			this.chbAllPosition.CheckedChanged += new System.EventHandler(this.chbAllPosition_CheckedChanged);
			// 
			// txtPositionLevel
			// 
			this.txtPositionLevel.Location = new System.Drawing.Point(320, 88);
			this.txtPositionLevel.Name = "txtPositionLevel";
			this.txtPositionLevel.ReadOnly = true;
			this.txtPositionLevel.Size = new System.Drawing.Size(104, 21);
			this.txtPositionLevel.TabIndex = 98;
			this.txtPositionLevel.Text = "";
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.Location = new System.Drawing.Point(256, 88);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(29, 17);
			this.label49.TabIndex = 96;
			this.label49.Text = "岗级";
			this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSelectPosition
			// 
			this.btnSelectPosition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSelectPosition.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectPosition.Image")));
			this.btnSelectPosition.Location = new System.Drawing.Point(176, 56);
			this.btnSelectPosition.Name = "btnSelectPosition";
			this.btnSelectPosition.Size = new System.Drawing.Size(24, 21);
			this.btnSelectPosition.TabIndex = 95;
			this.btnSelectPosition.TabStop = false;
			this.btnSelectPosition.Click += new System.EventHandler(this.btnSelectPosition_Click);
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(24, 88);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(29, 17);
			this.label27.TabIndex = 89;
			this.label27.Text = "类型";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// typEmployeeType
			// 
			this.typEmployeeType.FormHeight = 0;
			this.typEmployeeType.IsReadonly = false;
			this.typEmployeeType.IsSort = false;
			this.typEmployeeType.KindName = null;
			this.typEmployeeType.Location = new System.Drawing.Point(64, 88);
			this.typEmployeeType.Name = "typEmployeeType";
			this.typEmployeeType.NotIsOnly = false;
			this.typEmployeeType.Size = new System.Drawing.Size(136, 20);
			this.typEmployeeType.TabIndex = 4;
			this.typEmployeeType.TypeName = "";
			// 
			// txtServiceLength
			// 
			this.txtServiceLength.BackColor = System.Drawing.Color.White;
			this.txtServiceLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtServiceLength.Decimals = -1;
			this.txtServiceLength.DecimalValue = new System.Decimal(new int[] {
																				  0,
																				  0,
																				  0,
																				  0});
			this.txtServiceLength.DoubleValue = 0;
			this.txtServiceLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtServiceLength.IntValue = 0;
			this.txtServiceLength.Location = new System.Drawing.Point(320, 56);
			this.txtServiceLength.Name = "txtServiceLength";
			this.txtServiceLength.ReadOnly = true;
			this.txtServiceLength.Size = new System.Drawing.Size(104, 21);
			this.txtServiceLength.TabIndex = 3;
			this.txtServiceLength.Text = "0";
			this.txtServiceLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtDeptEmpNO
			// 
			this.txtDeptEmpNO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDeptEmpNO.Location = new System.Drawing.Point(64, 22);
			this.txtDeptEmpNO.Name = "txtDeptEmpNO";
			this.txtDeptEmpNO.Size = new System.Drawing.Size(136, 21);
			this.txtDeptEmpNO.TabIndex = 0;
			this.txtDeptEmpNO.Text = "";
			this.txtDeptEmpNO.TextChanged += new System.EventHandler(this.txtDeptEmpNO_TextChanged);
			this.txtDeptEmpNO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDeptEmpNO_KeyPress);
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(24, 24);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(29, 17);
			this.label40.TabIndex = 29;
			this.label40.Text = "工号";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(24, 56);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(29, 17);
			this.label22.TabIndex = 2;
			this.label22.Text = "职务";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbPosition
			// 
			this.cmbPosition.Location = new System.Drawing.Point(64, 56);
			this.cmbPosition.Name = "cmbPosition";
			this.cmbPosition.Size = new System.Drawing.Size(112, 20);
			this.cmbPosition.TabIndex = 2;
			this.cmbPosition.SelectedIndexChanged += new System.EventHandler(this.cmbPosition_SelectedIndexChanged);
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(256, 24);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(54, 17);
			this.label26.TabIndex = 10;
			this.label26.Text = "入司日期";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtStartDate
			// 
			this.dtStartDate.BindableValue = new System.DateTime(2009, 8, 11, 0, 0, 0, 0);
			this.dtStartDate.CustomFormat = "yyyy-MM-dd";
			this.dtStartDate.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
			// 
			// 
			// 
			this.dtStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dtStartDate.DropDownCalendar.Name = "";
			this.dtStartDate.DropDownCalendar.Size = new System.Drawing.Size(164, 168);
			this.dtStartDate.DropDownCalendar.TabIndex = 0;
			this.dtStartDate.Location = new System.Drawing.Point(320, 22);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.Size = new System.Drawing.Size(104, 21);
			this.dtStartDate.TabIndex = 1;
			this.dtStartDate.Value = new System.DateTime(2009, 8, 11, 0, 0, 0, 0);
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(256, 56);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(54, 17);
			this.label25.TabIndex = 8;
			this.label25.Text = "单位工龄";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.treeDept);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(224, 439);
			this.panel2.TabIndex = 0;
			// 
			// treeDept
			// 
			this.treeDept.AccessFieldName = null;
			this.treeDept.CheckBoxes = true;
			this.treeDept.DataSource = null;
			this.treeDept.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeDept.HasSetRootID = false;
			this.treeDept.HideSelection = false;
			this.treeDept.IDFieldName = "deptid";
			this.treeDept.IsChecking = false;
			this.treeDept.IsInitializing = false;
			this.treeDept.Location = new System.Drawing.Point(0, 0);
			this.treeDept.Name = "treeDept";
			this.treeDept.OrderFieldName = "ordernumber";
			this.treeDept.ParentFieldName = "parentdeptid";
			this.treeDept.RoleID = null;
			this.treeDept.RootID = null;
			this.treeDept.RootImageIndex = 0;
			this.treeDept.SelectedID = null;
			this.treeDept.SelectedImageIndex = 2;
			this.treeDept.SelectedText = null;
			this.treeDept.SingleChecked = true;
			this.treeDept.Size = new System.Drawing.Size(224, 439);
			this.treeDept.TabIndex = 0;
			this.treeDept.TextFieldName = "deptname";
			this.treeDept.UncheckedAccessType = null;
			this.treeDept.UserID = null;
			this.treeDept.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeDept_AfterSelect);
			// 
			// tpCustomColumn
			// 
			this.tpCustomColumn.Controls.Add(this.dgCustomeColumn);
			this.tpCustomColumn.Location = new System.Drawing.Point(4, 21);
			this.tpCustomColumn.Name = "tpCustomColumn";
			this.tpCustomColumn.Size = new System.Drawing.Size(746, 439);
			this.tpCustomColumn.TabIndex = 2;
			this.tpCustomColumn.Text = "自定义属性";
			// 
			// dgCustomeColumn
			// 
			this.dgCustomeColumn.AlternatingColors = true;
			this.dgCustomeColumn.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgCustomeColumn.BackColor = System.Drawing.Color.GhostWhite;
			this.dgCustomeColumn.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgCustomeColumn.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgCustomeColumn.CardWidth = 490;
			this.dgCustomeColumn.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgCustomeColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgCustomeColumn.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
			this.dgCustomeColumn.FilterText = "";
			this.dgCustomeColumn.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgCustomeColumn.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgCustomeColumn.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgCustomeColumn.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgCustomeColumn.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgCustomeColumn.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgCustomeColumn.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgCustomeColumn.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgCustomeColumn.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgCustomeColumn.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgCustomeColumn.IsShowOrder = false;
			this.dgCustomeColumn.Location = new System.Drawing.Point(0, 0);
			this.dgCustomeColumn.ModuleName = null;
			this.dgCustomeColumn.Name = "dgCustomeColumn";
			this.dgCustomeColumn.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgCustomeColumn.RecordNavigator = true;
			this.dgCustomeColumn.RecordNavigatorText = "记录:|到";
			this.dgCustomeColumn.ReportFooter = "";
			this.dgCustomeColumn.ReportHeader = "";
			this.dgCustomeColumn.ReportModuleName = null;
			this.dgCustomeColumn.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgCustomeColumn.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
			this.dgCustomeColumn.Size = new System.Drawing.Size(746, 439);
			this.dgCustomeColumn.TabIndex = 1;
			this.dgCustomeColumn.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.NextCell;
			this.dgCustomeColumn.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgCustomeColumn.View = Janus.Windows.GridEX.View.CardView;
			// 
			// tpFamily
			// 
			this.tpFamily.Controls.Add(this.btnEditFamily);
			this.tpFamily.Controls.Add(this.btnAddFamily);
			this.tpFamily.Controls.Add(this.btnDeleteFamily);
			this.tpFamily.Controls.Add(this.dgFamily);
			this.tpFamily.Location = new System.Drawing.Point(4, 21);
			this.tpFamily.Name = "tpFamily";
			this.tpFamily.Size = new System.Drawing.Size(746, 439);
			this.tpFamily.TabIndex = 11;
			this.tpFamily.Text = "家庭关系";
			// 
			// btnEditFamily
			// 
			this.btnEditFamily.BackColor = System.Drawing.SystemColors.Control;
			this.btnEditFamily.Location = new System.Drawing.Point(544, 408);
			this.btnEditFamily.Name = "btnEditFamily";
			this.btnEditFamily.TabIndex = 17;
			this.btnEditFamily.Text = "编辑关系";
			this.btnEditFamily.Click += new System.EventHandler(this.btnEditFamily_Click);
			// 
			// btnAddFamily
			// 
			this.btnAddFamily.BackColor = System.Drawing.SystemColors.Control;
			this.btnAddFamily.Location = new System.Drawing.Point(456, 408);
			this.btnAddFamily.Name = "btnAddFamily";
			this.btnAddFamily.TabIndex = 16;
			this.btnAddFamily.Text = "新增关系";
			this.btnAddFamily.Click += new System.EventHandler(this.btnAddFamily_Click);
			// 
			// btnDeleteFamily
			// 
			this.btnDeleteFamily.BackColor = System.Drawing.SystemColors.Control;
			this.btnDeleteFamily.Location = new System.Drawing.Point(632, 408);
			this.btnDeleteFamily.Name = "btnDeleteFamily";
			this.btnDeleteFamily.TabIndex = 15;
			this.btnDeleteFamily.Text = "删除关系";
			this.btnDeleteFamily.Click += new System.EventHandler(this.btnDeleteFamily_Click);
			// 
			// dgFamily
			// 
			this.dgFamily.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgFamily.BackColor = System.Drawing.Color.GhostWhite;
			this.dgFamily.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgFamily.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgFamily.CaptionForeColor = System.Drawing.Color.White;
			this.dgFamily.DataMember = "";
			this.dgFamily.FlatMode = true;
			this.dgFamily.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgFamily.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgFamily.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgFamily.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgFamily.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgFamily.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgFamily.LinkColor = System.Drawing.Color.Teal;
			this.dgFamily.Location = new System.Drawing.Point(8, 8);
			this.dgFamily.Name = "dgFamily";
			this.dgFamily.ReadOnly = true;
			this.dgFamily.ReportTitle = "";
			this.dgFamily.RowHeaderColor = System.Drawing.Color.White;
			this.dgFamily.RowHeaderColumnIndex = -1;
			this.dgFamily.Size = new System.Drawing.Size(720, 392);
			this.dgFamily.TabIndex = 13;
			this.dgFamily.TableStyle = null;
			this.dgFamily.UseToolTip = false;
			// 
			// tabPageTraining
			// 
			this.tabPageTraining.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageTraining.Controls.Add(this.btnTrainingDelete);
			this.tabPageTraining.Controls.Add(this.btnTrainingAdd);
			this.tabPageTraining.Controls.Add(this.dgTraining);
			this.tabPageTraining.Location = new System.Drawing.Point(4, 21);
			this.tabPageTraining.Name = "tabPageTraining";
			this.tabPageTraining.Size = new System.Drawing.Size(746, 439);
			this.tabPageTraining.TabIndex = 4;
			this.tabPageTraining.Text = "培训信息";
			// 
			// btnTrainingDelete
			// 
			this.btnTrainingDelete.BackColor = System.Drawing.SystemColors.Control;
			this.btnTrainingDelete.Location = new System.Drawing.Point(632, 408);
			this.btnTrainingDelete.Name = "btnTrainingDelete";
			this.btnTrainingDelete.TabIndex = 6;
			this.btnTrainingDelete.Text = "删除培训";
			this.btnTrainingDelete.Click += new System.EventHandler(this.btnTrainingDelete_Click);
			// 
			// btnTrainingAdd
			// 
			this.btnTrainingAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnTrainingAdd.Location = new System.Drawing.Point(544, 408);
			this.btnTrainingAdd.Name = "btnTrainingAdd";
			this.btnTrainingAdd.TabIndex = 5;
			this.btnTrainingAdd.Text = "新增培训";
			this.btnTrainingAdd.Click += new System.EventHandler(this.btnTrainingAdd_Click);
			// 
			// dgTraining
			// 
			this.dgTraining.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgTraining.BackColor = System.Drawing.Color.GhostWhite;
			this.dgTraining.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgTraining.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgTraining.CaptionForeColor = System.Drawing.Color.White;
			this.dgTraining.CaptionText = "培训信息列表";
			this.dgTraining.DataMember = "";
			this.dgTraining.FlatMode = true;
			this.dgTraining.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgTraining.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgTraining.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgTraining.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgTraining.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgTraining.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgTraining.LinkColor = System.Drawing.Color.Teal;
			this.dgTraining.Location = new System.Drawing.Point(8, 8);
			this.dgTraining.Name = "dgTraining";
			this.dgTraining.ReadOnly = true;
			this.dgTraining.ReportTitle = "";
			this.dgTraining.RowHeaderColor = System.Drawing.Color.White;
			this.dgTraining.RowHeaderColumnIndex = -1;
			this.dgTraining.Size = new System.Drawing.Size(720, 392);
			this.dgTraining.TabIndex = 4;
			this.dgTraining.TableStyle = null;
			this.dgTraining.UseToolTip = false;
			// 
			// tabPageTransfer
			// 
			this.tabPageTransfer.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageTransfer.Controls.Add(this.btnTransferDelete);
			this.tabPageTransfer.Controls.Add(this.btnTransferAdd);
			this.tabPageTransfer.Controls.Add(this.dgTransfer);
			this.tabPageTransfer.Location = new System.Drawing.Point(4, 21);
			this.tabPageTransfer.Name = "tabPageTransfer";
			this.tabPageTransfer.Size = new System.Drawing.Size(746, 439);
			this.tabPageTransfer.TabIndex = 6;
			this.tabPageTransfer.Text = "人事调动";
			// 
			// btnTransferDelete
			// 
			this.btnTransferDelete.BackColor = System.Drawing.SystemColors.Control;
			this.btnTransferDelete.Location = new System.Drawing.Point(632, 408);
			this.btnTransferDelete.Name = "btnTransferDelete";
			this.btnTransferDelete.TabIndex = 8;
			this.btnTransferDelete.Text = "删除";
			this.btnTransferDelete.Click += new System.EventHandler(this.btnTransferDelete_Click);
			// 
			// btnTransferAdd
			// 
			this.btnTransferAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnTransferAdd.Location = new System.Drawing.Point(544, 408);
			this.btnTransferAdd.Name = "btnTransferAdd";
			this.btnTransferAdd.TabIndex = 7;
			this.btnTransferAdd.Text = "新增";
			this.btnTransferAdd.Click += new System.EventHandler(this.btnTransferAdd_Click);
			// 
			// dgTransfer
			// 
			this.dgTransfer.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgTransfer.BackColor = System.Drawing.Color.GhostWhite;
			this.dgTransfer.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgTransfer.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgTransfer.CaptionForeColor = System.Drawing.Color.White;
			this.dgTransfer.CaptionText = "人事调动信息列表";
			this.dgTransfer.DataMember = "";
			this.dgTransfer.FlatMode = true;
			this.dgTransfer.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgTransfer.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgTransfer.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgTransfer.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgTransfer.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgTransfer.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgTransfer.LinkColor = System.Drawing.Color.Teal;
			this.dgTransfer.Location = new System.Drawing.Point(8, 8);
			this.dgTransfer.Name = "dgTransfer";
			this.dgTransfer.ReadOnly = true;
			this.dgTransfer.ReportTitle = "";
			this.dgTransfer.RowHeaderColor = System.Drawing.Color.White;
			this.dgTransfer.RowHeaderColumnIndex = -1;
			this.dgTransfer.Size = new System.Drawing.Size(704, 392);
			this.dgTransfer.TabIndex = 6;
			this.dgTransfer.TableStyle = null;
			this.dgTransfer.UseToolTip = false;
			// 
			// tabPageContract
			// 
			this.tabPageContract.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageContract.Controls.Add(this.btnContractDelte);
			this.tabPageContract.Controls.Add(this.btnContractAdd);
			this.tabPageContract.Controls.Add(this.dgContract);
			this.tabPageContract.Location = new System.Drawing.Point(4, 21);
			this.tabPageContract.Name = "tabPageContract";
			this.tabPageContract.Size = new System.Drawing.Size(746, 439);
			this.tabPageContract.TabIndex = 5;
			this.tabPageContract.Text = "合同信息";
			// 
			// btnContractDelte
			// 
			this.btnContractDelte.BackColor = System.Drawing.SystemColors.Control;
			this.btnContractDelte.Location = new System.Drawing.Point(632, 408);
			this.btnContractDelte.Name = "btnContractDelte";
			this.btnContractDelte.TabIndex = 8;
			this.btnContractDelte.Text = "删除";
			this.btnContractDelte.Click += new System.EventHandler(this.btnContractDelte_Click);
			// 
			// btnContractAdd
			// 
			this.btnContractAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnContractAdd.Location = new System.Drawing.Point(544, 408);
			this.btnContractAdd.Name = "btnContractAdd";
			this.btnContractAdd.TabIndex = 7;
			this.btnContractAdd.Text = "新增";
			this.btnContractAdd.Click += new System.EventHandler(this.btnContractAdd_Click);
			// 
			// dgContract
			// 
			this.dgContract.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgContract.BackColor = System.Drawing.Color.GhostWhite;
			this.dgContract.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgContract.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgContract.CaptionForeColor = System.Drawing.Color.White;
			this.dgContract.CaptionText = "合同信息列表";
			this.dgContract.DataMember = "";
			this.dgContract.FlatMode = true;
			this.dgContract.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgContract.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgContract.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgContract.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgContract.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgContract.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgContract.LinkColor = System.Drawing.Color.Teal;
			this.dgContract.Location = new System.Drawing.Point(8, 8);
			this.dgContract.Name = "dgContract";
			this.dgContract.ReadOnly = true;
			this.dgContract.ReportTitle = "";
			this.dgContract.RowHeaderColor = System.Drawing.Color.White;
			this.dgContract.RowHeaderColumnIndex = -1;
			this.dgContract.Size = new System.Drawing.Size(704, 392);
			this.dgContract.TabIndex = 6;
			this.dgContract.TableStyle = null;
			this.dgContract.UseToolTip = false;
			// 
			// tabrec
			// 
			this.tabrec.BackColor = System.Drawing.SystemColors.Control;
			this.tabrec.Controls.Add(this.dgBorrow);
			this.tabrec.Controls.Add(this.butReturn);
			this.tabrec.Controls.Add(this.button2);
			this.tabrec.Controls.Add(this.btnReport);
			this.tabrec.Location = new System.Drawing.Point(4, 21);
			this.tabrec.Name = "tabrec";
			this.tabrec.Size = new System.Drawing.Size(746, 439);
			this.tabrec.TabIndex = 7;
			this.tabrec.Text = "物品领用";
			// 
			// dgBorrow
			// 
			this.dgBorrow.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgBorrow.BackColor = System.Drawing.Color.GhostWhite;
			this.dgBorrow.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgBorrow.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgBorrow.CaptionForeColor = System.Drawing.Color.White;
			this.dgBorrow.CaptionText = "领用物品列表";
			this.dgBorrow.DataMember = "";
			this.dgBorrow.FlatMode = true;
			this.dgBorrow.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgBorrow.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgBorrow.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgBorrow.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgBorrow.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgBorrow.HeaderForeColor = System.Drawing.Color.Lavender;
			this.dgBorrow.LinkColor = System.Drawing.Color.Teal;
			this.dgBorrow.Location = new System.Drawing.Point(8, 8);
			this.dgBorrow.Name = "dgBorrow";
			this.dgBorrow.ParentRowsBackColor = System.Drawing.Color.Lavender;
			this.dgBorrow.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dgBorrow.ReadOnly = true;
			this.dgBorrow.ReportTitle = "";
			this.dgBorrow.RowHeaderColor = System.Drawing.Color.White;
			this.dgBorrow.RowHeaderColumnIndex = -1;
			this.dgBorrow.SelectionBackColor = System.Drawing.Color.Teal;
			this.dgBorrow.SelectionForeColor = System.Drawing.Color.PaleGreen;
			this.dgBorrow.Size = new System.Drawing.Size(704, 392);
			this.dgBorrow.TabIndex = 13;
			this.dgBorrow.TableStyle = null;
			this.dgBorrow.UseToolTip = false;
			// 
			// butReturn
			// 
			this.butReturn.BackColor = System.Drawing.SystemColors.Control;
			this.butReturn.Location = new System.Drawing.Point(536, 408);
			this.butReturn.Name = "butReturn";
			this.butReturn.TabIndex = 12;
			this.butReturn.Text = "归还";
			this.butReturn.Click += new System.EventHandler(this.butReturn_Click);
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.SystemColors.Control;
			this.button2.Location = new System.Drawing.Point(448, 408);
			this.button2.Name = "button2";
			this.button2.TabIndex = 11;
			this.button2.Text = "新增";
			this.button2.Visible = false;
			// 
			// btnReport
			// 
			this.btnReport.BackColor = System.Drawing.SystemColors.Control;
			this.btnReport.Location = new System.Drawing.Point(624, 408);
			this.btnReport.Name = "btnReport";
			this.btnReport.TabIndex = 12;
			this.btnReport.Text = "打印";
			this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
			// 
			// tabReward
			// 
			this.tabReward.BackColor = System.Drawing.SystemColors.Control;
			this.tabReward.Controls.Add(this.butrewardModify);
			this.tabReward.Controls.Add(this.butrewardDelete);
			this.tabReward.Controls.Add(this.butrewardAdd);
			this.tabReward.Controls.Add(this.etdgreward);
			this.tabReward.Location = new System.Drawing.Point(4, 21);
			this.tabReward.Name = "tabReward";
			this.tabReward.Size = new System.Drawing.Size(746, 439);
			this.tabReward.TabIndex = 9;
			this.tabReward.Text = "奖罚";
			// 
			// butrewardModify
			// 
			this.butrewardModify.BackColor = System.Drawing.SystemColors.Control;
			this.butrewardModify.Location = new System.Drawing.Point(544, 408);
			this.butrewardModify.Name = "butrewardModify";
			this.butrewardModify.TabIndex = 12;
			this.butrewardModify.Text = "修改";
			this.butrewardModify.Click += new System.EventHandler(this.butrewardModify_Click);
			// 
			// butrewardDelete
			// 
			this.butrewardDelete.BackColor = System.Drawing.SystemColors.Control;
			this.butrewardDelete.Location = new System.Drawing.Point(632, 408);
			this.butrewardDelete.Name = "butrewardDelete";
			this.butrewardDelete.TabIndex = 11;
			this.butrewardDelete.Text = "删除";
			this.butrewardDelete.Click += new System.EventHandler(this.butrewardDelete_Click);
			// 
			// butrewardAdd
			// 
			this.butrewardAdd.BackColor = System.Drawing.SystemColors.Control;
			this.butrewardAdd.Location = new System.Drawing.Point(456, 408);
			this.butrewardAdd.Name = "butrewardAdd";
			this.butrewardAdd.TabIndex = 10;
			this.butrewardAdd.Text = "新增";
			this.butrewardAdd.Click += new System.EventHandler(this.butrewardAdd_Click);
			// 
			// etdgreward
			// 
			this.etdgreward.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.etdgreward.BackColor = System.Drawing.Color.GhostWhite;
			this.etdgreward.BackgroundColor = System.Drawing.Color.Lavender;
			this.etdgreward.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.etdgreward.CaptionForeColor = System.Drawing.Color.White;
			this.etdgreward.CaptionText = "奖罚列表";
			this.etdgreward.DataMember = "";
			this.etdgreward.FlatMode = true;
			this.etdgreward.Font = new System.Drawing.Font("Tahoma", 8F);
			this.etdgreward.ForeColor = System.Drawing.Color.MidnightBlue;
			this.etdgreward.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.etdgreward.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.etdgreward.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.etdgreward.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.etdgreward.LinkColor = System.Drawing.Color.Teal;
			this.etdgreward.Location = new System.Drawing.Point(8, 8);
			this.etdgreward.Name = "etdgreward";
			this.etdgreward.ReadOnly = true;
			this.etdgreward.ReportTitle = "";
			this.etdgreward.RowHeaderColor = System.Drawing.Color.White;
			this.etdgreward.RowHeaderColumnIndex = -1;
			this.etdgreward.Size = new System.Drawing.Size(704, 392);
			this.etdgreward.TabIndex = 4;
			this.etdgreward.TableStyle = null;
			this.etdgreward.UseToolTip = false;
			this.etdgreward.DoubleClick += new System.EventHandler(this.etdgreward_DoubleClick);
			// 
			// tabPageWorkExperience
			// 
			this.tabPageWorkExperience.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageWorkExperience.Controls.Add(this.btnWorkDelete);
			this.tabPageWorkExperience.Controls.Add(this.btnWorkAdd);
			this.tabPageWorkExperience.Controls.Add(this.dgWorkExperience);
			this.tabPageWorkExperience.Location = new System.Drawing.Point(4, 21);
			this.tabPageWorkExperience.Name = "tabPageWorkExperience";
			this.tabPageWorkExperience.Size = new System.Drawing.Size(746, 439);
			this.tabPageWorkExperience.TabIndex = 2;
			this.tabPageWorkExperience.Text = "工作经历";
			// 
			// btnWorkDelete
			// 
			this.btnWorkDelete.BackColor = System.Drawing.SystemColors.Control;
			this.btnWorkDelete.Location = new System.Drawing.Point(632, 408);
			this.btnWorkDelete.Name = "btnWorkDelete";
			this.btnWorkDelete.TabIndex = 6;
			this.btnWorkDelete.Text = "删除";
			this.btnWorkDelete.Click += new System.EventHandler(this.btnWorkDelete_Click);
			// 
			// btnWorkAdd
			// 
			this.btnWorkAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnWorkAdd.Location = new System.Drawing.Point(544, 408);
			this.btnWorkAdd.Name = "btnWorkAdd";
			this.btnWorkAdd.TabIndex = 5;
			this.btnWorkAdd.Text = "新增";
			this.btnWorkAdd.Click += new System.EventHandler(this.btnWorkAdd_Click);
			// 
			// dgWorkExperience
			// 
			this.dgWorkExperience.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgWorkExperience.BackColor = System.Drawing.Color.GhostWhite;
			this.dgWorkExperience.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgWorkExperience.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgWorkExperience.CaptionForeColor = System.Drawing.Color.White;
			this.dgWorkExperience.CaptionText = "工作经历列表";
			this.dgWorkExperience.DataMember = "";
			this.dgWorkExperience.FlatMode = true;
			this.dgWorkExperience.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgWorkExperience.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgWorkExperience.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgWorkExperience.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgWorkExperience.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgWorkExperience.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgWorkExperience.LinkColor = System.Drawing.Color.Teal;
			this.dgWorkExperience.Location = new System.Drawing.Point(8, 8);
			this.dgWorkExperience.Name = "dgWorkExperience";
			this.dgWorkExperience.ReadOnly = true;
			this.dgWorkExperience.ReportTitle = "";
			this.dgWorkExperience.RowHeaderColor = System.Drawing.Color.White;
			this.dgWorkExperience.RowHeaderColumnIndex = -1;
			this.dgWorkExperience.Size = new System.Drawing.Size(704, 392);
			this.dgWorkExperience.TabIndex = 0;
			this.dgWorkExperience.TableStyle = null;
			this.dgWorkExperience.UseToolTip = false;
			// 
			// tpMarriage
			// 
			this.tpMarriage.BackColor = System.Drawing.SystemColors.Control;
			this.tpMarriage.Controls.Add(this.txtMarriage);
			this.tpMarriage.Controls.Add(this.label45);
			this.tpMarriage.Controls.Add(this.ckMarryAlter);
			this.tpMarriage.Controls.Add(this.txtRemas);
			this.tpMarriage.Controls.Add(this.label38);
			this.tpMarriage.Controls.Add(this.txtbirthstep);
			this.tpMarriage.Controls.Add(this.label37);
			this.tpMarriage.Controls.Add(this.txtbeardetails);
			this.tpMarriage.Controls.Add(this.label36);
			this.tpMarriage.Controls.Add(this.dtpcheckupdate);
			this.tpMarriage.Controls.Add(this.label35);
			this.tpMarriage.Controls.Add(this.dtpgoodlength);
			this.tpMarriage.Controls.Add(this.label34);
			this.tpMarriage.Controls.Add(this.txtmarrynumber);
			this.tpMarriage.Controls.Add(this.label20);
			this.tpMarriage.Controls.Add(this.label11);
			this.tpMarriage.Location = new System.Drawing.Point(4, 21);
			this.tpMarriage.Name = "tpMarriage";
			this.tpMarriage.Size = new System.Drawing.Size(746, 439);
			this.tpMarriage.TabIndex = 10;
			this.tpMarriage.Text = "婚育信息";
			// 
			// txtMarriage
			// 
			this.txtMarriage.Location = new System.Drawing.Point(112, 24);
			this.txtMarriage.Name = "txtMarriage";
			this.txtMarriage.ReadOnly = true;
			this.txtMarriage.Size = new System.Drawing.Size(136, 21);
			this.txtMarriage.TabIndex = 84;
			this.txtMarriage.Text = "";
			// 
			// label45
			// 
			this.label45.ForeColor = System.Drawing.Color.Red;
			this.label45.Location = new System.Drawing.Point(264, 24);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(136, 23);
			this.label45.TabIndex = 83;
			this.label45.Text = "请在基本信息中配置";
			// 
			// ckMarryAlter
			// 
			this.ckMarryAlter.Location = new System.Drawing.Point(456, 88);
			this.ckMarryAlter.Name = "ckMarryAlter";
			this.ckMarryAlter.TabIndex = 82;
			this.ckMarryAlter.Text = "到期提醒";
			// 
			// txtRemas
			// 
			this.txtRemas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemas.Location = new System.Drawing.Point(112, 320);
			this.txtRemas.Multiline = true;
			this.txtRemas.Name = "txtRemas";
			this.txtRemas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtRemas.Size = new System.Drawing.Size(568, 88);
			this.txtRemas.TabIndex = 81;
			this.txtRemas.Text = "";
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(40, 320);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(66, 17);
			this.label38.TabIndex = 80;
			this.label38.Text = "备    注：";
			this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtbirthstep
			// 
			this.txtbirthstep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtbirthstep.Location = new System.Drawing.Point(112, 216);
			this.txtbirthstep.Multiline = true;
			this.txtbirthstep.Name = "txtbirthstep";
			this.txtbirthstep.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtbirthstep.Size = new System.Drawing.Size(568, 80);
			this.txtbirthstep.TabIndex = 79;
			this.txtbirthstep.Text = "";
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(40, 216);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(66, 17);
			this.label37.TabIndex = 78;
			this.label37.Text = "节育措施：";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtbeardetails
			// 
			this.txtbeardetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtbeardetails.Location = new System.Drawing.Point(112, 120);
			this.txtbeardetails.Multiline = true;
			this.txtbeardetails.Name = "txtbeardetails";
			this.txtbeardetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtbeardetails.Size = new System.Drawing.Size(568, 80);
			this.txtbeardetails.TabIndex = 77;
			this.txtbeardetails.Text = "";
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(40, 120);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(66, 17);
			this.label36.TabIndex = 76;
			this.label36.Text = "生育情况：";
			this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtpcheckupdate
			// 
			this.dtpcheckupdate.BindableValue = new System.DateTime(2009, 8, 11, 0, 0, 0, 0);
			this.dtpcheckupdate.CustomFormat = "yyyy-MM-dd";
			this.dtpcheckupdate.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
			// 
			// 
			// 
			this.dtpcheckupdate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dtpcheckupdate.DropDownCalendar.Name = "";
			this.dtpcheckupdate.DropDownCalendar.Size = new System.Drawing.Size(164, 168);
			this.dtpcheckupdate.DropDownCalendar.TabIndex = 0;
			this.dtpcheckupdate.Location = new System.Drawing.Point(112, 88);
			this.dtpcheckupdate.Name = "dtpcheckupdate";
			this.dtpcheckupdate.Size = new System.Drawing.Size(120, 21);
			this.dtpcheckupdate.TabIndex = 75;
			this.dtpcheckupdate.Value = new System.DateTime(2009, 8, 11, 0, 0, 0, 0);
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(40, 88);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(66, 17);
			this.label35.TabIndex = 74;
			this.label35.Text = "鉴定日期：";
			this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtpgoodlength
			// 
			this.dtpgoodlength.BindableValue = new System.DateTime(2009, 8, 11, 0, 0, 0, 0);
			this.dtpgoodlength.CustomFormat = "yyyy-MM-dd";
			this.dtpgoodlength.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
			// 
			// 
			// 
			this.dtpgoodlength.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dtpgoodlength.DropDownCalendar.Name = "";
			this.dtpgoodlength.DropDownCalendar.Size = new System.Drawing.Size(164, 168);
			this.dtpgoodlength.DropDownCalendar.TabIndex = 0;
			this.dtpgoodlength.Location = new System.Drawing.Point(328, 88);
			this.dtpgoodlength.Name = "dtpgoodlength";
			this.dtpgoodlength.Size = new System.Drawing.Size(120, 21);
			this.dtpgoodlength.TabIndex = 73;
			this.dtpgoodlength.Value = new System.DateTime(2009, 8, 11, 0, 0, 0, 0);
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(264, 88);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(54, 17);
			this.label34.TabIndex = 72;
			this.label34.Text = "有效期：";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtmarrynumber
			// 
			this.txtmarrynumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtmarrynumber.Location = new System.Drawing.Point(112, 56);
			this.txtmarrynumber.Name = "txtmarrynumber";
			this.txtmarrynumber.Size = new System.Drawing.Size(336, 21);
			this.txtmarrynumber.TabIndex = 71;
			this.txtmarrynumber.Text = "";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(40, 56);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(79, 17);
			this.label20.TabIndex = 70;
			this.label20.Text = "婚姻证号码：";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(40, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 17);
			this.label11.TabIndex = 10;
			this.label11.Text = "婚姻状况：";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabAssociateDocument
			// 
			this.tabAssociateDocument.BackColor = System.Drawing.SystemColors.Control;
			this.tabAssociateDocument.Controls.Add(this.butModify);
			this.tabAssociateDocument.Controls.Add(this.butDocDelete);
			this.tabAssociateDocument.Controls.Add(this.butAssociateAdd);
			this.tabAssociateDocument.Controls.Add(this.dgDocument);
			this.tabAssociateDocument.Location = new System.Drawing.Point(4, 21);
			this.tabAssociateDocument.Name = "tabAssociateDocument";
			this.tabAssociateDocument.Size = new System.Drawing.Size(746, 439);
			this.tabAssociateDocument.TabIndex = 8;
			this.tabAssociateDocument.Text = "关联文档";
			// 
			// butModify
			// 
			this.butModify.BackColor = System.Drawing.SystemColors.Control;
			this.butModify.Location = new System.Drawing.Point(544, 408);
			this.butModify.Name = "butModify";
			this.butModify.TabIndex = 9;
			this.butModify.Text = "修改";
			this.butModify.Click += new System.EventHandler(this.butModify_Click);
			// 
			// butDocDelete
			// 
			this.butDocDelete.BackColor = System.Drawing.SystemColors.Control;
			this.butDocDelete.Location = new System.Drawing.Point(632, 408);
			this.butDocDelete.Name = "butDocDelete";
			this.butDocDelete.TabIndex = 8;
			this.butDocDelete.Text = "删除";
			this.butDocDelete.Click += new System.EventHandler(this.butDocDelete_Click);
			// 
			// butAssociateAdd
			// 
			this.butAssociateAdd.BackColor = System.Drawing.SystemColors.Control;
			this.butAssociateAdd.Location = new System.Drawing.Point(456, 408);
			this.butAssociateAdd.Name = "butAssociateAdd";
			this.butAssociateAdd.TabIndex = 7;
			this.butAssociateAdd.Text = "新增";
			this.butAssociateAdd.Click += new System.EventHandler(this.butAssociateAdd_Click);
			// 
			// dgDocument
			// 
			this.dgDocument.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgDocument.BackColor = System.Drawing.Color.GhostWhite;
			this.dgDocument.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgDocument.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgDocument.CaptionForeColor = System.Drawing.Color.White;
			this.dgDocument.CaptionText = "关联文档列表";
			this.dgDocument.DataMember = "";
			this.dgDocument.FlatMode = true;
			this.dgDocument.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgDocument.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgDocument.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgDocument.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgDocument.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgDocument.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgDocument.LinkColor = System.Drawing.Color.Teal;
			this.dgDocument.Location = new System.Drawing.Point(8, 8);
			this.dgDocument.Name = "dgDocument";
			this.dgDocument.ReadOnly = true;
			this.dgDocument.ReportTitle = "";
			this.dgDocument.RowHeaderColor = System.Drawing.Color.White;
			this.dgDocument.RowHeaderColumnIndex = -1;
			this.dgDocument.Size = new System.Drawing.Size(704, 392);
			this.dgDocument.TabIndex = 3;
			this.dgDocument.TableStyle = null;
			this.dgDocument.UseToolTip = false;
			this.dgDocument.DoubleClick += new System.EventHandler(this.dgDocument_DoubleClick);
			// 
			// tabPageEducation
			// 
			this.tabPageEducation.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageEducation.Controls.Add(this.dgEducation);
			this.tabPageEducation.Controls.Add(this.btnEducationDelete);
			this.tabPageEducation.Controls.Add(this.btnEducationAdd);
			this.tabPageEducation.Location = new System.Drawing.Point(4, 21);
			this.tabPageEducation.Name = "tabPageEducation";
			this.tabPageEducation.Size = new System.Drawing.Size(746, 439);
			this.tabPageEducation.TabIndex = 3;
			this.tabPageEducation.Text = "教育经历";
			// 
			// dgEducation
			// 
			this.dgEducation.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgEducation.BackColor = System.Drawing.Color.GhostWhite;
			this.dgEducation.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgEducation.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgEducation.CaptionForeColor = System.Drawing.Color.White;
			this.dgEducation.CaptionText = "教育经历列表";
			this.dgEducation.DataMember = "";
			this.dgEducation.FlatMode = true;
			this.dgEducation.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgEducation.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgEducation.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgEducation.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgEducation.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgEducation.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgEducation.LinkColor = System.Drawing.Color.Teal;
			this.dgEducation.Location = new System.Drawing.Point(8, 8);
			this.dgEducation.Name = "dgEducation";
			this.dgEducation.ReadOnly = true;
			this.dgEducation.ReportTitle = "";
			this.dgEducation.RowHeaderColor = System.Drawing.Color.White;
			this.dgEducation.RowHeaderColumnIndex = -1;
			this.dgEducation.Size = new System.Drawing.Size(704, 392);
			this.dgEducation.TabIndex = 2;
			this.dgEducation.TableStyle = null;
			this.dgEducation.UseToolTip = false;
			// 
			// btnEducationDelete
			// 
			this.btnEducationDelete.BackColor = System.Drawing.SystemColors.Control;
			this.btnEducationDelete.Location = new System.Drawing.Point(632, 408);
			this.btnEducationDelete.Name = "btnEducationDelete";
			this.btnEducationDelete.TabIndex = 4;
			this.btnEducationDelete.Text = "删除";
			this.btnEducationDelete.Click += new System.EventHandler(this.btnEducationDelete_Click);
			// 
			// btnEducationAdd
			// 
			this.btnEducationAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnEducationAdd.Location = new System.Drawing.Point(544, 408);
			this.btnEducationAdd.Name = "btnEducationAdd";
			this.btnEducationAdd.TabIndex = 3;
			this.btnEducationAdd.Text = "新增";
			this.btnEducationAdd.Click += new System.EventHandler(this.btnEducationAdd_Click);
			// 
			// txtEmployeeName
			// 
			this.txtEmployeeName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEmployeeName.Location = new System.Drawing.Point(96, 15);
			this.txtEmployeeName.Name = "txtEmployeeName";
			this.txtEmployeeName.Size = new System.Drawing.Size(144, 21);
			this.txtEmployeeName.TabIndex = 0;
			this.txtEmployeeName.Text = "";
			this.txtEmployeeName.Leave += new System.EventHandler(this.txtEmployeeName_Leave);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(32, 17);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(54, 17);
			this.label4.TabIndex = 3;
			this.label4.Text = "姓    名";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(496, 14);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(72, 23);
			this.label21.TabIndex = 1;
			this.label21.Text = "所属部门";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnRecommender
			// 
			this.btnRecommender.BackColor = System.Drawing.SystemColors.Control;
			this.btnRecommender.Location = new System.Drawing.Point(16, 16);
			this.btnRecommender.Name = "btnRecommender";
			this.btnRecommender.Size = new System.Drawing.Size(120, 23);
			this.btnRecommender.TabIndex = 4;
			this.btnRecommender.TabStop = false;
			this.btnRecommender.Text = "查看推荐人";
			this.btnRecommender.Click += new System.EventHandler(this.btnRecommender_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.btnPrint);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.btnAdd);
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnRecommender);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 512);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(754, 56);
			this.panel1.TabIndex = 0;
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(384, 16);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.TabIndex = 5;
			this.btnPrint.TabStop = false;
			this.btnPrint.Text = "打印(&P)";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(639, 16);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 3;
			this.btnClose.TabStop = false;
			this.btnClose.Text = "关闭(&C)";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnAdd.Location = new System.Drawing.Point(554, 16);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "新增(&N)";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point(469, 16);
			this.btnSave.Name = "btnSave";
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "保存(&S)";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Control;
			this.panel3.Controls.Add(this.label21);
			this.panel3.Controls.Add(this.txtEmployeeName);
			this.panel3.Controls.Add(this.txtEmployeNo);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.lblDeptName);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(754, 48);
			this.panel3.TabIndex = 0;
			this.panel3.TabStop = true;
			// 
			// txtEmployeNo
			// 
			this.txtEmployeNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEmployeNo.Location = new System.Drawing.Point(328, 15);
			this.txtEmployeNo.Name = "txtEmployeNo";
			this.txtEmployeNo.ReadOnly = true;
			this.txtEmployeNo.Size = new System.Drawing.Size(144, 21);
			this.txtEmployeNo.TabIndex = 1;
			this.txtEmployeNo.TabStop = false;
			this.txtEmployeNo.Text = "";
			this.txtEmployeNo.Enter += new System.EventHandler(this.txtEmployeNo_Enter);
			// 
			// lblDeptName
			// 
			this.lblDeptName.AutoSize = true;
			this.lblDeptName.Location = new System.Drawing.Point(568, 17);
			this.lblDeptName.Name = "lblDeptName";
			this.lblDeptName.Size = new System.Drawing.Size(0, 17);
			this.lblDeptName.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(264, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "工    号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tpCustom1
			// 
			this.tpCustom1.Controls.Add(this.dgCustom1);
			this.tpCustom1.Location = new System.Drawing.Point(4, 21);
			this.tpCustom1.Name = "tpCustom1";
			this.tpCustom1.Size = new System.Drawing.Size(746, 439);
			this.tpCustom1.TabIndex = 2;
			this.tpCustom1.Text = "自定义页1";
			// 
			// dgCustom1
			// 
			this.dgCustom1.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgCustom1.BackColor = System.Drawing.Color.GhostWhite;
			this.dgCustom1.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgCustom1.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgCustom1.CaptionForeColor = System.Drawing.Color.White;
			this.dgCustom1.DataMember = "";
			this.dgCustom1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgCustom1.FlatMode = true;
			this.dgCustom1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgCustom1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgCustom1.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgCustom1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgCustom1.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgCustom1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgCustom1.LinkColor = System.Drawing.Color.Teal;
			this.dgCustom1.Location = new System.Drawing.Point(0, 0);
			this.dgCustom1.Name = "dgCustom1";
			this.dgCustom1.ReadOnly = true;
			this.dgCustom1.ReportTitle = "";
			this.dgCustom1.RowHeaderColor = System.Drawing.Color.White;
			this.dgCustom1.RowHeaderColumnIndex = -1;
			this.dgCustom1.Size = new System.Drawing.Size(746, 439);
			this.dgCustom1.TabIndex = 0;
			this.dgCustom1.TableStyle = null;
			this.dgCustom1.UseToolTip = false;
			// 
			// tpCustom2
			// 
			this.tpCustom2.Controls.Add(this.dgCustom2);
			this.tpCustom2.Location = new System.Drawing.Point(4, 21);
			this.tpCustom2.Name = "tpCustom2";
			this.tpCustom2.Size = new System.Drawing.Size(746, 439);
			this.tpCustom2.TabIndex = 3;
			this.tpCustom2.Text = "自定义页2";
			// 
			// dgCustom2
			// 
			this.dgCustom2.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgCustom2.BackColor = System.Drawing.Color.GhostWhite;
			this.dgCustom2.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgCustom2.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgCustom2.CaptionForeColor = System.Drawing.Color.White;
			this.dgCustom2.DataMember = "";
			this.dgCustom2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgCustom2.FlatMode = true;
			this.dgCustom2.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgCustom2.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgCustom2.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgCustom2.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgCustom2.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgCustom2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgCustom2.LinkColor = System.Drawing.Color.Teal;
			this.dgCustom2.Location = new System.Drawing.Point(0, 0);
			this.dgCustom2.Name = "dgCustom2";
			this.dgCustom2.ReadOnly = true;
			this.dgCustom2.ReportTitle = "";
			this.dgCustom2.RowHeaderColor = System.Drawing.Color.White;
			this.dgCustom2.RowHeaderColumnIndex = -1;
			this.dgCustom2.Size = new System.Drawing.Size(746, 439);
			this.dgCustom2.TabIndex = 1;
			this.dgCustom2.TableStyle = null;
			this.dgCustom2.UseToolTip = false;
			// 
			// tpCustom3
			// 
			this.tpCustom3.Controls.Add(this.dgCustom3);
			this.tpCustom3.Location = new System.Drawing.Point(4, 21);
			this.tpCustom3.Name = "tpCustom3";
			this.tpCustom3.Size = new System.Drawing.Size(746, 439);
			this.tpCustom3.TabIndex = 4;
			this.tpCustom3.Text = "自定义页3";
			// 
			// dgCustom3
			// 
			this.dgCustom3.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgCustom3.BackColor = System.Drawing.Color.GhostWhite;
			this.dgCustom3.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgCustom3.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgCustom3.CaptionForeColor = System.Drawing.Color.White;
			this.dgCustom3.DataMember = "";
			this.dgCustom3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgCustom3.FlatMode = true;
			this.dgCustom3.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgCustom3.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgCustom3.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgCustom3.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgCustom3.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgCustom3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgCustom3.LinkColor = System.Drawing.Color.Teal;
			this.dgCustom3.Location = new System.Drawing.Point(0, 0);
			this.dgCustom3.Name = "dgCustom3";
			this.dgCustom3.ReadOnly = true;
			this.dgCustom3.ReportTitle = "";
			this.dgCustom3.RowHeaderColor = System.Drawing.Color.White;
			this.dgCustom3.RowHeaderColumnIndex = -1;
			this.dgCustom3.Size = new System.Drawing.Size(746, 439);
			this.dgCustom3.TabIndex = 1;
			this.dgCustom3.TableStyle = null;
			this.dgCustom3.UseToolTip = false;
			// 
			// EmployeeInfoModifyForm
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(754, 580);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmployeeInfoModifyForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "人员信息管理";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EmployeeInfoModifyForm_Closing);
			this.Load += new System.EventHandler(this.EmployeeInfoModifyForm_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EmployeeInfoModifyForm_KeyPress);
			this.tabControl1.ResumeLayout(false);
			this.tabPageBaseInfo.ResumeLayout(false);
			this.groupDormitory.ResumeLayout(false);
			this.groupLeaveInfo.ResumeLayout(false);
			this.tabPagePositionInfo.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgParttimejob)).EndInit();
			this.gbSalary.ResumeLayout(false);
			this.pnlSalary.ResumeLayout(false);
			this.gbPosition.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tpCustomColumn.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgCustomeColumn)).EndInit();
			this.tpFamily.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgFamily)).EndInit();
			this.tabPageTraining.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgTraining)).EndInit();
			this.tabPageTransfer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgTransfer)).EndInit();
			this.tabPageContract.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgContract)).EndInit();
			this.tabrec.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgBorrow)).EndInit();
			this.tabReward.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.etdgreward)).EndInit();
			this.tabPageWorkExperience.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgWorkExperience)).EndInit();
			this.tpMarriage.ResumeLayout(false);
			this.tabAssociateDocument.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgDocument)).EndInit();
			this.tabPageEducation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgEducation)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tpCustom1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgCustom1)).EndInit();
			this.tpCustom2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgCustom2)).EndInit();
			this.tpCustom3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgCustom3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
