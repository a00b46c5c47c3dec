/*
 * On load, binds every account set to the drop-down and preselects the one currently mapped to the
 * employee's id. CheckValues then assigns the selected set to that single employee and returns
 * whether the assignment succeeded. EmployeeID has to be set before the form loads, since Load
 * reads it.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Moves a transferred employee to another salary account set (工资帐套): lists the account
	/// sets with the employee's current one selected; OK sets the chosen one.
	/// </summary>
	public class TransferAccountForm : HumanResource.common.SimpleDialog
	{
		private System.Windows.Forms.ComboBox cmbAccount = new System.Windows.Forms.ComboBox();
		private salary.business.bi.AccountBI _accountbi = salary.business.ABOFactory.BOFactory.GetAccountBI();
		private salary.business.bi.EmployeeAccountBI _employeeaccountbi = salary.business.ABOFactory.BOFactory.GetEmployeeAccountBI();
		private string _employeeid = null;

		public TransferAccountForm()
		{
			this.Text = "调整工资帐套";
			cmbAccount.DropDownStyle = ComboBoxStyle.DropDownList;
			AddField("工资帐套：", cmbAccount);
			this.Load += new EventHandler(TransferAccountForm_Load);
		}

		public string EmployeeID
		{
			get{return _employeeid;}
			set{_employeeid = value;}
		}

		private void TransferAccountForm_Load(object sender, EventArgs e)
		{
			DataView dv = _accountbi.QueryByCondition(null);
			cmbAccount.DisplayMember = "accountname";
			cmbAccount.ValueMember = "accountid";
			cmbAccount.DataSource = dv;
			string current = _employeeaccountbi.GetAccountIDByEmployeeID(_employeeid);
			// Without a current account, the list keeps its first bound entry selected.
			if (current != null && current.Length > 0)
			{
				cmbAccount.SelectedValue = current;
			}
		}

		protected override bool CheckValues()
		{
			if (cmbAccount.SelectedValue == null)
			{
				MessageBox.Show("请选择工资帐套！", "提示");
				return false;
			}
			// The single employee is wrapped in a one-element array for the batch call.
			return _employeeaccountbi.SetEmployeeAccount(new string[] {_employeeid}, cmbAccount.SelectedValue.ToString());
		}
	}
}
