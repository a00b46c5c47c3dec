/*
 * Collects one query node for the query tree QueryName and inserts it through the business
 * factory. Setting ReferColumns fills the field list from a table's columns. Picking a field fills
 * in the query name from its caption and guesses the field type from its data type; the user may
 * still change both. OK checks the input, takes the table from TableName or else from
 * ReferColumns, and closes with OK only when the insert succeeds.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using etier.business;
using etier.business.bi;

namespace etier.windows.ui.tools
{
	/// <summary>
	/// 新增查询：adds a query node (s_querynode) to the query tree QueryName: a field of the
	/// table, taken from the columns of ReferColumns, with its name, type and kind.
	/// </summary>
	public class AddQueryForm : Form
	{
		/// <summary>
		/// These exact texts are stored as FIELDTYPE. cmbField_SelectedIndexChanged selects by the
		/// same strings, and btnOK_Click requires a 大类名称 for 小类类型.
		/// </summary>
		private static readonly string[] FIELDTYPES = { "字符串类型", "整数类型", "数字类型", "日期类型", "小类类型" };

		private Label lblField, lblName, lblType, lblKind;
		private ComboBox cmbField;
		private TextBox txtName;
		private ComboBox cmbType;
		private TextBox txtKind;
		private Button btnOK, btnCancel;
		private DataView _refercolumns = null;
		private string _queryname = null;
		private string _tablename = null;

		public AddQueryForm()
		{
			lblField = new Label(); lblName = new Label(); lblType = new Label(); lblKind = new Label();
			cmbField = new ComboBox(); txtName = new TextBox(); cmbType = new ComboBox(); txtKind = new TextBox();
			btnOK = new Button(); btnCancel = new Button();

			lblField.Text = "字段："; lblField.Location = new Point(8, 12); lblField.Size = new Size(64, 20);
			// The field box can be edited as well as dropped down, so a typed name outside
			// ReferColumns reaches btnOK_Click as plain text.
			cmbField.Location = new Point(76, 8); cmbField.Size = new Size(180, 20);
			cmbField.SelectedIndexChanged += new EventHandler(cmbField_SelectedIndexChanged);
			lblName.Text = "查询名称："; lblName.Location = new Point(8, 40); lblName.Size = new Size(64, 20);
			txtName.Location = new Point(76, 36); txtName.Size = new Size(180, 20);
			lblType.Text = "字段类型："; lblType.Location = new Point(8, 68); lblType.Size = new Size(64, 20);
			cmbType.DropDownStyle = ComboBoxStyle.DropDownList; cmbType.Items.AddRange(FIELDTYPES);
			cmbType.SelectedIndex = 0;
			cmbType.Location = new Point(76, 64); cmbType.Size = new Size(180, 20);
			lblKind.Text = "大类名称："; lblKind.Location = new Point(8, 96); lblKind.Size = new Size(64, 20);
			txtKind.Location = new Point(76, 92); txtKind.Size = new Size(180, 20);
			btnOK.Text = "确定"; btnOK.Location = new Point(96, 124); btnOK.Click += new EventHandler(btnOK_Click);
			// The button's DialogResult closes the modal dialog with Cancel, with no handler
			// needed.
			btnCancel.Text = "取消"; btnCancel.Location = new Point(180, 124); btnCancel.DialogResult = DialogResult.Cancel;

			// Enter runs btnOK_Click. btnOK has no DialogResult, so the form stays open when a
			// check fails.
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			this.ClientSize = new Size(264, 156);
			this.Controls.AddRange(new Control[] { lblField, cmbField, lblName, txtName, lblType, cmbType, lblKind, txtKind, btnOK, btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "新增查询";
		}

		/// <summary>
		/// The data whose columns may be queried (name and caption of each column).
		/// </summary>
		public DataView ReferColumns
		{
			get { return _refercolumns; }
			set
			{
				_refercolumns = value;
				// The list is replaced on every set. Selecting index 0 raises
				// SelectedIndexChanged, which prefills the name and type.
				cmbField.Items.Clear();
				if (value == null) return;
				foreach (DataColumn dc in value.Table.Columns)
					cmbField.Items.Add(new FieldItem(dc));
				if (cmbField.Items.Count > 0) cmbField.SelectedIndex = 0;
			}
		}

		public string QueryName
		{
			get { return _queryname; }
			set { _queryname = value; }
		}

		public string TableName
		{
			get { return _tablename; }
			set { _tablename = value; }
		}

		private void cmbField_SelectedIndexChanged(object sender, EventArgs e)
		{
			FieldItem item = cmbField.SelectedItem as FieldItem;
			if (item == null) return;
			txtName.Text = item.Column.Caption;
			Type t = item.Column.DataType;
			// Int32 gives 整数类型, Decimal gives 数字类型 and DateTime gives 日期类型. Any other type, such
			// as Boolean or Byte, falls to 字符串类型. 小类类型 is never chosen here.
			if (t == typeof(int) || t == typeof(long) || t == typeof(short))
				cmbType.SelectedItem = "整数类型";
			else if (t == typeof(decimal) || t == typeof(double) || t == typeof(float))
				cmbType.SelectedItem = "数字类型";
			else if (t == typeof(DateTime))
				cmbType.SelectedItem = "日期类型";
			else
				cmbType.SelectedItem = "字符串类型";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// A listed field gives its ColumnName. If "amount" is typed instead, that trimmed text
			// is used as is.
			string field = cmbField.SelectedItem is FieldItem ? ((FieldItem)cmbField.SelectedItem).Column.ColumnName : cmbField.Text.Trim();
			if (field.Length == 0 || txtName.Text.Trim().Length == 0)
			{
				MessageBox.Show("请选择字段并输入查询名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// A kind name is required only for 小类类型. Every other type still stores the trimmed
			// kind text, even when it is empty.
			if (cmbType.Text == "小类类型" && txtKind.Text.Trim().Length == 0)
			{
				MessageBox.Show("小类类型需要输入大类名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// TableName wins when set; otherwise the table comes from ReferColumns. When neither
			// is given, table stays as it was, null or empty, and is stored that way.
			string table = _tablename;
			if ((table == null || table.Length == 0) && _refercolumns != null)
				table = _refercolumns.Table.TableName;

			QueryNodeBI nodebi = ABusinessFactory.BusinessFactory.CreateQueryNodeBI();
			nodebi.QUERYNAME = _queryname;
			nodebi.QUERYNODENAME = txtName.Text.Trim();
			nodebi.TABLENAME = table;
			nodebi.FIELDNAME = field;
			nodebi.FIELDTYPE = cmbType.Text;
			nodebi.KINDNAME = txtKind.Text.Trim();
			// Every node added here gets an empty dialog and is marked visible.
			nodebi.QUERYDIALOG = "";
			nodebi.ISVISIBLE = "是";
			if (!nodebi.Insert())
			{
				MessageBox.Show("新增查询失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private class FieldItem
		{
			public DataColumn Column;
			public FieldItem(DataColumn column) { Column = column; }
			/// <summary>
			/// Caption "名称" on column "name" shows as "名称(name)". When the caption equals the name,
			/// only "name" is shown.
			/// </summary>
			public override string ToString() { return Column.Caption == Column.ColumnName ? Column.ColumnName : Column.Caption + "(" + Column.ColumnName + ")"; }
		}
	}
}
