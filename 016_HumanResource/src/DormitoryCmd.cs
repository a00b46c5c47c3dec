using System;
using System.Drawing;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Tile for one dormitory, like BedCmd: shows the dormitory name, outlines the current
	/// dormitory, and raises FireMouseUp on click with "dormitoryid-name" as the sender.
	/// </summary>
	public class DormitoryCmd : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblTitle;
		private System.ComponentModel.Container components = null;
		private string dormitoryid = string.Empty;

		public event System.EventHandler FireMouseUp;

		public DormitoryCmd()
		{
			InitializeComponent();
		}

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

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(178)), ((System.Byte)(188)), ((System.Byte)(206)));
			this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.TabIndex = 0;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
			// 
			// DormitoryCmd
			// 
			this.Controls.Add(this.lblTitle);
			this.Name = "DormitoryCmd";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(110, 36);
			this.Click += new System.EventHandler(this.lblTitle_Click);
			this.ResumeLayout(false);
		}

		public string Title
		{
			get{return lblTitle.Text;}
			set{lblTitle.Text = value;}
		}

		public string Dormitoryid
		{
			get{return dormitoryid;}
			set{dormitoryid = value;}
		}

		/// <summary>
		/// Write-only. Pass the selected dormitory's id to every tile; only the tile whose
		/// Dormitoryid matches draws a border.
		/// </summary>
		public string CurrentID
		{
			set
			{
				this.BorderStyle = (dormitoryid != null && dormitoryid.Equals(value)) ?
					System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None;
			}
		}

		private void lblTitle_Click(object sender, System.EventArgs e)
		{
			if(FireMouseUp != null)
				FireMouseUp(this.dormitoryid + "-" + this.lblTitle.Text, e);
		}
	}
}
