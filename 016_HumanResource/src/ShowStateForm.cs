using System;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Small borderless "please wait" window shown with Show() during a long step; ShowMessage is
	/// the text, and the caller closes it when the step is done.
	/// </summary>
	public class ShowStateForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;

		public ShowStateForm()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMessage.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Text = "正在处理，请稍候...";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ClientSize = new System.Drawing.Size(360, 80);
			this.ControlBox = false;
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "ShowStateForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "提示";
			this.ResumeLayout(false);
		}

		public string ShowMessage
		{
			get{return lblMessage.Text;}
			set
			{
				lblMessage.Text = value;
				lblMessage.Refresh();
			}
		}
	}
}
