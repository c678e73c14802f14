/*
 * Pans the view while the left button is held. Pressing records the pointer position and shows the
 * pressed cursor. Each move pans by the distance from the last recorded position, and releasing
 * restores the normal pan cursor.
 */
using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
	internal class PanMouseMode : MainMouseMode
	{
		private int dragStartX;
		private int dragStartY;

		#region Constructors
		public PanMouseMode()
		{
			this.cursor = McCursors.Pan;
		}
		#endregion

		#region Methods
		/// <summary>
		/// The clone keeps the designer but starts with fresh drag coordinates.
		/// </summary>
		public override MainMouseMode Clone()
		{
			return new PanMouseMode()
			{
				Designer = this.Designer
			};
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				dragStartX = e.X;
				dragStartY = e.Y;
				cursor = McCursors.PanPressed;
			}

		}

		public override void MouseMove(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Panning by the change since the last event and then storing the new position
				// keeps steps incremental: moving from (100,50) to (104,47) pans by (4,-3), and
				// the next move is measured from (104,47).
				ViewController.PanView(e.X - dragStartX, e.Y - dragStartY);
				dragStartX = e.X;
				dragStartY = e.Y;
			}

		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				cursor = McCursors.Pan;
			}
		}

		public override void OnPaint(PaintEventArgs e)
		{
		}
		#endregion
	}
}
