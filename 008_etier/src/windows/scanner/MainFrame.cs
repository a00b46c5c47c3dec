/*
 * A dialog that loads a picture from an image file the user picks, shows it zoomed, and on 确定
 * writes it as a JPEG to FileName before closing with DialogResult.OK. If FileName is empty, the
 * picture goes to scan.jpg in the temp folder and FileName is set to that path. 取消 or Esc closes
 * the dialog with Cancel and writes nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace etier.windows.scanner
{
	/// <summary>
	/// 扫描：gets a scanned picture and stores it as a JPEG in FileName. No TWAIN source is
	/// reached here, so the picture is taken from an image file the user picks (获取图像).
	/// </summary>
	public class MainFrame : Form
	{
		private PictureBox picImage;
		private Button btnAcquire;
		private Button btnOK;
		private Button btnCancel;
		private string _filename = null;

		public MainFrame()
		{
			this.picImage = new PictureBox();
			this.btnAcquire = new Button();
			this.btnOK = new Button();
			this.btnCancel = new Button();

			this.picImage.Location = new Point(8, 8);
			this.picImage.Size = new Size(400, 300);
			this.picImage.BorderStyle = BorderStyle.FixedSingle;
			this.picImage.SizeMode = PictureBoxSizeMode.Zoom;
			this.picImage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.btnAcquire.Text = "获取图像...";
			this.btnAcquire.Size = new Size(90, 23);
			this.btnAcquire.Location = new Point(8, 316);
			this.btnAcquire.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnAcquire.Click += new EventHandler(btnAcquire_Click);
			this.btnOK.Text = "确定";
			this.btnOK.Location = new Point(252, 316);
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Click += new EventHandler(btnOK_Click);
			this.btnCancel.Text = "取消";
			this.btnCancel.Location = new Point(332, 316);
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;

			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(416, 348);
			this.Controls.AddRange(new Control[] { picImage, btnAcquire, btnOK, btnCancel });
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "扫描";
		}

		/// <summary>
		/// Where the picture is stored (JPEG); the stored file's name after OK.
		/// </summary>
		public string FileName
		{
			get { return _filename; }
			set { _filename = value; }
		}

		private void btnAcquire_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "图像文件(*.jpg;*.jpeg;*.bmp;*.png;*.gif;*.tif)|*.jpg;*.jpeg;*.bmp;*.png;*.gif;*.tif|所有文件(*.*)|*.*";
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
			try
			{
				// Image.FromFile keeps the file locked while the image lives, so a Bitmap copy is
				// shown and the loaded image is disposed at the end of the using.
				using (Image image = Image.FromFile(dlg.FileName))
				{
					// The previous picture is disposed before it is replaced, which frees its
					// bitmap; if loading fails, the previous picture stays shown.
					if (picImage.Image != null)
						picImage.Image.Dispose();
					picImage.Image = new Bitmap(image);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("无法读取图像：" + ex.Message, "错误");
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Pressing OK without a picture only warns, and the dialog stays open.
			if (picImage.Image == null)
			{
				MessageBox.Show("请先获取图像！", "提示");
				return;
			}
			if (_filename == null || _filename.Length == 0)
				_filename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "scan.jpg");
			try
			{
				// The format is always JPEG, whatever extension FileName has.
				picImage.Image.Save(_filename, ImageFormat.Jpeg);
			}
			catch (Exception ex)
			{
				// On failure the dialog stays open with its result unset, so the user can try
				// again or cancel.
				MessageBox.Show("保存图像失败：" + ex.Message, "错误");
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
