// Stand-in for the Janus GridEX grid assembly (Janus.Windows.GridEX): the format style of a grid area.
using System;
using System.Drawing;

namespace Janus.Windows.GridEX
{
	/// <summary>
	/// Colours and font of one area of the grid; the grid reads them back when it draws.
	/// </summary>
	public partial class GridEXFormatStyle
	{
		private Color _backColor = Color.Empty;
		private Color _foreColor = Color.Empty;
		private Font _font = null;
		private TriState _fontBold = TriState.Empty;
		private float _fontSize = 0f;

		public event EventHandler Changed;

		public Color BackColor { get { return _backColor; } set { _backColor = value; OnChanged(); } }
		public Color ForeColor { get { return _foreColor; } set { _foreColor = value; OnChanged(); } }
		public Font Font { get { return _font; } set { _font = value; OnChanged(); } }
		public TriState FontBold { get { return _fontBold; } set { _fontBold = value; OnChanged(); } }
		public float FontSize { get { return _fontSize; } set { _fontSize = value; OnChanged(); } }

		/// <summary>
		/// The font this style gives on top of baseFont.
		/// </summary>
		public Font GetFont(Font baseFont)
		{
			Font f = _font != null ? _font : baseFont;
			if (f == null)
				f = System.Windows.Forms.Control.DefaultFont;
			float size = _fontSize > 0 ? _fontSize : f.Size;
			FontStyle style = f.Style;
			if (_fontBold == TriState.True) style |= FontStyle.Bold;
			else if (_fontBold == TriState.False) style &= ~FontStyle.Bold;
			if (size == f.Size && style == f.Style)
				return f;
			return new Font(f.FontFamily, size, style);
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
