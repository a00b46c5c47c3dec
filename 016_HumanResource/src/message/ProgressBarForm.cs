/*
 * Small progress window with a label and a bar, driven by the caller from its own loop on the UI
 * thread. Each setter repaints at once: Description refreshes its label, and Value pumps the
 * message queue with Application.DoEvents. This keeps the window current while the caller keeps
 * the thread busy.
 */
using System;
using System.Windows.Forms;

namespace HumanResource.message
{
	/// <summary>
	/// Progress window of a batch step (e.g. sending text messages): Description says what runs,
	/// Value counts up to MaxValue; the caller shows and hides it.
	/// </summary>
	public class ProgressBarForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.ProgressBar pbMain;

		public ProgressBarForm()
		{
			this.lblDescription = new System.Windows.Forms.Label();
			this.pbMain = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			this.lblDescription.Location = new System.Drawing.Point(12, 12);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(360, 20);
			this.pbMain.Location = new System.Drawing.Point(12, 40);
			this.pbMain.Name = "pbMain";
			this.pbMain.Size = new System.Drawing.Size(360, 22);
			this.ClientSize = new System.Drawing.Size(384, 76);
			// There is no close button, so the window goes away only when the caller hides or
			// closes it.
			this.ControlBox = false;
			this.Controls.Add(this.pbMain);
			this.Controls.Add(this.lblDescription);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressBarForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "请稍候";
			this.ResumeLayout(false);
		}

		public string Description
		{
			get { return lblDescription.Text; }
			set { lblDescription.Text = value; lblDescription.Refresh(); }
		}

		public int MaxValue
		{
			get { return pbMain.Maximum; }
			// A count of zero or less becomes 1.
			set { pbMain.Maximum = value > 0 ? value : 1; }
		}

		public int Value
		{
			get { return pbMain.Value; }
			set
			{
				// A value past the maximum raises the maximum instead of failing, and a negative
				// value shows as 0. For example, MaxValue 10 followed by Value 12 gives a full bar
				// with Maximum 12.
				if (value > pbMain.Maximum) pbMain.Maximum = value;
				pbMain.Value = value < 0 ? 0 : value;
				// This lets pending window messages, including other input, run inside the setter.
				Application.DoEvents();
			}
		}
	}
}
