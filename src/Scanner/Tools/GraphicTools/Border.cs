using System.Drawing;

namespace SelvaRa.Scanner.Tools.GraphicTools
{
	/// <summary>The frame drawn round a field: a solid line on all four sides (LineStyle.None draws none).</summary>
	public class Border
	{
		public Border(BorderLine line)
		{
			Line = line;
		}

		public BorderLine Line { get; }

		public void DrawBorder(Graphics g, RectangleF r)
		{
			if (Line.Style == LineStyle.None) return;
			using (Pen pen = new Pen(Line.Color, Line.Width))
			{
				g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
			}
		}
	}
}
