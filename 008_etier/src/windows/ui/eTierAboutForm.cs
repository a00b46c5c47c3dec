/*
 * Fades the about form in on load: opacity starts at 0 and a timer adds 0.1 every 200 ms until the
 * form is fully opaque.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace etier.windows.ui
{
	public class eTierAboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Timer timer1;

		private void InitializeComponent()
		{
			this.timer1 = new System.Windows.Forms.Timer();
			this.timer1.Tick += new System.EventHandler(timer1_Tick);
			this.Load += new System.EventHandler(eTierAboutForm_Load);
		}

		private double initOpacity = 0.0;
		private double accOpacity = 0.1;
		private int intervaltime = 200;

		public eTierAboutForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		private void eTierAboutForm_Load(object sender, System.EventArgs e)
		{
			this.Opacity = initOpacity;
			this.timer1.Interval = intervaltime;
			this.timer1.Enabled = true;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			this.Opacity+=accOpacity;
			if(this.Opacity>=1)
			{
				// Disabling the timer here ends the fade; otherwise the handler would keep running
				// every interval.
				timer1.Enabled = false;
			}
		}
	}
}
