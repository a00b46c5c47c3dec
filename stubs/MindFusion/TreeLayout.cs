// Stand-in for MindFusion.FlowChartX.LayoutSystem (diagram layout, outside code): places a tree of boxes level by level,
// each parent centred over its children, from the root downwards (Top) or rightwards (Left).
using System;
using System.Drawing;

namespace MindFusion.FlowChartX.LayoutSystem
{
    public enum TreeLayoutType
    {
        Simple,
        Centered
    }

    public enum TreeLayoutArrowType
    {
        Straight,
        Cascading,
        Smooth
    }

    public enum TreeLayoutDirection
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public class TreeLayout
    {
        private Box _root;
        private TreeLayoutDirection _direction;
        private float _levelDistance;
        private float _nodeDistance;
        private bool _keepRootPosition;
        private float _xGap;
        private float _yGap;
        private float _next;

        /// <summary>
        /// Only the root, direction, distances, keepRootPosition and gaps are kept, so type,
        /// reversedArrows and arrowType have no effect and arrows are never rerouted or restyled,
        /// unlike MindFusion's layout, which applies them.
        /// </summary>
        public TreeLayout(Box root, TreeLayoutType type, bool reversedArrows, TreeLayoutArrowType arrowType,
            TreeLayoutDirection direction, float levelDistance, float nodeDistance, bool keepRootPosition, float xGap, float yGap)
        {
            _root = root;
            _direction = direction;
            _levelDistance = levelDistance;
            _nodeDistance = nodeDistance;
            _keepRootPosition = keepRootPosition;
            _xGap = xGap;
            _yGap = yGap;
        }

        /// <summary>
        /// Bottom is laid out as Top and Right as Left, so the tree always grows downwards or
        /// rightwards, where MindFusion's layout grows it upwards or leftwards for those
        /// directions.
        /// </summary>
        private bool Horizontal
        {
            get { return _direction == TreeLayoutDirection.Left || _direction == TreeLayoutDirection.Right; }
        }

        public bool Arrange(FlowChart chart)
        {
            // A layout made without a root finds it: the box no arrow points to.
            Box root = _root ?? FindRoot(chart);
            if (root == null)
            {
                return false;
            }
            Box saved = _root;
            _root = root;
            try { return ArrangeRoot(chart); } finally { _root = saved; }
        }

        private static Box FindRoot(FlowChart chart)
        {
            foreach (Box box in chart.Boxes)
            {
                bool target = false;
                foreach (Arrow arrow in chart.Arrows)
                {
                    if (arrow.Destination == box) target = true;
                }
                if (!target) return box;
            }
            return null;
        }

        private bool ArrangeRoot(FlowChart chart)
        {
            RectangleF before = _root.BoundingRect;
            _next = 0;
            Place(_root, 0);
            RectangleF after = _root.BoundingRect;
            float dx = _keepRootPosition ? before.X - after.X : _xGap - after.X;
            float dy = _keepRootPosition ? before.Y - after.Y : _yGap - after.Y;
            Shift(_root, dx, dy);
            chart.Invalidate();
            return true;
        }

        /// <summary>Places the subtree at the given depth; returns the centre of the box along the breadth axis.</summary>
        private float Place(Box box, float depth)
        {
            RectangleF r = box.BoundingRect;
            float breadth = Horizontal ? r.Height : r.Width;
            float extent = Horizontal ? r.Width : r.Height;
            float centre;
            if (box.Children.Count == 0)
            {
                centre = _next + breadth / 2;
                _next += breadth + _nodeDistance;
            }
            else
            {
                float first = float.NaN;
                float last = 0;
                foreach (Box child in box.Children)
                {
                    float c = Place(child, depth + extent + _levelDistance);
                    if (float.IsNaN(first))
                    {
                        first = c;
                    }
                    last = c;
                }
                centre = (first + last) / 2;
                _next = Math.Max(_next, centre + breadth / 2 + _nodeDistance);
            }
            if (Horizontal)
            {
                box.BoundingRect = new RectangleF(depth, centre - breadth / 2, r.Width, r.Height);
            }
            else
            {
                box.BoundingRect = new RectangleF(centre - breadth / 2, depth, r.Width, r.Height);
            }
            return centre;
        }

        private void Shift(Box box, float dx, float dy)
        {
            RectangleF r = box.BoundingRect;
            r.Offset(dx, dy);
            box.BoundingRect = r;
            foreach (Box child in box.Children)
            {
                Shift(child, dx, dy);
            }
        }
    }
}
