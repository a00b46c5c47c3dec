/*
 * Lists the employees the logged-in user may see who aren't marked 离职 and checks those whose
 * birthday reminder uses the lunar calendar. On confirm it writes back only the rows whose check
 * changed. The shared EmployeeBI is pointed at each employee in turn by setting EMPLOYEEID before
 * each call.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Sets, for the logged-in user's birthday reminders, which employees keep their birthday by
	/// the lunar calendar (EmployeeBI.IsLunarBirthday / SetBirthdayAlert), for the employees the
	/// user may see.
	/// </summary>
	public class ConfigLunarBirthdayForm : HumanResource.common.SimpleDialog
	{
		private System.Windows.Forms.CheckedListBox clbEmployee = new System.Windows.Forms.CheckedListBox();
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		private humanresource.business.bi.PrivilegeBI _privilegebi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
		/// <summary>
		/// The checks as first loaded, by list index; CheckValues compares against them to find
		/// changes.
		/// </summary>
		private bool[] _lunar = new bool[0];

		public ConfigLunarBirthdayForm()
		{
			this.Text = "农历生日设置";
			clbEmployee.Height = 300;
			clbEmployee.CheckOnClick = true;
			AddField("农历生日：", clbEmployee);
			this.Load += new EventHandler(ConfigLunarBirthdayForm_Load);
		}

		private string UserID
		{
			get{return etier.util.system.AppGlobalParams.loginBI.Userid;}
		}

		private void ConfigLunarBirthdayForm_Load(object sender, EventArgs e)
		{
			// The user's department condition is narrowed to staff whose status isn't 离职, keeping
			// rows with no status.
			string cond = _privilegebi.GetDeptConditionByUserID(UserID) + " and (status<>'离职' or status is null)";
			DataView dv = _employeebi.QuerySimpleByCondition(cond);
			clbEmployee.DataSource = dv;
			clbEmployee.DisplayMember = "employeename";
			clbEmployee.ValueMember = "employeeid";
			// Sized after binding, so index i of _lunar, of the list and of the DataView all name
			// the same employee.
			_lunar = new bool[clbEmployee.Items.Count];
			for (int i = 0; i < clbEmployee.Items.Count; i++)
			{
				_employeebi.EMPLOYEEID = dv[i]["employeeid"].ToString();
				_lunar[i] = _employeebi.IsLunarBirthday(UserID);
				clbEmployee.SetItemChecked(i, _lunar[i]);
			}
		}

		protected override bool CheckValues()
		{
			DataView dv = (DataView)clbEmployee.DataSource;
			for (int i = 0; i < clbEmployee.Items.Count; i++)
			{
				bool lunar = clbEmployee.GetItemChecked(i);
				// Unchanged rows are skipped, so with 50 employees and two checks changed only two
				// saves are made.
				if (lunar != _lunar[i])
				{
					_employeebi.EMPLOYEEID = dv[i]["employeeid"].ToString();
					_employeebi.SetBirthdayAlert(UserID, lunar);
				}
			}
			// CheckValues never rejects, even when nothing changed.
			return true;
		}
	}
}
