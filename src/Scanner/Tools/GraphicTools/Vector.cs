using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace SelvaRa.Scanner.Tools.GraphicTools
{
	/// <summary>
	/// A point or a size in internal units; Width and Height are X and Y under other names.
	/// </summary>
	[TypeConverter(typeof(VectorConverter))]
	public struct Vector
	{
		public Vector(float x, float y)
		{
			X = x;
			Y = y;
		}

		public Vector(PointF p) : this(p.X, p.Y) { }

		public Vector(SizeF s) : this(s.Width, s.Height) { }

		public float X { get; set; }

		public float Y { get; set; }

		[Browsable(false)]
		public float Width { get => X; set => X = value; }

		[Browsable(false)]
		public float Height { get => Y; set => Y = value; }

		[Browsable(false)]
		public bool IsEmpty => X == 0 && Y == 0;

		/// <summary>Rounds both coordinates to the nearest multiple of the steps.</summary>
		public Vector Quant(float stepX, float stepY)
		{
			return new Vector(Round(X, stepX), Round(Y, stepY));
		}

		public Vector QuantX(float step) => new Vector(Round(X, step), Y);

		public Vector QuantY(float step) => new Vector(X, Round(Y, step));

		internal static float Round(float v, float step)
		{
			return step > 0 ? (float)Math.Round(v / step) * step : v;
		}

		public Vector ConvertUnits(Unit from, Unit to)
		{
			return new Vector(Unit.Convert(X, from, to), Unit.Convert(Y, from, to));
		}

		public static Vector operator +(Vector a, Vector b) => new Vector(a.X + b.X, a.Y + b.Y);
		public static Vector operator -(Vector a, Vector b) => new Vector(a.X - b.X, a.Y - b.Y);
		public static Vector operator -(Vector a) => new Vector(-a.X, -a.Y);
		public static Vector operator *(Vector a, float k) => new Vector(a.X * k, a.Y * k);
		public static Vector operator /(Vector a, float k) => new Vector(a.X / k, a.Y / k);
		public static bool operator ==(Vector a, Vector b) => a.X == b.X && a.Y == b.Y;
		public static bool operator !=(Vector a, Vector b) => !(a == b);

		public static implicit operator Vector(Point p) => new Vector(p.X, p.Y);
		public static implicit operator Vector(PointF p) => new Vector(p);
		public static implicit operator Vector(Size s) => new Vector(s.Width, s.Height);
		public static implicit operator Vector(SizeF s) => new Vector(s);
		public static implicit operator PointF(Vector v) => new PointF(v.X, v.Y);
		public static implicit operator SizeF(Vector v) => new SizeF(v.X, v.Y);
		public static explicit operator Point(Vector v) => Point.Round(v);

		public override bool Equals(object obj) => obj is Vector v && v == this;

		public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31);

		public override string ToString() => ToString(CultureInfo.CurrentCulture);

		internal string ToString(CultureInfo culture) => X.ToString(culture) + "; " + Y.ToString(culture);
	}

	/// <summary>Text form "x; y"; in the property grid X and Y are edited separately.</summary>
	public class VectorConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (!(value is string s)) return base.ConvertFrom(context, culture, value);
			string[] p = s.Split(';');
			culture = culture ?? CultureInfo.CurrentCulture;
			return new Vector(float.Parse(p[0], culture), float.Parse(p[1], culture));
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is Vector v)
				return v.ToString(culture ?? CultureInfo.CurrentCulture);
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) => true;

		public override object CreateInstance(ITypeDescriptorContext context, IDictionary values)
		{
			return new Vector((float)values["X"], (float)values["Y"]);
		}
	}
}
