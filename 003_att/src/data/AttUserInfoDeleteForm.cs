/*
 * Modal dialog that removes the users the caller passes in from chosen attendance and consumption
 * terminals, and optionally deletes their records or marks their cards cancelled. The caller sets
 * UserInfoDataView and IsDeleteUser before showing it. Load wires the business error events, then
 * InitControls binds the users and both machine lists and checks every user. On OK, ValidateValues
 * gates DeleteUsers, which clears each checked terminal before touching the database, and
 * IsUpdated reports whether that path ran.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using att.business.function;

namespace att.data
{
	public class AttUserInfoDeleteForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
        private ContextMenu cmSelectAllDays;
        private MenuItem miSelectAll;
        private MenuItem miClearSelect;
        private CheckedListBox clbMachines;
        private CheckedListBox clbUserInfos;
        private RadioButton rbdeleteuserinfo;
        private RadioButton rbdeletefingerprint;
        private GroupBox groupBox3;
        private CheckedListBox clbConsumeMachine;
        private CheckBox chbCancelIssued;
        private ContextMenu cmSelectMachine;
        private MenuItem miSelectAllMachine;
        private MenuItem miUnSelectAllMachine;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public AttUserInfoDeleteForm()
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
				if( components != null )
					components.Dispose();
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
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.clbMachines = new System.Windows.Forms.CheckedListBox();
            this.clbUserInfos = new System.Windows.Forms.CheckedListBox();
            this.cmSelectAllDays = new System.Windows.Forms.ContextMenu();
            this.miSelectAll = new System.Windows.Forms.MenuItem();
            this.miClearSelect = new System.Windows.Forms.MenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbdeleteuserinfo = new System.Windows.Forms.RadioButton();
            this.rbdeletefingerprint = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.clbConsumeMachine = new System.Windows.Forms.CheckedListBox();
            this.chbCancelIssued = new System.Windows.Forms.CheckBox();
            this.cmSelectMachine = new System.Windows.Forms.ContextMenu();
            this.miSelectAllMachine = new System.Windows.Forms.MenuItem();
            this.miUnSelectAllMachine = new System.Windows.Forms.MenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(352, 368);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(72, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "取消";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(264, 368);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "确定";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // clbMachines
            // 
            this.clbMachines.ContextMenu = this.cmSelectMachine;
            this.clbMachines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbMachines.Location = new System.Drawing.Point(3, 17);
            this.clbMachines.Name = "clbMachines";
            this.clbMachines.Size = new System.Drawing.Size(162, 244);
            this.clbMachines.TabIndex = 80;
            // 
            // clbUserInfos
            // 
            this.clbUserInfos.CheckOnClick = true;
            this.clbUserInfos.ColumnWidth = 90;
            this.clbUserInfos.ContextMenu = this.cmSelectAllDays;
            this.clbUserInfos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbUserInfos.Location = new System.Drawing.Point(3, 17);
            this.clbUserInfos.MultiColumn = true;
            this.clbUserInfos.Name = "clbUserInfos";
            this.clbUserInfos.Size = new System.Drawing.Size(234, 308);
            this.clbUserInfos.TabIndex = 81;
            // 
            // cmSelectAllDays
            // 
            this.cmSelectAllDays.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miSelectAll,
            this.miClearSelect});
            // 
            // miSelectAll
            // 
            this.miSelectAll.Index = 0;
            this.miSelectAll.Text = "全选";
            this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
            // 
            // miClearSelect
            // 
            this.miClearSelect.Index = 1;
            this.miClearSelect.Text = "全不选";
            this.miClearSelect.Click += new System.EventHandler(this.miClearSelect_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.clbMachines);
            this.groupBox1.Location = new System.Drawing.Point(272, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(168, 264);
            this.groupBox1.TabIndex = 83;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择考勤设备";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.clbUserInfos);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(240, 328);
            this.groupBox2.TabIndex = 84;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选中的用户信息";
            // 
            // rbdeleteuserinfo
            // 
            this.rbdeleteuserinfo.Checked = true;
            this.rbdeleteuserinfo.Location = new System.Drawing.Point(280, 288);
            this.rbdeleteuserinfo.Name = "rbdeleteuserinfo";
            this.rbdeleteuserinfo.TabIndex = 85;
            this.rbdeleteuserinfo.TabStop = true;
            this.rbdeleteuserinfo.Text = "删除所有信息";
            // 
            // rbdeletefingerprint
            // 
            this.rbdeletefingerprint.Location = new System.Drawing.Point(280, 320);
            this.rbdeletefingerprint.Name = "rbdeletefingerprint";
            this.rbdeletefingerprint.Size = new System.Drawing.Size(160, 24);
            this.rbdeletefingerprint.TabIndex = 86;
            this.rbdeletefingerprint.Text = "仅删除指纹信息";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.clbConsumeMachine);
            this.groupBox3.Location = new System.Drawing.Point(456, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(168, 264);
            this.groupBox3.TabIndex = 87;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "选择消费设备";
            // 
            // clbConsumeMachine
            // 
            this.clbConsumeMachine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbConsumeMachine.Location = new System.Drawing.Point(3, 17);
            this.clbConsumeMachine.Name = "clbConsumeMachine";
            this.clbConsumeMachine.Size = new System.Drawing.Size(162, 244);
            this.clbConsumeMachine.TabIndex = 80;
            // 
            // chbCancelIssued
            // 
            this.chbCancelIssued.Location = new System.Drawing.Point(456, 288);
            this.chbCancelIssued.Name = "chbCancelIssued";
            this.chbCancelIssued.TabIndex = 88;
            this.chbCancelIssued.Text = "取消已发卡";
            // 
            // cmSelectMachine
            // 
            this.cmSelectMachine.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miSelectAllMachine,
            this.miUnSelectAllMachine});
            // 
            // miSelectAllMachine
            // 
            this.miSelectAllMachine.Index = 0;
            this.miSelectAllMachine.Text = "全选";
            this.miSelectAllMachine.Click += new System.EventHandler(this.miSelectAllMachine_Click);
            // 
            // miUnSelectAllMachine
            // 
            this.miUnSelectAllMachine.Index = 1;
            this.miUnSelectAllMachine.Text = "全不选";
            this.miUnSelectAllMachine.Click += new System.EventHandler(this.miUnSelectAllMachine_Click);
            // 
            // AttUserInfoDeleteForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(640, 415);
            this.Controls.Add(this.chbCancelIssued);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.rbdeletefingerprint);
            this.Controls.Add(this.rbdeleteuserinfo);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttUserInfoDeleteForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "注销用户信息";
            this.Load += new System.EventHandler(this.AttUserInfoDeleteForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#region 属性和字段
		/// <summary>
		/// False after Load and set true only once OK passes validation and DeleteUsers returns, so
		/// callers read IsUpdated after the dialog closes.
		/// </summary>
		private bool _bUpdated = false;
		public bool IsUpdated{  get{ return _bUpdated; }
								set{ _bUpdated = value; } }

		private bool _bIsDeleteUser = false;
		/// <summary>
		/// Write-only and read during Load, so it must be set before the form is shown: it hides
		/// the cancel-card box and enables record deletion.
		/// </summary>
		public bool IsDeleteUser{  set{ _bIsDeleteUser = value; } }

		/// <summary>
		/// Rows must carry employeename, enrollno, attuserinfoid and cardstatus, which the code
		/// below reads or writes; InitControls also adds a computed column to this view's table.
		/// </summary>
		private System.Data.DataView _detaildv = null;
		public System.Data.DataView UserInfoDataView
		{ 
			get{ return _detaildv; }
			set{ _detaildv = value; }
		}
		/// <summary>
		/// One business object per form instance; Load routes their FireBusinessError events to
		/// OnFireBusinessError.
		/// </summary>
		private att.business.bi.AttUserInfoBI _attuserinfobi = att.business.ABOFactory.BOFactory.GetAttUserInfoBI();
		private att.business.bi.AttMachineBI _attmachinebi = att.business.ABOFactory.BOFactory.GetAttMachineBI();
        private att.business.bi.ConsumeMachineBI _consumemachinebi = att.business.ABOFactory.BOFactory.GetConsumeMachineBI();
		#endregion
        private bool DeleteUsers()
        {
            for (int i = 0; i < this.clbMachines.CheckedItems.Count; i++)
            {
                System.Data.DataRowView mac = (System.Data.DataRowView)this.clbMachines.CheckedItems[i];
                // A control object is fetched per checked attendance machine from its row's
                // attmachineid, not from the list's ValueMember, and gets its own error handler.
                IMachineControl machinectrl = att.business.ABOFactory.BOFactory.GetMachineControl(mac["attmachineid"].ToString());
                ((etier.business.common.BaseBI)machinectrl).FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
                // When Connect returns false the machine is skipped and the loop moves on to the
                // next one.
                if (machinectrl.Connect())
                {
                    for (int j = 0; j < this.clbUserInfos.CheckedItems.Count; j++)
                    {
                        System.Data.DataRowView userrow = (System.Data.DataRowView)this.clbUserInfos.CheckedItems[j];
                        // The radio choice is read per user, choosing full deletion or removal of
                        // fingerprint data only, both keyed by enrollno.
                        if (this.rbdeleteuserinfo.Checked)
                            machinectrl.DeleteUserInfo(userrow["enrollno"].ToString());
                        else
                            machinectrl.DeleteFingerStr(userrow["enrollno"].ToString());

                    }
                    // Disconnect happens once per machine, after all checked users are processed.
                    machinectrl.Disconnect();
                }
            }
            for (int i = 0; i < this.clbConsumeMachine.CheckedItems.Count; i++)
            {
                System.Data.DataRowView mac = (System.Data.DataRowView)this.clbConsumeMachine.CheckedItems[i];
                IConsumeControl machinectrl = att.business.ABOFactory.BOFactory.GetConsumeControl(mac["consumemachineid"].ToString());
                ((etier.business.common.BaseBI)machinectrl).FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
                if (machinectrl.Connect())
                {
                    for (int j = 0; j < this.clbUserInfos.CheckedItems.Count; j++)
                    {
                        System.Data.DataRowView userrow = (System.Data.DataRowView)this.clbUserInfos.CheckedItems[j];
                        // Consumption terminals only get deletions in "delete all" mode; in
                        // fingerprint-only mode they are connected and disconnected with nothing
                        // removed. enrollno is passed as both arguments.
                        if (this.rbdeleteuserinfo.Checked)
                            machinectrl.DeleteUserInfo(userrow["enrollno"].ToString(),userrow["enrollno"].ToString());
                    }
                    machinectrl.Disconnect();
                }
            }

            // Terminals are always cleared before the database is changed. With IsDeleteUser the
            // records are deleted in "delete all" mode, and the cancel-card box is ignored.
            if (this._bIsDeleteUser && this.rbdeleteuserinfo.Checked)
            {
                for (int j = 0; j < this.clbUserInfos.CheckedItems.Count; j++)
                {
                    System.Data.DataRowView userrow = (System.Data.DataRowView)this.clbUserInfos.CheckedItems[j];
                    // Delete acts on the ATTUSERINFOID held by the shared business object, so the
                    // id must be set right before each call.
                    this._attuserinfobi.ATTUSERINFOID = userrow["attuserinfoid"].ToString();
                    this._attuserinfobi.Delete();
                }
            }
            else if (chbCancelIssued.Checked)
            {
                for (int j = 0; j < this.clbUserInfos.CheckedItems.Count; j++)
                {
                    System.Data.DataRowView userrow = (System.Data.DataRowView)this.clbUserInfos.CheckedItems[j];
                    // Only checked rows are marked; EndEdit commits each edit to its row before
                    // the save.
                    userrow["cardstatus"] = "已注销";
                    userrow.EndEdit();
                }
                // The whole bound view, which is _detaildv, is handed to UpdateRows, not just the
                // checked rows.
                System.Data.DataView dv = (System.Data.DataView)this.clbUserInfos.DataSource;
                this._attuserinfobi.UpdateRows(dv);
            }

            return true;
        }

		/// <summary>
		/// Binds the three lists; the added expression column makes a row with employeename E and
		/// enrollno 7 display as "E-7".
		/// </summary>
		private void InitControls()
		{
            if (_bIsDeleteUser)
                this.chbCancelIssued.Visible = false;
            // With no view the user list stays empty, so ValidateValues stops any deletion.
            if (this._detaildv != null)
			{
                System.Data.DataColumn col=this._detaildv.Table.Columns.Add("显示内容");
                col.Expression = "employeename+'-'+ enrollno";
                clbUserInfos.DataSource = _detaildv;
                clbUserInfos.DisplayMember = "显示内容";
                clbUserInfos.ValueMember = "attuserinfoid";
            }
            System.Data.DataView macdv = _attmachinebi.QueryByCondition(null);
            // A null or empty query result leaves the list unbound, so none of its machines can be
            // chosen.
            if (macdv != null && macdv.Count > 0)
            {
                clbMachines.DataSource = macdv;
                clbMachines.DisplayMember = "machinename";
                clbMachines.ValueMember = "spec";
            }
            macdv = _consumemachinebi.QueryByCondition(null);
            if (macdv != null && macdv.Count > 0)
            {
                clbConsumeMachine.DataSource = macdv;
                clbConsumeMachine.DisplayMember = "machinename";
                clbConsumeMachine.ValueMember = "spec";
            }
            // Called directly with null arguments to start with every user checked; both machine
            // lists start unchecked.
            this.miSelectAll_Click(null, null);

		}

		private void AttUserInfoDeleteForm_Load(object sender, System.EventArgs e)
		{
			this._attuserinfobi.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
			this._attmachinebi.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
            this._consumemachinebi.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
            // Reset on each load so a reused form does not report an earlier success.
            this._bUpdated = false;

			this.InitControls();
		}


		private void btnSave_Click(object sender, System.EventArgs e)
		{
            // The && short-circuit means terminals are only contacted after validation passes.
            if (this.ValidateValues() && this.DeleteUsers())
            {
                this._bUpdated = true;
                // btnSave has no DialogResult, so closing a modal form here yields Cancel; callers
                // should check IsUpdated instead.
                this.Close();
            }
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private bool ValidateValues()
		{
            // At least one user must be checked before any terminal is contacted.
            if (this.clbUserInfos.CheckedItems.Count <= 0)
			{
                System.Windows.Forms.MessageBox.Show("请选择需要删除的用户信息！", "提示");
				return false;
			}
            // One checked machine in either list is enough.
            if ((this.clbMachines.CheckedItems.Count <= 0) && (this.clbConsumeMachine.CheckedItems.Count <= 0))
			{
                System.Windows.Forms.MessageBox.Show("请选择需要删除用户信息的设备！", "提示");
                return false;
			}
			return true;
		}


		/// <summary>
		/// One message box per raised error, so a failing run over several machines can show
		/// several boxes.
		/// </summary>
		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show(e.ErrMsg, e.OperateInfo,
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
		}

        /// <summary>
        /// Clears only the user list; it is the only list using this context menu.
        /// </summary>
        private void miClearSelect_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.clbUserInfos.Items.Count; i++)
			{
                this.clbUserInfos.SetItemChecked(i, false);
			}

        }

        private void miSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.clbUserInfos.Items.Count; i++)
            {
                this.clbUserInfos.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// This menu is attached to the attendance list only; the consumption list has no
        /// select-all menu.
        /// </summary>
        private void miSelectAllMachine_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.clbMachines.Items.Count; i++)
            {
                this.clbMachines.SetItemChecked(i, true);
            }

        }

        private void miUnSelectAllMachine_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.clbMachines.Items.Count; i++)
            {
                this.clbMachines.SetItemChecked(i, false);
            }

        }
	}
}
