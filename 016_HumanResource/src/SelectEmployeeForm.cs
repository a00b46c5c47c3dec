/*
 * Lists employees in a grid bound to a local DataTable that adds a tick column, and returns the
 * ticked ids. Load queries EmployeeBI with the privilege condition, copies the rows into _table
 * and binds the grid to _table.DefaultView. Search, select-all, double-click and OK all work on
 * that one view, so a search filter also narrows what select-all ticks and what OK collects. OK
 * stores the ids and retrieves the first into _employeebi.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using humanresource.business.bi;

namespace HumanResource
{
	/// <summary>
	/// Picks employees of the departments the logged-in user may see, who have not left, and
	/// who match Condition when it is set. Rows are ticked one by one or all at once (IsSelectAll
	/// ticks every row when the list loads). After OK, SelectIDs holds the ticked employee ids
	/// (the current row when none is ticked), IsUpdated is true, and EmployeeBI has retrieved the
	/// first of them. Cancel leaves SelectIDs and EmployeeBI null.
	/// </summary>
	public class SelectEmployeeForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.CheckBox chbSelectAll;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.DataGridView dgEmployee;
		private System.ComponentModel.Container components = null;

		private EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		private PrivilegeBI _privilegebi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
		private string _condition = null;
		private bool _isselectall = true;
		private bool _isupdated = false;
		private string[] _selectids = null;
		private EmployeeBI _selectedbi = null;
		/// <summary>
		/// Null until Load runs; search and select-all return early and OK skips its loop while it
		/// is null.
		/// </summary>
		private DataTable _table = null;

		public SelectEmployeeForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.chbSelectAll = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dgEmployee = new System.Windows.Forms.DataGridView();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtSearch);
			this.panel1.Controls.Add(this.btnSearch);
			this.panel1.Controls.Add(this.chbSelectAll);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(600, 40);
			this.panel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "工号/姓名/部门：";
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(100, 9);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(200, 21);
			this.txtSearch.TabIndex = 1;
			this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(306, 8);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(60, 23);
			this.btnSearch.TabIndex = 2;
			this.btnSearch.Text = "查找";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// chbSelectAll
			// 
			this.chbSelectAll.Location = new System.Drawing.Point(384, 10);
			this.chbSelectAll.Name = "chbSelectAll";
			this.chbSelectAll.Size = new System.Drawing.Size(80, 20);
			this.chbSelectAll.TabIndex = 3;
			this.chbSelectAll.Text = "全选";
			this.chbSelectAll.CheckedChanged += new System.EventHandler(this.chbSelectAll_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnOK);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(600, 40);
			this.panel2.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(432, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(515, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			// 
			// dgEmployee
			// 
			this.dgEmployee.AllowUserToAddRows = false;
			this.dgEmployee.AllowUserToDeleteRows = false;
			this.dgEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgEmployee.Name = "dgEmployee";
			this.dgEmployee.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgEmployee.TabIndex = 1;
			this.dgEmployee.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgEmployee_CellDoubleClick);
			// 
			// SelectEmployeeForm
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(600, 460);
			this.Controls.Add(this.dgEmployee);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "SelectEmployeeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "选择员工";
			this.Load += new System.EventHandler(this.SelectEmployeeForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region 属性
		/// <summary>An extra SQL condition on the employees offered.</summary>
		public string Condition
		{
			get{return _condition;}
			set{_condition = value;}
		}

		/// <summary>Whether every listed employee starts ticked.</summary>
		public bool IsSelectAll
		{
			get{return _isselectall;}
			set{_isselectall = value;}
		}

		public bool IsUpdated
		{
			get{return _isupdated;}
		}

		public string[] SelectIDs
		{
			get{return _selectids;}
		}

		/// <summary>The first picked employee, retrieved; null when nothing was picked.</summary>
		public EmployeeBI EmployeeBI
		{
			get{return _selectedbi;}
		}
		#endregion

		private void SelectEmployeeForm_Load(object sender, System.EventArgs e)
		{
			// The conditions are joined as SQL text: the privilege condition, then a status that
			// is not 离职 or is null, then Condition in full when it is non-empty.
			string cond = _privilegebi.GetDeptConditionByUserID(etier.util.system.AppGlobalParams.loginBI.Userid);
			cond += " and (status<>'离职' or status is null)";
			if (_condition != null && _condition.Length > 0)
			{
				cond += " and " + _condition;
			}
			DataView dv = _employeebi.QueryByCondition(cond);
			_table = new DataTable();
			_table.Columns.Add("选择", typeof(bool));
			_table.Columns.Add("employeeid", typeof(string));
			_table.Columns.Add("工号", typeof(string));
			_table.Columns.Add("姓名", typeof(string));
			_table.Columns.Add("部门", typeof(string));
			_table.Columns.Add("职务", typeof(string));
			if (dv != null)
			{
				for (int i = 0; i < dv.Count; i++)
				{
					// Each row starts ticked according to IsSelectAll; Value gives an empty string
					// for a column the query did not return.
					_table.Rows.Add(new object[] {_isselectall, Value(dv[i], "employeeid"), Value(dv[i], "employeeno"),
						Value(dv[i], "employeename"), Value(dv[i], "部门名称"), Value(dv[i], "positionname")});
				}
			}
			dgEmployee.DataSource = _table.DefaultView;
			dgEmployee.Columns["employeeid"].Visible = false;
			// Starting at 1 leaves only column 0, the 选择 tick, editable, because the generated
			// columns follow the table's column order.
			for (int i = 1; i < dgEmployee.Columns.Count; i++)
			{
				dgEmployee.Columns[i].ReadOnly = true;
			}
			chbSelectAll.Checked = _isselectall;
		}

		private static string Value(DataRowView row, string column)
		{
			return row.DataView.Table.Columns.Contains(column) ? row[column].ToString() : string.Empty;
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			if (_table == null)
			{
				return;
			}
			// Escapes the keyword for a RowFilter: a quote is doubled and [, % and * are bracketed
			// so they match literally. For example a%b gives 工号 like '%a[%]b%', with the same test
			// on 姓名 and 部门; an empty keyword clears the filter.
			string keyword = txtSearch.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
			_table.DefaultView.RowFilter = keyword.Length == 0 ? "" :
				"工号 like '%" + keyword + "%' or 姓名 like '%" + keyword + "%' or 部门 like '%" + keyword + "%'";
			dgEmployee.Focus();
		}

		private void chbSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_table == null)
			{
				return;
			}
			// Commits a tick still being edited before the loop overwrites every tick in the view.
			dgEmployee.EndEdit();
			DataView dv = _table.DefaultView;
			for (int i = 0; i < dv.Count; i++)
			{
				dv[i]["选择"] = chbSelectAll.Checked;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			dgEmployee.EndEdit();
			ArrayList ids = new ArrayList();
			if (_table != null)
			{
				DataView dv = _table.DefaultView;
				// Only rows shown under the current search are read, so a ticked row hidden by the
				// filter is left out; a DBNull tick counts as unticked.
				for (int i = 0; i < dv.Count; i++)
				{
					if (dv[i]["选择"] != DBNull.Value && (bool)dv[i]["选择"])
					{
						ids.Add(dv[i]["employeeid"].ToString());
					}
				}
				// With nothing ticked, the grid's current row is used; its index is a position in
				// the same view the grid shows.
				if (ids.Count == 0 && dgEmployee.CurrentRow != null && dgEmployee.CurrentRow.Index < dv.Count)
				{
					ids.Add(dv[dgEmployee.CurrentRow.Index]["employeeid"].ToString());
				}
			}
			if (ids.Count == 0)
			{
				MessageBox.Show("请选择员工！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			_selectids = (string[])ids.ToArray(typeof(string));
			_employeebi.IDValue = _selectids[0];
			// If Retrieve fails, EmployeeBI stays null, yet SelectIDs and IsUpdated are still set
			// and the dialog closes with OK.
			if (_employeebi.Retrieve())
			{
				_selectedbi = _employeebi;
			}
			_isupdated = true;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void dgEmployee_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Column 0 is the tick box and row -1 is the header, so a double-click on either is
			// ignored here.
			if (e.RowIndex >= 0 && e.ColumnIndex != 0)
			{
				DataView dv = _table.DefaultView;
				for (int i = 0; i < dv.Count; i++)
				{
					// Leaves only this row ticked, so OK returns just this employee.
					dv[i]["选择"] = i == e.RowIndex;
				}
				btnOK_Click(null, null);
			}
		}

		private void txtSearch_Enter(object sender, System.EventArgs e)
		{
			// From then on, Enter clicks 查找.
			AcceptButton = btnSearch;
		}
	}
}
