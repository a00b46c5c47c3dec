/*
 * Dialog that loads a photo from an image file the user picks, shows it zoomed, and on confirm
 * copies the file into the temp folder; PhotoPath then returns the copy, and it stays null if the
 * dialog is cancelled. Each newly loaded image replaces and disposes the one before it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Takes the employee's photo. No camera driver is reachable here, so the picture is taken from
	/// an image file; PhotoPath is the saved photo, or null when nothing was taken.
	/// </summary>
	public class CameraForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pbPhoto;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;
		private string _photopath = null;
		private string _file = null;

		public CameraForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The shown image keeps its file open until it is disposed, so it is released
				// together with the form.
				if (pbPhoto.Image != null)
				{
					pbPhoto.Image.Dispose();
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
			this.pbPhoto = new System.Windows.Forms.PictureBox();
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.pbPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbPhoto.Location = new System.Drawing.Point(12, 12);
			this.pbPhoto.Name = "pbPhoto";
			this.pbPhoto.Size = new System.Drawing.Size(240, 300);
			this.pbPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnOpen.Location = new System.Drawing.Point(264, 12);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(75, 23);
			this.btnOpen.Text = "拍照...";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			this.btnOK.Location = new System.Drawing.Point(264, 260);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 289);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 324);
			this.Controls.Add(this.pbPhoto);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "CameraForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "拍照";
			this.ResumeLayout(false);
		}

		public string PhotoPath
		{
			get{return _photopath;}
		}

		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog d = new OpenFileDialog();
			d.Filter = "图片文件(*.jpg;*.bmp;*.png;*.gif)|*.jpg;*.jpeg;*.bmp;*.png;*.gif";
			if (d.ShowDialog() == DialogResult.OK)
			{
				// The previous picture is disposed first so its file is let go before the next one
				// loads.
				if (pbPhoto.Image != null)
				{
					pbPhoto.Image.Dispose();
				}
				pbPhoto.Image = Image.FromFile(d.FileName);
				// _file is set only after a successful load, and btnOK needs it.
				_file = d.FileName;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (_file == null)
			{
				MessageBox.Show("请先拍照！", "提示");
				return;
			}
			// The photo is kept as a copy, so the caller may load it while this form has the file open.
			_photopath = Path.Combine(Path.GetTempPath(), "camera_" + DateTime.Now.Ticks + Path.GetExtension(_file));
			File.Copy(_file, _photopath, true);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
