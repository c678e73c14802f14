/*
 * Event data with a Handled flag that starts false and a handler may set.
 */
using System;

namespace SelvaRa.Scanner.Define.Forms
{
	public class ExecutingEventArgs : EventArgs
	{
		private bool handled;

		public ExecutingEventArgs()
		{
			handled = false;
		}

		public bool Handled
		{
			get { return handled; }
			set { handled = value; }
		}
	}
}
