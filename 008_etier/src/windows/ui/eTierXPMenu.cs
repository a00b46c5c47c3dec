using System.Drawing;
using System.Windows.Forms;

namespace etier.windows.ui
{
	/// <summary>
	/// The menu item of etier's grids and trees (eTierDataGrid, eTierDeptTreeView,
	/// eTierQueryTreeView, eTierTypeTreeView). Set OwnerDraw and it draws itself in the flat
	/// style: an icon band (MenuItemIcon) on the left, the text beside it.
	/// </summary>
	public class eTierXPMenu : MenuItem
	{
		private const int ICONWIDTH = 24;
		private Image _icon = null;

		public eTierXPMenu() : base()
		{
			this.MeasureItem += new MeasureItemEventHandler(eTierXPMenu_MeasureItem);
		}

		public eTierXPMenu(string text) : base(text)
		{
			this.MeasureItem += new MeasureItemEventHandler(eTierXPMenu_MeasureItem);
		}

		/// <summary>
		/// The picture shown in the icon band; null for none.
		/// </summary>
		public Image MenuItemIcon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		/// <summary>
		/// Measured through the MeasureItem event: Mono asks an owner-drawn item for its size only
		/// when a MeasureItem handler is attached.
		/// </summary>
		private void eTierXPMenu_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			if (Text == "-")
			{
				e.ItemHeight = 5;
				e.ItemWidth = ICONWIDTH;
				return;
			}
			SizeF size = e.Graphics.MeasureString(Text, SystemInformation.MenuFont);
			e.ItemHeight = System.Math.Max(22, (int)size.Height + 6);
			e.ItemWidth = ICONWIDTH + (int)size.Width + 16;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			// Mono asks hidden items to draw too (with no height, over their neighbours).
			if (!Visible)
				return;
			Graphics g = e.Graphics;
			Rectangle r = e.Bounds;
			Rectangle band = new Rectangle(r.Left, r.Top, ICONWIDTH, r.Height);
			bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

			using (Brush back = new SolidBrush(SystemColors.Menu))
				g.FillRectangle(back, r);
			using (Brush bandBrush = new SolidBrush(SystemColors.Control))
				g.FillRectangle(bandBrush, band);

			if (Text == "-")
			{
				int y = r.Top + r.Height / 2;
				g.DrawLine(SystemPens.ControlDark, r.Left + ICONWIDTH + 2, y, r.Right, y);
				return;
			}
			if (selected && Enabled)
			{
				Rectangle hl = new Rectangle(r.Left + 1, r.Top + 1, r.Width - 3, r.Height - 3);
				using (Brush hb = new SolidBrush(Color.FromArgb(182, 189, 210)))
					g.FillRectangle(hb, hl);
				g.DrawRectangle(SystemPens.Highlight, hl);
			}
			if (_icon != null)
				g.DrawImage(_icon, band.Left + (ICONWIDTH - 16) / 2, band.Top + (band.Height - 16) / 2, 16, 16);
			else if (Checked)
				ControlPaint.DrawMenuGlyph(g, new Rectangle(band.Left + 4, band.Top + (band.Height - 14) / 2, 14, 14), MenuGlyph.Checkmark);

			Color textColor = Enabled ? SystemColors.MenuText : SystemColors.GrayText;
			using (Brush tb = new SolidBrush(textColor))
			using (StringFormat sf = new StringFormat())
			{
				sf.LineAlignment = StringAlignment.Center;
				sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				g.DrawString(Text, SystemInformation.MenuFont, tb, new RectangleF(r.Left + ICONWIDTH + 6, r.Top, r.Width - ICONWIDTH - 6, r.Height), sf);
			}
		}
	}
}
