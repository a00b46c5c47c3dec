/*
 * Declares a printable element whose size and fit are read-only properties, with CalcSize and
 * Print taking the same document, graphics and bounds arguments, and a maker that builds a
 * ReportDocument.
 */
using System.Drawing;

namespace etier.report
{
    public interface IPrintable
    {
        SizeF Size
        {
            get;
        }
        SizeF RequiredSize
        {
            get;
        }
        bool Continued
        {
            get;
        }
        bool Fits
        {
            get;
        }

        void BeginPrint(Graphics g);
        void ResetSize();
        void CalcSize(ReportDocument reportDocument, Graphics g, Bounds bounds);
        void Print(ReportDocument reportDocument, Graphics g, Bounds bounds);
    }

    public interface IReportMaker
    {
        void MakeDocument(ReportDocument reportDocument);
    }
}
