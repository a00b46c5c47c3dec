/*
 * Lets a user pick a time clock, read its enrolled users, and reconcile them with the attendance
 * database. DownloadUsers splits the device's users into three grids: device users with no stored
 * record, device users matched to a stored record, and stored users missing from the device. The
 * buttons on each tab act on the rows whose "是否选中" flag is ticked. They save new users (optionally
 * creating employees and pulling fingerprints), sync matched users back, delete users from the
 * device, or upload local users. _machinecontrol holds the connection from "连接设备" until disconnect
 * or close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using etier.business.common;
using att.common;

namespace att.data
{
    public class AttUserInfoDownloadForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Row 0 of this grid's data source holds the machine list loaded by InitControls; the
        /// selected row's attmachineid picks which device _machinecontrol talks to.
        /// </summary>
        private etier.windows.ui.janus.JanusDataGrid dgMachine;
        private etier.windows.ui.janus.JanusDataGrid dgNewUserinfo;
        private etier.windows.ui.janus.JanusDataGrid dgExistedUserinfo;
        private System.Windows.Forms.Button btndownload;
        private System.Windows.Forms.CheckBox chbUpdateemployee;
        private System.Windows.Forms.CheckBox chbComparename;
        private System.Windows.Forms.Button btnDownloadfingerprint;
        private System.Windows.Forms.Button btnSelectAllNew;
        private System.Windows.Forms.Button btnSelectAllExisted;
        private System.Windows.Forms.Button btnDeleteUser;
        private System.Windows.Forms.Button btnUnselectnew;
        private System.Windows.Forms.Button btnUnselectexist;
        private System.Windows.Forms.Button btnUpdateCardno;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlNew;
        private System.Windows.Forms.Panel pnlExisted;
        private System.Windows.Forms.Button btnDeleteUserExisted;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private etier.windows.ui.janus.JanusDataGrid dgLocalUser;
        private System.Windows.Forms.Button btnSelectLocalUser;
        private System.Windows.Forms.Button btnUnselectLocalUser;
        private System.Windows.Forms.Button btnUploadLocalUser;
        private System.Windows.Forms.CheckBox chbIncludeFinger;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chbDownloadFinger;
        /// <summary>
        ///必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set true only after a successful save or sync, and reset on Load, so a caller reading
        /// IsUpdated after the dialog closes can tell whether stored data changed.
        /// </summary>
        private bool _bUpdated = false;

        //保存上一次配置的考勤机，用于程序下一次启动
        private string _machineid = null;

        /// <summary>
        /// Business objects created once per form; every query, insert and delete below goes
        /// through these rather than through SQL run directly.
        /// </summary>
        att.business.bi.AttUserInfoBI _attuserinfobi = att.business.ABOFactory.BOFactory.GetAttUserInfoBI();
        att.business.bi.AttMachineBI _attmachinebi = att.business.ABOFactory.BOFactory.GetAttMachineBI();
        att.business.bi.AttFingerPrintBI _attfingerprintbi = att.business.ABOFactory.BOFactory.GetAttFingerPrintBI();
        humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
        /// <summary>
        /// Stays null until btndownload_Click builds it; the tab buttons that use it are only
        /// reachable after that, because tabControl1 starts disabled and is enabled only by
        /// SetControlStatus(true).
        /// </summary>
        att.business.function.IMachineControl _machinecontrol = null;
        humanresource.business.bi.PrivilegeBI _privilegebi=humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
        public AttUserInfoDownloadForm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgMachine = new etier.windows.ui.janus.JanusDataGrid();
            this.btndownload = new System.Windows.Forms.Button();
            this.dgNewUserinfo = new etier.windows.ui.janus.JanusDataGrid();
            this.dgExistedUserinfo = new etier.windows.ui.janus.JanusDataGrid();
            this.chbUpdateemployee = new System.Windows.Forms.CheckBox();
            this.chbComparename = new System.Windows.Forms.CheckBox();
            this.btnDownloadfingerprint = new System.Windows.Forms.Button();
            this.btnSelectAllNew = new System.Windows.Forms.Button();
            this.btnSelectAllExisted = new System.Windows.Forms.Button();
            this.btnDeleteUser = new System.Windows.Forms.Button();
            this.btnUnselectnew = new System.Windows.Forms.Button();
            this.btnUnselectexist = new System.Windows.Forms.Button();
            this.btnUpdateCardno = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.pnlNew = new System.Windows.Forms.Panel();
            this.pnlExisted = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDeleteUserExisted = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dgLocalUser = new etier.windows.ui.janus.JanusDataGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSelectLocalUser = new System.Windows.Forms.Button();
            this.chbIncludeFinger = new System.Windows.Forms.CheckBox();
            this.btnUploadLocalUser = new System.Windows.Forms.Button();
            this.btnUnselectLocalUser = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chbDownloadFinger = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMachine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNewUserinfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgExistedUserinfo)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlNew.SuspendLayout();
            this.pnlExisted.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgLocalUser)).BeginInit();
            this.panel2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(584, 42);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(96, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "下载用户信息";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgMachine);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(706, 160);
            this.groupBox1.TabIndex = 83;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择考勤机";
            // 
            // dgMachine
            // 
            this.dgMachine.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgMachine.AlternatingColors = true;
            this.dgMachine.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMachine.AutoFocus = true;
            // 
            // dgMachine.BackColor
            // 
            this.dgMachine.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMachine.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
            this.dgMachine.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgMachine.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMachine.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgMachine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMachine.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMachine.FilterText = "";
            this.dgMachine.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgMachine.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgMachine.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMachine.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMachine.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgMachine.GroupByBoxVisible = false;
            this.dgMachine.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgMachine.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgMachine.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgMachine.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgMachine.IsShowOrder = false;
            this.dgMachine.Location = new System.Drawing.Point(3, 17);
            this.dgMachine.ModuleName = null;
            this.dgMachine.Name = "dgMachine";
            this.dgMachine.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgMachine.RecordNavigator = true;
            this.dgMachine.RecordNavigatorText = "记录:|到";
            this.dgMachine.ReportFooter = "";
            this.dgMachine.ReportHeader = "";
            this.dgMachine.ReportModuleName = null;
            this.dgMachine.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMachine.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
            this.dgMachine.Size = new System.Drawing.Size(700, 140);
            this.dgMachine.TabIndex = 8;
            this.dgMachine.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // btndownload
            // 
            this.btndownload.Location = new System.Drawing.Point(24, 168);
            this.btndownload.Name = "btndownload";
            this.btndownload.Size = new System.Drawing.Size(88, 23);
            this.btndownload.TabIndex = 84;
            this.btndownload.Text = "连接设备";
            this.btndownload.Click += new System.EventHandler(this.btndownload_Click);
            // 
            // dgNewUserinfo
            // 
            this.dgNewUserinfo.AlternatingColors = true;
            this.dgNewUserinfo.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgNewUserinfo.AutoFocus = true;
            // 
            // dgNewUserinfo.BackColor
            // 
            this.dgNewUserinfo.BackColor = System.Drawing.Color.GhostWhite;
            this.dgNewUserinfo.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
            this.dgNewUserinfo.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgNewUserinfo.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgNewUserinfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgNewUserinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgNewUserinfo.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgNewUserinfo.FilterText = "";
            this.dgNewUserinfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgNewUserinfo.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgNewUserinfo.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgNewUserinfo.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgNewUserinfo.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgNewUserinfo.GroupByBoxVisible = false;
            this.dgNewUserinfo.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgNewUserinfo.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgNewUserinfo.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgNewUserinfo.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgNewUserinfo.IsShowOrder = false;
            this.dgNewUserinfo.Location = new System.Drawing.Point(0, 0);
            this.dgNewUserinfo.ModuleName = null;
            this.dgNewUserinfo.Name = "dgNewUserinfo";
            this.dgNewUserinfo.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgNewUserinfo.RecordNavigator = true;
            this.dgNewUserinfo.RecordNavigatorText = "记录:|到";
            this.dgNewUserinfo.ReportFooter = "";
            this.dgNewUserinfo.ReportHeader = "";
            this.dgNewUserinfo.ReportModuleName = null;
            this.dgNewUserinfo.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgNewUserinfo.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
            this.dgNewUserinfo.Size = new System.Drawing.Size(698, 254);
            this.dgNewUserinfo.TabIndex = 8;
            this.dgNewUserinfo.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // dgExistedUserinfo
            // 
            this.dgExistedUserinfo.AlternatingColors = true;
            this.dgExistedUserinfo.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgExistedUserinfo.AutoFocus = true;
            // 
            // dgExistedUserinfo.BackColor
            // 
            this.dgExistedUserinfo.BackColor = System.Drawing.Color.GhostWhite;
            this.dgExistedUserinfo.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
            this.dgExistedUserinfo.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgExistedUserinfo.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgExistedUserinfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgExistedUserinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgExistedUserinfo.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgExistedUserinfo.FilterText = "";
            this.dgExistedUserinfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgExistedUserinfo.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgExistedUserinfo.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgExistedUserinfo.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgExistedUserinfo.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgExistedUserinfo.GroupByBoxVisible = false;
            this.dgExistedUserinfo.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgExistedUserinfo.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgExistedUserinfo.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgExistedUserinfo.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgExistedUserinfo.IsShowOrder = false;
            this.dgExistedUserinfo.Location = new System.Drawing.Point(0, 0);
            this.dgExistedUserinfo.ModuleName = null;
            this.dgExistedUserinfo.Name = "dgExistedUserinfo";
            this.dgExistedUserinfo.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgExistedUserinfo.RecordNavigator = true;
            this.dgExistedUserinfo.RecordNavigatorText = "记录:|到";
            this.dgExistedUserinfo.ReportFooter = "";
            this.dgExistedUserinfo.ReportHeader = "";
            this.dgExistedUserinfo.ReportModuleName = null;
            this.dgExistedUserinfo.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgExistedUserinfo.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
            this.dgExistedUserinfo.Size = new System.Drawing.Size(698, 254);
            this.dgExistedUserinfo.TabIndex = 8;
            this.dgExistedUserinfo.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // chbUpdateemployee
            // 
            this.chbUpdateemployee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chbUpdateemployee.Checked = true;
            this.chbUpdateemployee.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbUpdateemployee.Location = new System.Drawing.Point(352, 40);
            this.chbUpdateemployee.Name = "chbUpdateemployee";
            this.chbUpdateemployee.Size = new System.Drawing.Size(112, 24);
            this.chbUpdateemployee.TabIndex = 87;
            this.chbUpdateemployee.Text = "插入人事档案";
            // 
            // chbComparename
            // 
            this.chbComparename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chbComparename.Checked = true;
            this.chbComparename.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbComparename.Location = new System.Drawing.Point(352, 8);
            this.chbComparename.Name = "chbComparename";
            this.chbComparename.TabIndex = 88;
            this.chbComparename.Text = "姓名自动匹配";
            // 
            // btnDownloadfingerprint
            // 
            this.btnDownloadfingerprint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadfingerprint.BackColor = System.Drawing.SystemColors.Control;
            this.btnDownloadfingerprint.Location = new System.Drawing.Point(584, 42);
            this.btnDownloadfingerprint.Name = "btnDownloadfingerprint";
            this.btnDownloadfingerprint.Size = new System.Drawing.Size(96, 23);
            this.btnDownloadfingerprint.TabIndex = 90;
            this.btnDownloadfingerprint.Text = "下载用户指纹";
            this.btnDownloadfingerprint.Click += new System.EventHandler(this.btnDownloadfingerprint_Click);
            // 
            // btnSelectAllNew
            // 
            this.btnSelectAllNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectAllNew.Location = new System.Drawing.Point(584, 10);
            this.btnSelectAllNew.Name = "btnSelectAllNew";
            this.btnSelectAllNew.Size = new System.Drawing.Size(48, 23);
            this.btnSelectAllNew.TabIndex = 91;
            this.btnSelectAllNew.Text = "全选";
            this.btnSelectAllNew.Click += new System.EventHandler(this.btnSelectAllNew_Click);
            // 
            // btnSelectAllExisted
            // 
            this.btnSelectAllExisted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectAllExisted.Location = new System.Drawing.Point(584, 10);
            this.btnSelectAllExisted.Name = "btnSelectAllExisted";
            this.btnSelectAllExisted.Size = new System.Drawing.Size(48, 23);
            this.btnSelectAllExisted.TabIndex = 92;
            this.btnSelectAllExisted.Text = "全选";
            this.btnSelectAllExisted.Click += new System.EventHandler(this.btnSelectAllExisted_Click);
            // 
            // btnDeleteUser
            // 
            this.btnDeleteUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteUser.Location = new System.Drawing.Point(24, 10);
            this.btnDeleteUser.Name = "btnDeleteUser";
            this.btnDeleteUser.TabIndex = 93;
            this.btnDeleteUser.Text = "删除选中";
            this.btnDeleteUser.Click += new System.EventHandler(this.btnDeleteUser_Click);
            // 
            // btnUnselectnew
            // 
            this.btnUnselectnew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnselectnew.Location = new System.Drawing.Point(632, 10);
            this.btnUnselectnew.Name = "btnUnselectnew";
            this.btnUnselectnew.Size = new System.Drawing.Size(48, 23);
            this.btnUnselectnew.TabIndex = 94;
            this.btnUnselectnew.Text = "反选";
            this.btnUnselectnew.Click += new System.EventHandler(this.btnUnselectnew_Click);
            // 
            // btnUnselectexist
            // 
            this.btnUnselectexist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnselectexist.Location = new System.Drawing.Point(632, 10);
            this.btnUnselectexist.Name = "btnUnselectexist";
            this.btnUnselectexist.Size = new System.Drawing.Size(48, 23);
            this.btnUnselectexist.TabIndex = 95;
            this.btnUnselectexist.Text = "反选";
            this.btnUnselectexist.Click += new System.EventHandler(this.btnUnselectexist_Click);
            // 
            // btnUpdateCardno
            // 
            this.btnUpdateCardno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateCardno.Location = new System.Drawing.Point(480, 42);
            this.btnUpdateCardno.Name = "btnUpdateCardno";
            this.btnUpdateCardno.Size = new System.Drawing.Size(88, 23);
            this.btnUpdateCardno.TabIndex = 96;
            this.btnUpdateCardno.Text = "同步机上信息";
            this.btnUpdateCardno.Click += new System.EventHandler(this.btnUpdateCardno_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDisconnect);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btndownload);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(706, 200);
            this.panel1.TabIndex = 97;
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Enabled = false;
            this.btnDisconnect.Location = new System.Drawing.Point(128, 168);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(80, 23);
            this.btnDisconnect.TabIndex = 85;
            this.btnDisconnect.Text = "断开设备";
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // pnlNew
            // 
            this.pnlNew.Controls.Add(this.chbDownloadFinger);
            this.pnlNew.Controls.Add(this.btnSelectAllNew);
            this.pnlNew.Controls.Add(this.btnDeleteUser);
            this.pnlNew.Controls.Add(this.btnUnselectnew);
            this.pnlNew.Controls.Add(this.chbUpdateemployee);
            this.pnlNew.Controls.Add(this.btnSave);
            this.pnlNew.Controls.Add(this.chbComparename);
            this.pnlNew.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNew.Location = new System.Drawing.Point(0, 254);
            this.pnlNew.Name = "pnlNew";
            this.pnlNew.Size = new System.Drawing.Size(698, 72);
            this.pnlNew.TabIndex = 98;
            // 
            // pnlExisted
            // 
            this.pnlExisted.Controls.Add(this.label1);
            this.pnlExisted.Controls.Add(this.btnDeleteUserExisted);
            this.pnlExisted.Controls.Add(this.btnSelectAllExisted);
            this.pnlExisted.Controls.Add(this.btnDownloadfingerprint);
            this.pnlExisted.Controls.Add(this.btnUpdateCardno);
            this.pnlExisted.Controls.Add(this.btnUnselectexist);
            this.pnlExisted.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlExisted.Location = new System.Drawing.Point(0, 254);
            this.pnlExisted.Name = "pnlExisted";
            this.pnlExisted.Size = new System.Drawing.Size(698, 72);
            this.pnlExisted.TabIndex = 100;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(256, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(216, 32);
            this.label1.TabIndex = 98;
            this.label1.Text = "注意：如果考勤机上的姓名不为空，和数据库不一致，需要重新上传用户";
            // 
            // btnDeleteUserExisted
            // 
            this.btnDeleteUserExisted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteUserExisted.Location = new System.Drawing.Point(24, 10);
            this.btnDeleteUserExisted.Name = "btnDeleteUserExisted";
            this.btnDeleteUserExisted.TabIndex = 97;
            this.btnDeleteUserExisted.Text = "删除选中";
            this.btnDeleteUserExisted.Click += new System.EventHandler(this.btnDeleteUserExisted_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Enabled = false;
            this.tabControl1.Location = new System.Drawing.Point(0, 200);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(706, 351);
            this.tabControl1.TabIndex = 101;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgNewUserinfo);
            this.tabPage1.Controls.Add(this.pnlNew);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(698, 326);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "考勤机上的新用户";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dgLocalUser);
            this.tabPage3.Controls.Add(this.panel2);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(698, 326);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "考勤机未登记用户";
            // 
            // dgLocalUser
            // 
            this.dgLocalUser.AlternatingColors = true;
            this.dgLocalUser.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgLocalUser.AutoFocus = true;
            // 
            // dgLocalUser.BackColor
            // 
            this.dgLocalUser.BackColor = System.Drawing.Color.GhostWhite;
            this.dgLocalUser.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
            this.dgLocalUser.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgLocalUser.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgLocalUser.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgLocalUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgLocalUser.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgLocalUser.FilterText = "";
            this.dgLocalUser.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgLocalUser.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgLocalUser.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgLocalUser.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgLocalUser.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgLocalUser.GroupByBoxVisible = false;
            this.dgLocalUser.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgLocalUser.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgLocalUser.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgLocalUser.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgLocalUser.IsShowOrder = false;
            this.dgLocalUser.Location = new System.Drawing.Point(0, 0);
            this.dgLocalUser.ModuleName = null;
            this.dgLocalUser.Name = "dgLocalUser";
            this.dgLocalUser.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgLocalUser.RecordNavigator = true;
            this.dgLocalUser.RecordNavigatorText = "记录:|到";
            this.dgLocalUser.ReportFooter = "";
            this.dgLocalUser.ReportHeader = "";
            this.dgLocalUser.ReportModuleName = null;
            this.dgLocalUser.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgLocalUser.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
            this.dgLocalUser.Size = new System.Drawing.Size(698, 254);
            this.dgLocalUser.TabIndex = 9;
            this.dgLocalUser.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSelectLocalUser);
            this.panel2.Controls.Add(this.chbIncludeFinger);
            this.panel2.Controls.Add(this.btnUploadLocalUser);
            this.panel2.Controls.Add(this.btnUnselectLocalUser);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 254);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(698, 72);
            this.panel2.TabIndex = 99;
            // 
            // btnSelectLocalUser
            // 
            this.btnSelectLocalUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectLocalUser.Location = new System.Drawing.Point(584, 8);
            this.btnSelectLocalUser.Name = "btnSelectLocalUser";
            this.btnSelectLocalUser.Size = new System.Drawing.Size(48, 23);
            this.btnSelectLocalUser.TabIndex = 95;
            this.btnSelectLocalUser.Text = "全选";
            this.btnSelectLocalUser.Click += new System.EventHandler(this.btnSelectLocalUser_Click);
            // 
            // chbIncludeFinger
            // 
            this.chbIncludeFinger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chbIncludeFinger.Checked = true;
            this.chbIncludeFinger.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbIncludeFinger.Location = new System.Drawing.Point(456, 40);
            this.chbIncludeFinger.Name = "chbIncludeFinger";
            this.chbIncludeFinger.Size = new System.Drawing.Size(112, 24);
            this.chbIncludeFinger.TabIndex = 98;
            this.chbIncludeFinger.Text = "上传指纹";
            // 
            // btnUploadLocalUser
            // 
            this.btnUploadLocalUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUploadLocalUser.BackColor = System.Drawing.SystemColors.Control;
            this.btnUploadLocalUser.Location = new System.Drawing.Point(584, 40);
            this.btnUploadLocalUser.Name = "btnUploadLocalUser";
            this.btnUploadLocalUser.Size = new System.Drawing.Size(96, 23);
            this.btnUploadLocalUser.TabIndex = 97;
            this.btnUploadLocalUser.Text = "上传选中用户";
            this.btnUploadLocalUser.Click += new System.EventHandler(this.btnUploadLocalUser_Click);
            // 
            // btnUnselectLocalUser
            // 
            this.btnUnselectLocalUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnselectLocalUser.Location = new System.Drawing.Point(632, 8);
            this.btnUnselectLocalUser.Name = "btnUnselectLocalUser";
            this.btnUnselectLocalUser.Size = new System.Drawing.Size(48, 23);
            this.btnUnselectLocalUser.TabIndex = 96;
            this.btnUnselectLocalUser.Text = "反选";
            this.btnUnselectLocalUser.Click += new System.EventHandler(this.btnUnselectLocalUser_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgExistedUserinfo);
            this.tabPage2.Controls.Add(this.pnlExisted);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(698, 326);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "软件和考勤机匹配用户";
            // 
            // chbDownloadFinger
            // 
            this.chbDownloadFinger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chbDownloadFinger.Checked = true;
            this.chbDownloadFinger.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbDownloadFinger.Location = new System.Drawing.Point(464, 8);
            this.chbDownloadFinger.Name = "chbDownloadFinger";
            this.chbDownloadFinger.TabIndex = 95;
            this.chbDownloadFinger.Text = "下载指纹";
            // 
            // AttUserInfoDownloadForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(706, 551);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "AttUserInfoDownloadForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载考勤用户信息";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AttUserInfoDownloadForm_Closing);
            this.Load += new System.EventHandler(this.AttUserInfoDownloadForm_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMachine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNewUserinfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgExistedUserinfo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlNew.ResumeLayout(false);
            this.pnlExisted.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgLocalUser)).EndInit();
            this.panel2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Read by the code that opened the dialog; true means users, employees or fingerprints
        /// were written during this session.
        /// </summary>
        public bool IsUpdated
        {
            get { return _bUpdated; }
            set { _bUpdated = value; }
        }

        /// <summary>
        /// Must be set before the form loads, since InitControls, called from Load, uses it to
        /// preselect that machine's row.
        /// </summary>
        public string MachineID
        {
            get
            {
                return _machineid;
            }
            set
            {
                _machineid = value;
            }
        }

        /// <summary>
        /// 转义条件中的字符串值
        /// </summary>
        private static string SqlText(object value)
        {
            // Builds a quoted SQL literal body by doubling single quotes, e.g. O'Neil becomes
            // O''Neil; null and DBNull convert to an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 根据连接状态，设置控件的值
        /// </summary>
        /// <param name="connected"></param>
        private void SetControlStatus(bool connected)
        {
            // The machine grid and connect button are locked while connected so the selection
            // cannot change under an open connection; the tabs and disconnect button follow the
            // opposite state.
            dgMachine.Enabled = !connected;

            btndownload.Enabled= !connected;

            btnDisconnect.Enabled = connected;

            tabControl1.Enabled = connected;
        }


        /// <summary>
        /// 更新从考勤机下载的用户信息
        /// </summary>
        /// <returns></returns>
        private bool UpdateUsers()
        {
            // The new-user grid's table is copied so deleting unticked rows here does not remove
            // them from the grid if the save fails.
            System.Data.DataView dv = (System.Data.DataView)dgNewUserinfo.DataSource;
            DataTable dt = dv.Table.Copy();
            DataView newdv = dt.DefaultView;
            // The condition matches no row, so this returns an empty view with the employee
            // table's columns, used only to collect new employees for one batch insert.
            DataView emproot=_employeebi.QueryByCondition("1=2");//创建人事员工表结构
            // Runs backwards so deleting row i only shifts rows already visited.
            for (int i = newdv.Count - 1; i >= 0; i--)
            {
                if (!newdv[i]["是否选中"].Equals(true))
                {
                    newdv.Delete(i);
                    continue;
                }
                // The copy keeps the read-only flags DownloadUsers put on every column but the
                // tick column, so these two must be writable again before ids are filled in.
                newdv.Table.Columns["employeeid"].ReadOnly=false;
                newdv.Table.Columns["attuserinfoid"].ReadOnly = false;
                DataView empdv = _employeebi.QuerySimpleByCondition("employeename='" + SqlText(newdv[i]["employeename"]) + "'");
                // A name is matched only when exactly one employee carries it; with two namesakes,
                // or with matching switched off, the row falls through and no id is taken from the
                // name.
                if (chbComparename.Checked == true && empdv != null && empdv.Count == 1)//姓名比较成功，则获得employeeid
                {
                    newdv[i]["employeeid"] = empdv[0]["employeeid"].ToString();
                    newdv[i].EndEdit();
                    continue;
                }
                // With matching off and one namesake, Count is 1, so this branch is also skipped
                // and the row is saved with whatever employeeid the device row holds.
                if (empdv != null && empdv.Count == 0 && chbUpdateemployee.Checked == true)
                {
                    DataRowView drv = emproot.AddNew();
                    drv["employeeid"] = _employeebi.NewID;
                    // A device user without a name gets its enrollno as both employee name and
                    // employee number, e.g. a blank name on enrollno 15 creates employee "15" with
                    // number "15".
                    if (newdv[i]["employeename"].ToString().Length == 0)
                    {
                        drv["employeename"] = newdv[i]["enrollno"];
                        drv["employeeno"] = newdv[i]["enrollno"];
                    }
                    else
                    {
                        drv["employeename"] = newdv[i]["employeename"];
                    }

                    // New employees are filed under the root department.
                    drv["deptid"] = etier.business.util.Department.ROOTID;
                    drv.EndEdit();
                    newdv[i]["employeeid"] = drv["employeeid"];
                    newdv[i].EndEdit();
                }
            }
            // Employees are inserted before the attendance users so the employeeid values written
            // into newdv already exist.
            _employeebi.InsertRows(emproot);

            // Only if the attendance rows save does the fingerprint step run; a false result
            // leaves the dialog open.
            if (_attuserinfobi.InsertRows(newdv))
            {
                if (chbDownloadFinger.Checked)
                {
                    //下载指纹
                    _machinecontrol.DisableDevice();
                    // The device is disabled and asked to load all templates before the per-user
                    // reads below, and is enabled again at the end.
                    _machinecontrol.SendCommand("READALLTEMPLATE");
                    att.common.ProgressBarForm progress = new att.common.ProgressBarForm();
                    progress.Value = 0;
                    progress.Description = "正在下载指纹...";
                    progress.Show();
                    progress.MaxValue = newdv.Count;
                    for (int i = 0; i < newdv.Count; i++)
                    {
                        // Templates are read by the device enrollno and tagged with the employee
                        // id just resolved above.
                        System.Data.DataView fingerdv = _machinecontrol.DownloadFingerStr(newdv[i]["enrollno"].ToString(), newdv[i]["employeeid"].ToString());
                        if (fingerdv != null && fingerdv.Count > 0)
                        {
                            // Stored fingerprints are replaced only when the device returned some,
                            // so an employee with none on the device keeps the old ones.
                            _attfingerprintbi.DeleteByCondition("employeeid='" + SqlText(newdv[i]["employeeid"]) + "'");
                            _attfingerprintbi.InsertRows(fingerdv);
                        }
                        progress.Value += 1;
                    }

                    progress.Hide();
                    _machinecontrol.EnableDevice();
                }
                return true;
            }
                return false;
        }


        private void DownloadUsers()
        {
            
            // A failed connect does nothing here; any error message comes through
            // OnFireBusinessError.
            if (_machinecontrol.Connect())
            {
                // The machine control is also a form, shown as a wait window while the download
                // runs and hidden afterwards.
                Form form = (Form)_machinecontrol;
                form.Show();
                System.Data.DataView dvusers = _machinecontrol.DownloadUserInfo();
                form.Hide();
                if (dvusers != null && dvusers.Count > 0)
                {          
                    // The tick column is added before copying so both the new-user and
                    // matched-user tables have it as their last column.
                    dvusers.Table.Columns.Add("是否选中", typeof(bool));

                    DataTable dt = dvusers.Table.Copy();
                    DataView existdv = dt.DefaultView;
                    string enrollnostr = "";
                    // dvusers and existdv start as views over identical rows. Walking backwards
                    // and deleting index i from exactly one of them keeps the lower indices of
                    // both in step, so existdv[i] is always the same device user as dvusers[i].
                    for (int i = dvusers.Count - 1; i >= 0; i--)
                    {
                        DataView dv;
                        long enrollnum;
                       
                        // The ZKNEW SDK hands enrollno back only as a string, so it is matched as
                        // text. Other SDKs compare numerically when the value parses, so "0012" on
                        // the device matches a stored "12": the stored values holding the digits
                        // are read and compared here as numbers, as a cast in the query fails (or
                        // reads "12A" as 12) on a stored value that is no number. Values that do
                        // not parse fall back to a text match.
                        if(_machinecontrol.MachineControlType==att.business.function.SDKType.ZKNEW)//定制版SDK只支持字符串，兼容
                            dv= _attuserinfobi.QueryByCondition("enrollno='" + SqlText(dvusers[i]["enrollno"]) + "'");
                        else if (long.TryParse(Convert.ToString(dvusers[i]["enrollno"]).Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out enrollnum))
                        {
                          // The LIKE query only narrows candidates by digits: for a device value
                          // of 12 it may return "12", "0012", "112" and "12A", and the loop then
                          // drops "112" and "12A", leaving the two whose numeric value is 12.
                          dv  = _attuserinfobi.QueryByCondition("enrollno like '%" + enrollnum.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%'");
                          long stored;
                          for (int k = dv == null ? -1 : dv.Count - 1; k >= 0; k--)
                              if (!long.TryParse(Convert.ToString(dv[k]["enrollno"]).Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out stored) || stored != enrollnum)
                                  dv.Delete(k);
                        }
                        else
                          dv  = _attuserinfobi.QueryByCondition("enrollno='" + SqlText(dvusers[i]["enrollno"]) + "'");
                        if (dv != null && dv.Count > 0)
                        {
                            // The matched row takes the stored ids, so later sync and fingerprint
                            // actions work on the stored employee.
                            existdv[i]["employeeid"] = dv[0]["employeeid"];
                            existdv[i]["attuserinfoid"] =dv[0]["attuserinfoid"];

                            // A blank device name is filled from the database and flagged; a
                            // differing non-blank name is only flagged, matching the red note on
                            // that tab.
                            if (existdv[i]["employeename"].ToString().Length == 0)
                            {
                                existdv[i]["employeename"] = dv[0]["employeename"];
                                existdv[i]["description"] = "姓名不一致，考勤机上为空";
                            }
                            else if (!existdv[i]["employeename"].Equals(dv[0]["employeename"]))
                            {
                                existdv[i]["description"] = "姓名不一致，数据库为" + dv[0]["employeename"];
                            }
                            existdv[i].EndEdit();
                            // Collects quoted enrollnos with a trailing comma, e.g. "'12','7',",
                            // which is trimmed before use in the NOT IN list below.
                            enrollnostr = enrollnostr + "'" + SqlText(dvusers[i]["enrollno"]) + "',";//已经存在的，就不需要导入
                            dvusers.Delete(i);
                        }
                        else
                        {
                            existdv.Delete(i);
                        }
                    }

                    //将除选中列外的列设置为只读
                    for (int i = 0; i < dvusers.Table.Columns.Count - 1; i++)
                    {
                        // Stops one column short so the tick column, added last, stays editable.
                        dvusers.Table.Columns[i].ReadOnly = true;
                    }

                    this.dgNewUserinfo.DataSource = dvusers;
                    this.dgNewUserinfo.RetrieveStructure();

                    // Moves the tick column to the front of the grid; it is last in the table.
                    this.dgNewUserinfo.RootTable.Columns["是否选中"].Position = 0;

                    //将除选中列外的列设置为只读
                    for (int i = 0; i < existdv.Table.Columns.Count - 1; i++)
                    {
                        existdv.Table.Columns[i].ReadOnly = true;
                    }
                    this.dgExistedUserinfo.DataSource = existdv;
                    this.dgExistedUserinfo.RetrieveStructure();
                    this.dgExistedUserinfo.RootTable.Columns["是否选中"].Position = 0;

                   // Limits the local-user list to departments this login may see.
                   string privilegecondtion = _privilegebi.GetDeptConditionByUserID(etier.util.system.AppGlobalParams.loginBI.Userid);
                    DataView dv2 = null;
                   // Without matches the NOT IN clause is left out, since an empty list would not
                   // be valid SQL.
                   if (enrollnostr.Length > 0)
                       dv2 = _attuserinfobi.QueryByCondition("enrollno not in (" + enrollnostr.Substring(0, enrollnostr.Length - 1) + ") and " + privilegecondtion);
                   else
                       dv2 = _attuserinfobi.QueryByCondition(privilegecondtion);
                   dv2.Table.Columns.Add("是否选中", typeof(bool));
                   //将除选中列外的列设置为只读
                   for (int i = 0; i < dv2.Table.Columns.Count - 1; i++)
                   {
                       dv2.Table.Columns[i].ReadOnly = true;
                   }
                   this.dgLocalUser.DataSource = dv2;
                   this.dgLocalUser.RetrieveStructure();
                   this.dgLocalUser.RootTable.Columns["是否选中"].Position = 0;

                   
                    // Reached only when the device returned users; an empty device shows a message
                    // and the tabs stay disabled.
                    SetControlStatus(true);

                }
                else
                {
                    MessageBox.Show("考勤机上没有用户信息，请先在使用用户管理模块上传用户信息！", "提示");
                }
            }
        }

        
        /// <summary>
        /// 初始化窗口，加载所有的事件、数据源
        /// </summary>
        private void InitControls()
        {
            // Loads every configured machine with no filter.
            System.Data.DataView dv = _attmachinebi.QueryByCondition(null);

            if (dv != null && dv.Count > 0)
            {
                this.dgMachine.DataSource = dv;
                this.dgMachine.RetrieveStructure();

                if (_machineid != null && _machineid.Length > 0)
                {
                    this.dgMachine.SelectedItems.Clear();
                    for (int i = 0; i < dv.Count; i++)
                    {
                        if (dv[i]["attmachineid"].ToString() == _machineid)
                        {
                            // Setting Row moves the grid's current row to the saved machine so the
                            // next connect uses it.
                            this.dgMachine.Row = i;
                            break;
                        }
                    }
                }


            }
        }

        /// <summary>
        /// 窗口加载事件，窗口初始化函数
        /// </summary>
        private void AttUserInfoDownloadForm_Load(object sender, System.EventArgs e)
        {
            // Subscribed on every Load, so attendance-user errors show as message boxes.
            _attuserinfobi.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
            _bUpdated = false;
            this.InitControls();
        }

        /// <summary>
        /// 保存按钮事件，更新数据库
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Saving requires at least one ticked new user; ValidateValues shows the message
            // itself when none is ticked.
            if (ValidateValues())
            {
                if (UpdateUsers())
                {
                    MessageBox.Show("用户信息下载成功！", "提示");
                    _bUpdated = true;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// 退出按钮事件
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 校验值
        /// </summary>
        /// <returns></returns>
        private bool ValidateValues()
        {
            System.Data.DataView dataview = (System.Data.DataView)this.dgNewUserinfo.DataSource;
            // Table.Select checks every row of the table, not just those the view shows.
            if (dataview == null || dataview.Table.Select("是否选中=true").Length == 0)
            {
                MessageBox.Show("请选择需要下载的用户信息！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 异常处理
        /// </summary>
        private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            // The operation info is used as the box title and the error text as its body.
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }



        private void btndownload_Click(object sender, System.EventArgs e)
        {
            // Only a real data row qualifies, not a group or new-row line, and nothing happens
            // without a selection.
            if (dgMachine.Row >= 0 && dgMachine.GetRow().RowType==Janus.Windows.GridEX.RowType.Record)
            {
                // A fresh control and error subscription are created on each click, for the
                // machine id in the current row.
                _machinecontrol = att.business.ABOFactory.BOFactory.GetMachineControl(this.dgMachine.GetValue("attmachineid").ToString());
                _machinecontrol.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
                DownloadUsers();
            }
        }

        private void btnDownloadfingerprint_Click(object sender, System.EventArgs e)
        {
            System.Data.DataView dv = (System.Data.DataView)dgExistedUserinfo.DataSource;
            if (dv != null && dv.Count > 0)
            {
                // Ticked rows are read from the table, so the fingerprint loop uses DataRow
                // objects rather than view indexes.
                DataRow[] drs = dv.Table.Select("是否选中=true");
                if (drs.Length > 0)
                {
                    _machinecontrol.DisableDevice();
                    _machinecontrol.SendCommand("READALLTEMPLATE");
                    att.common.ProgressBarForm progress = new att.common.ProgressBarForm();
                    progress.Value = 0;
                    progress.Description = "正在下载指纹...";
                    progress.Show();
                    progress.MaxValue = drs.Length;
                    for (int i = 0; i < drs.Length; i++)
                    {
                        // Same device sequence as in UpdateUsers, but for matched users whose
                        // employeeid came from the database.
                        System.Data.DataView fingerdv = _machinecontrol.DownloadFingerStr(drs[i]["enrollno"].ToString(), drs[i]["employeeid"].ToString());
                        if (fingerdv != null && fingerdv.Count > 0)
                        {
                            _attfingerprintbi.DeleteByCondition("employeeid='" + SqlText(drs[i]["employeeid"]) + "'");
                            _attfingerprintbi.InsertRows(fingerdv);
                        }
                        progress.Value += 1;
                    }
                    progress.Hide();
                    _machinecontrol.EnableDevice();
                    MessageBox.Show("指纹下载成功！", "提示");
                }
                else
                    MessageBox.Show("请通过打勾选中需要下载指纹的员工！", "下载失败");
            }
        }

        private void btnSelectAllExisted_Click(object sender, System.EventArgs e)
        {
            System.Data.DataView dv = (System.Data.DataView)this.dgExistedUserinfo.DataSource;
            if (dv != null)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    // EndEdit commits each change so Table.Select and the grid see the new flag at
                    // once.
                    dv[i]["是否选中"] = true;
                    dv[i].EndEdit();
                }

            }
        }

        private void btnSelectAllNew_Click(object sender, System.EventArgs e)
        {
            System.Data.DataView dv = (System.Data.DataView)this.dgNewUserinfo.DataSource;
            if (dv != null)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    dv[i]["是否选中"] = true;
                    dv[i].EndEdit();
                }

            }
        }

        private void btnDeleteUser_Click(object sender, System.EventArgs e)
        {
            // Reconnects before acting; if the connection fails the click does nothing.
            if (!_machinecontrol.Connect())
                return;
            System.Data.DataView dv = (System.Data.DataView)this.dgNewUserinfo.DataSource;
            _machinecontrol.DisableDevice();
            // Backwards so rows removed from the view do not shift rows still to be checked; a row
            // is removed from the grid only when the device reports its deletion succeeded. The
            // database is not touched.
            for (int i = dv.Count - 1; i >= 0; i--)
            {

                if (dv[i]["是否选中"].Equals(true))
                {
                    if (_machinecontrol.DeleteUserInfo(dv[i]["enrollno"].ToString()))
                        dv.Delete(i);
                }

            }
            _machinecontrol.EnableDevice();
        }

        private void btnUnselectexist_Click(object sender, System.EventArgs e)
        {
            System.Data.DataView dv = (System.Data.DataView)this.dgExistedUserinfo.DataSource;
            if (dv != null)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    dv[i]["是否选中"] = false;
                    dv[i].EndEdit();
                }

            }
        }

        private void btnUnselectnew_Click(object sender, System.EventArgs e)
        {
            System.Data.DataView dv = (System.Data.DataView)this.dgNewUserinfo.DataSource;
            if (dv != null)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    dv[i]["是否选中"] = false;
                    dv[i].EndEdit();
                }

            }
        }

        private void btnUpdateCardno_Click(object sender, System.EventArgs e)
        {
            if (_machinecontrol.Connect())
            {
                // Works on a copy so removing description and resetting row states does not change
                // the grid.
                System.Data.DataView dv = ((System.Data.DataView)this.dgExistedUserinfo.DataSource).Table.Copy().DefaultView;
                dv.Table.Columns.Remove("description");
                // AcceptChanges marks every row Unchanged; reassigning the tick flag below then
                // marks only the ticked rows Modified, so the update writes just those.
                dv.Table.AcceptChanges();
                dv.RowFilter = "是否选中=true";
                foreach (DataRowView drv in dv)
                {
                    drv["是否选中"] = true;
                    drv.EndEdit();
                }
                _attuserinfobi.UpdateRows(dv);
                Form form = (Form)_machinecontrol;
                form.Show();
                // The same ticked rows, now carrying stored names and ids, are written back to the
                // device.
                _machinecontrol.UploadUserInfo(dv);
                form.Hide();
                MessageBox.Show("同步成功！", "提示");
                _bUpdated = true;
            }
        }

        private void btnDeleteUserExisted_Click(object sender, System.EventArgs e)
        {
            if (!_machinecontrol.Connect())
                return;
            System.Data.DataView dv = (System.Data.DataView)this.dgExistedUserinfo.DataSource;

            // Same backward removal as btnDeleteUser_Click, applied to matched users; here the
            // device is not disabled around the loop.
            for (int i = dv.Count - 1; i >= 0; i--)
            {

                if (dv[i]["是否选中"].Equals(true))
                {
                    if (_machinecontrol.DeleteUserInfo(dv[i]["enrollno"].ToString()))
                        dv.Delete(i);
                }

            }
        }

        private void btnUploadLocalUser_Click(object sender, System.EventArgs e)
        {
            if (!_machinecontrol.Connect())
                return;
            System.Data.DataView dv = (System.Data.DataView)dgLocalUser.DataSource;
            if (dv != null && dv.Count > 0)
            {
                // Works on a copy so unticked users are removed only from the upload set, not from
                // the grid.
                dv = dv.Table.Copy().DefaultView;
                string employeeidlist = "employeeid in(";
                for (int i = dv.Count - 1; i >= 0; i--)
                {
                    if (!dv[i]["是否选中"].Equals(true))
                        dv.Delete(i);
                    else
                        employeeidlist = employeeidlist + "'" + SqlText(dv[i]["employeeid"]) + "',";
                }
                // Replaces the trailing comma with the closing bracket, e.g. ids a and b give
                // "employeeid in('a','b')".
                employeeidlist = employeeidlist.Remove(employeeidlist.Length - 1, 1) + ")";
                DataView fingerview = null;
                // When fingerprints are left out, null is passed for the fingerprint view.
                if (chbIncludeFinger.Checked)
                    fingerview = _attfingerprintbi.QueryByCondition(employeeidlist);
                Form form = (Form)_machinecontrol;
                form.Show();
                _machinecontrol.UploadUserInfo(dv, fingerview);
                form.Hide();
                // Downloading again rebuilds all three grids so uploaded users move from the local
                // tab to the matched tab.
                if (MessageBox.Show("用户信息上传完成，是否重新下载用户信息？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    DownloadUsers();
            }

        }

        private void btnUnselectLocalUser_Click(object sender, System.EventArgs e)
        {
            System.Data.DataView dv = (System.Data.DataView)this.dgLocalUser.DataSource;
            if (dv != null)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    dv[i]["是否选中"] = false;
                    dv[i].EndEdit();
                }
            }
        }

        private void btnSelectLocalUser_Click(object sender, System.EventArgs e)
        {
            System.Data.DataView dv = (System.Data.DataView)this.dgLocalUser.DataSource;
            if (dv != null)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    dv[i]["是否选中"] = true;
                    dv[i].EndEdit();
                }
            }
        }

        private void AttUserInfoDownloadForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Errors while disconnecting are swallowed so they cannot stop the form from closing.
            try
            {
                if (_machinecontrol != null && _machinecontrol.IsConnected)
                    _machinecontrol.Disconnect();
            }
            catch
            { }
        }

        private void btnDisconnect_Click(object sender, System.EventArgs e)
        {
           
                if (_machinecontrol != null && _machinecontrol.IsConnected)
                    _machinecontrol.Disconnect();
            
            // The controls are reset even when no connection was open, so the machine can be
            // chosen again.
            SetControlStatus(false);
        }

      
    }
}
