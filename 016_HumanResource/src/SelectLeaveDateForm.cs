/*
 * Extends SelectDateForm with four more fields added through AddField: a leave-type list, a status
 * checkbox, a salary checkbox and a month picker. The constructor fills the leave types. The
 * properties read the controls only when the caller asks, so they reflect whatever is on screen at
 * that moment.
 */
using System;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Asks how an employee leaves: the date, the leave type (type list 离职类型), a note, whether
	/// the employee's status changes (IsClear), and, when the employee has a salary account
	/// (NeedSalary), the last salary month (SalaryDate, yyyy-MM).
	/// </summary>
	public class SelectLeaveDateForm : SelectDateForm
	{
		private System.Windows.Forms.ComboBox cmbLeaveType = new System.Windows.Forms.ComboBox();
		private System.Windows.Forms.CheckBox chbClear = new System.Windows.Forms.CheckBox();
		private System.Windows.Forms.CheckBox chbSalary = new System.Windows.Forms.CheckBox();
		private System.Windows.Forms.DateTimePicker dtpSalary = new System.Windows.Forms.DateTimePicker();
		private string _employeeid = null;

		public SelectLeaveDateForm()
		{
			this.Text = "员工离职";
			DataViewToCombo();
			AddField("离职类型：", cmbLeaveType);
			chbClear.Text = "更改员工状态为离职";
			chbClear.Checked = true;
			AddField("", chbClear);
			chbSalary.Text = "结算离职工资";
			chbSalary.Checked = true;
			chbSalary.CheckedChanged += new EventHandler(chbSalary_CheckedChanged);
			AddField("", chbSalary);
			dtpSalary.CustomFormat = "yyyy-MM";
			dtpSalary.Format = DateTimePickerFormat.Custom;
			AddField("工资月份：", dtpSalary);
		}

		private void DataViewToCombo()
		{
			try
			{
				// Any exception here is swallowed, leaving the list with the types added so far;
				// the first one is then selected if there is any.
				System.Data.DataView dv = etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI().QueryByKindName(HumanResource.Util.KindName.LEAVETYPE);
				if (dv != null)
				{
					for (int i = 0; i < dv.Count; i++)
					{
						cmbLeaveType.Items.Add(dv[i]["typename"].ToString());
					}
				}
			}
			catch
			{
			}
			if (cmbLeaveType.Items.Count > 0)
			{
				cmbLeaveType.SelectedIndex = 0;
			}
		}

		private void chbSalary_CheckedChanged(object sender, EventArgs e)
		{
			dtpSalary.Enabled = chbSalary.Checked;
		}

		public string EmployeeID
		{
			get{return _employeeid;}
			set{_employeeid = value;}
		}

		public bool IsClear
		{
			get{return chbClear.Checked;}
		}

		public string LeaveType
		{
			// Text is read, so with the default drop-down style a typed value that is not in the
			// list is returned too.
			get{return cmbLeaveType.Text;}
		}

		public bool NeedSalary
		{
			// Setting NeedSalary to false unticks and disables both controls; testing Enabled as
			// well keeps this false in that state.
			get{return chbSalary.Enabled && chbSalary.Checked;}
			set
			{
				chbSalary.Checked = value;
				chbSalary.Enabled = value;
				dtpSalary.Enabled = value;
			}
		}

		public string SalaryDate
		{
			get{return dtpSalary.Value.ToString("yyyy-MM");}
		}
	}
}
