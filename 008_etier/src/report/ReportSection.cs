using System;
using System.Drawing;

namespace etier.report
{
	/// <summary>
	/// A printable part of a ReportDocument. A section is measured (CalcSize) within the bounds
	/// it is given before it is printed there; what does not fit is Continued on the next page.
	/// </summary>
	public abstract class ReportSection : IPrintable
	{
		/// <summary>
		/// What DoCalcSize found: the size the content needs, whether it fits and whether it
		/// goes on past these bounds.
		/// </summary>
		public struct SectionSizeValues
		{
			public SizeF RequiredSize;
			public bool Fits;
			public bool Continued;
		}

		private SizeF _size = SizeF.Empty;
		private SizeF _requiredSize = SizeF.Empty;
		private bool _fits = false;
		private bool _continued = false;
		private bool _useFullWidth = false;
		private bool _useFullHeight = false;

		/// <summary>
		/// The section takes the whole width of its bounds, not only what it needs.
		/// </summary>
		public bool UseFullWidth
		{
			get { return _useFullWidth; }
			set { _useFullWidth = value; }
		}

		/// <summary>
		/// The section takes the whole height of its bounds, not only what it needs.
		/// </summary>
		public bool UseFullHeight
		{
			get { return _useFullHeight; }
			set { _useFullHeight = value; }
		}

		public SizeF Size
		{
			get { return _size; }
		}

		public SizeF RequiredSize
		{
			get { return _requiredSize; }
		}

		public bool Continued
		{
			get { return _continued; }
		}

		public bool Fits
		{
			get { return _fits; }
		}

		public void BeginPrint(Graphics g)
		{
			ResetSize();
			_continued = false;
			DoBeginPrint(g);
		}

		public void ResetSize()
		{
			_size = SizeF.Empty;
			_requiredSize = SizeF.Empty;
			_fits = false;
		}

		public void CalcSize(ReportDocument reportDocument, Graphics g, Bounds bounds)
		{
			SectionSizeValues values = DoCalcSize(reportDocument, g, bounds);
			_requiredSize = values.RequiredSize;
			_fits = values.Fits;
			_continued = values.Continued;
			float width = _useFullWidth ? bounds.Width : Math.Min(_requiredSize.Width, bounds.Width);
			float height = _useFullHeight ? bounds.Height : Math.Min(_requiredSize.Height, bounds.Height);
			_size = new SizeF(width, height);
		}

		public void Print(ReportDocument reportDocument, Graphics g, Bounds bounds)
		{
			_continued = false;
			DoPrint(reportDocument, g, bounds);
		}

		/// <summary>
		/// Marks the section as going on past the bounds it printed in.
		/// </summary>
		protected void SetContinued(bool continued)
		{
			_continued = continued;
		}

		protected abstract void DoBeginPrint(Graphics g);
		protected abstract SectionSizeValues DoCalcSize(ReportDocument reportDocument, Graphics g, Bounds bounds);
		protected abstract void DoPrint(ReportDocument reportDocument, Graphics g, Bounds bounds);
	}
}
