/*
 * Counts, totals or averages the records of one table, grouped by one or two fields. On Load the
 * u_statitem rows of StatName fill the group and number lists and fix the table name. 统计 turns the
 * chosen fields and function into one QueryResult call, while 明细 lists the matching records
 * through the business object. Both paths share GetCondition, which joins Condition with the query
 * tree's conditions, and both show their result in the same grid. _tablename is set only when Load
 * finds configured items, so 统计 does nothing before then.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using etier.business;
using etier.business.bi;
using etier.business.bo;

namespace etier.windows.ui
{
	/// <summary>
	/// 统计分析：counts, sums or averages the records of a statistic (u_statitem rows of StatName:
	/// its table, its group fields and number fields), grouped by up to two fields, within
	/// Condition and the conditions chosen in the query tree of QueryName. 明细 lists the records
	/// themselves through BusinessInterface.
	/// </summary>
	public class eTierStatForm : Form
	{
		/// <summary>
		/// The order matters: the constructor selects index 0, so record count is the default.
		/// btnStat_Click compares the chosen text with the first two entries and treats any other
		/// text as average.
		/// </summary>
		private static readonly string[] FUNCTIONS = { "记录数", "合计", "平均数" };

		private eTierQueryTreeView tvQuery;
		private Panel pnlTop;
		private Label lblGroup1, lblGroup2, lblFunction, lblNumber;
		private ComboBox cmbGroup1, cmbGroup2, cmbFunction, cmbNumber;
		private Button btnStat, btnDetail, btnClose;
		private DataGridView dgResult;
		private Splitter splitter;

		/// <summary>
		/// Statistic items always come from StatItemBO, whatever BusinessInterface holds.
		/// </summary>
		private StatItemBI _statitembi = new StatItemBO();
		private BusinessInterface _bi = null;
		private string _statname = null;
		private string _queryname = null;
		private string _condition = null;
		/// <summary>
		/// Taken from the first statistic item in Load. While it is null, btnStat_Click returns at
		/// once.
		/// </summary>
		private string _tablename = null;

		public eTierStatForm()
		{
			tvQuery = new eTierQueryTreeView();
			splitter = new Splitter();
			pnlTop = new Panel();
			lblGroup1 = new Label(); lblGroup2 = new Label(); lblFunction = new Label(); lblNumber = new Label();
			cmbGroup1 = new ComboBox(); cmbGroup2 = new ComboBox(); cmbFunction = new ComboBox(); cmbNumber = new ComboBox();
			btnStat = new Button(); btnDetail = new Button(); btnClose = new Button();
			dgResult = new DataGridView();

			tvQuery.Dock = DockStyle.Left;
			tvQuery.Width = 180;
			tvQuery.CheckBoxes = true;
			splitter.Dock = DockStyle.Left;

			lblGroup1.Text = "分组项一："; lblGroup1.Location = new Point(8, 12); lblGroup1.Size = new Size(68, 20);
			cmbGroup1.Location = new Point(76, 8); cmbGroup1.Size = new Size(120, 20); cmbGroup1.DropDownStyle = ComboBoxStyle.DropDownList;
			lblGroup2.Text = "分组项二："; lblGroup2.Location = new Point(204, 12); lblGroup2.Size = new Size(68, 20);
			cmbGroup2.Location = new Point(272, 8); cmbGroup2.Size = new Size(120, 20); cmbGroup2.DropDownStyle = ComboBoxStyle.DropDownList;
			lblFunction.Text = "统计方式："; lblFunction.Location = new Point(8, 40); lblFunction.Size = new Size(68, 20);
			cmbFunction.Location = new Point(76, 36); cmbFunction.Size = new Size(120, 20); cmbFunction.DropDownStyle = ComboBoxStyle.DropDownList;
			// The items are added before SelectedIndex is set, because index 0 would be out of
			// range on an empty list.
			cmbFunction.Items.AddRange(FUNCTIONS); cmbFunction.SelectedIndex = 0;
			lblNumber.Text = "统计项："; lblNumber.Location = new Point(204, 40); lblNumber.Size = new Size(68, 20);
			cmbNumber.Location = new Point(272, 36); cmbNumber.Size = new Size(120, 20); cmbNumber.DropDownStyle = ComboBoxStyle.DropDownList;
			btnStat.Text = "统计"; btnStat.Location = new Point(404, 8); btnStat.Click += new EventHandler(btnStat_Click);
			btnDetail.Text = "明细"; btnDetail.Location = new Point(404, 36); btnDetail.Click += new EventHandler(btnDetail_Click);
			btnClose.Text = "关闭"; btnClose.Location = new Point(484, 8); btnClose.Click += new EventHandler(btnClose_Click);
			pnlTop.Dock = DockStyle.Top;
			pnlTop.Height = 66;
			pnlTop.Controls.AddRange(new Control[] { lblGroup1, cmbGroup1, lblGroup2, cmbGroup2, lblFunction, cmbFunction, lblNumber, cmbNumber, btnStat, btnDetail, btnClose });

			dgResult.Dock = DockStyle.Fill;
			dgResult.ReadOnly = true;
			dgResult.AllowUserToAddRows = false;
			dgResult.AllowUserToDeleteRows = false;

			// Esc runs btnClose_Click, which closes the form.
			this.CancelButton = btnClose;
			this.ClientSize = new Size(760, 480);
			// Fill is added first and the tree last because WinForms docks from the back of the
			// collection. The tree takes the left edge, the splitter sits beside it, the panel
			// takes the top of the rest and the grid fills what remains.
			this.Controls.Add(dgResult);
			this.Controls.Add(pnlTop);
			this.Controls.Add(splitter);
			this.Controls.Add(tvQuery);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "统计分析";
			this.Load += new EventHandler(eTierStatForm_Load);
		}

		/// <summary>
		/// The statistic: the statname of its u_statitem rows.
		/// </summary>
		public string StatName
		{
			get { return _statname; }
			set { _statname = value; }
		}

		/// <summary>
		/// The query tree whose conditions narrow the records.
		/// </summary>
		public string QueryName
		{
			get { return _queryname; }
			set { _queryname = value; }
		}

		/// <summary>
		/// The business object of the records (for 明细).
		/// </summary>
		public BusinessInterface BusinessInterface
		{
			get { return _bi; }
			set { _bi = value; }
		}

		/// <summary>
		/// The where clause every statistic keeps to (e.g. the user's departments); null for none.
		/// </summary>
		public string Condition
		{
			get { return _condition; }
			set { _condition = value; }
		}

		private void eTierStatForm_Load(object sender, EventArgs e)
		{
			if (_statname != null && _statname.Length > 0)
				this.Text = "统计分析 - " + _statname;
			if (_queryname != null)
			{
				tvQuery.QueryName = _queryname;
				tvQuery.BindData();
			}
			// Runs with whatever StatName holds, null included. An empty or null result shows the
			// message and leaves _tablename null.
			DataView items = _statitembi.QueryByStatName(_statname);
			if (items == null || items.Count == 0)
			{
				MessageBox.Show("没有配置统计项目：" + _statname, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Only the first row's tablename is read, so every item of the statistic is treated as
			// a field of that one table.
			_tablename = items[0]["tablename"].ToString();
			// "(无)" has an empty Field and sits at index 0 in both group lists. btnStat_Click
			// skips empty fields, so choosing it drops that grouping level.
			cmbGroup1.Items.Add(new Item("", "(无)"));
			cmbGroup2.Items.Add(new Item("", "(无)"));
			foreach (DataRowView drv in items)
			{
				Item item = new Item(drv["fieldname"].ToString(), drv["statitemname"].ToString());
				// The flags must be exactly 是; any other text counts as no. One row can be both a
				// group field and a number field.
				if (drv["isgroup"].ToString() == "是")
				{
					cmbGroup1.Items.Add(item);
					cmbGroup2.Items.Add(item);
				}
				if (drv["isnumber"].ToString() == "是")
					cmbNumber.Items.Add(item);
			}
			// Group one starts on the first real field when there is one (index 1, past "(无)"),
			// and group two on "(无)". With group fields A and B, the statistic groups by A alone.
			cmbGroup1.SelectedIndex = cmbGroup1.Items.Count > 1 ? 1 : 0;
			cmbGroup2.SelectedIndex = 0;
			// With no number fields the list stays empty, and only 记录数 passes the check in
			// btnStat_Click.
			if (cmbNumber.Items.Count > 0)
				cmbNumber.SelectedIndex = 0;
		}

		/// <summary>
		/// Condition and the query tree's conditions together.
		/// </summary>
		private string GetCondition()
		{
			// With Condition "dept='01'" and tree text "x>1", the result is "(dept='01') and
			// (x>1)". If one part is empty, the other is returned alone; if both are empty, the
			// result is "". The parentheses stop an "or" inside either part from binding across
			// the "and".
			string condition = _condition == null ? "" : _condition.Trim();
			string query = tvQuery.QueryString == null ? "" : tvQuery.QueryString.Trim();
			if (condition.Length > 0 && query.Length > 0)
				return "(" + condition + ") and (" + query + ")";
			return condition.Length > 0 ? condition : query;
		}

		private void btnStat_Click(object sender, EventArgs e)
		{
			if (_tablename == null)
				return;
			ArrayList captions = new ArrayList();
			ArrayList fields = new ArrayList();
			// A field already taken is skipped, so picking the same field twice groups by it once.
			// captions and fields stay parallel, index by index.
			foreach (ComboBox cmb in new ComboBox[] { cmbGroup1, cmbGroup2 })
			{
				Item item = cmb.SelectedItem as Item;
				if (item != null && item.Field.Length > 0 && !fields.Contains(item.Field))
				{
					fields.Add(item.Field);
					captions.Add(item.Caption);
				}
			}
			if (fields.Count == 0)
			{
				MessageBox.Show("请选择分组项！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			string function = null;
			Item number = cmbNumber.SelectedItem as Item;
			// function stays null for 记录数. With 合计 on field amount, it becomes "sum(amount)"; any
			// other text gives "avg(amount)".
			if (cmbFunction.Text != "记录数")
			{
				if (number == null)
				{
					MessageBox.Show("请选择统计项！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				function = (cmbFunction.Text == "合计" ? "sum(" : "avg(") + number.Field + ")";
			}
			DataView dv = _statitembi.QueryResult(function, _tablename, (string[])captions.ToArray(typeof(string)),
				(string[])fields.ToArray(typeof(string)), GetCondition());
			dgResult.DataSource = dv;
		}

		private void btnDetail_Click(object sender, EventArgs e)
		{
			if (_bi == null)
				return;
			// Headers come from each DataColumn's Caption, matched by DataPropertyName. Columns
			// with no match keep their own header.
			_bi.IsShowChineseColumnName = true;
			DataView dv = _bi.QueryByCondition(GetCondition());
			// The grid is rebound even when dv is null, so the earlier result disappears before
			// the early return.
			dgResult.DataSource = dv;
			if (dv == null)
				return;
			foreach (DataGridViewColumn column in dgResult.Columns)
			{
				DataColumn dc = dv.Table.Columns[column.DataPropertyName];
				if (dc != null)
					column.HeaderText = dc.Caption;
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private class Item
		{
			public string Field;
			public string Caption;
			public Item(string field, string caption) { Field = field; Caption = caption; }
			public override string ToString() { return Caption; }
		}
	}
}
