/*
 * Shows the rows of a BusinessInterface query in a read-only grid so the user can pick one or
 * more, with a text search over every string column. Load runs ResetDataSource and then applies
 * SearchText if one was given. Picking writes the Key values of the highlighted rows to SelectIDs,
 * loads the current row into BusinessInterface, and closes with OK only when Retrieve succeeds.
 * Pressing Enter runs the search or the pick, depending on which control has focus.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace HumanResource.common
{
	/// <summary>
	/// Record picker like etier's eTierSelectDialog, limited to the departments the logged-in
	/// user may see (PrivilegeBI.GetDeptConditionByUserID) when the rows carry a deptid. After an
	/// OK result SelectIDs holds the Key column (the first column when Key is not set) of the
	/// selected rows, and BusinessInterface has retrieved the current row.
	/// HideWithoutRecord closes the dialog with Cancel at once when there is nothing to pick.
	/// </summary>
	public class SelectWithPrivilegeDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.DataGridView dataGrid;
		private System.ComponentModel.Container components = null;
		private etier.business.BusinessInterface bi = null;
		private string condition = null;
		private string searchtext = null;
		private string key = null;
		private bool hidewithoutrecord = false;
		private string[] ids = null;
		/// <summary>
		/// Made once per dialog by the business factory and used only by ResetDataSource, for the
		/// current user's department condition.
		/// </summary>
		private humanresource.business.bi.PrivilegeBI _privilegebi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();

		public SelectWithPrivilegeDialog()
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
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dataGrid = new System.Windows.Forms.DataGridView();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txtSearch);
			this.panel1.Controls.Add(this.btnSearch);
			this.panel1.Controls.Add(this.btnSelect);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(560, 40);
			this.panel1.TabIndex = 1;
			// 
			// txtSearch
			// 
			this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSearch.Location = new System.Drawing.Point(8, 9);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(300, 21);
			this.txtSearch.TabIndex = 0;
			this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.Location = new System.Drawing.Point(316, 8);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(72, 24);
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = "查找";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelect.Location = new System.Drawing.Point(396, 8);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(72, 24);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "选择";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(476, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// dataGrid
			// 
			this.dataGrid.AllowUserToAddRows = false;
			this.dataGrid.AllowUserToDeleteRows = false;
			this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid.MultiSelect = true;
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.ReadOnly = true;
			this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGrid.TabIndex = 0;
			this.dataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellDoubleClick);
			this.dataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid_MouseDown);
			this.dataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
			this.dataGrid.Enter += new System.EventHandler(this.dataGrid_Enter);
			// 
			// SelectWithPrivilegeDialog
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(560, 420);
			this.Controls.Add(this.dataGrid);
			this.Controls.Add(this.panel1);
			this.Name = "SelectWithPrivilegeDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "选择";
			this.Load += new System.EventHandler(this.SelectWithPrivilegeDialog_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region 属性
		public etier.business.BusinessInterface BusinessInterface
		{
			get{return bi;}
			set{bi = value;}
		}

		public string Condition
		{
			get{return condition;}
			set{condition = value;}
		}

		public string SearchText
		{
			get{return searchtext;}
			set{searchtext = value;}
		}

		/// <summary>The column whose values SelectIDs returns; the first column when not set.</summary>
		public string Key
		{
			get{return key;}
			set{key = value;}
		}

		public bool HideWithoutRecord
		{
			get{return hidewithoutrecord;}
			set{hidewithoutrecord = value;}
		}

		public string[] SelectIDs
		{
			get{return ids;}
			set{ids = value;}
		}
		#endregion

		private void ResetDataSource()
		{
			// With no BusinessInterface set, the grid keeps whatever data source it had.
			if(bi != null)
			{
				DataView dv = bi.QueryByCondition(condition);
				if(dv != null && dv.Table.Columns.Contains("deptid"))
				{
					dv.RowFilter = _privilegebi.GetDeptConditionByUserID(etier.util.system.AppGlobalParams.loginBI.Userid);
					// ToTable copies only the rows the department filter lets through, and the new
					// view has no filter. btnSearch_Click replaces RowFilter outright, so without
					// this copy a search would lift the department restriction.
					dv = new DataView(dv.ToTable());
				}
				dataGrid.DataSource = dv;
			}
		}

		private void SelectWithPrivilegeDialog_Load(object sender, System.EventArgs e)
		{
			ResetDataSource();
			DataView dv = dataGrid.DataSource as DataView;
			// Closing from Load with Cancel makes the caller's ShowDialog return Cancel.
			if(hidewithoutrecord && (dv == null || dv.Count == 0))
			{
				MessageBox.Show("没有可以选择的记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.DialogResult = DialogResult.Cancel;
				this.Close();
				return;
			}
			txtSearch.Text = searchtext;
			// A null SearchText leaves the box empty, so no filter is applied.
			if(txtSearch.Text.Length > 0)
			{
				this.btnSearch_Click(null, null);
			}
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			searchtext = txtSearch.Text;
			DataView dv = dataGrid.DataSource as DataView;
			if(dv != null)
			{
				string filter = "";
				if(searchtext.Trim().Length != 0)
				{
					foreach(DataColumn dc in dv.Table.Columns)
					{
						if(dc.DataType == typeof(string))
						{
							// Quotes are doubled, and [, % and * are wrapped in brackets so they
							// match literally. The [ is replaced first, so the brackets added for
							// % and * are not escaped again. For example, the text a%b over
							// columns name and code gives "[name] like '%a[%]b%' or [code] like
							// '%a[%]b%' " after the trim below.
							filter = filter + "[" + dc.ColumnName + "] like '%" + searchtext.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]") + "%' or ";
						}
					}
					if(filter.Length > 0)
					{
						// This drops the trailing "or ". Blank text, or a table with no string
						// columns, leaves an empty filter that shows every row.
						filter = filter.Remove(filter.Length - 3, 3);
					}
				}
				dv.RowFilter = filter;
			}
			// Moving focus to the grid lets dataGrid_Enter switch AcceptButton, so the next Enter
			// picks the current row.
			dataGrid.Focus();
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			DataView dv = dataGrid.DataSource as DataView;
			if(dv != null && dataGrid.CurrentRow != null && dataGrid.CurrentRow.Index >= 0)
			{
				// A Key that is unset or is not a column of the table falls back to column 0.
				int keycolumn = (key != null && dv.Table.Columns.Contains(key)) ? dv.Table.Columns.IndexOf(key) : 0;
				ArrayList al = new ArrayList();
				for(int i = 0; i < dv.Count; i++)
				{
					// Grid row i is read through view index i.
					if(dataGrid.Rows[i].Selected)
					{
						al.Add(dv[i][keycolumn].ToString());
					}
				}
				if(al.Count == 0)
				{
					// When no row is highlighted, the current row alone is returned.
					al.Add(dv[dataGrid.CurrentRow.Index][keycolumn].ToString());
				}
				ids = (string[])al.ToArray(typeof(string));

				// The record is looked up by column 0 of the current row, whatever Key is. If
				// Retrieve fails, the dialog stays open, but SelectIDs already holds the new ids.
				bi.IDValue = dv[dataGrid.CurrentRow.Index][0].ToString();
				if(bi.Retrieve())
				{
					this.DialogResult = DialogResult.OK;
					Close();
				}
			}
			else
			{
				// With no current row, for example when the filter hides every row, focus goes
				// back to the search text.
				txtSearch.Focus();
				txtSearch.SelectAll();
			}
		}

		private void dataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 on the column header, which must not pick anything.
			if(e.RowIndex >= 0)
			{
				btnSelect_Click(null, null);
			}
		}

		/// <summary>The rows chosen before a ctrl+click (null: a click without ctrl).</summary>
		private ArrayList chosen = null;

		private void dataGrid_MouseDown(object sender, MouseEventArgs e)
		{
			// With Ctrl held, the highlighted rows are copied into a new list for
			// dataGrid_CellMouseDown. Any other click stores null, so the grid's own selection
			// stands.
			chosen = (Control.ModifierKeys & Keys.Control) == Keys.Control ? new ArrayList(dataGrid.SelectedRows) : null;
		}

		/// <summary>
		/// Mono's grid makes the row of a ctrl+clicked cell current before it switches that row, and the move leaves that row
		/// alone chosen: the rows chosen before are given back first, so the click adds its row to them or takes it out.
		/// </summary>
		private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if(chosen == null) return;
			dataGrid.ClearSelection();
			foreach(DataGridViewRow row in chosen) row.Selected = true;
		}

		private void dataGrid_Enter(object sender, System.EventArgs e)
		{
			// Enter in the grid picks.
			AcceptButton = btnSelect;
		}

		private void txtSearch_Enter(object sender, System.EventArgs e)
		{
			// Enter in the search box searches.
			AcceptButton = btnSearch;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
