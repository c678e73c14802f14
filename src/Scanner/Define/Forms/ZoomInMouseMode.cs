using System.Drawing;
using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>A left click zooms in about the clicked point.</summary>
	internal class ZoomInMouseMode : MainMouseMode
	{
		public ZoomInMouseMode()
		{
			cursor = McCursors.ZoomIn;
		}

		public override MainMouseMode Clone()
		{
			return new ZoomInMouseMode { Designer = Designer };
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
				ViewController.ZoomIn(new Point(e.X, e.Y));
		}

		public override void MouseMove(MouseModeArgs e)
		{
		}

		public override void MouseUp(MouseModeArgs e)
		{
		}

		public override void OnPaint(PaintEventArgs e)
		{
		}
	}
}
