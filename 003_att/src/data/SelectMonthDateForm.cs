/*
 * Dialog for choosing an attendance month from the month configuration and adjusting its start and
 * end dates. A caller may preset SelectedMonth, StartDate and EndDate before showing it. Load
 * lists the configured months and fills any empty preset from GlobalParam. Picking a month in the
 * list reloads that month's configured dates. OK checks the entries, writes the three properties
 * back and closes with DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;

namespace att.data
{
	/// <summary>
	/// 选择考勤月份及其起止日期
	/// </summary>
	public class SelectMonthDateForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// One business object serves both the month list filled in Load and the per-month date
		/// lookup on selection.
		/// </summary>
		private MonthConfigBI _monthconfigbi = att.business.ABOFactory.BOFactory.GetMonthConfigBI();
		private string _selectedmonth = null;
		private string _startdate = null;
		private string _enddate = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbmonth;
		private System.Windows.Forms.DateTimePicker dtpstartdate;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public SelectMonthDateForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbmonth = new System.Windows.Forms.ComboBox();
			this.dtpstartdate = new System.Windows.Forms.DateTimePicker();
			this.dtpenddate = new System.Windows.Forms.DateTimePicker();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(16, 18);
			this.label1.Size = new System.Drawing.Size(64, 20);
			this.label1.Text = "考勤月份";
			this.cmbmonth.Location = new System.Drawing.Point(84, 15);
			this.cmbmonth.Size = new System.Drawing.Size(120, 20);
			this.cmbmonth.SelectedIndexChanged += new System.EventHandler(this.cmbmonth_SelectedIndexChanged);
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Size = new System.Drawing.Size(64, 20);
			this.label2.Text = "开始日期";
			this.dtpstartdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpstartdate.CustomFormat = "yyyy-MM-dd";
			this.dtpstartdate.Location = new System.Drawing.Point(84, 45);
			this.dtpstartdate.Size = new System.Drawing.Size(120, 21);
			this.label3.Location = new System.Drawing.Point(16, 78);
			this.label3.Size = new System.Drawing.Size(64, 20);
			this.label3.Text = "结束日期";
			this.dtpenddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpenddate.CustomFormat = "yyyy-MM-dd";
			this.dtpenddate.Location = new System.Drawing.Point(84, 75);
			this.dtpenddate.Size = new System.Drawing.Size(120, 21);
			this.btnOK.Location = new System.Drawing.Point(48, 112);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(129, 112);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(224, 148);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbmonth);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtpstartdate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dtpenddate);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "SelectMonthDateForm";
			this.Text = "选择考勤月份";
			this.Load += new System.EventHandler(this.SelectMonthDateForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 考勤月份 yyyy-MM
		/// </summary>
		public string SelectedMonth
		{
			get { return _selectedmonth; }
			set { _selectedmonth = value; }
		}

		/// <summary>
		/// 开始日期 yyyy-MM-dd
		/// </summary>
		public string StartDate
		{
			get { return _startdate; }
			set { _startdate = value; }
		}

		/// <summary>
		/// 结束日期 yyyy-MM-dd
		/// </summary>
		public string EndDate
		{
			get { return _enddate; }
			set { _enddate = value; }
		}

		private void SelectMonthDateForm_Load(object sender, System.EventArgs e)
		{
			DataView dv = _monthconfigbi.QueryByCondition(null);
			if (dv != null)
			{
				for (int i = 0; i < dv.Count; i++)
					cmbmonth.Items.Add(dv[i]["workmonth"].ToString());
			}
			// Null and empty presets are treated alike, and both fall back to the global values.
			if (_selectedmonth == null || _selectedmonth.Length == 0)
				_selectedmonth = att.common.GlobalParam.S_WORKMONTH;
			cmbmonth.Text = _selectedmonth;
			// The dates are set after the month text, so the preset or global dates are what the
			// pickers show when Load ends.
			if (_startdate != null && _startdate.Length > 0)
				dtpstartdate.Text = _startdate;
			else
				dtpstartdate.Text = att.common.GlobalParam.S_STARTDATE;
			if (_enddate != null && _enddate.Length > 0)
				dtpenddate.Text = _enddate;
			else
				dtpenddate.Text = att.common.GlobalParam.S_ENDDATE;
		}

		private void cmbmonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Single quotes in the month text are doubled so the value stays inside the quoted
			// literal of the filter.
			DataView dv = _monthconfigbi.QueryByCondition("workmonth='" + cmbmonth.Text.Replace("'", "''") + "'");
			// A month with no configuration row leaves the pickers unchanged, and only the first
			// matching row is used.
			if (dv != null && dv.Count > 0)
			{
				dtpstartdate.Text = dv[0]["startdate"].ToString();
				dtpenddate.Text = dv[0]["enddate"].ToString();
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (cmbmonth.Text.Trim().Length == 0)
			{
				MessageBox.Show("请选择考勤月份!", "提示");
				return;
			}
			// Only the date parts are compared, so equal days pass; an end on the 25th against a
			// start on the 26th is refused.
			if (dtpenddate.Value.Date < dtpstartdate.Value.Date)
			{
				MessageBox.Show("结束日期不能早于开始日期!", "提示");
				return;
			}
			// The properties are written only after both checks pass, so a refused entry leaves
			// the caller's values untouched.
			_selectedmonth = cmbmonth.Text.Trim();
			_startdate = dtpstartdate.Value.ToString("yyyy-MM-dd");
			_enddate = dtpenddate.Value.ToString("yyyy-MM-dd");
			this.DialogResult = DialogResult.OK;
		}
	}
}
