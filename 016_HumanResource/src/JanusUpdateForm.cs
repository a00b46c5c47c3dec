/*
 * Loads every row of the business object set through BusinessInterface into an editable grid and
 * writes the grid's changes back in three passes. The first column is the row key: it is locked in
 * the grid and used to build each delete condition. Saving runs deletes, then updates, then
 * inserts, and skips the later passes once one fails. The grid is reloaded from the business
 * object only when every pass succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Maintains every record of a small business object in one grid (RecBorrowMainUI's goods
	/// list): rows are changed, added and deleted in place; 保存 writes changed rows with
	/// UpdateRows, new rows with InsertRows and removed rows with DeleteByCondition on the id.
	/// </summary>
	public class JanusUpdateForm : System.Windows.Forms.Form
	{
		private Janus.Windows.GridEX.GridEX dgMain;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private etier.business.BusinessInterface _bi = null;
		private DataView _dv = null;

		public JanusUpdateForm()
		{
			this.dgMain = new Janus.Windows.GridEX.GridEX();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.Name = "dgMain";
			this.dgMain.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Size = new System.Drawing.Size(640, 40);
			this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnSave.Location = new System.Drawing.Point(472, 8);
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(555, 8);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(640, 420);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.panel1);
			this.Name = "JanusUpdateForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "数据维护";
			this.Load += new System.EventHandler(this.JanusUpdateForm_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Must be set before the form is shown, because the Load handler queries it at once.
		/// </summary>
		public etier.business.BusinessInterface BusinessInterface
		{
			get{return _bi;}
			set{_bi = value;}
		}

		private void JanusUpdateForm_Load(object sender, System.EventArgs e)
		{
			_dv = _bi.QueryByCondition(null);
			dgMain.DataSource = _dv;
			dgMain.RetrieveStructure();
			if (_dv != null && _dv.Table.Columns.Count > 0)
			{
				// Column 0 is the key that save uses to identify rows, so it cannot be edited in
				// the grid.
				dgMain.Columns[0].ReadOnly = true;
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (_dv == null)
			{
				return;
			}
			// Commits any cell still being edited, so that its row is counted by GetChanges below.
			dgMain.EndEdit();
			this.BindingContext[_dv].EndCurrentEdit();
			string key = _dv.Table.Columns[0].ColumnName;
			bool ok = true;
			DataTable deleted = _dv.Table.GetChanges(DataRowState.Deleted);
			if (deleted != null)
			{
				foreach (DataRow row in deleted.Rows)
				{
					// A deleted row exposes only its original values, hence
					// DataRowVersion.Original. Quotes are doubled, so a key of O'Neil becomes
					// key='O''Neil'.
					ok &= _bi.DeleteByCondition(key + "='" + row[key, DataRowVersion.Original].ToString().Replace("'", "''") + "'");
				}
			}
			DataTable modified = _dv.Table.GetChanges(DataRowState.Modified);
			// Each later pass runs only if every earlier call returned true. GetChanges gives null
			// when no row is in that state.
			if (ok && modified != null)
			{
				ok &= _bi.UpdateRows(modified.DefaultView);
			}
			DataTable added = _dv.Table.GetChanges(DataRowState.Added);
			if (ok && added != null)
			{
				ok &= _bi.InsertRows(added.DefaultView);
			}
			if (ok)
			{
				MessageBox.Show("保存成功！", "提示");
				// Re-queries so the grid shows the saved data with fresh row states. On failure
				// nothing is shown and the table keeps its pending changes.
				JanusUpdateForm_Load(null, null);
			}
		}
	}
}
