/*
 * Lets an operator pick attendance users and then read or write two numbered door-access time
 * periods for them through an injected IAccessControl. On load it subscribes to business errors
 * from the user-info business object, fills both period combo boxes, and opens the user selection
 * dialog at once. The chosen users fill a checked list bound to a DataView, and clicking a row
 * copies its enroll number and name into the text boxes. Reading uses the enroll number box, while
 * writing loops over every checked user. The AccessControl setter has to be called first, because
 * both buttons do nothing while it is null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using att.business.function;
using static att.business.ABOFactory;
using att.business.bi;
using HumanResource.common;
using System.Data;
namespace att.config
{
	public class EmployeeTimeZoneForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ContextMenu cmSelectAllDays;
        private System.Windows.Forms.MenuItem miSelectAll;
        private System.Windows.Forms.MenuItem miClearSelect;
        private System.Windows.Forms.CheckedListBox clbUserInfos;
        /// <summary>
        /// Shared by the selection dialog, the user query and the error subscription made in
        /// EmployeeTimeZoneForm_Load.
        /// </summary>
        private AttUserInfoBI _attuserinfobi = BOFactory.GetAttUserInfoBI();
        private System.Windows.Forms.Button btnSelectUser;
        private System.Windows.Forms.ContextMenu cmSelectMachine;
        private System.Windows.Forms.MenuItem miSelectAllMachine;
        private System.Windows.Forms.MenuItem miUnSelectAllMachine;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private etier.windows.ui.eTierNumTextBox txtEnrollno;
        private System.Windows.Forms.ComboBox cmbTimezone1;
        private System.Windows.Forms.ComboBox cmbTimezone2;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnGettimezone;
        private System.Windows.Forms.Button btnSettimezone;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Stays null until the AccessControl setter runs; the get and set handlers check it and
        /// return silently while it is null.
        /// </summary>
        private IAccessControl _accesscontrol = null;
        public EmployeeTimeZoneForm()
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
            this.cmSelectMachine = new System.Windows.Forms.ContextMenu();
            this.miSelectAllMachine = new System.Windows.Forms.MenuItem();
            this.miUnSelectAllMachine = new System.Windows.Forms.MenuItem();
            this.clbUserInfos = new System.Windows.Forms.CheckedListBox();
            this.cmSelectAllDays = new System.Windows.Forms.ContextMenu();
            this.miSelectAll = new System.Windows.Forms.MenuItem();
            this.miClearSelect = new System.Windows.Forms.MenuItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSelectUser = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEnrollno = new etier.windows.ui.eTierNumTextBox();
            this.cmbTimezone1 = new System.Windows.Forms.ComboBox();
            this.cmbTimezone2 = new System.Windows.Forms.ComboBox();
            this.btnGettimezone = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnSettimezone = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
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
            // 
            // miUnSelectAllMachine
            // 
            this.miUnSelectAllMachine.Index = 1;
            this.miUnSelectAllMachine.Text = "全不选";
            // 
            // clbUserInfos
            // 
            this.clbUserInfos.ColumnWidth = 100;
            this.clbUserInfos.ContextMenu = this.cmSelectAllDays;
            this.clbUserInfos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbUserInfos.Location = new System.Drawing.Point(3, 17);
            this.clbUserInfos.MultiColumn = true;
            this.clbUserInfos.Name = "clbUserInfos";
            this.clbUserInfos.Size = new System.Drawing.Size(170, 228);
            this.clbUserInfos.TabIndex = 81;
            this.clbUserInfos.SelectedIndexChanged += new System.EventHandler(this.clbUserInfos_SelectedIndexChanged);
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.clbUserInfos);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(176, 248);
            this.groupBox2.TabIndex = 84;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选中的用户信息";
            // 
            // btnSelectUser
            // 
            this.btnSelectUser.Location = new System.Drawing.Point(16, 272);
            this.btnSelectUser.Name = "btnSelectUser";
            this.btnSelectUser.TabIndex = 86;
            this.btnSelectUser.Text = "选择用户";
            this.btnSelectUser.Click += new System.EventHandler(this.btnSelectUser_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(208, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 87;
            this.label1.Text = "登记号：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(208, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 88;
            this.label2.Text = "用户时段2：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(208, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 23);
            this.label3.TabIndex = 89;
            this.label3.Text = "用户时段1：";
            // 
            // txtEnrollno
            // 
            this.txtEnrollno.Decimals = -1;
            this.txtEnrollno.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtEnrollno.DoubleValue = 0;
            this.txtEnrollno.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txtEnrollno.IntValue = 0;
            this.txtEnrollno.Location = new System.Drawing.Point(288, 32);
            this.txtEnrollno.Name = "txtEnrollno";
            this.txtEnrollno.Size = new System.Drawing.Size(104, 21);
            this.txtEnrollno.TabIndex = 125;
            this.txtEnrollno.Text = "0";
            this.txtEnrollno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmbTimezone1
            // 
            this.cmbTimezone1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimezone1.Location = new System.Drawing.Point(288, 120);
            this.cmbTimezone1.Name = "cmbTimezone1";
            this.cmbTimezone1.Size = new System.Drawing.Size(104, 20);
            this.cmbTimezone1.TabIndex = 126;
            // 
            // cmbTimezone2
            // 
            this.cmbTimezone2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimezone2.Location = new System.Drawing.Point(288, 160);
            this.cmbTimezone2.Name = "cmbTimezone2";
            this.cmbTimezone2.Size = new System.Drawing.Size(104, 20);
            this.cmbTimezone2.TabIndex = 127;
            // 
            // btnGettimezone
            // 
            this.btnGettimezone.Location = new System.Drawing.Point(224, 272);
            this.btnGettimezone.Name = "btnGettimezone";
            this.btnGettimezone.TabIndex = 128;
            this.btnGettimezone.Text = "读取时段";
            this.btnGettimezone.Click += new System.EventHandler(this.btnGettimezone_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(208, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 23);
            this.label4.TabIndex = 129;
            this.label4.Text = "姓名：";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(288, 72);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(104, 21);
            this.txtName.TabIndex = 130;
            this.txtName.Text = "";
            // 
            // btnSettimezone
            // 
            this.btnSettimezone.Location = new System.Drawing.Point(312, 272);
            this.btnSettimezone.Name = "btnSettimezone";
            this.btnSettimezone.TabIndex = 131;
            this.btnSettimezone.Text = "设置时段";
            this.btnSettimezone.Click += new System.EventHandler(this.btnSettimezone_Click);
            // 
            // EmployeeTimeZoneForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(410, 311);
            this.Controls.Add(this.btnSettimezone);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtEnrollno);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnGettimezone);
            this.Controls.Add(this.cmbTimezone2);
            this.Controls.Add(this.cmbTimezone1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSelectUser);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmployeeTimeZoneForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置用户门禁时段信息";
            this.Load += new System.EventHandler(this.EmployeeTimeZoneForm_Load);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
        /// <summary>
        /// Write-only, so the caller must supply the device object before the form is used.
        /// </summary>
        public IAccessControl AccessControl
        {
            set
            {
                _accesscontrol = value;
            }
        }
        private void InitControls()
        {
            // Adds 51 items, 0 to 50 inclusive, so each item's index equals its period number; the
            // get and set handlers rely on this and use SelectedIndex as the period value.
            for (int i = 0; i <= 50; i++)
            {
                cmbTimezone1.Items.Add(i);
                cmbTimezone2.Items.Add(i);
            }
            cmbTimezone1.SelectedIndex = 0;
            cmbTimezone2.SelectedIndex = 0;
            // Opens the selection dialog during Load, before the form is shown; if it is
            // cancelled, the list stays empty.
            btnSelectUser_Click(null, null);
            miSelectAll_Click(null, null);
        }
        private void EmployeeTimeZoneForm_Load(object sender, System.EventArgs e)
        {
            _attuserinfobi.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
            InitControls();
        }
        private bool ValidateValues()
        {
            if (clbUserInfos.CheckedItems.Count <= 0)
            {
                MessageBox.Show("请选择需要设置门禁时段的用户信息！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Shows errors raised by the business object as an information box, with the operation
        /// text as the caption.
        /// </summary>
        private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void miClearSelect_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < clbUserInfos.Items.Count; i++)
            {
                clbUserInfos.SetItemChecked(i, false);
            }
        }
        private void miSelectAll_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < clbUserInfos.Items.Count; i++)
            {
                clbUserInfos.SetItemChecked(i, true);
            }
        }

        private void btnSelectUser_Click(object sender, System.EventArgs e)
        {
            
            SelectWithPrivilegeDialog mydialog = new SelectWithPrivilegeDialog();
            mydialog.BusinessInterface = _attuserinfobi;
            if (mydialog.ShowDialog() == DialogResult.OK)
            {
                // Builds a SQL IN list from the chosen ids, so ids 3, 7 and 9 give "attuserinfoid
                // in (3,7,9)".
                string condition = "attuserinfoid in (" + mydialog.SelectIDs[0];
                for (int i = 1; i < mydialog.SelectIDs.Length; i++)
                {
                    condition += "," + mydialog.SelectIDs[i];
                }
                condition += ")";
                DataView dv = _attuserinfobi.QueryByCondition(condition);
                // Computed column that joins name and enroll number with a dash, so enroll number
                // 105 shows as its name followed by "-105".
                DataColumn dc = dv.Table.Columns.Add("显示内容");
                dc.Expression = "employeename+'-'+ enrollno";
                clbUserInfos.DataSource = dv;
                clbUserInfos.DisplayMember = "显示内容";
                clbUserInfos.ValueMember = "attuserinfoid";

                // Newly loaded users start out all checked, so setting periods right away applies
                // to everyone chosen.
                miSelectAll_Click(null, null);
            }
        }

        private void btnGettimezone_Click(object sender, System.EventArgs e)
        {
            if (_accesscontrol != null)
            {
                int timezone1 = 0, timezone2 = 0, timezone3 = 0, iVerifyStyle = 0;
                // The verify style and the third period are received but not shown; if the call
                // returns false, both combo boxes keep their current values.
                if (_accesscontrol.GetUserTimeZone(txtEnrollno.Text, ref iVerifyStyle, ref timezone1, ref timezone2, ref timezone3))
                {
                    // The returned value becomes an index directly, so it must lie between 0 and
                    // 50 to match an item.
                    cmbTimezone1.SelectedIndex = timezone1;
                    cmbTimezone2.SelectedIndex = timezone2;
                }
            }
        }

        private void btnSettimezone_Click(object sender, System.EventArgs e)
        {
            if (_accesscontrol != null)
            {
                for (int i = 0; i < clbUserInfos.CheckedItems.Count; i++)
                {
                    DataRowView drv = (DataRowView)clbUserInfos.CheckedItems[i];
                    // Each checked row is written separately by its enroll number, with 0 passed
                    // as the second argument and the two combo indices as the period numbers.
                    _accesscontrol.SetUserTimeZone(drv["enrollno"].ToString(), 0,
                        cmbTimezone1.SelectedIndex, cmbTimezone2.SelectedIndex);
                }
            }
        }

        private void clbUserInfos_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedItem is null when the list is empty or nothing is selected, so this guard
            // skips the DataRowView cast.
            if (clbUserInfos.SelectedItem != null)
            {
                DataRowView drv = (DataRowView)clbUserInfos.SelectedItem;
                txtEnrollno.Text = drv["enrollno"].ToString();
                txtName.Text = drv["employeename"].ToString();
            }
        }
    }
}
