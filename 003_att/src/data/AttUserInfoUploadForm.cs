/*
 * Uploads selected attendance user records, optionally with their fingerprint data, to the
 * attendance machines checked in a Windows Forms dialog. A caller may set UserInfoDataView before
 * showing the form; on load those rows are bound to the user list, or a user picker opens if none
 * were given, and the machine list is filled. OK validates the selection, then connects to each
 * checked machine in turn, uploads, disconnects and reports any machines that failed to connect.
 * IsUpdated and an OK dialog result tell the caller the upload ran.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using att.data;
using etier.util;
using att.util;

using att.business;
using etier.business;
using att.business.bi;
using att.business.function;

namespace att.data
{
	public class AttUserInfoUploadForm : System.Windows.Forms.Form
	{
        
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ContextMenu cmSelectAllDays;
        private System.Windows.Forms.MenuItem miSelectAll;
        private System.Windows.Forms.MenuItem miClearSelect;
        private System.Windows.Forms.CheckedListBox clbMachines;

        private System.Windows.Forms.CheckedListBox clbUserInfos;
        private System.Windows.Forms.CheckBox chbUploadFingerprint;
        private System.Windows.Forms.Button btnSelectUser;
        private System.Windows.Forms.ContextMenu cmSelectMachine;
        private System.Windows.Forms.MenuItem miSelectAllMachine;
        private System.Windows.Forms.MenuItem miUnSelectAllMachine;
        /// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Reset on load and set to true only in btnSave_Click after UploadUsers returns.
        /// </summary>
        private bool _bUpdated = false;
        /// <summary>
        /// Rows bound to clbUserInfos; UploadUsers assumes list item i is row i of this view's
        /// table.
        /// </summary>
        private DataView _detaildv = null;

        /// <summary>
        /// Business objects are fetched from the factory once per form instance.
        /// </summary>
        private AttUserInfoBI _attuserinfobi = att.business.ABOFactory.BOFactory.GetAttUserInfoBI();
        private AttMachineBI _attmachinebi = att.business.ABOFactory.BOFactory.GetAttMachineBI();
        private AttFingerPrintBI _attfingerprintbi = att.business.ABOFactory.BOFactory.GetAttFingerPrintBI();

		public AttUserInfoUploadForm()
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
		}

		#region 设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.clbMachines = new System.Windows.Forms.CheckedListBox();
            this.cmSelectMachine = new System.Windows.Forms.ContextMenu();
            this.miSelectAllMachine = new System.Windows.Forms.MenuItem();
            this.miUnSelectAllMachine = new System.Windows.Forms.MenuItem();
            this.clbUserInfos = new System.Windows.Forms.CheckedListBox();
            this.cmSelectAllDays = new System.Windows.Forms.ContextMenu();
            this.miSelectAll = new System.Windows.Forms.MenuItem();
            this.miClearSelect = new System.Windows.Forms.MenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chbUploadFingerprint = new System.Windows.Forms.CheckBox();
            this.btnSelectUser = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(392, 312);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(72, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "取消";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(304, 312);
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
            this.clbMachines.Size = new System.Drawing.Size(194, 228);
            this.clbMachines.TabIndex = 80;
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
            // clbUserInfos
            // 
            this.clbUserInfos.CheckOnClick = true;
            this.clbUserInfos.ColumnWidth = 100;
            this.clbUserInfos.ContextMenu = this.cmSelectAllDays;
            this.clbUserInfos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbUserInfos.Location = new System.Drawing.Point(3, 17);
            this.clbUserInfos.MultiColumn = true;
            this.clbUserInfos.Name = "clbUserInfos";
            this.clbUserInfos.Size = new System.Drawing.Size(258, 260);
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
            this.groupBox1.Location = new System.Drawing.Point(288, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 248);
            this.groupBox1.TabIndex = 83;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择考勤机";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.clbUserInfos);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(264, 280);
            this.groupBox2.TabIndex = 84;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选中的用户信息";
            // 
            // chbUploadFingerprint
            // 
            this.chbUploadFingerprint.Checked = true;
            this.chbUploadFingerprint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbUploadFingerprint.Location = new System.Drawing.Point(296, 272);
            this.chbUploadFingerprint.Name = "chbUploadFingerprint";
            this.chbUploadFingerprint.TabIndex = 85;
            this.chbUploadFingerprint.Text = "上传指纹信息";
            // 
            // btnSelectUser
            // 
            this.btnSelectUser.Location = new System.Drawing.Point(24, 312);
            this.btnSelectUser.Name = "btnSelectUser";
            this.btnSelectUser.TabIndex = 86;
            this.btnSelectUser.Text = "选择用户";
            this.btnSelectUser.Click += new System.EventHandler(this.btnSelectUser_Click);
            // 
            // AttUserInfoUploadForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(506, 351);
            this.Controls.Add(this.btnSelectUser);
            this.Controls.Add(this.chbUploadFingerprint);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttUserInfoUploadForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "上传考勤用户信息";
            this.Load += new System.EventHandler(this.AttUserInfoUploadForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region 属性

        public bool IsUpdated
        {
            get { return _bUpdated; }
            set { _bUpdated = value; }
        }
        /// <summary>
        /// Set this before the form loads to pre-fill the user list; if it is null at load, the
        /// user picker opens instead.
        /// </summary>
        public DataView UserInfoDataView
        {
            set { _detaildv = value; }
            get { return _detaildv; }
        }

        #endregion

        private bool UploadUsers()
        {
            // Works on a copy so deleting unchecked rows leaves the bound list untouched.
            DataView users = _detaildv.Table.Copy().DefaultView;
            string strfilter = "employeeid in(";
            
            int i;
            // Walks backwards so each deletion only removes rows past the current index, and
            // users[i] still refers to list item i.
            for (i = clbUserInfos.Items.Count - 1; i >= 0; i--)
            {
                if (!clbUserInfos.GetItemChecked(i))
                {
                    users.Delete(i);
                }
                else
                {
                    // Single quotes are doubled so each id stays a valid string literal in the
                    // filter.
                    strfilter = strfilter + "'" + users[i]["employeeid"].ToString().Replace("'", "''") + "',";
                }
            }
            // Drops the trailing comma: for checked ids B2 and A1 the loop yields "employeeid
            // in('B2','A1'," and this gives "employeeid in('B2','A1')". ValidateValues guarantees
            // at least one checked user, so a comma is there to remove.
            strfilter = strfilter.Remove(strfilter.Length - 1, 1) + ")";

            DataView dvfinger = null;
            // When the box is unchecked, dvfinger stays null and only user rows are passed to each
            // machine.
            if (chbUploadFingerprint.Checked)
            {
                dvfinger = _attfingerprintbi.QueryByCondition(strfilter);
            }


            string strMsg = "";
            for (i = 0; i < clbMachines.CheckedItems.Count; i++)
            {
                DataRowView mrow = (DataRowView)clbMachines.CheckedItems[i];
                // Each checked machine gets its own control, looked up by the row's attmachineid.
                IMachineControl mmc = att.business.ABOFactory.BOFactory.GetMachineControl(mrow["attmachineid"].ToString());
                ((etier.business.common.BaseBI)mmc).FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
                if (mmc.Connect())
                {
                    // The machine control is also a Form; it is shown while the upload runs and
                    // hidden before disconnecting.
                    Form mForm = (Form)mmc;
                    mForm.Show();
                    mmc.UploadUserInfo(users, dvfinger);
                    mForm.Hide();
                    mmc.Disconnect();
                }
                else
                {
                    // Names of machines that failed to connect are collected; the summary message
                    // lists them, or reports that every machine finished.
                    strMsg += mrow["machinename"].ToString() + "连接失败 ";
                }
            }
            if (strMsg.Length > 0)
            {
                MessageBox.Show(strMsg);
            }
            else
            {
                MessageBox.Show("所有考勤机上传完成！");
            }
            // Every path that completes returns true, so btnSave marks the form updated once
            // validation has passed.
            return true;
        }

        private void InitControls()
        {
            if (this._detaildv != null)
            {
                // Computed display column: a row with employeename X and enrollno 7 shows as
                // "X-7". It is added to the table the caller supplied.
                DataColumn dc = _detaildv.Table.Columns.Add("显示内容");
                dc.Expression = "employeename+'-'+ enrollno";
                
                clbUserInfos.DataSource = _detaildv;
                this.clbUserInfos.DisplayMember = "显示内容";
                this.clbUserInfos.ValueMember = "attuserinfoid";
            }
            else
            {
                // No preset rows, so the picker opens as soon as the form loads.
                btnSelectUser_Click(null, null);
            }

            // A null condition lists all machines; if none come back, the list stays empty and
            // ValidateValues will refuse to upload.
            DataView mdv = _attmachinebi.QueryByCondition(null);
            if (mdv != null && mdv.Count > 0)
            {
                clbMachines.DataSource = mdv;
                clbMachines.DisplayMember = "machinename";
                clbMachines.ValueMember = "spec";
            }

            // All users start checked; no machines are checked by default.
            miSelectAll_Click(null, null);
        }

        private void AttUserInfoUploadForm_Load(object sender, System.EventArgs e)
        {
            _attuserinfobi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
            this._bUpdated = false;
            InitControls();
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            if (ValidateValues())
            {
                if (UploadUsers())
                {
                    _bUpdated = true;
                    // Setting DialogResult closes the modal dialog with OK.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }


        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        //校验数据合法性
        //校验合格返回true 否则返回false
        private bool ValidateValues()
        {
            if (this.clbUserInfos.CheckedItems.Count <= 0)
            {
                MessageBox.Show("请选择需要上传的用户信息！", "提示");
                return false;
            }
            if (clbMachines.CheckedItems.Count <= 0)
            {
                // If no machine is checked but one is highlighted, that machine is checked for the
                // user and validation passes.
                if (this.clbMachines.SelectedIndex >= 0)
                {
                    clbMachines.SetItemChecked(this.clbMachines.SelectedIndex, true);
                }
                else
                {
                    MessageBox.Show("请选择考勤机设备！", "提示");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shared by the user business object and each machine control to show their errors in a
        /// message box.
        /// </summary>
        private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void miClearSelect_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < clbUserInfos.Items.Count; i++)
            {
                this.clbUserInfos.SetItemChecked(i, false);
            }
        }

        private void miSelectAll_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < clbUserInfos.Items.Count; i++)
            {
                this.clbUserInfos.SetItemChecked(i, true);
            }
        }

        private void btnSelectUser_Click(object sender, System.EventArgs e)
        {
            // The picker lists users through the same business object used for the later query.
            HumanResource.common.SelectWithPrivilegeDialog fSelect = new HumanResource.common.SelectWithPrivilegeDialog();
            fSelect.BusinessInterface = _attuserinfobi;
            if (fSelect.ShowDialog() == DialogResult.OK)
            {
                // Builds an unquoted id list, e.g. ids 3, 5, 9 give "attuserinfoid in (3,5,9)";
                // the first element is read, so OK must return at least one id.
                string filter = "attuserinfoid in (" + fSelect.SelectIDs[0];
                for (int i = 1; i < fSelect.SelectIDs.Length; i++)
                {
                    filter += "," + fSelect.SelectIDs[i];
                }
                filter += ")";
                // Replaces any earlier selection, with the same computed display column added as
                // in InitControls.
                _detaildv = _attuserinfobi.QueryByCondition(filter);
                DataColumn dc = _detaildv.Table.Columns.Add("显示内容");
                dc.Expression = "employeename+'-'+ enrollno";
                
                clbUserInfos.DataSource = _detaildv;
                this.clbUserInfos.DisplayMember = "显示内容";
                this.clbUserInfos.ValueMember = "attuserinfoid";

                // Newly picked users all start checked.
                miSelectAll_Click(null, null);

            }
        }

        private void miSelectAllMachine_Click(object sender, System.EventArgs e)
        {
            // Checks every machine in the list; the handler below unchecks every machine.
            for (int i = 0; i < clbMachines.Items.Count; i++)
            {
                this.clbMachines.SetItemChecked(i, true);
            }
        }

        private void miUnSelectAllMachine_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < clbMachines.Items.Count; i++)
            {
                this.clbMachines.SetItemChecked(i, false);
            }
        }

    }
}
