/*
 * A double-buffered control that repaints on resize, can take focus, and treats every key as an
 * input key, so arrow, tab and similar keys reach its key handlers instead of moving focus.
 */
using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
	public class PaintBox : Control
	{
		public PaintBox()
		{
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		protected override bool IsInputKey(Keys key)
		{
			return true;
		}
	}
}
