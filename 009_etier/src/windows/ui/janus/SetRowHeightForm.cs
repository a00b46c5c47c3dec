/*
 * This fixed-size dialog asks for a row height between 10 and 200. OK and Cancel set DialogResult,
 * so ShowDialog reports which one was pressed, and Enter and Esc map to these two buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace etier.windows.ui.janus
{
	/// <summary>
	/// 设置行高：asks for the row height of JanusDataGrid.
	/// </summary>
	public class SetRowHeightForm : Form
	{
		private Label lblHeight;
		private NumericUpDown numHeight;
		private Button btnOK;
		private Button btnCancel;

		public SetRowHeightForm()
		{
			this.lblHeight = new Label();
			this.numHeight = new NumericUpDown();
			this.btnOK = new Button();
			this.btnCancel = new Button();

			this.lblHeight.Text = "行高：";
			this.lblHeight.Location = new Point(12, 16);
			this.lblHeight.Size = new Size(48, 20);
			this.numHeight.Location = new Point(64, 12);
			this.numHeight.Size = new Size(100, 20);
			this.numHeight.Minimum = 10;
			this.numHeight.Maximum = 200;
			this.btnOK.Text = "确定";
			this.btnOK.Location = new Point(12, 48);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnCancel.Text = "取消";
			this.btnCancel.Location = new Point(96, 48);
			this.btnCancel.DialogResult = DialogResult.Cancel;

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(184, 84);
			this.Controls.AddRange(new Control[] { lblHeight, numHeight, btnOK, btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "设置行高";
		}

		public int RowHeight
		{
			// The value is a decimal; with the default of zero decimal places the cast gives a
			// whole number.
			get { return (int)numHeight.Value; }
			// The value is clamped before it is assigned, because NumericUpDown throws on
			// out-of-range values. For example, 5 becomes 10 and 300 becomes 200.
			set { numHeight.Value = Math.Max(numHeight.Minimum, Math.Min(numHeight.Maximum, value)); }
		}
	}
}
