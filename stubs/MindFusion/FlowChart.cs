// Stand-in for MindFusion.FlowChartX (diagram control, outside code): a plain control that keeps the boxes, arrows
// and groups it is given, draws them (document units of one millimetre), prints them through a preview and exports a bitmap.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;

namespace MindFusion.FlowChartX
{
    public enum EArrowHead
    {
        None,
        OutHead,
        InHead,
        BothHeads
    }

    /// <summary>A colour given in the "#AARRGGBB" form the designer writes.</summary>
    public abstract class Brush
    {
        internal static Color ParseColor(string text, Color fallback)
        {
            if (text == null)
            {
                return fallback;
            }
            text = text.Trim();
            if (text.StartsWith("#") && text.Length == 9)
            {
                return Color.FromArgb(int.Parse(text.Substring(1), NumberStyles.HexNumber));
            }
            return fallback;
        }

        public abstract Color Color { get; }
    }

    public class SolidBrush : Brush
    {
        private Color _color;

        public SolidBrush(string color)
        {
            _color = ParseColor(color, Color.White);
        }

        public SolidBrush(Color color)
        {
            _color = color;
        }

        public override Color Color
        {
            get { return _color; }
        }
    }

    /// <summary>A pen given as "width;#AARRGGBB;...", the form the designer writes.</summary>
    public class Pen
    {
        private Color _color = Color.Black;
        private float _width;

        public Pen(string description)
        {
            string[] parts = description == null ? new string[0] : description.Split(';');
            if (parts.Length > 0)
            {
                float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out _width);
            }
            if (parts.Length > 1)
            {
                _color = Brush.ParseColor(parts[1], Color.Black);
            }
        }

        public Pen(Color color, float width)
        {
            _color = color;
            _width = width;
        }

        public Color Color
        {
            get { return _color; }
        }

        public float Width
        {
            get { return _width; }
        }
    }

    public abstract class ChartObject
    {
        private object _tag;

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
    }

    public class Box : ChartObject
    {
        private RectangleF _bounds;
        private string _text = string.Empty;
        internal ArrayList OutgoingArrows = new ArrayList();

        internal Box(RectangleF bounds)
        {
            _bounds = bounds;
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public RectangleF BoundingRect
        {
            get { return _bounds; }
            set { _bounds = value; }
        }

        /// <summary>The boxes this one has arrows to, in the order they were linked.</summary>
        public ArrayList Children
        {
            get
            {
                ArrayList children = new ArrayList();
                foreach (Arrow arrow in OutgoingArrows)
                {
                    children.Add(arrow.Destination);
                }
                return children;
            }
        }
    }

    public class Arrow : ChartObject
    {
        private Box _origin;
        private Box _destination;

        internal Arrow(Box origin, Box destination)
        {
            _origin = origin;
            _destination = destination;
        }

        public Box Origin
        {
            get { return _origin; }
        }

        public Box Destination
        {
            get { return _destination; }
        }
    }

    /// <summary>A box with the boxes attached to it, which move with it.</summary>
    public class Group : ChartObject
    {
        private Box _mainObject;
        private ArrayList _attached = new ArrayList();

        internal Group(Box mainObject)
        {
            _mainObject = mainObject;
        }

        public Box MainObject
        {
            get { return _mainObject; }
        }

        public ArrayList AttachedObjects
        {
            get { return _attached; }
        }

        /// <summary>
        /// The corner argument is ignored, and attached boxes never move, because nothing in this
        /// stub moves a box. This differs from FlowChartX, where attached items follow their main
        /// object.
        /// </summary>
        public bool AttachToCorner(Box box, int corner)
        {
            if (box == null || _attached.Contains(box))
            {
                return false;
            }
            _attached.Add(box);
            return true;
        }
    }

    public class Selection
    {
        private FlowChart _chart;
        private ChartObject _active;

        internal Selection(FlowChart chart)
        {
            _chart = chart;
        }

        public ChartObject ActiveObject
        {
            get { return _active; }
        }

        public void Change(ChartObject item)
        {
            _active = item;
            _chart.Invalidate();
        }

        internal void Clear()
        {
            _active = null;
        }
    }

    public class PreviewOptions
    {
        public string DecreaseScaleCmdText;
        public string DoubleScaleCmdText;
        public string FirstPageToolTip;
        public string FitToPageToolTip;
        public string FourPagesToolTip;
        public string HalveScaleCmdText;
        public string IncreaseScaleCmdText;
        public string LandscapeToolTip;
        public string LastPageToolTip;
        public string NextPageToolTip;
        public string OnePageToolTip;
        public string OriginalScaleCmdText;
        public string PortraitToolTip;
        public string PreviousPageToolTip;
        public string PrintToolTip;
        public string ScaleFitToPageCmdText;
        public string SixPagesToolTip;
        public string ThreePagesToolTip;
        public string TwoPagesToolTip;
        public string ZoomAutoCmdText;
        public string ZoomToolTip;
    }

    public class PrintOptions
    {
        private string _documentName = string.Empty;
        private string _headerFormat = string.Empty;

        public string DocumentName
        {
            get { return _documentName; }
            set { _documentName = value; }
        }

        /// <summary>Page header; "%D" stands for the document name.</summary>
        public string HeaderFormat
        {
            get { return _headerFormat; }
            set { _headerFormat = value; }
        }
    }

    public class FlowChart : Control
    {
        /// <summary>Screen pixels per document unit (millimetre).</summary>
        private const float Scale = 4F;

        private ArrayList _boxes = new ArrayList();
        private ArrayList _arrows = new ArrayList();
        private ArrayList _groups = new ArrayList();
        private Selection _selection;
        private PreviewOptions _previewOptions = new PreviewOptions();
        private PrintOptions _printOptions = new PrintOptions();
        private StringFormat _textFormat = new StringFormat();
        private RectangleF _docExtents = new RectangleF(0, 0, 210, 297);
        private Point _scroll = Point.Empty;

        public FlowChart()
        {
            _selection = new Selection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public Brush ArrowBrush;
        public Color ArrowColor = Color.Black;
        public EArrowHead ArrowHead = EArrowHead.OutHead;
        public float ArrowHeadSize = 5F;
        public float ArrowIntermSize = 3F;
        public Pen ArrowPen = new Pen(Color.Black, 0);
        public Brush BackBrush = new SolidBrush(Color.White);
        public Brush BoxBrush = new SolidBrush(Color.LightSteelBlue);
        public Color BoxFrameColor = Color.Black;
        public Pen BoxPen = new Pen(Color.Black, 0);
        /// <summary>
        /// The cursor fields are only stored. This stub has no mouse editing, so it never shows
        /// them, unlike FlowChartX, where users draw, move and resize items with the mouse.
        /// </summary>
        public Cursor CurArrowCannotCreate;
        public Cursor CurArrowEnd;
        public Cursor CurArrowStart;
        public Cursor CurCannotCreate;
        public Cursor CurHorzResize;
        public Cursor CurMainDgnlResize;
        public Cursor CurModify;
        public Cursor CurPointer;
        public Cursor CurSecDgnlResize;
        public Cursor CurVertResize;
        public Type DefaultControlType;
        public Brush ExteriorBrush;
        public Font InplaceEditFont;
        public Brush TableBrush;
        public Color TableFrameColor = Color.Black;
        public Pen TablePen;

        public RectangleF DocExtents
        {
            get { return _docExtents; }
            set { _docExtents = value; Invalidate(); }
        }

        public StringFormat TextFormat
        {
            get { return _textFormat; }
        }

        public PreviewOptions PreviewOptions
        {
            get { return _previewOptions; }
        }

        public PrintOptions PrintOptions
        {
            get { return _printOptions; }
        }

        public Selection Selection
        {
            get { return _selection; }
        }

        public ArrayList Boxes
        {
            get { return _boxes; }
        }

        public ArrayList Arrows
        {
            get { return _arrows; }
        }

        public Box CreateBox(float x, float y, float width, float height)
        {
            Box box = new Box(new RectangleF(x, y, width, height));
            _boxes.Add(box);
            Invalidate();
            return box;
        }

        public Arrow CreateArrow(Box origin, Box destination)
        {
            Arrow arrow = new Arrow(origin, destination);
            origin.OutgoingArrows.Add(arrow);
            _arrows.Add(arrow);
            Invalidate();
            return arrow;
        }

        public Group CreateGroup(Box mainObject)
        {
            Group group = new Group(mainObject);
            _groups.Add(group);
            return group;
        }

        /// <summary>The first group whose tag equals the given one, or null.</summary>
        public Group FindGroup(object tag)
        {
            foreach (Group group in _groups)
            {
                if (group.Tag == null ? tag == null : group.Tag.Equals(tag))
                {
                    return group;
                }
            }
            return null;
        }

        public void ClearAll()
        {
            _boxes.Clear();
            _arrows.Clear();
            _groups.Clear();
            _selection.Clear();
            Invalidate();
        }

        public void FitDocToObjects(float margin)
        {
            if (_boxes.Count == 0)
            {
                return;
            }
            RectangleF all = ((Box)_boxes[0]).BoundingRect;
            foreach (Box box in _boxes)
            {
                all = RectangleF.Union(all, box.BoundingRect);
            }
            all.Inflate(margin, margin);
            DocExtents = all;
        }

        /// <summary>
        /// This stub scrolls only through the wheel, only vertically, with no scroll bar and no
        /// lower limit, unlike FlowChartX. Each wheel step moves by half its delta, so one notch of
        /// 120 moves 60 pixels.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            _scroll.Y = Math.Max(0, _scroll.Y - e.Delta / 2);
            Invalidate();
            base.OnMouseWheel(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackBrush == null ? BackColor : BackBrush.Color);
            e.Graphics.TranslateTransform(-_scroll.X, -_scroll.Y);
            e.Graphics.ScaleTransform(Scale, Scale);
            e.Graphics.TranslateTransform(-_docExtents.X, -_docExtents.Y);
            Draw(e.Graphics);
            base.OnPaint(e);
        }

        private void Draw(Graphics g)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Pen widths, ArrowHead, ArrowHeadSize and ArrowIntermSize are ignored here. Arrows
            // are bare lines between box centres, one screen pixel wide and without heads, unlike
            // FlowChartX, which draws the heads ArrowHead asks for.
            using (System.Drawing.Pen arrowPen = new System.Drawing.Pen(ArrowPen == null ? ArrowColor : ArrowPen.Color, 1F / Scale))
            using (System.Drawing.Pen boxPen = new System.Drawing.Pen(BoxPen == null ? BoxFrameColor : BoxPen.Color, 1F / Scale))
            using (System.Drawing.Pen selectedPen = new System.Drawing.Pen(Color.Blue, 2F / Scale))
            using (System.Drawing.SolidBrush fill = new System.Drawing.SolidBrush(BoxBrush == null ? Color.White : BoxBrush.Color))
            using (System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(Color.Black))
            using (Font font = new Font(Font.FontFamily, 9F / Scale, GraphicsUnit.World))
            {
                foreach (Arrow arrow in _arrows)
                {
                    RectangleF a = arrow.Origin.BoundingRect;
                    RectangleF b = arrow.Destination.BoundingRect;
                    PointF from = new PointF(a.X + a.Width / 2, a.Y + a.Height / 2);
                    PointF to = new PointF(b.X + b.Width / 2, b.Y + b.Height / 2);
                    g.DrawLine(arrowPen, from, to);
                }
                foreach (Box box in _boxes)
                {
                    RectangleF r = box.BoundingRect;
                    g.FillRectangle(fill, r);
                    g.DrawRectangle(box == _selection.ActiveObject ? selectedPen : boxPen, r.X, r.Y, r.Width, r.Height);
                    g.DrawString(box.Text, font, textBrush, r, _textFormat);
                }
            }
        }

        public Bitmap CreateBmpFromChart()
        {
            int width = Math.Max(1, (int)Math.Ceiling(_docExtents.Width * Scale));
            int height = Math.Max(1, (int)Math.Ceiling(_docExtents.Height * Scale));
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(BackBrush == null ? Color.White : BackBrush.Color);
                g.ScaleTransform(Scale, Scale);
                g.TranslateTransform(-_docExtents.X, -_docExtents.Y);
                Draw(g);
            }
            return bmp;
        }

        /// <summary>
        /// The strings in PreviewOptions are never applied, because the standard PrintPreviewDialog
        /// shows its own captions and tool tips. FlowChartX's own preview form uses these strings.
        /// </summary>
        public void PrintPreviewEx()
        {
            PrintDocument document = new PrintDocument();
            document.DocumentName = _printOptions.DocumentName;
            document.PrintPage += new PrintPageEventHandler(PrintPage);
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = document;
                dialog.ShowDialog(FindForm());
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle margins = e.MarginBounds;
            string header = _printOptions.HeaderFormat.Replace("%D", _printOptions.DocumentName);
            e.Graphics.DrawString(header, Font, Brushes.Black, margins.Left, margins.Top - Font.Height * 2);
            using (Bitmap bmp = CreateBmpFromChart())
            {
                float scale = Math.Min(1F, Math.Min((float)margins.Width / bmp.Width, (float)margins.Height / bmp.Height));
                e.Graphics.DrawImage(bmp, margins.Left, margins.Top, bmp.Width * scale, bmp.Height * scale);
            }
            e.HasMorePages = false;
        }
    }
}
