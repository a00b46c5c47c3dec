using System.Drawing;
using System.Drawing.Printing;

namespace etier.report
{
	/// <summary>
	/// A printed report: its IReportMaker lays out the Body section when printing begins, and
	/// the body prints page after page within the margins while it is Continued.
	/// </summary>
	public class ReportDocument : PrintDocument
	{
		private IReportMaker _reportMaker = null;
		private ReportSection _body = null;
		private bool _firstPage = true;

		public ReportDocument()
		{
		}

		public IReportMaker ReportMaker
		{
			get { return _reportMaker; }
			set { _reportMaker = value; }
		}

		public ReportSection Body
		{
			get { return _body; }
			set { _body = value; }
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			if (_reportMaker != null)
				_reportMaker.MakeDocument(this);
			_firstPage = true;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			if (_body == null)
			{
				e.HasMorePages = false;
				return;
			}
			if (_firstPage)
			{
				_body.BeginPrint(e.Graphics);
				_firstPage = false;
			}
			Bounds bounds = new Bounds(new RectangleF(e.MarginBounds.X, e.MarginBounds.Y, e.MarginBounds.Width, e.MarginBounds.Height));
			_body.CalcSize(this, e.Graphics, bounds);
			_body.Print(this, e.Graphics, bounds);
			e.HasMorePages = _body.Continued;
		}
	}
}
