using System;
using System.Drawing;

namespace etier.report
{
	/// <summary>
	/// Layered sections are in front of, behind, or on top of other sections on the same page.
	/// </summary>
	public class LayeredSections : SectionContainer
	{
		public LayeredSections(bool useFullWidth, bool useFullHeight)
		{
			this.UseFullWidth = useFullWidth;
			this.UseFullHeight = useFullHeight;
		}
		protected override void DoBeginPrint(Graphics g)
		{}

		protected override ReportSection.SectionSizeValues DoCalcSize(ReportDocument reportDocument, Graphics g, Bounds bounds)
		{
			ReportSection.SectionSizeValues calculatedSizeValues = new ReportSection.SectionSizeValues();

			// If empty, then just say fits.
			if (this.sections.Count == 0)
				calculatedSizeValues.Fits = true;
			else
			{
				// Loop over each section to determine the section size values.
				foreach (ReportSection section in this.sections)
				{
					// Every layer is measured against the same bounds because the layers share one
					// area of the page.
					section.CalcSize(reportDocument, g, bounds);

					// Figure out how much room everything will take.
					calculatedSizeValues.RequiredSize.Height = System.Math.Max(calculatedSizeValues.RequiredSize.Height, section.Size.Height);
					// Layers overlap, so the set needs the largest child width and height, not
					// their sum: 100x40 and 80x60 need 100x60.
					calculatedSizeValues.RequiredSize.Width = System.Math.Max(calculatedSizeValues.RequiredSize.Width, section.Size.Width);

					// Take care of the Continued and Fits flags.
					if (section.Continued) calculatedSizeValues.Continued = true;
					// The set fits if any one layer fits. An empty set always fits.
					if (section.Fits) calculatedSizeValues.Fits = true;
				}
			}
			return calculatedSizeValues;
		}

		/// <summary>
		/// Prints all of the sections in the layered set.
		/// </summary>
		protected override void DoPrint(ReportDocument reportDocument, Graphics g, Bounds bounds)
		{
			// Unless full height or width is used, the print area is cut to the measured size so
			// all layers print in one box.
			if (!this.UseFullHeight)
				bounds.Limit.Y = bounds.Position.Y + this.RequiredSize.Height;

			if (!this.UseFullWidth)
				bounds.Limit.X = bounds.Position.X + this.RequiredSize.Width;

			foreach (ReportSection section in this.sections)
			{
				// Print the section, marking the set continued if the section continues.
				section.Print(reportDocument, g, bounds);

				if (section.Continued) SetContinued(true);
			}

		}

	}
}
