/*
 * Adds a splitter with a small arrow box that hides or shows a bound control when the arrow is
 * clicked or the splitter is double-clicked. The image list is used in pairs: each even index is a
 * plain arrow and the odd index after it is the hover picture. Indices 0 and 2 serve left or right
 * docking, and 4 and 6 serve top or bottom docking. The Resize handler keeps the splitter 12
 * pixels thick and centres the arrow. IsControlOnLeft and IsControlOnTop only change the picture
 * at the next set of IsControlVisible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace etier.windows.ui
{
	public class eTierSplitter : System.Windows.Forms.Splitter
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.PictureBox arrowBox;
		private Control bindingControl = null;
		private bool bControlVisible = true;
		private bool isControlOnLeft = true;
		private bool isControlOnTop = true;
		private int imageIndex = 0;

		public eTierSplitter(System.ComponentModel.IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			container.Add(this);
			InitializeComponent();
			FillMissingImages();
		}
		public eTierSplitter()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			FillMissingImages();

			// Shows image 0 until IsControlVisible is first set.
			arrowBox.Image = imageList.Images[0];
		}

		/// <summary>
		/// The arrow pictures of imageList.ImageStream are not in the resources: blank
		/// placeholders keep the eight image indices the splitter uses.
		/// </summary>
		private void FillMissingImages()
		{
			// Starts at the current count, so images loaded from the stream are kept and only the
			// gap up to index 7 is filled.
			for (int i = imageList.Images.Count; i < 8; i++)
				imageList.Images.Add(new Bitmap(imageList.ImageSize.Width, imageList.ImageSize.Height));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(eTierSplitter));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.arrowBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(10, 10);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// arrowBox
			// 
			this.arrowBox.BackColor = System.Drawing.Color.Gainsboro;
			this.arrowBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.arrowBox.Location = new System.Drawing.Point(124, 17);
			this.arrowBox.Name = "arrowBox";
			this.arrowBox.Size = new System.Drawing.Size(50, 50);
			this.arrowBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.arrowBox.TabIndex = 0;
			this.arrowBox.TabStop = false;
			this.arrowBox.Click += new System.EventHandler(this.eTierSplitter_DoubleClick);
			this.arrowBox.MouseEnter += new System.EventHandler(this.arrowBox_MouseEnter);
			this.arrowBox.MouseLeave += new System.EventHandler(this.arrowBox_MouseLeave);
			// 
			// eTierSplitter
			// 
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.arrowBox);
			this.Resize += new System.EventHandler(this.eTierSplitter_Resize);
			this.DoubleClick += new System.EventHandler(this.eTierSplitter_DoubleClick);
			this.ResumeLayout(false);

		}
		#endregion

		#region 属性。
		/// <summary>
		/// 左边或者上边控件是否可见
		/// </summary>
		public bool IsControlVisible
		{
			get{return bControlVisible;}
			set
			{
				bControlVisible = value;
				if(this.Dock == DockStyle.Left || this.Dock == DockStyle.Right)
				{
					// For example, with Dock Left, a control on the left and visible gives 0, and
					// hidden gives 2; a control on the right swaps the two.
					if(isControlOnLeft)
						imageIndex = bControlVisible ? 0 : 2;
					else
						imageIndex = bControlVisible ? 2 : 0;
					// Shrinks the 50-pixel arrow box to the 10-pixel image width so it fits inside
					// the 12-pixel splitter.
					arrowBox.Width = imageList.ImageSize.Width;
				}
				else if(this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom)
				{
					if(isControlOnTop)
						imageIndex = bControlVisible ? 4 : 6;
					else
						imageIndex = bControlVisible ? 6 : 4;
					arrowBox.Height = imageList.ImageSize.Height;
				}
				// Every branch above yields an even index; with any other Dock the index is left
				// as it was and may still be an odd hover one.
				if(imageIndex % 2 == 0)
					arrowBox.BackColor = Color.Gainsboro;
				arrowBox.Image = imageList.Images[imageIndex];
				arrowBox.Visible = true;
				if(bindingControl != null)
				{
					// Hides or shows the bound control to match the new state.
					bindingControl.Visible = bControlVisible;
				}
			}
		}

		public bool IsControlOnTop
		{
			get{return isControlOnTop;}
			set{isControlOnTop = value;}
		}

		public bool IsControlOnLeft
		{
			get{return isControlOnLeft;}
			set{isControlOnLeft = value;}
		}

		/// <summary>
		/// Applies the current visibility to a newly bound control at once.
		/// </summary>
		public Control BindingControl
		{
			get{return bindingControl;}
			set
			{
				bindingControl = value;
				if(bindingControl != null)
				{
					bindingControl.Visible = bControlVisible;
				}
			}
		}

		#endregion

		#region 事件处理。
		private void eTierSplitter_DoubleClick(object sender, System.EventArgs e)
		{
			// A single click on the arrow box is wired here too, so both gestures toggle.
			IsControlVisible = ! IsControlVisible;
		}

		private void eTierSplitter_Resize(object sender, System.EventArgs e)
		{
			if(this.Dock == DockStyle.Left || this.Dock == DockStyle.Right)
			{
				// Only centres the arrow when the side is longer than 80; for example, height 200
				// with a 10-pixel arrow gives y = 100 - 5 = 95.
				if(Height > 80)
					arrowBox.Location = new Point(0, Height / 2 - arrowBox.Height / 2);
				Width = 12;
			}
			else if(this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom)
			{
				if(Width > 80)
					arrowBox.Location = new Point(Width / 2 - arrowBox.Width / 2, 0);
				Height = 12;
			}
		}

		private void arrowBox_MouseEnter(object sender, System.EventArgs e)
		{
			// Steps from a plain picture to its hover partner, for example 4 to 5. The parity
			// check stops a second step, and MouseLeave steps back.
			if(imageIndex % 2 == 0)
			{
				imageIndex++;
				arrowBox.Image = imageList.Images[imageIndex];
				arrowBox.BackColor = Color.Silver;
			}
		}

		private void arrowBox_MouseLeave(object sender, System.EventArgs e)
		{
			if(imageIndex % 2 == 1)
			{
				imageIndex--;
				arrowBox.Image = imageList.Images[imageIndex];
				arrowBox.BackColor = Color.Gainsboro;
			}
		}

		#endregion
	}
}
