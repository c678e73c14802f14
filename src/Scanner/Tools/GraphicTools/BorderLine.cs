using System.Drawing;

namespace SelvaRa.Scanner.Tools.GraphicTools
{
	/// <summary>Style, colour and width (internal units) of a border line.</summary>
	public class BorderLine
	{
		public BorderLine(LineStyle style, Color color, float width)
		{
			Style = style;
			Color = color;
			Width = width;
		}

		public LineStyle Style { get; }
		public Color Color { get; }
		public float Width { get; }
	}
}
