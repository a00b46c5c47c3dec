/*
 * Dialog for choosing a date and either a full rest day or one or more attendance classes for a
 * shift change. On Load it queries all classes from AttClassBI, adds a countovertime column if it
 * is missing, adds a computed display column, and binds the checked list to the result. On OK it
 * records the date as yyyy-MM-dd. It also copies the checked rows into a new table sorted by
 * checkintime, or sets SelectedTimeClass to null for a rest day. Callers read SelectedDate and
 * SelectedTimeClass after DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;

namespace att.apply
{
	/// <summary>
	/// 调班：选择某天调班后的时间段（选择"全天休息"时不上班）
	/// </summary>
	public class ChangeBillShiftAddForm : System.Windows.Forms.Form
	{
		private AttClassBI _attclassbi = att.business.ABOFactory.BOFactory.GetAttClassBI();
		private string _selecteddate = null;
		private DataView _selectedtimeclass = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dtpdate;
		private System.Windows.Forms.CheckBox chkRest;
		private System.Windows.Forms.CheckedListBox clbTimeClass;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public ChangeBillShiftAddForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.dtpdate = new System.Windows.Forms.DateTimePicker();
			this.chkRest = new System.Windows.Forms.CheckBox();
			this.clbTimeClass = new System.Windows.Forms.CheckedListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.Text = "调班日期";
			this.dtpdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpdate.CustomFormat = "yyyy-MM-dd";
			this.dtpdate.Location = new System.Drawing.Point(76, 12);
			this.dtpdate.Size = new System.Drawing.Size(110, 21);
			this.chkRest.Location = new System.Drawing.Point(196, 12);
			this.chkRest.Size = new System.Drawing.Size(90, 20);
			this.chkRest.Text = "全天休息";
			this.chkRest.CheckedChanged += new System.EventHandler(this.chkRest_CheckedChanged);
			this.clbTimeClass.Location = new System.Drawing.Point(12, 42);
			this.clbTimeClass.Size = new System.Drawing.Size(274, 180);
			this.clbTimeClass.CheckOnClick = true;
			this.btnOK.Location = new System.Drawing.Point(130, 232);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(211, 232);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(298, 266);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtpdate);
			this.Controls.Add(this.chkRest);
			this.Controls.Add(this.clbTimeClass);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "ChangeBillShiftAddForm";
			this.Text = "增加调班时段";
			this.Load += new System.EventHandler(this.ChangeBillShiftAddForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 调班日期 yyyy-MM-dd
		/// </summary>
		public string SelectedDate
		{
			get { return _selecteddate; }
			set { _selecteddate = value; }
		}

		/// <summary>
		/// 选中的时间段（attclassid、checkintime、checkouttime、countovertime、显示内容）；全天休息时为null
		/// </summary>
		public DataView SelectedTimeClass
		{
			get { return _selectedtimeclass; }
		}

		private void ChangeBillShiftAddForm_Load(object sender, System.EventArgs e)
		{
			// A SelectedDate set before the dialog is shown preselects the picker, so it must be
			// parseable by DateTime.Parse.
			if (_selecteddate != null && _selecteddate.Length > 0)
				dtpdate.Value = DateTime.Parse(_selecteddate);
			DataView dv = _attclassbi.QueryByCondition(null);
			if (dv.Table.Columns.IndexOf("countovertime") < 0)
				dv.Table.Columns.Add("countovertime").DefaultValue = "0";
			DataColumn dc = dv.Table.Columns.Add("显示内容");
			// Computes display text such as Day(08:00-17:00) from each row's class name and times.
			dc.Expression = "attclassname+'('+checkintime+'-'+checkouttime+')'";
			clbTimeClass.DataSource = dv;
			clbTimeClass.DisplayMember = "显示内容";
			clbTimeClass.ValueMember = "attclassid";
		}

		private void chkRest_CheckedChanged(object sender, System.EventArgs e)
		{
			clbTimeClass.Enabled = !chkRest.Checked;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			_selecteddate = dtpdate.Value.ToString("yyyy-MM-dd");
			if (chkRest.Checked)
			{
				_selectedtimeclass = null;
			}
			else
			{
				if (clbTimeClass.CheckedItems.Count == 0)
				{
					MessageBox.Show("请选择时间段，或选择全天休息!", "提示");
					return;
				}
				DataView source = (DataView)clbTimeClass.DataSource;
				DataTable table = source.Table.Clone();
				// The clone keeps the column expression, and a computed column rejects writes;
				// clearing the expression lets the copied display text be stored.
				table.Columns["显示内容"].Expression = "";
				foreach (object item in clbTimeClass.CheckedItems)
				{
					DataRowView drv = (DataRowView)item;
					DataRow row = table.NewRow();
					foreach (DataColumn col in source.Table.Columns)
						row[col.ColumnName] = drv[col.ColumnName] == DBNull.Value && col.ColumnName == "countovertime" ? (object)"0" : drv[col.ColumnName];
					table.Rows.Add(row);
				}
				// 按上班时间排序，以便与已有时段比较
				_selectedtimeclass = new DataView(table, "", "checkintime", DataViewRowState.CurrentRows);
			}
			// Setting DialogResult closes the modal dialog, whereas the validation return above
			// leaves it open.
			this.DialogResult = DialogResult.OK;
		}
	}
}
