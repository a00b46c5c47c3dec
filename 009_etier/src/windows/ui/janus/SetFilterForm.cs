using System;
using System.Drawing;
using System.Windows.Forms;

namespace etier.windows.ui.janus
{
	/// <summary>
	/// 快速过滤：the quick filter window of JanusDataGrid (Ctrl+F). The grid filters its rows on
	/// txtFilter as it changes: text in the text columns, or a number in the number columns.
	/// </summary>
	public class SetFilterForm : Form
	{
		public TextBox txtFilter;
		public RadioButton rbText;
		public RadioButton rbNumber;
		public CheckBox chkAutoFilter;
		public Button btnOK;
		public Button btnCancel;
		public Button btnAdvance;
		private Label lblFilter;

		public SetFilterForm()
		{
			this.lblFilter = new Label();
			this.txtFilter = new TextBox();
			this.rbText = new RadioButton();
			this.rbNumber = new RadioButton();
			this.chkAutoFilter = new CheckBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.btnAdvance = new Button();

			this.lblFilter.Text = "过滤：";
			this.lblFilter.Location = new Point(8, 12);
			this.lblFilter.Size = new Size(44, 20);
			this.txtFilter.Location = new Point(56, 8);
			this.txtFilter.Size = new Size(216, 20);
			this.rbText.Text = "文本";
			this.rbText.Checked = true;
			this.rbText.Location = new Point(56, 36);
			this.rbText.Size = new Size(60, 20);
			this.rbNumber.Text = "数字";
			this.rbNumber.Location = new Point(120, 36);
			this.rbNumber.Size = new Size(60, 20);
			this.chkAutoFilter.Text = "自动过滤";
			this.chkAutoFilter.Checked = true;
			this.chkAutoFilter.Location = new Point(188, 36);
			this.chkAutoFilter.Size = new Size(84, 20);
			this.btnOK.Text = "确定";
			this.btnOK.Location = new Point(36, 64);
			this.btnCancel.Text = "取消";
			this.btnCancel.Location = new Point(116, 64);
			this.btnAdvance.Text = "高级...";
			this.btnAdvance.Location = new Point(196, 64);

			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(280, 96);
			this.Controls.AddRange(new Control[] { lblFilter, txtFilter, rbText, rbNumber, chkAutoFilter, btnOK, btnCancel, btnAdvance });
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Text = "快速过滤";
		}

		/// <summary>
		/// The text filtered on.
		/// </summary>
		public string FilterKey
		{
			get { return txtFilter.Text; }
			set { txtFilter.Text = value == null ? "" : value; }
		}

		/// <summary>
		/// Whether new data of the grid is filtered again at once.
		/// </summary>
		public bool IsAutoFilter
		{
			get { return chkAutoFilter.Checked; }
			set { chkAutoFilter.Checked = value; }
		}

		/// <summary>
		/// Closing only hides the window; the grid keeps it for the next Ctrl+F.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			if (!e.Cancel && this.Visible && this.Modal == false && !Disposing)
			{
				e.Cancel = true;
				this.Visible = false;
			}
		}
	}
}
