using System;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Shows the online résumé list of the recruiting web site. The page is opened by the system's
	/// browser: axWebBrowser1 takes the browser control's Navigate2 call and shows the address.
	/// </summary>
	public class NetDetailsForm : System.Windows.Forms.Form
	{
		/// <summary>Takes the Navigate2 call of the web browser control.</summary>
		public class WebBrowserHost : System.Windows.Forms.LinkLabel
		{
			public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
			{
				this.Text = Convert.ToString(URL);
			}

			protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
			{
				base.OnLinkClicked(e);
				try
				{
					System.Diagnostics.Process.Start(this.Text);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "打开网页失败");
				}
			}
		}

		public WebBrowserHost axWebBrowser1;

		public NetDetailsForm()
		{
			this.axWebBrowser1 = new WebBrowserHost();
			this.SuspendLayout();
			this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axWebBrowser1.Name = "axWebBrowser1";
			this.axWebBrowser1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ClientSize = new System.Drawing.Size(480, 120);
			this.Controls.Add(this.axWebBrowser1);
			this.Name = "NetDetailsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "在线简历";
			this.ResumeLayout(false);
		}
	}
}
