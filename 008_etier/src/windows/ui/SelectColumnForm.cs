/*
 * A dialog listing one row per grid column, each with a check box for whether the column shows,
 * its caption and a total function. The caller fills it with AddItem in column order, shows it,
 * then reads row i back as column i through IsItemChecked and GetAggregateFunction. OnClosing
 * commits the cell being edited so that the last change is read.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using etier.util;

namespace etier.windows.ui
{
	/// <summary>
	/// 选择显示列：the column chooser of eTierDataGrid and JanusDataGrid. Item i stands for
	/// column i of the grid: whether it shows, and the total (AggregateFunction) under it.
	/// </summary>
	public class SelectColumnForm : Form
	{
		private DataGridView dgColumns;
		private DataGridViewCheckBoxColumn colVisible;
		private DataGridViewTextBoxColumn colCaption;
		private DataGridViewComboBoxColumn colAggregate;
		private Button btnAll;
		private Button btnOK;
		private Button btnCancel;
		private string _tablename = null;

		public SelectColumnForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.dgColumns = new DataGridView();
			this.colVisible = new DataGridViewCheckBoxColumn();
			this.colCaption = new DataGridViewTextBoxColumn();
			this.colAggregate = new DataGridViewComboBoxColumn();
			this.btnAll = new Button();
			this.btnOK = new Button();
			this.btnCancel = new Button();

			this.colVisible.HeaderText = "显示";
			this.colVisible.Width = 40;
			this.colCaption.HeaderText = "列名";
			this.colCaption.ReadOnly = true;
			this.colCaption.Width = 150;
			this.colAggregate.HeaderText = "统计";
			this.colAggregate.Items.AddRange(AggregateFunction.Types);
			this.colAggregate.Width = 80;

			this.dgColumns.AllowUserToAddRows = false;
			this.dgColumns.AllowUserToDeleteRows = false;
			this.dgColumns.RowHeadersVisible = false;
			this.dgColumns.Columns.AddRange(new DataGridViewColumn[] { colVisible, colCaption, colAggregate });
			this.dgColumns.Location = new Point(8, 8);
			this.dgColumns.Size = new Size(296, 320);
			this.dgColumns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			this.btnAll.Text = "全选";
			this.btnAll.Location = new Point(8, 336);
			this.btnAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnAll.Click += new EventHandler(btnAll_Click);
			this.btnOK.Text = "确定";
			this.btnOK.Location = new Point(148, 336);
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnCancel.Text = "取消";
			this.btnCancel.Location = new Point(228, 336);
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(312, 368);
			this.Controls.AddRange(new Control[] { dgColumns, btnAll, btnOK, btnCancel });
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "选择显示列";
		}

		/// <summary>
		/// The table whose columns are chosen (shown in the caption).
		/// </summary>
		public string TableName
		{
			get { return _tablename; }
			set
			{
				_tablename = value;
				this.Text = "选择显示列" + (value == null || value.Length == 0 ? "" : " - " + value);
			}
		}

		public void Clear()
		{
			dgColumns.Rows.Clear();
		}

		public void AddItem(string caption, bool bChecked, string aggregatefunction)
		{
			// A null or unknown name becomes NONE, so the combo cell only holds a value that is
			// among its items.
			if (aggregatefunction == null || Array.IndexOf(AggregateFunction.Types, aggregatefunction) < 0)
				aggregatefunction = AggregateFunction.NONE;
			dgColumns.Rows.Add(new object[] { bChecked, caption, aggregatefunction });
		}

		public void RenameItem(int index, string caption)
		{
			if (index >= 0 && index < dgColumns.Rows.Count)
				dgColumns.Rows[index].Cells[1].Value = caption;
		}

		public bool IsItemChecked(int index)
		{
			if (index < 0 || index >= dgColumns.Rows.Count)
				return false;
			object value = dgColumns.Rows[index].Cells[0].Value;
			// A cell that was never set holds null, so only a real true counts as checked; an
			// index out of range gives false.
			return value is bool && (bool)value;
		}

		public string GetAggregateFunction(int index)
		{
			if (index < 0 || index >= dgColumns.Rows.Count)
				return AggregateFunction.NONE;
			object value = dgColumns.Rows[index].Cells[2].Value;
			return value == null ? AggregateFunction.NONE : value.ToString();
		}

		/// <summary>
		/// The captions of the checked items, in column order.
		/// </summary>
		public ArrayList GetCheckedItems()
		{
			ArrayList items = new ArrayList();
			for (int i = 0; i < dgColumns.Rows.Count; i++)
			{
				// The check is read through IsItemChecked, so rows with a null cell are skipped.
				if (IsItemChecked(i))
					items.Add(dgColumns.Rows[i].Cells[1].Value);
			}
			return items;
		}

		private void btnAll_Click(object sender, EventArgs e)
		{
			dgColumns.EndEdit();
			foreach (DataGridViewRow row in dgColumns.Rows)
				row.Cells[0].Value = true;
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Without EndEdit, a check box or total changed just before 确定 would still be pending
			// and not yet in the cell's Value.
			dgColumns.EndEdit();
			base.OnClosing(e);
		}
	}
}
