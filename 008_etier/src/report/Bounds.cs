using System.Drawing;

namespace etier.report
{
	/// <summary>
	/// The area a section may print in: from Position (top left) up to Limit (bottom right).
	/// </summary>
	public struct Bounds
	{
		public PointF Position;
		public PointF Limit;

		public Bounds(RectangleF rect)
		{
			Position = rect.Location;
			Limit = new PointF(rect.Right, rect.Bottom);
		}

		public float Width
		{
			get { return Limit.X - Position.X; }
		}

		public float Height
		{
			get { return Limit.Y - Position.Y; }
		}

		public RectangleF GetRectangle()
		{
			return new RectangleF(Position.X, Position.Y, Width, Height);
		}
	}
}
