using System.Drawing;
using System.Windows.Forms;

using SelvaRa.Common;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// Vertical ruler, drawn like HRuler turned on its side: page area, the part between margins,
	/// the selection, then numbered major ticks with minor divisions.
	/// </summary>
	internal class VRuler : RulerBase
	{
		protected override void Draw(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.FillRectangle(SystemBrushes.ScrollBar, 0, StartPage, Width, PageLenght);
			g.FillRectangle(Brushes.White, 0, StartPage + NearMargin, Width, PageLenght - FarMargin - NearMargin);
			if (SelectionVisible)
				g.FillRectangle(Brushes.Lavender, 0, SelectionStart, Width, SelectionEnd - SelectionStart);

			float major = UnitSize * Step;
			if (major <= 0) return;
			for (int j = (int)-(StartPage / major) - 1; j <= (int)((Height - StartPage) / major); j++)
			{
				float pos = StartPage + major * j;
				string line = StringFunctions.AsString(j * Step);
				g.DrawString(line, Font, Brushes.Black, 1, pos + 1);
				g.DrawLine(Pens.Black, 5 + Font.Height, pos, Width, pos);
				for (int i = 1; i < Divisions; i++)
				{
					float p = pos + major / Divisions * i;
					g.DrawLine(Pens.Black, 8 + Font.Height, p, Width, p);
				}
			}
		}
	}
}
