/*
 * Generates simulated clock-in records for the checked employees over a date range, tied to one
 * chosen attendance machine. On load it subscribes to business errors, fills and checks the
 * employee list, binds the machines and restores the generation settings saved by the previous
 * run. Generating spreads the requested late, early-leave and missed-punch totals at random over
 * the checked employees. It then calls GenerateAttRecord once per employee, advances the progress
 * bar, and writes the field texts back as system parameters for next time.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business;
using att.business.bi;
using att.common;
using etier.business;
using etier.business.bi;
using etier.business.common;
using etier.util;
using etier.windows;
using etier.windows.ui;
using eTierFactory = att.business.ABOFactory;
#endregion
namespace att.config
{
    public class AttRecordGenerateForm : Form
    {
        #region 控件
        private Button btnSave;

        private Button btnClose;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ContextMenu cmSelectAllDays;
        private MenuItem miSelectAll;
        private MenuItem miClearSelect;
        private CheckedListBox clbEmployee;
        private DateTimePicker dtpstartday;
        private DateTimePicker dtpenddate;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private eTierNumTextBox txtEarly;
        private eTierNumTextBox txtLater;
        private ProgressBar pbEmployee;
        private ListBox lbMachines;
        private Label label5;
        private eTierNumTextBox txtLateCount;
        private eTierNumTextBox txtLateMinute;
        private Label label6;
        private Label label7;
        private Label label8;
        private eTierNumTextBox txtEarlyMinute;
        private eTierNumTextBox txtEarlyCount;
        private Label label9;
        private eTierNumTextBox txtMissCount;
        private Container components = null;

        #endregion

        #region 属性
        /// <summary>
        /// Reset to false on every load and exposed through IsUpdated.
        /// </summary>
        private bool _bUpdated = false;

        public bool IsUpdated
        {
            get { return _bUpdated; }
            set { _bUpdated = value; }
        }
        /// <summary>
        /// Write-only binding for the employee list; rows need employeename and employeeid columns,
        /// and btnSave_Click reads employeeid from each checked DataRowView. Set it before the form
        /// loads to replace the default list that InitControls queries.
        /// </summary>
        public DataView EmployeeDataView
        {
            set
            {
                clbEmployee.DataSource = value;
                clbEmployee.DisplayMember = "employeename";
                clbEmployee.ValueMember = "employeeid";
                
            }
        }

        /// <summary>
        /// Business objects are created from their factories when the form is constructed, so they
        /// exist before Load subscribes to errors.
        /// </summary>
        private AttRecordBI _attrecordbi = eTierFactory.BOFactory.GetAttRecordBI();

        private SystemParamBI _systemparambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
        private AttMachineBI _attmachinebi = ABOFactory.BOFactory.GetAttMachineBI();

        #endregion

        #region 构造函数

        public AttRecordGenerateForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Dispose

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

        #endregion

        #region 区域代码

        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.clbEmployee = new System.Windows.Forms.CheckedListBox();
            this.cmSelectAllDays = new System.Windows.Forms.ContextMenu();
            this.miSelectAll = new System.Windows.Forms.MenuItem();
            this.miClearSelect = new System.Windows.Forms.MenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbMachines = new System.Windows.Forms.ListBox();
            this.txtLater = new etier.windows.ui.eTierNumTextBox();
            this.txtEarly = new etier.windows.ui.eTierNumTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpenddate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpstartday = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pbEmployee = new System.Windows.Forms.ProgressBar();
            this.label5 = new System.Windows.Forms.Label();
            this.txtLateCount = new etier.windows.ui.eTierNumTextBox();
            this.txtLateMinute = new etier.windows.ui.eTierNumTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtEarlyMinute = new etier.windows.ui.eTierNumTextBox();
            this.txtEarlyCount = new etier.windows.ui.eTierNumTextBox();
            this.txtMissCount = new etier.windows.ui.eTierNumTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(408, 448);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(72, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "取消";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(328, 448);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "生成";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // clbEmployee
            // 
            this.clbEmployee.ColumnWidth = 80;
            this.clbEmployee.ContextMenu = this.cmSelectAllDays;
            this.clbEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbEmployee.Location = new System.Drawing.Point(3, 17);
            this.clbEmployee.MultiColumn = true;
            this.clbEmployee.Name = "clbEmployee";
            this.clbEmployee.Size = new System.Drawing.Size(226, 244);
            this.clbEmployee.TabIndex = 81;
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
            this.groupBox1.Controls.Add(this.lbMachines);
            this.groupBox1.Location = new System.Drawing.Point(256, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 264);
            this.groupBox1.TabIndex = 83;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择考勤机";
            // 
            // lbMachines
            // 
            this.lbMachines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMachines.ItemHeight = 12;
            this.lbMachines.Location = new System.Drawing.Point(3, 17);
            this.lbMachines.Name = "lbMachines";
            this.lbMachines.Size = new System.Drawing.Size(234, 244);
            this.lbMachines.TabIndex = 0;
            // 
            // txtLater
            // 
            this.txtLater.Location = new System.Drawing.Point(360, 320);
            this.txtLater.Name = "txtLater";
            this.txtLater.Size = new System.Drawing.Size(128, 21);
            this.txtLater.TabIndex = 91;
            this.txtLater.Text = "10";
            // 
            // txtEarly
            // 
            this.txtEarly.Location = new System.Drawing.Point(112, 320);
            this.txtEarly.Name = "txtEarly";
            this.txtEarly.Size = new System.Drawing.Size(128, 21);
            this.txtEarly.TabIndex = 90;
            this.txtEarly.Text = "10";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(264, 320);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 23);
            this.label4.TabIndex = 89;
            this.label4.Text = "延后分数";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 320);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 23);
            this.label3.TabIndex = 88;
            this.label3.Text = "提前分数";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpenddate
            // 
            this.dtpenddate.CustomFormat = "yyyy-MM-dd";
            this.dtpenddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpenddate.Location = new System.Drawing.Point(360, 288);
            this.dtpenddate.Name = "dtpenddate";
            this.dtpenddate.Size = new System.Drawing.Size(128, 21);
            this.dtpenddate.TabIndex = 85;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 288);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 86;
            this.label1.Text = "开始日期";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpstartday
            // 
            this.dtpstartday.CustomFormat = "yyyy-MM-dd";
            this.dtpstartday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpstartday.Location = new System.Drawing.Point(112, 288);
            this.dtpstartday.Name = "dtpstartday";
            this.dtpstartday.Size = new System.Drawing.Size(128, 21);
            this.dtpstartday.TabIndex = 84;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(264, 288);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 87;
            this.label2.Text = "结束日期";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.clbEmployee);
            this.groupBox2.Location = new System.Drawing.Point(16, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(232, 264);
            this.groupBox2.TabIndex = 84;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选择的员工";
            // 
            // pbEmployee
            // 
            this.pbEmployee.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbEmployee.Location = new System.Drawing.Point(0, 488);
            this.pbEmployee.Name = "pbEmployee";
            this.pbEmployee.Size = new System.Drawing.Size(514, 23);
            this.pbEmployee.TabIndex = 85;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 352);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 23);
            this.label5.TabIndex = 92;
            this.label5.Text = "迟到次数";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLateCount
            // 
            this.txtLateCount.Location = new System.Drawing.Point(112, 352);
            this.txtLateCount.Name = "txtLateCount";
            this.txtLateCount.Size = new System.Drawing.Size(128, 21);
            this.txtLateCount.TabIndex = 93;
            this.txtLateCount.Text = "0";
            // 
            // txtLateMinute
            // 
            this.txtLateMinute.Location = new System.Drawing.Point(360, 352);
            this.txtLateMinute.Name = "txtLateMinute";
            this.txtLateMinute.Size = new System.Drawing.Size(128, 21);
            this.txtLateMinute.TabIndex = 95;
            this.txtLateMinute.Text = "0";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(264, 352);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 23);
            this.label6.TabIndex = 94;
            this.label6.Text = "迟到分数范围";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 384);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 23);
            this.label7.TabIndex = 96;
            this.label7.Text = "早退次数";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(264, 384);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 23);
            this.label8.TabIndex = 97;
            this.label8.Text = "早退分数范围";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEarlyMinute
            // 
            this.txtEarlyMinute.Location = new System.Drawing.Point(360, 384);
            this.txtEarlyMinute.Name = "txtEarlyMinute";
            this.txtEarlyMinute.Size = new System.Drawing.Size(128, 21);
            this.txtEarlyMinute.TabIndex = 98;
            this.txtEarlyMinute.Text = "0";
            // 
            // txtEarlyCount
            // 
            this.txtEarlyCount.Location = new System.Drawing.Point(112, 384);
            this.txtEarlyCount.Name = "txtEarlyCount";
            this.txtEarlyCount.Size = new System.Drawing.Size(128, 21);
            this.txtEarlyCount.TabIndex = 99;
            this.txtEarlyCount.Text = "0";
            // 
            // txtMissCount
            // 
            this.txtMissCount.Location = new System.Drawing.Point(112, 416);
            this.txtMissCount.Name = "txtMissCount";
            this.txtMissCount.Size = new System.Drawing.Size(128, 21);
            this.txtMissCount.TabIndex = 101;
            this.txtMissCount.Text = "0";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 416);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 23);
            this.label9.TabIndex = 100;
            this.label9.Text = "漏刷次数";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AttRecordGenerateForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(514, 511);
            this.Controls.Add(this.txtMissCount);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtEarlyCount);
            this.Controls.Add(this.txtEarlyMinute);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtLateMinute);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtLateCount);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pbEmployee);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpstartday);
            this.Controls.Add(this.dtpenddate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtEarly);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtLater);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttRecordGenerateForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "产生打卡数据";
            this.Load += new System.EventHandler(this.AttRecordGenerateForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 方法
        private void InitControls()
        {
            if (clbEmployee.DataSource == null) // opened from the menu: the clock users
                EmployeeDataView = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI.QueryAllByCondition("(employeeid in (select employeeid from t_attuserinfo))");
            // Checks every employee, so a fresh dialog starts with all selected; null arguments
            // work because the handler ignores them.
            miSelectAll_Click(null, null);
            // The pickers parse these global date strings into their values.
            dtpstartday.Text = GlobalParam.S_STARTDATE;
            dtpenddate.Text = GlobalParam.S_ENDDATE;
            DataView dv = _attmachinebi.QueryByCondition(null);
            // Machines are bound only when at least one exists; otherwise the list stays empty and
            // saving stops at the device check.
            if(dv!=null&&dv.Count>0)
            {
                lbMachines.DisplayMember = "machinename";
                lbMachines.ValueMember = "attmachineid";
                lbMachines.DataSource = dv;
            }
            // Each field is restored from the value saved by the last generation, under the same
            // parameter names that btnSave_Click writes, so the names must match exactly.
            txtEarly.Text = _systemparambi.QueryValueByName("产生数据早几分钟");
            txtLater.Text = _systemparambi.QueryValueByName("产生数据晚几分钟");
            txtLateCount.Text = _systemparambi.QueryValueByName("产生迟到次数");
            txtLateMinute.Text = _systemparambi.QueryValueByName("产生迟到分数");

            txtEarlyCount.Text = _systemparambi.QueryValueByName("产生早退次数");
            txtEarlyMinute.Text = _systemparambi.QueryValueByName("产生早退分数");

            txtMissCount.Text = _systemparambi.QueryValueByName("产生漏卡次数");
        }
        private bool ValidateValues()
        {

            return true;
        }

        #endregion

        #region 事件函数
        private void AttRecordGenerateForm_Load(object sender, EventArgs e)
        {
            // Business errors raised during generation are shown through OnFireBusinessError.
            _attrecordbi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
            this._bUpdated = false;
            InitControls();
        }
        #region 保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Generation needs at least one checked employee and a selected machine.
            if(clbEmployee.CheckedItems.Count<=0)
            {
                MessageBox.Show("请选择员工！","提示");
                return;
            }
            if (lbMachines.SelectedIndex<0)
            {
                MessageBox.Show("请选择考勤设备！", "提示");
                return;
            }
            this.pbEmployee.Value = 0;
            // One progress step per checked employee.
            this.pbEmployee.Maximum = clbEmployee.CheckedItems.Count;
            // The selected machine's serial port and description are what Vefify checks.
            string port = ((System.Data.DataRowView) lbMachines.SelectedItem)["serialport"].ToString();
            string machineDesc = ((System.Data.DataRowView)lbMachines.SelectedItem)["description"].ToString();
            
            // Fallbacks used when the machine fails verification: 5 minutes either way and no
            // late, early or missed records.
            int nEarly = 5;
            int nLater = 5;
            int nLateCount = 0;
            int nLateMinute = 0;
            int nEarlyCount = 0;
            int nEarlyMinute = 0;
            int nMissCount = 0;
            
            if(_attmachinebi.Vefify(port,machineDesc))
            {
                // int.Parse throws on empty or non-numeric text; the fields are read only on the
                // verified path.
                nEarly = int.Parse(txtEarly.Text);
                nLater = int.Parse(txtLater.Text);
                nLateCount = int.Parse(txtLateCount.Text);
                nLateMinute = int.Parse(txtLateMinute.Text);
                nEarlyCount = int.Parse(txtEarlyCount.Text);
                nEarlyMinute = int.Parse(txtEarlyMinute.Text);
                nMissCount = int.Parse(txtMissCount.Text);
            }
            else
            {
                MessageBox.Show("未注册的考勤机！只能产生提前5分钟和延后5分钟的记录");
            }
            
            // Each of the nLateCount draws picks an index in [0, checked count) and ht1 counts the
            // hits per index. Example: 3 employees, 4 draws landing on 0, 2, 0, 1 give {0:2, 1:1,
            // 2:1}, so the per-employee counts always sum to the requested total.
            Random random1 = new Random();
            Hashtable ht1 = new Hashtable();
            
            for(int i=0;i<nLateCount;i++)
            {
                 int key = random1.Next(clbEmployee.CheckedItems.Count);
                 if(ht1.ContainsKey(key))
                 {
                     ht1[key] = (int)ht1[key] + 1;
                 }
                 else
                 {
                    ht1[key] = 1;
                 }
            }
            

            // Early-leave draws are independent of the late ones, so one employee can receive
            // both.
            Hashtable ht2 = new Hashtable();
            for (int i = 0; i < nEarlyCount; i++)
            {
                int key = random1.Next(clbEmployee.CheckedItems.Count);
                if (ht2.ContainsKey(key))
                {
                    ht2[key] = (int)ht2[key] + 1;
                }
                else
                {
                    ht2[key] = 1;
                }
            }

            // Missed punches are distributed the same way.
            Hashtable ht3 = new Hashtable();
            for (int i = 0; i < nMissCount; i++)
            {
                int key = random1.Next(clbEmployee.CheckedItems.Count);
                if (ht3.ContainsKey(key))
                {
                    ht3[key] = (int)ht3[key] + 1;
                }
                else
                {
                    ht3[key] = 1;
                }
            }

            // Table keys are positions in CheckedItems, so employee i gets ht[i] or 0. The count
            // variables are reused per employee, while the minute ranges and early/later margins
            // are shared by all.
            for (int i = 0; i < clbEmployee.CheckedItems.Count; i++)
            {
                 nLateCount = ht1.ContainsKey(i) ? (int)ht1[i] : 0;
                 nEarlyCount = ht2.ContainsKey(i) ? (int)ht2[i] : 0;
                 nMissCount = ht3.ContainsKey(i) ? (int)ht3[i] : 0;
                // The machine id comes from SelectedValue, the bound attmachineid column.
                _attrecordbi.GenerateAttRecord(dtpstartday.Value, dtpenddate.Value,
                                               ((System.Data.DataRowView) clbEmployee.CheckedItems[i])["employeeid"].ToString(), nEarly, nLater,int.Parse(lbMachines.SelectedValue.ToString()),
                                               nLateCount,nLateMinute,nEarlyCount,nEarlyMinute,nMissCount); 
                this.pbEmployee.Value += 1;
            }
            MessageBox.Show("数据产生成功!","提示");
            // Settings are saved after the success message from the field texts, even when an
            // unverified machine made generation use the fallbacks.
            _systemparambi.UpdateValue("产生数据早几分钟", txtEarly.Text);
            _systemparambi.UpdateValue("产生数据晚几分钟", txtLater.Text);

            _systemparambi.UpdateValue("产生迟到次数", txtLateCount.Text);
            _systemparambi.UpdateValue("产生迟到分数", txtLateMinute.Text);

            _systemparambi.UpdateValue("产生早退次数", txtEarlyCount.Text);
            _systemparambi.UpdateValue("产生早退分数", txtEarlyMinute.Text);

            _systemparambi.UpdateValue("产生漏卡次数", txtMissCount.Text);
        }
        #endregion

        #region 关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 错误事件
        /// <summary>
        /// Shows the error text with the operation info as the caption.
        /// </summary>
        private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        #endregion

        /// <summary>
        /// Unchecks every item in the employee list.
        /// </summary>
        private void miClearSelect_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbEmployee.Items.Count; i++)
            {
                clbEmployee.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Checks every item; also called by InitControls after binding.
        /// </summary>
        private void miSelectAll_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < clbEmployee.Items.Count; i++)
            {
                clbEmployee.SetItemChecked(i, true);

            }
        }



    }
}
