/*
 * Builds a dialog for one row of a lending bill's detail table and writes the input back into that
 * row. On Load it adds one field for each column except borrowdetailsid and borrowid. The column
 * named like the first column of the goods query becomes a goods list bound to SelectedValue, and
 * every other column gets a text box. BorrowID is also written into the row. OK runs CheckValues,
 * which fills empty name, unit and price boxes from the chosen goods and commits the row. Closing
 * any other way deletes the row, and dv must be set before the form loads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Fills in one goods line of a lending bill (ResBorrowForm hands in the new line as dv): the
	/// goods picked from the goods list (its name, unit and price unless typed), and the other
	/// columns typed in. Cancel drops the line.
	/// </summary>
	public class ResBorrowDetailsForm : HumanResource.common.SimpleDialog
	{
		private DataRowView _dv = null;
		private string _borrowid = null;
		private System.Windows.Forms.ComboBox cmbRes = new System.Windows.Forms.ComboBox();
		private humanresource.business.bi.ResBI _resbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateResBI();

		public ResBorrowDetailsForm()
		{
			this.Text = "物品明细";
			this.Load += new EventHandler(ResBorrowDetailsForm_Load);
			this.Closed += new EventHandler(ResBorrowDetailsForm_Closed);
		}

		public DataRowView dv
		{
			get{return _dv;}
			set{_dv = value;}
		}

		public string BorrowID
		{
			get{return _borrowid;}
			set{_borrowid = value;}
		}

		private void ResBorrowDetailsForm_Load(object sender, EventArgs e)
		{
			if (_dv == null)
			{
				return;
			}
			DataTable table = _dv.DataView.Table;
			DataView resdv = _resbi.QueryByCondition(null);
			// The goods query's first column names both the goods id and the matching detail
			// column; a null query makes every column a text box.
			string resid = resdv == null ? null : resdv.Table.Columns[0].ColumnName;
			foreach (DataColumn column in table.Columns)
			{
				if (column.ColumnName == "borrowdetailsid" || column.ColumnName == "borrowid")
				{
					continue;
				}
				string caption = (column.Caption != null && column.Caption.Length > 0 ? column.Caption : column.ColumnName) + "：";
				if (resid != null && column.ColumnName == resid)
				{
					cmbRes.DropDownStyle = ComboBoxStyle.DropDownList;
					cmbRes.DataSource = resdv;
					cmbRes.ValueMember = resid;
					// The list shows the goods query's second column when there is one, else the
					// id itself.
					cmbRes.DisplayMember = resdv.Table.Columns.Count > 1 ? resdv.Table.Columns[1].ColumnName : resid;
					cmbRes.DataBindings.Add("SelectedValue", _dv, column.ColumnName);
					AddField(caption, cmbRes);
				}
				else
				{
					TextBox text = new TextBox();
					text.DataBindings.Add("Text", _dv, column.ColumnName, true);
					AddField(caption, text);
				}
			}
			// A null or empty BorrowID leaves the row's borrowid unchanged.
			if (table.Columns.Contains("borrowid") && _borrowid != null && _borrowid.Length > 0)
			{
				_dv["borrowid"] = _borrowid;
			}
		}

		protected override bool CheckValues()
		{
			this.Validate();
			DataRowView res = cmbRes.SelectedItem as DataRowView;
			foreach (Control c in this.Controls)
			{
				foreach (Binding b in c.DataBindings)
				{
					// The goods' name, unit and price left empty are the chosen goods' own.
					string field = b.BindingMemberInfo.BindingField;
					if (res != null && c.Text.Length == 0 && (field == "resourcename" || field == "units" || field == "price"))
					{
						// The goods query calls the name column resname, so resourcename maps to
						// it, while units and price keep their names.
						c.Text = res[field == "resourcename" ? "resname" : field].ToString();
					}
					// Each binding is written before EndEdit, so the filled-in goods values reach
					// the row.
					b.WriteValue();
				}
			}
			_dv.EndEdit();
			return true;
		}

		private void ResBorrowDetailsForm_Closed(object sender, EventArgs e)
		{
			if (this.DialogResult != DialogResult.OK && _dv != null)
			{
				// Cancel or the close box deletes whatever row was handed in from its view.
				_dv.Delete();
			}
		}
	}
}
