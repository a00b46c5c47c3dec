/*
 * The dialog lets the user build a row filter one condition at a time: pick a column, an operator
 * and a value, then press 并且 or 或者. AddCondition keeps two strings in step. _dbfilter holds the
 * expression on column keys, and txtDisplayname holds the same conditions written with captions.
 * Table has to be set first, because without a selected column AddCondition does nothing. 清除
 * empties both strings. 关闭 closes the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace etier.windows.ui.janus
{
	/// <summary>
	/// 高级过滤：builds a row filter of JanusDataGrid from conditions on its columns (Ctrl+D).
	/// DBFitler is the filter expression; txtDisplayname shows it in the columns' captions and
	/// changes with it, which makes the grid apply it.
	/// </summary>
	public class SetDefinedFilterDialog : Form
	{
		/// <summary>
		/// All operators except the last are written into the expression as they are; 包含 is turned
		/// into a like match in AddCondition.
		/// </summary>
		private static readonly string[] OPERATORS = { "=", "<>", ">", ">=", "<", "<=", "包含" };

		public TextBox txtDisplayname;
		private ComboBox cmbColumn;
		private ComboBox cmbOperator;
		private TextBox txtValue;
		private Button btnAnd;
		private Button btnOr;
		private Button btnClear;
		private Button btnClose;
		private GridEXTable _table = null;
		/// <summary>
		/// An empty string means there is no filter yet. AddCondition uses this to tell the first
		/// condition from later ones.
		/// </summary>
		private string _dbfilter = "";

		public SetDefinedFilterDialog()
		{
			this.cmbColumn = new ComboBox();
			this.cmbOperator = new ComboBox();
			this.txtValue = new TextBox();
			this.btnAnd = new Button();
			this.btnOr = new Button();
			this.btnClear = new Button();
			this.btnClose = new Button();
			this.txtDisplayname = new TextBox();

			this.cmbColumn.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbColumn.Location = new Point(8, 8);
			this.cmbColumn.Size = new Size(140, 20);
			this.cmbOperator.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbOperator.Items.AddRange(OPERATORS);
			this.cmbOperator.SelectedIndex = 0;
			this.cmbOperator.Location = new Point(152, 8);
			this.cmbOperator.Size = new Size(60, 20);
			this.txtValue.Location = new Point(216, 8);
			this.txtValue.Size = new Size(140, 20);
			this.btnAnd.Text = "并且";
			this.btnAnd.Location = new Point(8, 36);
			this.btnAnd.Click += new EventHandler(btnAnd_Click);
			this.btnOr.Text = "或者";
			this.btnOr.Location = new Point(88, 36);
			this.btnOr.Click += new EventHandler(btnOr_Click);
			this.btnClear.Text = "清除";
			this.btnClear.Location = new Point(168, 36);
			this.btnClear.Click += new EventHandler(btnClear_Click);
			this.btnClose.Text = "关闭";
			this.btnClose.Location = new Point(280, 36);
			// btnClose is also the CancelButton, so pressing Esc returns OK as well.
			this.btnClose.DialogResult = DialogResult.OK;
			this.txtDisplayname.Location = new Point(8, 68);
			this.txtDisplayname.Size = new Size(348, 60);
			this.txtDisplayname.Multiline = true;
			// The box is read-only, so only AddCondition and 清除 change its text.
			this.txtDisplayname.ReadOnly = true;

			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(364, 136);
			this.Controls.AddRange(new Control[] { cmbColumn, cmbOperator, txtValue, btnAnd, btnOr, btnClear, btnClose, txtDisplayname });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "高级过滤";
		}

		/// <summary>
		/// The grid table whose columns are filtered; null until the grid hands it over.
		/// </summary>
		public GridEXTable Table
		{
			get { return _table; }
			set
			{
				_table = value;
				// Setting Table rebuilds the column list but leaves any filter already built
				// unchanged. A null table leaves the list empty.
				cmbColumn.Items.Clear();
				if (_table == null) return;
				foreach (GridEXColumn c in _table.Columns)
					if (c.Visible) cmbColumn.Items.Add(new ColumnItem(c));
				if (cmbColumn.Items.Count > 0) cmbColumn.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The filter expression (DataView.RowFilter) built so far.
		/// </summary>
		public string DBFitler
		{
			get { return _dbfilter; }
		}

		private void AddCondition(string join)
		{
			ColumnItem item = cmbColumn.SelectedItem as ColumnItem;
			if (item == null) return;
			string op = cmbOperator.Text;
			// Single quotes are doubled for the filter literal, while the display text keeps the
			// raw input.
			string value = txtValue.Text.Replace("'", "''");
			GridEXColumn c = item.Column;
			string db, display;
			if (op == "包含")
			{
				// The column is converted to a string so that like also works on non-string
				// columns. For example, column Name with value ab gives Convert(Name,
				// 'System.String') like '%ab%'.
				db = "Convert(" + c.Key + ", 'System.String') like '%" + value + "%'";
				display = c.Caption + " 包含 " + txtValue.Text;
			}
			else
			{
				// Any type other than string or DateTime counts as a number and is written without
				// quotes, and an empty value becomes 0. For example, Age > 30 gives Age > 30,
				// while Name = Li gives Name = 'Li'.
				bool number = c.Type != typeof(string) && c.Type != typeof(DateTime);
				string literal = number ? (value.Length == 0 ? "0" : value) : "'" + value + "'";
				db = c.Key + " " + op + " " + literal;
				display = c.Caption + " " + op + " " + txtValue.Text;
			}
			if (_dbfilter.Length > 0)
			{
				// The earlier expression is wrapped in parentheses, so conditions group from left
				// to right. For example, A = 1, then or B = 2, then and C = 3 gives ((A = 1) or B
				// = 2) and C = 3.
				_dbfilter = "(" + _dbfilter + ") " + join + " " + db;
				// The display text only chains the words 并且 and 或者 and shows none of the
				// parentheses.
				display = txtDisplayname.Text + (join == "and" ? " 并且 " : " 或者 ") + display;
			}
			else
			{
				_dbfilter = db;
			}
			txtDisplayname.Text = display;
		}

		private void btnAnd_Click(object sender, EventArgs e)
		{
			AddCondition("and");
		}

		private void btnOr_Click(object sender, EventArgs e)
		{
			AddCondition("or");
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			_dbfilter = "";
			txtDisplayname.Text = "";
		}

		/// <summary>
		/// The wrapper lets the combo box show the column's Caption while AddCondition still reads
		/// the column's Key and Type.
		/// </summary>
		private class ColumnItem
		{
			public GridEXColumn Column;
			public ColumnItem(GridEXColumn column) { Column = column; }
			public override string ToString() { return Column.Caption; }
		}
	}
}
