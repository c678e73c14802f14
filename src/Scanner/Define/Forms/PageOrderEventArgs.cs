/*
 * Carries an old and a new position as event data; both are fixed at construction and exposed
 * read-only.
 */
using System;

namespace SelvaRa.Scanner.Define.Forms
{
	internal partial class PageOrderEventArgs : EventArgs
	{
		private int newPosition;
		private int oldPosition;

		#region Constructors
		public PageOrderEventArgs(int oldPosition, int newPosition)
		{
			this.oldPosition = oldPosition;
			this.newPosition = newPosition;
		}
		#endregion

		#region Properties
		public int NewPosition
		{
			get { return newPosition; }
		}

		public int OldPosition
		{
			get { return oldPosition; }
		}
		#endregion
	}
}
