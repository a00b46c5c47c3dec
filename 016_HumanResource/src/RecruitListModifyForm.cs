using System;
using System.Data;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// 招聘计划记录的新增与编辑：common.RecordModifyForm on humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitListBI().
	/// The plan's department is picked with SelectDepartmentForm (click 部门名称) and its position
	/// chosen from the department's positions (t_deptposition), which give the plan its deptpositionid.
	/// </summary>
	public class RecruitListModifyForm : HumanResource.common.RecordModifyForm
	{
		private humanresource.business.bi.DeptPositionBI _deptpositionbi = humanresource.business.ABusinessFactory.BusinessFactory.DeptPositionBI;
		private DataView _positions = null;

		public RecruitListModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitListBI(), "招聘计划")
		{
		}

		protected override void OnRecordLoaded(DataRowView row)
		{
			DataTable positions = _deptpositionbi.QueryByCondition(null).ToTable(false, "positionname", "deptid");
			// the position's name is both the value saved and the text shown
			positions.Columns.Add("text", typeof(string), "positionname").SetOrdinal(1);
			_positions = new DataView(positions);
			_positions.RowFilter = "deptid='" + row["deptid"].ToString().Replace("'", "''") + "'";
			this.Choices["positionname"] = _positions;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			foreach (Control c in this.Controls.Find("txtdeptid", true))
			{
				((TextBox)c).ReadOnly = true;
			}
			foreach (Control c in this.Controls.Find("txtdeptname", true))
			{
				((TextBox)c).ReadOnly = true;
				c.Click += new EventHandler(txtdeptname_Click);
			}
		}

		private void txtdeptname_Click(object sender, EventArgs e)
		{
			SelectDepartmentForm form = new SelectDepartmentForm();
			form.DeptID = this.CurrentRow["deptid"].ToString();
			form.ShowDialog();
			if (form.IsSelected)
			{
				SetDepartment(form.DeptID, form.DeptName);
			}
		}

		/// <summary>Shows the department chosen and lists its positions.</summary>
		private void SetDepartment(string deptid, string deptname)
		{
			this.Controls.Find("txtdeptid", true)[0].Text = deptid;
			this.Controls.Find("txtdeptname", true)[0].Text = deptname;
			_positions.RowFilter = "deptid='" + deptid.Replace("'", "''") + "'";
		}

		/// <summary>The department's position gives the plan its deptpositionid; without one the plan is refused.</summary>
		protected override bool CheckValues(DataRowView row)
		{
			string id = _deptpositionbi.GetIDBy(row["deptid"].ToString(), row["positionname"].ToString());
			if (id == null || id.Length == 0)
			{
				MessageBox.Show("职务不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			if (!row.DataView.Table.Columns.Contains("deptpositionid"))
			{
				row.DataView.Table.Columns.Add("deptpositionid");
			}
			row["deptpositionid"] = id;
			row.EndEdit();
			return true;
		}
	}
}
