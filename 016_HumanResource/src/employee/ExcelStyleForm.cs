/*
 * Displays an empty grid headed by the captions in EmployeeCnColumn.Columns, with a note above it,
 * as the Excel sheet layout the employee import accepts. The columns are built in the Load
 * handler, from the caption list as it stands each time the form is loaded.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HumanResource.employee
{
	/// <summary>
	/// Shows the sheet layout EmployeeImportForm reads: one column per employee field, headed by
	/// its Chinese caption (a header that equals a caption is matched to that field).
	/// </summary>
	public class ExcelStyleForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGridView dgStyle;
		private System.Windows.Forms.Label lblNote;

		public ExcelStyleForm()
		{
			this.dgStyle = new System.Windows.Forms.DataGridView();
			this.lblNote = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// There is no new-row line and no editing, because the grid only shows headers.
			this.dgStyle.AllowUserToAddRows = false;
			this.dgStyle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgStyle.Name = "dgStyle";
			this.dgStyle.ReadOnly = true;
			this.lblNote.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblNote.Height = 36;
			this.lblNote.Text = "Excel工作表的第一行为列标题，列标题与下列系统属性的名称相同时自动对应；工号、姓名为必填列。";
			this.ClientSize = new System.Drawing.Size(640, 160);
			this.Controls.Add(this.dgStyle);
			this.Controls.Add(this.lblNote);
			this.Name = "ExcelStyleForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Excel格式说明";
			this.Load += new System.EventHandler(this.ExcelStyleForm_Load);
			this.ResumeLayout(false);
		}

		private void ExcelStyleForm_Load(object sender, System.EventArgs e)
		{
			DataTable style = new DataTable();
			for (int i = 0; i < humanresource.business.bi.EmployeeCnColumn.Columns.Length; i++)
			{
				string caption = humanresource.business.bi.EmployeeCnColumn.Columns[i];
				// DataTable column names must be unique, so a repeated caption is shown once, at
				// its first position.
				if (!style.Columns.Contains(caption))
				{
					style.Columns.Add(caption);
				}
			}
			// The table has no rows, so only the header row appears.
			dgStyle.DataSource = style;
		}
	}
}
