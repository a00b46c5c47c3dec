/*
 * Draws a clickable tile for one room: a header label with the room number and a body label with
 * beds taken over total beds. Each setter redraws only its own part, so properties can be set in
 * any order. Double-clicks on either label or on the tile are forwarded as FireDoubleClick.
 * CurrentID lets a caller outline one tile among many.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Tile for one room, like BedCmd: shows the room number and its beds taken of beds, with the
	/// description, honour and equipment as a tool tip; outlines the current room and raises
	/// FireDoubleClick with itself as the sender. ToString gives "roomno-roomid".
	/// </summary>
	public class RoomCmd : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblRoom;
		private System.Windows.Forms.Label lblBeds;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components = null;
		private string roomid = string.Empty;
		private string description = string.Empty;
		private string honor = string.Empty;
		private string equipment = string.Empty;
		private int bedcount = 0;
		private int inbedcount = 0;

		public event System.EventHandler FireDoubleClick;

		public RoomCmd()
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
			this.components = new System.ComponentModel.Container();
			this.lblRoom = new System.Windows.Forms.Label();
			this.lblBeds = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// lblRoom
			// 
			this.lblRoom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(178)), ((System.Byte)(188)), ((System.Byte)(206)));
			this.lblRoom.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblRoom.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblRoom.Name = "lblRoom";
			this.lblRoom.Size = new System.Drawing.Size(116, 30);
			this.lblRoom.TabIndex = 0;
			this.lblRoom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRoom.DoubleClick += new System.EventHandler(this.RoomCmd_DoubleClick);
			// 
			// lblBeds
			// 
			this.lblBeds.BackColor = System.Drawing.Color.White;
			this.lblBeds.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblBeds.Name = "lblBeds";
			this.lblBeds.TabIndex = 1;
			this.lblBeds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblBeds.DoubleClick += new System.EventHandler(this.RoomCmd_DoubleClick);
			// 
			// RoomCmd
			// 
			this.Controls.Add(this.lblBeds);
			this.Controls.Add(this.lblRoom);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "RoomCmd";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(120, 64);
			this.DoubleClick += new System.EventHandler(this.RoomCmd_DoubleClick);
			this.ResumeLayout(false);
		}

		public string RoomNo
		{
			get{return lblRoom.Text;}
			set{lblRoom.Text = value;}
		}

		public string RoomID
		{
			get{return roomid;}
			set{roomid = value;}
		}

		public string Description
		{
			get{return description;}
			set{description = value; ShowToolTip();}
		}

		public string Honor
		{
			get{return honor;}
			set{honor = value; ShowToolTip();}
		}

		public string Equipment
		{
			get{return equipment;}
			set{equipment = value; ShowToolTip();}
		}

		public int BedCount
		{
			get{return bedcount;}
			set{bedcount = value; ShowBeds();}
		}

		public int InBedCount
		{
			get{return inbedcount;}
			set{inbedcount = value; ShowBeds();}
		}

		/// <summary>
		/// Write-only. Pass the selected room's id to every tile; only the tile whose RoomID
		/// matches draws a border.
		/// </summary>
		public string CurrentID
		{
			set
			{
				// roomid starts empty, so an empty CurrentID also outlines a tile whose RoomID was
				// never set. Null outlines no tile.
				this.BorderStyle = (roomid != null && roomid.Equals(value)) ?
					System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None;
			}
		}

		private void ShowBeds()
		{
			lblBeds.Text = "床位：" + inbedcount + "/" + bedcount;
			// For example, 4 beds with 4 taken shows 床位：4/4 on MistyRose. A room with 0 beds stays
			// white, even at 0/0.
			lblBeds.BackColor = (bedcount > 0 && inbedcount >= bedcount) ? System.Drawing.Color.MistyRose : System.Drawing.Color.White;
		}

		private void ShowToolTip()
		{
			string tip = "描述：" + description + "\n荣誉：" + honor + "\n设备：" + equipment;
			// The tip is also set on both labels, because they cover the tile and a tip set on the
			// tile alone would not show over them.
			toolTip1.SetToolTip(this, tip);
			toolTip1.SetToolTip(lblRoom, tip);
			toolTip1.SetToolTip(lblBeds, tip);
		}

		private void RoomCmd_DoubleClick(object sender, System.EventArgs e)
		{
			// The sender is the tile rather than the clicked label, so handlers can read RoomID
			// directly.
			if(FireDoubleClick != null)
				FireDoubleClick(this, e);
		}

		public override string ToString()
		{
			// Room 101 with id 7 gives 101-7.
			return this.RoomNo + "-" + this.roomid;
		}
	}
}
