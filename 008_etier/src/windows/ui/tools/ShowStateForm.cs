using System;
using System.Drawing;
using System.Windows.Forms;

namespace etier.windows.ui.tools
{
	/// <summary>
	/// A small "please wait" window that DBConfigForm shows (Show) while it creates the database;
	/// ShowMessage is its text, and the caller closes it when the step is done.
	/// </summary>
	public class ShowStateForm : Form
	{
		private Label lblMessage;

		public ShowStateForm()
		{
			this.lblMessage = new Label();
			this.lblMessage.Dock = DockStyle.Fill;
			this.lblMessage.Font = new Font(this.Font.FontFamily, 10.5F, FontStyle.Bold);
			this.lblMessage.Text = "正在处理，请稍候...";
			this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
			this.ClientSize = new Size(360, 80);
			this.ControlBox = false;
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "提示";
		}

		public string ShowMessage
		{
			get { return lblMessage.Text; }
			set
			{
				lblMessage.Text = value;
				lblMessage.Refresh();
			}
		}
	}
}
