/*
 * Lets the operator choose attendance machines, an optional date range, whether to delete records
 * from the machines, and whether to generate daily and monthly reports. All of these go to
 * CheckRetrieveHelper.RetrieveData, which writes its progress into txtstatus. IsUpdated tells the
 * caller whether a retrieval reported success.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;
using att.common;

namespace att.data
{
	/// <summary>
	/// 考勤记录采集：从选中的考勤机下载考勤记录，插入数据库并生成日报、月报
	/// </summary>
	public class CheckRecordRetrieveForm : System.Windows.Forms.Form
	{
		private bool _bUpdated = false;
		private AttMachineBI _attmachinebi = att.business.ABOFactory.BOFactory.GetAttMachineBI();
		private CheckRetrieveHelper _helper = new CheckRetrieveHelper();

		private System.Windows.Forms.GroupBox gbMachine;
		private System.Windows.Forms.CheckedListBox clbMachine;
		private System.Windows.Forms.CheckBox chbAutoDelete;
		private System.Windows.Forms.CheckBox chkPeriod;
		private System.Windows.Forms.DateTimePicker dtpstartdate;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.CheckBox chbCalDaily;
		private System.Windows.Forms.CheckBox chbCalMonth;
		private System.Windows.Forms.TextBox txtstatus;
		private System.Windows.Forms.Button btnRetrieve;
		private System.Windows.Forms.Button btnClose;

		public CheckRecordRetrieveForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.gbMachine = new System.Windows.Forms.GroupBox();
			this.clbMachine = new System.Windows.Forms.CheckedListBox();
			this.chbAutoDelete = new System.Windows.Forms.CheckBox();
			this.chkPeriod = new System.Windows.Forms.CheckBox();
			this.dtpstartdate = new System.Windows.Forms.DateTimePicker();
			this.dtpenddate = new System.Windows.Forms.DateTimePicker();
			this.chbCalDaily = new System.Windows.Forms.CheckBox();
			this.chbCalMonth = new System.Windows.Forms.CheckBox();
			this.txtstatus = new System.Windows.Forms.TextBox();
			this.btnRetrieve = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.gbMachine.SuspendLayout();
			this.SuspendLayout();
			this.gbMachine.Controls.Add(this.clbMachine);
			this.gbMachine.Location = new System.Drawing.Point(8, 8);
			this.gbMachine.Size = new System.Drawing.Size(200, 300);
			this.gbMachine.Text = "考勤机";
			this.clbMachine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbMachine.CheckOnClick = true;
			this.chbAutoDelete.Location = new System.Drawing.Point(220, 16);
			this.chbAutoDelete.Size = new System.Drawing.Size(200, 20);
			this.chbAutoDelete.Text = "采集后删除考勤机内记录";
			this.chkPeriod.Location = new System.Drawing.Point(220, 44);
			this.chkPeriod.Size = new System.Drawing.Size(200, 20);
			this.chkPeriod.Text = "只采集以下日期的记录";
			this.chkPeriod.CheckedChanged += new System.EventHandler(this.chkPeriod_CheckedChanged);
			this.dtpstartdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpstartdate.CustomFormat = "yyyy-MM-dd";
			this.dtpstartdate.Location = new System.Drawing.Point(220, 70);
			this.dtpstartdate.Size = new System.Drawing.Size(100, 21);
			this.dtpenddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpenddate.CustomFormat = "yyyy-MM-dd";
			this.dtpenddate.Location = new System.Drawing.Point(328, 70);
			this.dtpenddate.Size = new System.Drawing.Size(100, 21);
			this.chbCalDaily.Location = new System.Drawing.Point(220, 100);
			this.chbCalDaily.Size = new System.Drawing.Size(100, 20);
			this.chbCalDaily.Text = "生成日报表";
			this.chbCalMonth.Location = new System.Drawing.Point(328, 100);
			this.chbCalMonth.Size = new System.Drawing.Size(100, 20);
			this.chbCalMonth.Text = "生成月报表";
			this.txtstatus.Location = new System.Drawing.Point(220, 128);
			this.txtstatus.Multiline = true;
			this.txtstatus.ReadOnly = true;
			this.txtstatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtstatus.Size = new System.Drawing.Size(240, 180);
			this.btnRetrieve.Location = new System.Drawing.Point(304, 318);
			this.btnRetrieve.Size = new System.Drawing.Size(75, 23);
			this.btnRetrieve.Text = "采集";
			this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
			this.btnClose.Location = new System.Drawing.Point(385, 318);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.ClientSize = new System.Drawing.Size(472, 352);
			this.Controls.Add(this.gbMachine);
			this.Controls.Add(this.chbAutoDelete);
			this.Controls.Add(this.chkPeriod);
			this.Controls.Add(this.dtpstartdate);
			this.Controls.Add(this.dtpenddate);
			this.Controls.Add(this.chbCalDaily);
			this.Controls.Add(this.chbCalMonth);
			this.Controls.Add(this.txtstatus);
			this.Controls.Add(this.btnRetrieve);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "CheckRecordRetrieveForm";
			this.Text = "采集考勤记录";
			this.Load += new System.EventHandler(this.CheckRecordRetrieveForm_Load);
			this.gbMachine.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 是否采集了记录
		/// </summary>
		public bool IsUpdated
		{
			get { return _bUpdated; }
			set { _bUpdated = value; }
		}

		private void CheckRecordRetrieveForm_Load(object sender, System.EventArgs e)
		{
			clbMachine.DataSource = _attmachinebi.QueryByCondition(null);
			clbMachine.DisplayMember = "machinename";
			clbMachine.ValueMember = "attmachineid";
			// Every machine starts checked.
			for (int i = 0; i < clbMachine.Items.Count; i++)
				clbMachine.SetItemChecked(i, true);
			// The default range comes from GlobalParam, and assigning Text makes the pickers parse
			// those strings.
			dtpstartdate.Text = GlobalParam.S_STARTDATE;
			dtpenddate.Text = GlobalParam.S_ENDDATE;
			// Called directly so the pickers start in the state matching the checkbox, which is
			// disabled while it is unchecked.
			chkPeriod_CheckedChanged(null, null);
		}

		private void chkPeriod_CheckedChanged(object sender, System.EventArgs e)
		{
			dtpstartdate.Enabled = chkPeriod.Checked;
			dtpenddate.Enabled = chkPeriod.Checked;
		}

		private void btnRetrieve_Click(object sender, System.EventArgs e)
		{
			string machines = "";
			foreach (object item in clbMachine.CheckedItems)
				machines += ((DataRowView)item)["attmachineid"].ToString() + ",";
			if (machines.Length == 0)
			{
				MessageBox.Show("请选择考勤机!", "提示");
				return;
			}
			machines = machines.Substring(0, machines.Length - 1);
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// The date texts are passed even when the period box is unchecked; the period flag
				// passed alongside them says whether they apply.
				if (_helper.RetrieveData(machines, txtstatus, chbAutoDelete.Checked, 0, chkPeriod.Checked, dtpstartdate.Text, dtpenddate.Text, chbCalDaily.Checked, chbCalMonth.Checked))
				{
					// 日报、月报由CheckRetrieveHelper在插入记录后按记录日期生成
					_bUpdated = true;
				}
			}
			finally
			{
				// Restores the cursor even if the helper throws.
				this.Cursor = Cursors.Default;
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
