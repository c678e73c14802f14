/*
 * Holds a float rectangle as a position plus a signed size. Its edges, corner and midpoint points,
 * containment, edge rounding and unit conversion all derive from those four values. It converts
 * implicitly to and from RectangleF and Rectangle, and the & and | operators run through those
 * conversions.
 */
using System;
using System.Drawing;

namespace SelvaRa.Scanner.Tools.GraphicTools
{
	/// <summary>A rectangle in internal units; Width and Height may be negative while dragging.</summary>
	public struct VectorRect
	{
		public VectorRect(float x, float y, float width, float height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public VectorRect(Vector location, Vector size) : this(location.X, location.Y, size.X, size.Y) { }

		public VectorRect(Rectangle r) : this(r.X, r.Y, r.Width, r.Height) { }

		public float X { get; set; }
		public float Y { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }

		public float Left => X;
		public float Top => Y;
		public float Right => X + Width;
		public float Bottom => Y + Height;

		public Vector Location
		{
			get => new Vector(X, Y);
			set { X = value.X; Y = value.Y; }
		}

		public Vector Size
		{
			get => new Vector(Width, Height);
			set { Width = value.X; Height = value.Y; }
		}

		public Vector TopLeft => new Vector(Left, Top);
		public Vector TopRight => new Vector(Right, Top);
		public Vector BottomLeft => new Vector(Left, Bottom);
		public Vector BottomRight => new Vector(Right, Bottom);
		public Vector TopCenter => new Vector(X + Width / 2, Top);
		public Vector BottomCenter => new Vector(X + Width / 2, Bottom);
		public Vector LeftCenter => new Vector(Left, Y + Height / 2);
		public Vector RightCenter => new Vector(Right, Y + Height / 2);
		public Vector Center => new Vector(X + Width / 2, Y + Height / 2);

		/// <summary>
		/// A negative Width or Height counts as empty, so a rectangle dragged up or left reports
		/// empty until PositiveRectangle flips it.
		/// </summary>
		public bool IsEmpty => Width <= 0 || Height <= 0;

		/// <summary>
		/// Left and top edges are inside, right and bottom edges outside. With a negative Width or
		/// Height, Right or Bottom falls below Left or Top, so no point is contained.
		/// </summary>
		public bool Contains(Vector p)
		{
			return p.X >= Left && p.X < Right && p.Y >= Top && p.Y < Bottom;
		}

		/// <summary>The same rectangle with non-negative width and height.</summary>
		public VectorRect PositiveRectangle()
		{
			// Example: X 10 and Width -4 give Left 10 and Right 6, so the result starts at 6 with
			// Width 4 and covers the same span.
			return new VectorRect(Math.Min(Left, Right), Math.Min(Top, Bottom), Math.Abs(Width), Math.Abs(Height));
		}

		/// <summary>Snaps the left and right edges to the grid.</summary>
		public VectorRect QuantX(float step)
		{
			// Each edge is rounded on its own and the width is taken as their difference, so Right
			// ends on its own rounded value rather than on Left plus a rounded width.
			float l = Vector.Round(Left, step), r = Vector.Round(Right, step);
			return new VectorRect(l, Y, r - l, Height);
		}

		/// <summary>Snaps the top and bottom edges to the grid.</summary>
		public VectorRect QuantY(float step)
		{
			float t = Vector.Round(Top, step), b = Vector.Round(Bottom, step);
			return new VectorRect(X, t, Width, b - t);
		}

		public VectorRect ConvertUnits(Unit from, Unit to)
		{
			return new VectorRect(Location.ConvertUnits(from, to), Size.ConvertUnits(from, to));
		}

		public static bool operator ==(VectorRect a, VectorRect b) => a.X == b.X && a.Y == b.Y && a.Width == b.Width && a.Height == b.Height;
		public static bool operator !=(VectorRect a, VectorRect b) => !(a == b);
		/// <summary>
		/// Both sides pass through RectangleF and back. When they don't overlap, Intersect gives
		/// RectangleF.Empty, which IsEmpty reports as empty.
		/// </summary>
		public static VectorRect operator &(VectorRect a, VectorRect b) => RectangleF.Intersect(a, b);
		public static VectorRect operator |(VectorRect a, VectorRect b) => RectangleF.Union(a, b);

		public static implicit operator VectorRect(RectangleF r) => new VectorRect(r.X, r.Y, r.Width, r.Height);
		public static implicit operator VectorRect(Rectangle r) => new VectorRect(r);
		public static implicit operator RectangleF(VectorRect r) => new RectangleF(r.X, r.Y, r.Width, r.Height);
		/// <summary>
		/// Rectangle.Round rounds position and size separately, so X 0.4 with Width 0.4 becomes X 0
		/// and Width 0, although Right 0.8 alone would round to 1.
		/// </summary>
		public static implicit operator Rectangle(VectorRect r) => Rectangle.Round(r);

		public override bool Equals(object obj) => obj is VectorRect r && r == this;

		public override int GetHashCode() => Location.GetHashCode() ^ (Size.GetHashCode() * 17);
	}
}
