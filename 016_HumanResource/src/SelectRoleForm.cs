/*
 * Loads every role into a drop-down list when the form loads. In CheckValues it takes the selected
 * value as RoleID, refusing to pass while nothing is selected.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Picks a role (u_role through etier's RoleBI); RoleID is null until OK.
	/// </summary>
	public class SelectRoleForm : HumanResource.common.SimpleDialog
	{
		private System.Windows.Forms.ComboBox cmbRole = new System.Windows.Forms.ComboBox();
		private etier.business.bi.RoleBI _rolebi = etier.business.ABusinessFactory.BusinessFactory.CreateRoleBI();
		private string _roleid = null;

		public SelectRoleForm()
		{
			this.Text = "选择角色";
			cmbRole.DropDownStyle = ComboBoxStyle.DropDownList;
			AddField("角色：", cmbRole);
			this.Load += new EventHandler(SelectRoleForm_Load);
		}

		public string RoleID
		{
			get{return _roleid;}
		}

		private void SelectRoleForm_Load(object sender, EventArgs e)
		{
			DataView dv = _rolebi.QueryByCondition(null);
			// With no roles the list stays unbound, so SelectedValue is null and CheckValues
			// refuses.
			if (dv != null && dv.Count > 0)
			{
				// Shows rolename when the query returns it, otherwise the second column; the first
				// column is taken as the id.
				cmbRole.DisplayMember = dv.Table.Columns.Contains("rolename") ? "rolename" : dv.Table.Columns[1].ColumnName;
				cmbRole.ValueMember = dv.Table.Columns[0].ColumnName;
				cmbRole.DataSource = dv;
			}
		}

		protected override bool CheckValues()
		{
			if (cmbRole.SelectedValue == null)
			{
				MessageBox.Show("请选择角色！", "提示");
				return false;
			}
			_roleid = cmbRole.SelectedValue.ToString();
			return true;
		}
	}
}
