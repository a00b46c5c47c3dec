/*
 * Shows a business object's rows in an editable grid and writes the edits back. LoadData queries
 * with Condition and binds the result to _dv. 保存 sorts the table's rows by RowState into deletes,
 * an update set and an insert set, sends each set to the business object, then reloads. A flag set
 * by a successful save decides the dialog result when the form closes. Each delete is keyed by the
 * first column's value, read from the row's original version.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using etier.business;

namespace etier.windows.ui
{
	/// <summary>
	/// 数据维护：an editable grid of the rows BusinessInterface.QueryByCondition(Condition) gives
	/// (all rows when Condition is null). 保存 writes them back: removed rows through Delete,
	/// changed rows through UpdateRows, new rows through InsertRows; the dialog then ends with OK.
	/// </summary>
	public class eTierUpdateForm : Form
	{
		private Janus.Windows.GridEX.GridEX dgData;
		private Button btnSave;
		private Button btnDelete;
		private Button btnClose;
		private BusinessInterface _bi = null;
		private string _condition = null;
		private DataView _dv = null;
		/// <summary>
		/// Set by the first successful save and never cleared, so a failed save afterwards still
		/// leaves the dialog answering OK.
		/// </summary>
		private bool _bsaved = false;

		public eTierUpdateForm()
		{
			this.dgData = new Janus.Windows.GridEX.GridEX();
			this.btnSave = new Button();
			this.btnDelete = new Button();
			this.btnClose = new Button();

			this.dgData.Location = new Point(8, 8);
			this.dgData.Size = new Size(576, 320);
			this.dgData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgData.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgData.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgData.DataError += new DataGridViewDataErrorEventHandler(dgData_DataError);
			this.btnSave.Text = "保存";
			this.btnSave.Location = new Point(344, 336);
			this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnSave.Click += new EventHandler(btnSave_Click);
			this.btnDelete.Text = "删除";
			this.btnDelete.Location = new Point(424, 336);
			this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnDelete.Click += new EventHandler(btnDelete_Click);
			this.btnClose.Text = "关闭";
			this.btnClose.Location = new Point(504, 336);
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.Click += new EventHandler(btnClose_Click);

			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(592, 368);
			this.Controls.AddRange(new Control[] { dgData, btnSave, btnDelete, btnClose });
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "数据维护";
			this.Load += new EventHandler(eTierUpdateForm_Load);
		}

		/// <summary>
		/// The business object whose rows are edited.
		/// </summary>
		public BusinessInterface BusinessInterface
		{
			get { return _bi; }
			set { _bi = value; }
		}

		/// <summary>
		/// The where clause of the rows shown; null for all.
		/// </summary>
		public string Condition
		{
			get { return _condition; }
			set { _condition = value; }
		}

		private void eTierUpdateForm_Load(object sender, EventArgs e)
		{
			LoadData();
		}

		private void LoadData()
		{
			if (_bi == null)
				return;
			_bi.IsShowChineseColumnName = true;
			_dv = _bi.QueryByCondition(_condition);
			dgData.DataSource = _dv;
			if (_dv == null)
				return;
			// The grid's columns are built from the bound view here, so the header loop below has
			// columns to rename.
			dgData.RetrieveStructure();
			foreach (DataGridViewColumn column in dgData.Columns)
			{
				DataColumn dc = _dv.Table.Columns[column.DataPropertyName];
				if (dc != null)
					column.HeaderText = dc.Caption;
			}
			// The first column is the record's key (IDValue): it is given by the business object.
			if (dgData.Columns.Count > 0)
				dgData.Columns[0].ReadOnly = true;
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			dgData.Delete();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			if (_bi == null || _dv == null)
				return;
			// Pending cell edits are committed first. Otherwise the row being edited would not yet
			// show as Modified or Added and would be left out of the save.
			dgData.EndEdit();
			if (BindingContext[_dv] != null)
				BindingContext[_dv].EndCurrentEdit();

			DataTable table = _dv.Table;
			// Clone copies only the schema. ImportRow keeps each row's RowState, so the copies
			// stay Modified or Added for UpdateRows and InsertRows.
			DataTable changed = table.Clone();
			DataTable added = table.Clone();
			bool bok = true;
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
				{
					// A deleted row can't be read in its current version, so the key comes from
					// DataRowVersion.Original. Column 0 is taken as the key, as LoadData assumes.
					_bi.IDValue = row[0, DataRowVersion.Original].ToString();
					// The call is placed before "&& bok", so every row is still sent after an
					// earlier failure, and bok remembers that failure.
					bok = _bi.Delete() && bok;
				}
				else if (row.RowState == DataRowState.Modified)
					changed.ImportRow(row);
				else if (row.RowState == DataRowState.Added)
					added.ImportRow(row);
			}
			if (changed.Rows.Count > 0)
				bok = _bi.UpdateRows(changed.DefaultView) && bok;
			if (added.Rows.Count > 0)
				bok = _bi.InsertRows(added.DefaultView) && bok;
			// On failure nothing is reloaded, so the grid keeps the user's unsaved rows.
			if (!bok)
			{
				MessageBox.Show("保存失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			_bsaved = true;
			MessageBox.Show("保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			// The reload replaces _dv with freshly queried rows, so the next save starts with no
			// pending states.
			LoadData();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Closing by the title bar also passes through OnClosing, which forces OK after a
			// save.
			this.DialogResult = _bsaved ? DialogResult.OK : DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Closing after a save answers OK.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (_bsaved)
				this.DialogResult = DialogResult.OK;
			base.OnClosing(e);
		}

		private void dgData_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			MessageBox.Show(e.Exception.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
