/*
 * Lets an operator pick a consume machine, connect to it through an IConsumeControl from the
 * factory, and reconcile the users stored on the terminal with the stored attendance user records.
 * DownloadUsers splits the terminal's users by enrollno into a "new" grid and a "matched" grid,
 * and fills a third grid with stored users that were not matched, limited by the logged-in user's
 * department condition. Each grid gets an added boolean "是否选中" column: the select and unselect
 * buttons write it, and the save, delete and upload actions read it. _machinecontrol is set only
 * by btndownload_Click, and SetControlStatus keeps the tabs disabled until a connection is made.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using etier.util.system;

namespace att.consume
{
	public class ConsumeUserInfoDownloadForm : System.Windows.Forms.Form {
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
		   /// <summary>
		   /// Builds the layout. panel1 is docked at the top with the machine grid and the connect
		   /// and disconnect buttons. The tab control fills the rest and starts disabled.
		   /// btnDownloadfingerprint, btnUpdateCardno and chbIncludeFinger are created hidden, but
		   /// chbIncludeFinger is also checked.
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
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
			this.groupBox1.Text = "选择消费机";
			// 
			// dgMachine
			// 
			this.dgMachine.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgMachine.AlternatingColors = true;
			this.dgMachine.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMachine.AutoFocus = true;
			this.dgMachine.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMachine.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgMachine.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMachine.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMachine.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMachine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMachine.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMachine.FilterText = "";
			this.dgMachine.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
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
			this.dgMachine.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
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
			this.dgNewUserinfo.BackColor = System.Drawing.Color.GhostWhite;
			this.dgNewUserinfo.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgNewUserinfo.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgNewUserinfo.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgNewUserinfo.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgNewUserinfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgNewUserinfo.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgNewUserinfo.FilterText = "";
			this.dgNewUserinfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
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
			this.dgNewUserinfo.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgNewUserinfo.Size = new System.Drawing.Size(698, 254);
			this.dgNewUserinfo.TabIndex = 8;
			this.dgNewUserinfo.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// dgExistedUserinfo
			// 
			this.dgExistedUserinfo.AlternatingColors = true;
			this.dgExistedUserinfo.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgExistedUserinfo.AutoFocus = true;
			this.dgExistedUserinfo.BackColor = System.Drawing.Color.GhostWhite;
			this.dgExistedUserinfo.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgExistedUserinfo.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgExistedUserinfo.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgExistedUserinfo.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgExistedUserinfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgExistedUserinfo.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgExistedUserinfo.FilterText = "";
			this.dgExistedUserinfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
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
			this.dgExistedUserinfo.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgExistedUserinfo.Size = new System.Drawing.Size(698, 254);
			this.dgExistedUserinfo.TabIndex = 8;
			this.dgExistedUserinfo.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// chbUpdateemployee
			// 
			this.chbUpdateemployee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chbUpdateemployee.Checked = true;
			this.chbUpdateemployee.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbUpdateemployee.Location = new System.Drawing.Point(360, 42);
			this.chbUpdateemployee.Name = "chbUpdateemployee";
			this.chbUpdateemployee.Size = new System.Drawing.Size(112, 24);
			this.chbUpdateemployee.TabIndex = 87;
			this.chbUpdateemployee.Text = "插入到人事档案";
			// 
			// chbComparename
			// 
			this.chbComparename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chbComparename.Checked = true;
			this.chbComparename.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbComparename.Location = new System.Drawing.Point(360, 10);
			this.chbComparename.Name = "chbComparename";
			this.chbComparename.TabIndex = 88;
			this.chbComparename.Text = "姓名自动匹配";
			// 
			// btnDownloadfingerprint
			// 
			this.btnDownloadfingerprint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDownloadfingerprint.BackColor = System.Drawing.SystemColors.Control;
			this.btnDownloadfingerprint.Location = new System.Drawing.Point(584, 42);
			this.btnDownloadfingerprint.Name = "btnDownloadfingerprint";
			this.btnDownloadfingerprint.Size = new System.Drawing.Size(96, 23);
			this.btnDownloadfingerprint.TabIndex = 90;
			this.btnDownloadfingerprint.Text = "下载用户指纹";
			this.btnDownloadfingerprint.Visible = false;
			this.btnDownloadfingerprint.Click += new System.EventHandler(this.btnDownloadfingerprint_Click);
			// 
			// btnSelectAllNew
			// 
			this.btnSelectAllNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectAllNew.Location = new System.Drawing.Point(584, 10);
			this.btnSelectAllNew.Name = "btnSelectAllNew";
			this.btnSelectAllNew.Size = new System.Drawing.Size(48, 23);
			this.btnSelectAllNew.TabIndex = 91;
			this.btnSelectAllNew.Text = "全选";
			this.btnSelectAllNew.Click += new System.EventHandler(this.btnSelectAllNew_Click);
			// 
			// btnSelectAllExisted
			// 
			this.btnSelectAllExisted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
			this.btnUnselectnew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUnselectnew.Location = new System.Drawing.Point(632, 10);
			this.btnUnselectnew.Name = "btnUnselectnew";
			this.btnUnselectnew.Size = new System.Drawing.Size(48, 23);
			this.btnUnselectnew.TabIndex = 94;
			this.btnUnselectnew.Text = "反选";
			this.btnUnselectnew.Click += new System.EventHandler(this.btnUnselectnew_Click);
			// 
			// btnUnselectexist
			// 
			this.btnUnselectexist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUnselectexist.Location = new System.Drawing.Point(632, 10);
			this.btnUnselectexist.Name = "btnUnselectexist";
			this.btnUnselectexist.Size = new System.Drawing.Size(48, 23);
			this.btnUnselectexist.TabIndex = 95;
			this.btnUnselectexist.Text = "反选";
			this.btnUnselectexist.Click += new System.EventHandler(this.btnUnselectexist_Click);
			// 
			// btnUpdateCardno
			// 
			this.btnUpdateCardno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdateCardno.Location = new System.Drawing.Point(480, 42);
			this.btnUpdateCardno.Name = "btnUpdateCardno";
			this.btnUpdateCardno.Size = new System.Drawing.Size(88, 23);
			this.btnUpdateCardno.TabIndex = 96;
			this.btnUpdateCardno.Text = "同步机上信息";
			this.btnUpdateCardno.Visible = false;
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
			this.tabPage1.Text = "消费机上的新用户";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.dgLocalUser);
			this.tabPage3.Controls.Add(this.panel2);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(698, 326);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "消费机未登记用户";
			// 
			// dgLocalUser
			// 
			this.dgLocalUser.AlternatingColors = true;
			this.dgLocalUser.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgLocalUser.AutoFocus = true;
			this.dgLocalUser.BackColor = System.Drawing.Color.GhostWhite;
			this.dgLocalUser.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgLocalUser.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgLocalUser.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgLocalUser.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgLocalUser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgLocalUser.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgLocalUser.FilterText = "";
			this.dgLocalUser.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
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
			this.dgLocalUser.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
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
			this.btnSelectLocalUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectLocalUser.Location = new System.Drawing.Point(584, 8);
			this.btnSelectLocalUser.Name = "btnSelectLocalUser";
			this.btnSelectLocalUser.Size = new System.Drawing.Size(48, 23);
			this.btnSelectLocalUser.TabIndex = 95;
			this.btnSelectLocalUser.Text = "全选";
			this.btnSelectLocalUser.Click += new System.EventHandler(this.btnSelectLocalUser_Click);
			// 
			// chbIncludeFinger
			// 
			this.chbIncludeFinger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chbIncludeFinger.Checked = true;
			this.chbIncludeFinger.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbIncludeFinger.Location = new System.Drawing.Point(456, 40);
			this.chbIncludeFinger.Name = "chbIncludeFinger";
			this.chbIncludeFinger.Size = new System.Drawing.Size(112, 24);
			this.chbIncludeFinger.TabIndex = 98;
			this.chbIncludeFinger.Text = "上传指纹";
			this.chbIncludeFinger.Visible = false;
			// 
			// btnUploadLocalUser
			// 
			this.btnUploadLocalUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
			this.btnUnselectLocalUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
			this.tabPage2.Text = "软件和消费机匹配用户";
			// 
			// chbDownloadFinger
			// 
			this.chbDownloadFinger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chbDownloadFinger.Checked = true;
			this.chbDownloadFinger.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbDownloadFinger.Location = new System.Drawing.Point(472, 8);
			this.chbDownloadFinger.Name = "chbDownloadFinger";
			this.chbDownloadFinger.TabIndex = 96;
			this.chbDownloadFinger.Text = "下载指纹";
			// 
			// ConsumeUserInfoDownloadForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(706, 551);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.Name = "ConsumeUserInfoDownloadForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "下载消费用户信息";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ConsumeUserInfoDownloadForm_Closing);
			this.Load += new System.EventHandler(this.ConsumeUserInfoDownloadForm_Load);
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
		   private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.GroupBox groupBox1;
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
		private System.Windows.Forms.CheckBox chbDownloadFinger;
		private System.ComponentModel.Container components = null;
		#region 初始化
		/// <summary>
		/// Reset on Load and set to true after a successful save or sync. The caller reads it
		/// through IsUpdated.
		/// </summary>
		private bool _bUpdated = false;
		/// <summary>
		/// Set through MachineID before the form loads. InitControls uses it to preselect a machine
		/// row.
		/// </summary>
		private string _machineid = null;
		private att.business.bi.AttUserInfoBI _attuserinfobi = att.business.ABOFactory.BOFactory.GetAttUserInfoBI();
		private att.business.bi.ConsumeMachineBI _machinebi = att.business.ABOFactory.BOFactory.GetConsumeMachineBI();
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		/// <summary>
		/// Null until btndownload_Click. Each connect replaces it and attaches OnFireBusinessError
		/// to the new instance.
		/// </summary>
		private att.business.function.IConsumeControl _machinecontrol = null;
		private humanresource.business.bi.PrivilegeBI _privilegebi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
		private att.business.bi.AttFingerPrintBI _attfingerprintbi = att.business.ABOFactory.BOFactory.GetAttFingerPrintBI();
		public ConsumeUserInfoDownloadForm()
		{
			InitializeComponent();
			
		}
		#endregion
		#region 属性
		public bool IsUpdated
		{
			get { return _bUpdated; }
			set { _bUpdated = value; }
		}

		public string MachineID
		{
			get { return _machineid; }
			set { _machineid = value; }
		}
		#endregion
		//SQL字符串中的单引号转义
		private static string SqlText(object value)
		{
			// A null value gives "". For example, a'b becomes a''b, so the value fits inside a
			// quoted SQL literal.
			return value == null ? "" : value.ToString().Replace("'", "''");
		}
		/// <summary>
		/// true locks the machine grid and the connect button and enables disconnect and the tabs.
		/// false reverses every one of these.
		/// </summary>
		private void SetControlStatus(bool connected)
		{
			dgMachine.Enabled = !connected;
			btndownload.Enabled = !connected;
			btnDisconnect.Enabled = connected;
			tabControl1.Enabled = connected;
		}
		/// <summary>
		/// Works on a copy of the new-user table, so deleting unchecked rows here leaves the grid
		/// untouched. Returns the result of the attendance insert. On false the save handler keeps
		/// the form open.
		/// </summary>
		private bool UpdateUsers()
		{
			DataView dvT = ((DataView)dgNewUserinfo.DataSource).Table.Copy().DefaultView;
			//获取人事档案sql
			DataView dvNew = _employeebi.QueryByCondition("1=2");
			// Runs backwards because DataView.Delete shifts the indexes of the rows after it.
			for (int i = dvT.Count - 1; i >= 0; i--)
			{
				//如果不是选中state则移除
				if (!dvT[i]["是否选中"].Equals(true))
				{
					dvT.Delete(i);
				}
				else
				{
					//姓名自动匹配
					dvT.Table.Columns["employeeid"].ReadOnly = false;
					dvT.Table.Columns["attuserinfoid"].ReadOnly = false;
					// A user made here starts with no money: collected records are taken off this amount.
					dvT.Table.Columns["amount"].ReadOnly = false;
					dvT[i]["amount"] = 0;
					dvT[i].EndEdit();
					//插入人事
					DataView dvEmp = _employeebi.QuerySimpleByCondition("employeename='" + SqlText(dvT[i]["employeename"]) + "'");
					// An employeeid is taken only when exactly one employee has that name. If none
					// exists and chbUpdateemployee is checked, an employee is created. Two or more
					// matches, or a single match with name matching off, leave the row unchanged.
					if (this.chbComparename.Checked && dvEmp != null && dvEmp.Count == 1)
					{
						//做更新操作的时候是不会移除defaultview中数据行的。
						dvT[i]["employeeid"] = dvEmp[0]["employeeid"].ToString();
						dvT[i].EndEdit();
					}
					else if (dvEmp != null && dvEmp.Count == 0 && this.chbUpdateemployee.Checked)
					{
						// New employees go under the root department. A terminal user with an
						// empty name gets its enrollno as both the name and the employee number.
						DataRowView drEmployee = dvNew.AddNew();
						drEmployee["employeeid"] = _employeebi.NewID;
						if (dvT[i]["employeename"].ToString().Length == 0)
						{
							drEmployee["employeename"] = dvT[i]["enrollno"];
							drEmployee["employeeno"] = dvT[i]["enrollno"];
						}
						else
						{
							drEmployee["employeename"] = dvT[i]["employeename"];
						}
						drEmployee["deptid"] = etier.business.util.Department.ROOTID;
						drEmployee.EndEdit();
						dvT[i]["employeeid"] = drEmployee["employeeid"];
						dvT[i].EndEdit();
					}
				}
			}
			//插入人事档案
			_employeebi.InsertRows(dvNew);
			if (_attuserinfobi.InsertRows(dvT))
			{
				if (this.chbDownloadFinger.Checked)
				{
					// The device is disabled for the whole fingerprint read and enabled again at
					// the end.
					_machinecontrol.DisableDevice();
					//开始考勤机重读所有指纹
					_machinecontrol.SendCommand("READALLTEMPLATE");
					//显示进度条
					att.common.ProgressBarForm frmProgress = new att.common.ProgressBarForm();
					frmProgress.Value = 0;
					frmProgress.Description = "正在下载指纹...";
					frmProgress.Show();
					frmProgress.MaxValue = dvT.Count;
					//下载指纹
					for (int i = 0; i < dvT.Count; i++)
					{
						// Stored fingerprints for an employee are replaced only when the terminal
						// returns at least one. An empty result keeps the old ones.
						DataView dv = _machinecontrol.DownloadFingerStr(dvT[i]["enrollno"].ToString(), dvT[i]["employeeid"].ToString());
						if (dv != null && dv.Count > 0)
						{
							_attfingerprintbi.DeleteByCondition("employeeid='" + SqlText(dvT[i]["employeeid"]) + "'");
							_attfingerprintbi.InsertRows(dv);
						}
						frmProgress.Value += 1;
					}
					frmProgress.Hide();
					_machinecontrol.EnableDevice();
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Does nothing if Connect fails. The first call also enables the tabs, so it runs again
		/// after an upload to refresh all three grids.
		/// </summary>
		private void DownloadUsers()
		{
			if (_machinecontrol.Connect())
			{
				SetControlStatus(true);
				DataView dv = _machinecontrol.DownloadUserInfo();
				if (dv != null && dv.Count > 0)
				{
					// The added column is last. That is why the later read-only loops stop at
					// Count - 1: it leaves only this column editable.
					dv.Table.Columns.Add("是否选中", typeof(bool));
					//声明一个已经存在的用户链接对象
					DataView dvExist = dv.Table.Copy().DefaultView;
					string strMatchenrollno = "";
					for (int i = dv.Count - 1; i >= 0; i--)
					{
						DataView dvT;
						// ZKNEW terminals match enrollno as exact text.
						if (_machinecontrol.MachineControlType == att.business.function.SDKType.ZKNEW)
						{
							dvT = this._attuserinfobi.QueryByCondition("enrollno='" + SqlText(dv[i]["enrollno"]) + "'");
						}
						else
						{
							// Other SDK types compare the number, not the text. For example, a
							// stored "0012" matches a terminal value of "12": the stored values
							// holding the digits are read and compared here as numbers, as a cast
							// in the query fails (or reads "12A" as 12) on a stored value that is
							// no number.
							long enrollnum, stored;
							dvT = null;
							if (long.TryParse(Convert.ToString(dv[i]["enrollno"]).Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out enrollnum))
							{
								// The LIKE query is only a broad prefilter. For terminal value 12
								// it also returns stored "112", which parses to 112 and is
								// removed. A terminal enrollno that is not a number leaves dvT
								// null, so the user counts as new.
								dvT = this._attuserinfobi.QueryByCondition("enrollno like '%" + enrollnum.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%'");
								for (int k = dvT == null ? -1 : dvT.Count - 1; k >= 0; k--)
									if (!long.TryParse(Convert.ToString(dvT[k]["enrollno"]).Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out stored) || stored != enrollnum)
										dvT.Delete(k);
							}
						}
						//已经存在用户
						if (dvT != null && dvT.Count > 0)
						{
							// If several stored records match, the first one supplies the ids.
							dvExist[i]["employeeid"] = dvT[0]["employeeid"];
							dvExist[i]["attuserinfoid"] = dvT[0]["attuserinfoid"];
							//如果机器里面姓名为空
							if (dvExist[i]["employeename"].ToString().Length == 0)
							{
								dvExist[i]["employeename"] = dvT[0]["employeename"];
								dvExist[i]["description"] = "姓名不一致，考勤机上为空";
							}
							else if (!dvExist[i]["employeename"].Equals(dvT[0]["employeename"]))
							{
								dvExist[i]["description"] = "姓名不一致，数据库为" + dvT[0]["employeename"];
							}
							dvExist[i].EndEdit();
							// Builds a list such as 'a','b', with a trailing comma, which the
							// Substring below strips.
							strMatchenrollno += "'" + SqlText(dv[i]["enrollno"]) + "',";
							dv.Delete(i);

						}
						else
						{
							//新用户
							dvExist.Delete(i);
						}
					}
					for (int i = 0; i < dv.Table.Columns.Count - 1; i++)
					{
						dv.Table.Columns[i].ReadOnly = true;
					}
					dgNewUserinfo.DataSource = dv;
					dgNewUserinfo.RetrieveStructure();
					dgNewUserinfo.RootTable.Columns["是否选中"].Position = 0;

					for (int i = 0; i < dvExist.Table.Columns.Count - 1; i++)
					{
						dvExist.Table.Columns[i].ReadOnly = true;
					}
					dgExistedUserinfo.DataSource = dvExist;
					dgExistedUserinfo.RetrieveStructure();
					dgExistedUserinfo.RootTable.Columns["是否选中"].Position = 0;
					//绑定服务器未登记用户
					string strCondition = _privilegebi.GetDeptConditionByUserID(etier.util.system.AppGlobalParams.loginBI.Userid);
					if (strMatchenrollno.Length > 0)
					{
						DataView dvtemp = _attuserinfobi.QueryByCondition("enrollno not in (" + strMatchenrollno.Substring(0, strMatchenrollno.Length - 1) + ") and " + strCondition);
						dvtemp.Table.Columns.Add("是否选中", typeof(bool));
						for (int i = 0; i < dvtemp.Table.Columns.Count - 1; i++)
						{
							dvtemp.Table.Columns[i].ReadOnly = true;
						}
						dgLocalUser.DataSource = dvtemp;
						dgLocalUser.RetrieveStructure();
						dgLocalUser.RootTable.Columns["是否选中"].Position = 0;
					}
					else
					{
						// With no matched users, every stored user in scope is listed.
						DataView dvtemp = _attuserinfobi.QueryByCondition(strCondition);
						dvtemp.Table.Columns.Add("是否选中", typeof(bool));
						dgLocalUser.DataSource = dvtemp;
						dgLocalUser.RetrieveStructure();
						dgLocalUser.RootTable.Columns["是否选中"].Position = 0;
					}
				}
				else
				{
					// Shown when the terminal returns no users. The tabs stay enabled and the
					// grids keep any earlier data.
					MessageBox.Show("考勤机上没有用户信息，请先在使用用户管理模块上传用户信息！", "提示");
				}
			}
		}
		/// <summary>
		/// A null condition loads every consume machine.
		/// </summary>
		private void InitControls()
		{
			//绑定考勤机
			DataView dvMachine = _machinebi.QueryByCondition(null);
			if (dvMachine != null && dvMachine.Count > 0)
			{
				dgMachine.DataSource = dvMachine;
				dgMachine.RetrieveStructure();
				// Preselects the row whose consumemachineid equals MachineID. If none matches, nothing
				// stays selected.
				if (_machineid != null && _machineid.Length > 0)
				{
					// Clears the selection first. Setting Row then moves the current row to the
					// matching machine, which btndownload_Click reads.
					dgMachine.SelectedItems.Clear();
					for (int i = 0; i < dvMachine.Count; i++)
					{
						if (dvMachine[i]["consumemachineid"].ToString() == _machineid)
						{
							dgMachine.Row = i;
							break;
						}
					}
				}
			}
		}
		private void ConsumeUserInfoDownloadForm_Load(object sender, System.EventArgs e)
		{
			// Only the attendance user BI reports errors through this handler. The machine control
			// gets its own subscription on connect.
			this._attuserinfobi.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
			this._bUpdated = false;
			InitControls();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Because of the short-circuit, UpdateUsers runs only when at least one new user is
			// checked.
			if (ValidateValues() && UpdateUsers())
			{
				MessageBox.Show("用户信息下载成功！", "提示");
				this._bUpdated = true;
				this.Close();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private bool ValidateValues()
		{
			DataView dv = (DataView)dgNewUserinfo.DataSource;
			// Counts checked rows in the whole table, not just the rows the view shows.
			if (dv == null || dv.Table.Select("是否选中=true").Length == 0)
			{
				MessageBox.Show("请选择需要下载的用户信息！", "提示");
				return false;
			}
			return true;
		}
		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void btndownload_Click(object sender, System.EventArgs e)
		{
			// Requires the current row to be a data record, not a group or new row, before reading
			// consumemachineid.
			if (dgMachine.Row >= 0 && dgMachine.GetRow().RowType == RowType.Record)
			{
				_machinecontrol = att.business.ABOFactory.BOFactory.GetConsumeControl(dgMachine.GetValue("consumemachineid").ToString());
				this._machinecontrol.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
				DownloadUsers();
			}
		}

		private void btnDownloadfingerprint_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Writes only the rows the view currently shows. The unselect and local-user variants
		/// below follow the same pattern.
		/// </summary>
		private void btnSelectAllExisted_Click(object sender, System.EventArgs e)
		{
			DataView dv = (DataView)dgExistedUserinfo.DataSource;
			if (dv != null)
			{
				for (int i = 0; i < dv.Count; i++)
				{
					dv[i]["是否选中"] = true;
					dv[i].EndEdit();
				}
			}
		}

		private void btnSelectAllNew_Click(object sender, System.EventArgs e)
		{
			DataView dv = (DataView)dgNewUserinfo.DataSource;
			if (dv != null)
			{
				for (int i = 0; i < dv.Count; i++)
				{
					dv[i]["是否选中"] = true;
					dv[i].EndEdit();
				}
			}
		}

		/// <summary>
		/// Connects again before deleting. A grid row is removed only when the terminal reports
		/// success, so failed rows stay listed. The device is disabled while the deletes run.
		/// </summary>
		private void btnDeleteUser_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol.Connect())
			{
				DataView dv = (DataView)dgNewUserinfo.DataSource;
				_machinecontrol.DisableDevice();
				for (int i = dv.Count - 1; i >= 0; i--)
				{
					if (dv[i]["是否选中"].Equals(true))
					{
						//删除成功才能去掉
						if (_machinecontrol.DeleteUserInfo(dv[i]["enrollno"].ToString(), dv[i]["cardno"].ToString()))
						{
							dv.Delete(i);
						}
					}
				}
				_machinecontrol.EnableDevice();
			}
		}

		private void btnUnselectexist_Click(object sender, System.EventArgs e)
		{
			DataView dv = (DataView)dgExistedUserinfo.DataSource;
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
			DataView dv = (DataView)dgNewUserinfo.DataSource;
			if (dv != null)
			{
				for (int i = 0; i < dv.Count; i++)
				{
					dv[i]["是否选中"] = false;
					dv[i].EndEdit();
				}
			}
		}

		/// <summary>
		/// AcceptChanges first commits pending row states, dropping rows deleted from the view.
		/// Every remaining row is then checked, written back to the stored records, and uploaded to
		/// the terminal.
		/// </summary>
		private void btnUpdateCardno_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol.Connect())
			{
				DataView dv = (DataView)dgExistedUserinfo.DataSource;
				dv.Table.AcceptChanges();
				for (int i = 0; i < dv.Count; i++)
				{
					dv[i]["是否选中"] = true;
					dv[i].EndEdit();
				}
				_attuserinfobi.UpdateRows(dv);
				_machinecontrol.UploadUserInfo(dv);
				MessageBox.Show("同步成功！", "提示");
				this._bUpdated = true;
			}
		}

		/// <summary>
		/// Same rule as btnDeleteUser_Click: a row leaves the matched grid only after the terminal
		/// confirms the delete.
		/// </summary>
		private void btnDeleteUserExisted_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol.Connect())
			{
				DataView dv = (DataView)dgExistedUserinfo.DataSource;
				for (int i = dv.Count - 1; i >= 0; i--)
				{
					if (dv[i]["是否选中"].Equals(true))
					{
						if (_machinecontrol.DeleteUserInfo(dv[i]["enrollno"].ToString(), dv[i]["cardno"].ToString()))
						{
							dv.Delete(i);
						}
					}
				}
			}
		}

		/// <summary>
		/// 上传用户
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnUploadLocalUser_Click(object sender, System.EventArgs e)
		{
			if (_machinecontrol.Connect())
			{
				DataView dv = (DataView)dgLocalUser.DataSource;
				if (dv != null && dv.Count > 0)
				{
					// Works on a copy, so unchecked rows vanish only from what is uploaded, not
					// from the grid.
					dv = dv.Table.Copy().DefaultView;
					string sqlemp = "employeeid in(";
					for (int i = dv.Count - 1; i >= 0; i--)
					{
						if (!dv[i]["是否选中"].Equals(true))
						{
							dv.Delete(i);
						}
						else
						{
							sqlemp += "'" + SqlText(dv[i]["employeeid"]) + "',";
						}
					}
					// Replaces the trailing comma with a closing bracket. For example, E1 and E2
					// give employeeid in('E1','E2').
					sqlemp = sqlemp.Remove(sqlemp.Length - 1, 1) + ")";
					DataView dvFinger = null;
					// The checkbox is hidden but checked at design time, so fingerprints are
					// queried unless code unchecks it.
					if (this.chbIncludeFinger.Checked)
					{
						//考虑需要用户的指纹 
						dvFinger = _attfingerprintbi.QueryByCondition(sqlemp);
					}
					_machinecontrol.UploadUserInfo(dv, dvFinger);
					if (MessageBox.Show("用户信息上传完成，是否重新下载用户信息？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						DownloadUsers();
					}
				}
			}
		}

		private void btnUnselectLocalUser_Click(object sender, System.EventArgs e)
		{
			DataView dv = (DataView)dgLocalUser.DataSource;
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
			DataView dv = (DataView)dgLocalUser.DataSource;
			if (dv != null)
			{
				for (int i = 0; i < dv.Count; i++)
				{
					dv[i]["是否选中"] = true;
					dv[i].EndEdit();
				}
			}
		}

		private void ConsumeUserInfoDownloadForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing the form drops an open connection.
			if (_machinecontrol != null && _machinecontrol.IsConnected)
			{
				_machinecontrol.Disconnect();
			}
		}

		private void btnDisconnect_Click(object sender, System.EventArgs e)
		{
			// The control state resets even when no connection was made.
			if (_machinecontrol != null && _machinecontrol.IsConnected)
			{
				_machinecontrol.Disconnect();
			}
			//改变控件状态
			SetControlStatus(false);
		}
	}
}
