using System;
using System.Drawing;
using System.Windows.Forms;
using humanresource.business.bi;

namespace HumanResource
{
	/// <summary>
	/// Small borderless window beside the employee list that shows the photo of the current
	/// employee. Setting PictureID loads the photo document (DocumentBI.OpenImge); a null or
	/// empty id, or a photo that cannot be read, hides the window by making it transparent.
	/// </summary>
	public class PictureForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.Container components = null;
		private string _pictureid = null;

		public PictureForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (pictureBox1.Image != null)
				{
					pictureBox1.Image.Dispose();
					pictureBox1.Image = null;
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(120, 150);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// PictureForm
			// 
			this.ClientSize = new System.Drawing.Size(120, 150);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "PictureForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "照片";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PictureForm_Closing);
			this.ResumeLayout(false);
		}

		public string PictureID
		{
			get{return _pictureid;}
			set
			{
				_pictureid = value;
				ShowPicture();
			}
		}

		private void ShowPicture()
		{
			if (pictureBox1.Image != null)
			{
				pictureBox1.Image.Dispose();
				pictureBox1.Image = null;
			}
			if (_pictureid == null || _pictureid.Length == 0)
			{
				this.Opacity = 0;
				return;
			}
			try
			{
				DocumentBI documentBI = humanresource.business.ABusinessFactory.BusinessFactory.DocumentBI;
				documentBI.DOCUMENTID = _pictureid;
				byte[] v = documentBI.OpenImge();
				if (v != null && v.Length > 0)
				{
					System.IO.MemoryStream image = new System.IO.MemoryStream(v);
					pictureBox1.Image = Image.FromStream(image);
					this.Opacity = 1;
				}
				else
				{
					this.Opacity = 0;
				}
			}
			catch
			{
				this.Opacity = 0;
			}
		}

		private void PictureForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The owner keeps one instance for its lifetime: closing only hides it.
			if (this.Owner != null && !this.Owner.Disposing)
			{
				e.Cancel = true;
				this.Visible = false;
			}
		}
	}
}
