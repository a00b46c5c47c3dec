/*
 * The caller sets BedID, and the user picks an employee and a start date. CheckValues copies those
 * three values onto the LodgingBI and calls MoveIn; that result is both what CheckValues returns
 * and what IsSave holds. Errors from LodgingBI appear through its FireBusinessError event.
 */
using System;
using System.Windows.Forms;
using humanresource.business.bi;

namespace HumanResource
{
	/// <summary>
	/// Puts an employee in an empty bed (BedID) from a start date, as SetBedFrom does
	/// (LodgingBI.MoveIn); IsSave tells the caller to reload.
	/// </summary>
	public class SetBedEmployee : HumanResource.common.SimpleDialog
	{
		private HumanResource.common.SelectEmployeeUC selectEmployee = new HumanResource.common.SelectEmployeeUC();
		private System.Windows.Forms.DateTimePicker dtpStart = new System.Windows.Forms.DateTimePicker();
		private LodgingBI lodgingBI = humanresource.business.ABusinessFactory.BusinessFactory.LodgingBI;
		private string _bedid = null;
		private bool _issave = false;

		public SetBedEmployee()
		{
			this.Text = "安排住宿";
			AddField("员工：", selectEmployee);
			dtpStart.CustomFormat = "yyyy-MM-dd";
			dtpStart.Format = DateTimePickerFormat.Custom;
			AddField("入住日期：", dtpStart);
			lodgingBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(lodgingBI_FireBusinessError);
		}

		public string BedID
		{
			get{return _bedid;}
			set{_bedid = value;}
		}

		public bool IsSave
		{
			get{return _issave;}
		}

		protected override bool CheckValues()
		{
			// With no employee chosen, this stops before LodgingBI is touched.
			if (selectEmployee.EmployeeID == null || selectEmployee.EmployeeID.Length == 0)
			{
				MessageBox.Show("请选择员工！", "提示");
				return false;
			}
			lodgingBI.BEDID = _bedid;
			lodgingBI.EMPLOYEEID = selectEmployee.EmployeeID;
			// The date is passed as text in yyyy-MM-dd, without a time part.
			lodgingBI.STARTDATE = dtpStart.Value.ToString("yyyy-MM-dd");
			// IsSave holds whatever MoveIn returned on the latest attempt.
			_issave = lodgingBI.MoveIn(true);
			return _issave;
		}

		private void lodgingBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
