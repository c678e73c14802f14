using System;
using System.ComponentModel;
using System.Globalization;

namespace SelvaRa.Scanner.Tools.GraphicTools
{
	/// <summary>
	/// A length unit. K is the number of internal units (1/300 inch, GraphicsUnit.Document) in one
	/// unit. A sheet image's pixel is counted as one Point.
	/// </summary>
	[TypeConverter(typeof(UnitTypeConverter))]
	public sealed class Unit
	{
		public static readonly Unit InternalUnit = new Unit("InternalUnit", 1f);
		public static readonly Unit Point = new Unit("Point", 300f / 72f);
		public static readonly Unit Millimeter = new Unit("Millimeter", 300f / 25.4f);
		public static readonly Unit Centimeter = new Unit("Centimeter", 3000f / 25.4f);

		private readonly string name;

		private Unit(string name, float k)
		{
			this.name = name;
			K = k;
		}

		public float K { get; }

		public static float Convert(float value, Unit from, Unit to)
		{
			return value * from.K / to.K;
		}

		public override string ToString()
		{
			return name;
		}

		private class UnitTypeConverter : TypeConverter
		{
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				if (!(value is string s)) return base.ConvertFrom(context, culture, value);
				return typeof(Unit).GetField(s.Trim())?.GetValue(null) ?? throw new FormatException(s);
			}
		}
	}
}
