using System.Drawing;
using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>A left click zooms out about the clicked point.</summary>
	internal class ZoomOutMouseMode : MainMouseMode
	{
		public ZoomOutMouseMode()
		{
			cursor = McCursors.ZoomOut;
		}

		public override MainMouseMode Clone()
		{
			return new ZoomOutMouseMode { Designer = Designer };
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
				ViewController.ZoomOut(new Point(e.X, e.Y));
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
