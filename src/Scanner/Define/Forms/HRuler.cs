/*
 * Paints a horizontal ruler: grey over the page span, white between its margins and lavender over
 * any selection. It then draws numbered ticks and a grey box that covers the leading FreeSpace
 * strip.
 */
using System.Drawing;
using System.Windows.Forms;

using SelvaRa.Common;

namespace SelvaRa.Scanner.Define.Forms
{
	internal class HRuler : RulerBase
	{
		public HRuler()
		{
		}

		protected override void Draw(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(SystemBrushes.ScrollBar,
				FreeSpace + StartPage, 0, PageLenght, Height);

			e.Graphics.FillRectangle(Brushes.White,
				FreeSpace + StartPage + NearMargin, 0, PageLenght - FarMargin - NearMargin, Height);
			if (SelectionVisible)
				e.Graphics.FillRectangle(Brushes.Lavender, FreeSpace + SelectionStart, 0, SelectionEnd - SelectionStart, Height);

			// Starts one major step before the page origin and runs to the right edge. For
			// example, with UnitSize 10, Step 2 and Divisions 4, labels 0, 2, 4 fall every 20
			// units, with minor ticks at 5, 10 and 15.
			for (int j = (int)-((StartPage / (UnitSize * Step))) - 1; j <= (int)(((Width - FreeSpace - StartPage) / (UnitSize * Step))); j++)
			{
				float pos = FreeSpace + StartPage + UnitSize * Step * j;
				string line = StringFunctions.AsString(j * Step);
				float textPos = pos - e.Graphics.MeasureString(line, Font).Width / 2;
				if (textPos > FreeSpace)
				    e.Graphics.DrawString(line, Font, Brushes.Black, textPos, 4, StringFormat.GenericDefault);
				e.Graphics.DrawLine(Pens.Black, pos, 5 + Font.Height, pos, Height);
				for (int i = 1; i < Divisions; i++)
				{
					float p = pos + UnitSize * Step / Divisions * i;
					e.Graphics.DrawLine(Pens.Black, p, 8 + Font.Height, p, Height);
				}
			}

			if (FreeSpace > 0)
			{
				e.Graphics.FillRectangle(SystemBrushes.ScrollBar, 0, 0,
					FreeSpace, Height - 1);
				e.Graphics.DrawRectangle(Pens.Black, 0, 0,
					FreeSpace, Height - 1);
			}
		}
	}
}
