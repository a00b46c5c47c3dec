/*
 * A query window that runs typed SQL against the program's database, either showing the returned
 * rows in a read-only grid or executing the text as a command. Each button click gets a fresh
 * database access from DBAccessFactory.GetDBAccess and passes the text box content unchanged, so
 * no connection or result is kept between clicks. Any exception from either call is shown in an
 * error box, and the grid keeps whatever it showed before.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HumanResource.common
{
	/// <summary>
	/// Database query window of DBLoginFrm: runs the typed SQL on the program's connection and
	/// shows the rows (a statement that returns none is executed and reported).
	/// </summary>
	public class DBQueryForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtSql;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnQuery;
		private System.Windows.Forms.Button btnExec;
		private System.Windows.Forms.DataGridView dgResult;

		/// <summary>
		/// The layout is built here rather than in an InitializeComponent method. Docking is
		/// resolved from the last control added to the first. txtSql is docked to the top first and
		/// panel1 goes below it. dgResult, added first, fills the space that is left.
		/// </summary>
		public DBQueryForm()
		{
			this.txtSql = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.btnExec = new System.Windows.Forms.Button();
			this.dgResult = new System.Windows.Forms.DataGridView();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.txtSql.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtSql.Height = 100;
			this.txtSql.Multiline = true;
			this.txtSql.Name = "txtSql";
			this.txtSql.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.panel1.Controls.Add(this.btnQuery);
			this.panel1.Controls.Add(this.btnExec);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Height = 36;
			this.btnQuery.Location = new System.Drawing.Point(8, 6);
			this.btnQuery.Size = new System.Drawing.Size(75, 23);
			this.btnQuery.Text = "查询";
			this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
			this.btnExec.Location = new System.Drawing.Point(91, 6);
			this.btnExec.Size = new System.Drawing.Size(75, 23);
			this.btnExec.Text = "执行";
			this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
			this.dgResult.AllowUserToAddRows = false;
			this.dgResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgResult.ReadOnly = true;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.dgResult);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.txtSql);
			this.Name = "DBQueryForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "数据库查询";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Binding the returned view replaces the previous result. If the query throws, the
				// assignment never happens and the old rows stay on screen.
				dgResult.DataSource = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(txtSql.Text, "result");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnExec_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The success box is reached only when ExecNonQuery returns without throwing.
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(txtSql.Text);
				MessageBox.Show("执行成功！", "提示");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
