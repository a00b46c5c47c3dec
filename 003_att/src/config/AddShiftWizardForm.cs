/*
 * Creates a shift and its per-day schedule in one step. On finish it inserts the shift through
 * _shiftbi and keeps the id that IDValue holds after the insert. It then inserts one detail row
 * through _shiftdetailbi for each working day of the cycle, and every row points at the single
 * time period chosen in the combo box. Both business objects are reused for every insert by
 * clearing IDValue first. After DialogResult.OK the caller reads the new id from ShiftID.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;
using att.util;
using etier.business;

namespace att.config
{
	/// <summary>
	/// 班次向导：一次建立班次及其每天的时段明细
	/// </summary>
	public class AddShiftWizardForm : System.Windows.Forms.Form
	{
		private ShiftBI _shiftbi = att.business.ABOFactory.BOFactory.GetShiftBI();
		private ShiftDetailBI _shiftdetailbi = att.business.ABOFactory.BOFactory.GetShiftDetailBI();
		private AttClassBI _attclassbi = att.business.ABOFactory.BOFactory.GetAttClassBI();
		private string _shiftid = null;

		private System.Windows.Forms.TextBox txtshiftname;
		private System.Windows.Forms.ComboBox cmbcycleunit;
		private System.Windows.Forms.NumericUpDown nudcycle;
		private System.Windows.Forms.ComboBox cmbattclass;
		private System.Windows.Forms.CheckBox chkSaturday;
		private System.Windows.Forms.CheckBox chkSunday;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public AddShiftWizardForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lays out one captioned row; rows are 30 pixels apart, so row 3 puts the label at y 108
		/// and the control at y 105.
		/// </summary>
		private void AddRow(string caption, Control control, int row)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Text = caption;
			label.Location = new System.Drawing.Point(16, 18 + row * 30);
			label.Size = new System.Drawing.Size(72, 20);
			control.Location = new System.Drawing.Point(92, 15 + row * 30);
			control.Size = new System.Drawing.Size(180, 21);
			this.Controls.Add(label);
			this.Controls.Add(control);
		}

		private void InitializeComponent()
		{
			this.txtshiftname = new System.Windows.Forms.TextBox();
			this.cmbcycleunit = new System.Windows.Forms.ComboBox();
			this.nudcycle = new System.Windows.Forms.NumericUpDown();
			this.cmbattclass = new System.Windows.Forms.ComboBox();
			this.chkSaturday = new System.Windows.Forms.CheckBox();
			this.chkSunday = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.cmbcycleunit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbcycleunit.Items.AddRange(new object[] { "周", "天" });
			this.nudcycle.Minimum = 1;
			this.nudcycle.Maximum = 31;
			this.nudcycle.Value = 1;
			this.cmbattclass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			AddRow("班次名称", this.txtshiftname, 0);
			AddRow("周期单位", this.cmbcycleunit, 1);
			AddRow("周期", this.nudcycle, 2);
			AddRow("上班时段", this.cmbattclass, 3);
			this.chkSaturday.Text = "星期六休息";
			this.chkSaturday.Checked = true;
			this.chkSaturday.Location = new System.Drawing.Point(92, 136);
			this.chkSunday.Text = "星期日休息";
			this.chkSunday.Checked = true;
			this.chkSunday.Location = new System.Drawing.Point(92, 160);
			this.btnOK.Text = "完成";
			this.btnOK.Location = new System.Drawing.Point(116, 196);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Text = "取消";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 196);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.Controls.Add(this.chkSaturday);
			this.Controls.Add(this.chkSunday);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 232);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "AddShiftWizardForm";
			this.Text = "班次向导";
			this.Load += new System.EventHandler(this.AddShiftWizardForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 向导建立的班次编号
		/// </summary>
		public string ShiftID
		{
			get { return _shiftid; }
		}

		private void AddShiftWizardForm_Load(object sender, System.EventArgs e)
		{
			_shiftbi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			_shiftdetailbi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			cmbcycleunit.SelectedIndex = 0;
			cmbattclass.DataSource = _attclassbi.QueryByCondition(null);
			cmbattclass.DisplayMember = "attclassname";
			cmbattclass.ValueMember = "attclassid";
		}

		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (txtshiftname.Text.Trim().Length == 0)
			{
				MessageBox.Show("班次名称不能为空!", "提示");
				return;
			}
			if (cmbattclass.SelectedValue == null)
			{
				MessageBox.Show("请先建立时间段!", "提示");
				return;
			}
			DefaultShiftBI shift = (DefaultShiftBI)_shiftbi;
			_shiftbi.IDValue = null;
			shift.SHIFTNAME = txtshiftname.Text.Trim();
			shift.SHIFTTYPE = att.util.ShiftType.SHIFT;
			shift.STARTDATE = DateTime.Today.ToString("yyyy-MM-dd");
			shift.ENDDATE = "2099-12-31";
			shift.CYCLEUNIT = cmbcycleunit.Text;
			shift.CYCLE = nudcycle.Value.ToString();
			if (!_shiftbi.Insert())
				return;
			_shiftid = _shiftbi.IDValue;

			DataRowView drv = (DataRowView)cmbattclass.SelectedItem;
			// A period whose checkout text sorts before its checkin text crosses midnight. With
			// checkin 22:00 and checkout 06:00 the comparison is negative, so crossday is 1 and
			// each detail ends the day after it starts. This relies on both times being HH:mm
			// strings.
			int crossday = string.Compare(drv["checkouttime"].ToString(), drv["checkintime"].ToString()) < 0 ? 1 : 0;
			int days = (int)nudcycle.Value * (cmbcycleunit.Text == "周" ? 7 : 1);
			DefaultShiftDetailBI detail = (DefaultShiftDetailBI)_shiftdetailbi;
			// With the week unit and cycle 2, days runs from 0 to 13. With both rest boxes ticked,
			// days 5, 6, 12 and 13 are skipped, which leaves ten detail rows. Under the 天 unit no
			// day is skipped.
			for (int day = 0; day < days; day++)
			{
				// 天号从0开始：按周排班时，0为星期一，5、6为星期六、星期日
				if (cmbcycleunit.Text == "周" && ((day % 7 == 5 && chkSaturday.Checked) || (day % 7 == 6 && chkSunday.Checked)))
					continue;
				_shiftdetailbi.IDValue = null;
				detail.SHIFTID = _shiftid;
				detail.STARTDAY = day.ToString();
				detail.ENDDAY = (day + crossday).ToString();
				detail.ATTCLASSID = drv["attclassid"].ToString();
				detail.COUNTOVERTIME = "0";
				// If a detail insert fails the dialog stays open, but ShiftID already holds the
				// new shift's id.
				if (!_shiftdetailbi.Insert())
					return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
