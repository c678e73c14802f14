/*
 * Carries a mouse event's button, click count, position and wheel delta together with the modifier
 * keys held, so a mouse mode gets both in one argument.
 */
using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
	internal class MouseModeArgs : MouseEventArgs
	{
		private Keys keys;

		#region Constructors
		public MouseModeArgs(MouseEventArgs e, Keys keys)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			this.keys = keys;
		}
		#endregion

		#region Properties
		public Keys Keys
		{
			set { keys = value; }
			get { return keys; }
		}
		#endregion
	}
}
