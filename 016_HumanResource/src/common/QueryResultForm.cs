/*
 * A read-only result list whose caller sets DataSource and then shows it as a dialog. Setting the
 * view binds the grid and refreshes the row count label. A double-click on a data row stores that
 * row in SelectRow and ends the dialog with Yes. 确定 ends it with OK, and 关闭 or Escape ends it with
 * Cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HumanResource.common
{
	/// <summary>
	/// Shows a result list read-only. Double-clicking a row keeps it in SelectRow and closes with
	/// DialogResult.Yes, so a caller may act on it and show the list again; 确定 gives OK (a caller that
	/// previews rows before acting, e.g. the attendance record import); closing gives Cancel.
	/// </summary>
	public class QueryResultForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGridView dgMain;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblCount;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnOK;
		private System.ComponentModel.Container components = null;
		private DataView _datasource = null;
		private DataRowView _selectrow = null;

		public QueryResultForm()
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
			this.dgMain = new System.Windows.Forms.DataGridView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblCount = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgMain
			// 
			this.dgMain.AllowUserToAddRows = false;
			this.dgMain.AllowUserToDeleteRows = false;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.Name = "dgMain";
			this.dgMain.ReadOnly = true;
			this.dgMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgMain.TabIndex = 0;
			this.dgMain.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgMain_CellDoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblCount);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(640, 36);
			this.panel1.TabIndex = 1;
			// 
			// lblCount
			// 
			this.lblCount.Location = new System.Drawing.Point(8, 10);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(200, 18);
			this.lblCount.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(556, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "关闭";
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(474, 6);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			// 
			// QueryResultForm
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(640, 420);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.panel1);
			this.Name = "QueryResultForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "查询结果";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The grid and the count label follow the same view. For example, a view of 12 rows shows
		/// "共 12 条记录", and null shows 0.
		/// </summary>
		public DataView DataSource
		{
			get{return _datasource;}
			set
			{
				_datasource = value;
				dgMain.DataSource = value;
				lblCount.Text = "共 " + (value == null ? 0 : value.Count) + " 条记录";
			}
		}

		/// <summary>The row double-clicked last, or null.</summary>
		public DataRowView SelectRow
		{
			get{return _selectrow;}
		}

		private void dgMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A double-click on the header row arrives with RowIndex -1 and is ignored, as is any
			// click made before a view is set.
			if (_datasource != null && e.RowIndex >= 0 && e.RowIndex < _datasource.Count)
			{
				_selectrow = _datasource[e.RowIndex];
				// DialogResult is set before Close, so ShowDialog returns Yes rather than Cancel.
				this.DialogResult = DialogResult.Yes;
				this.Close();
			}
		}
	}
}
