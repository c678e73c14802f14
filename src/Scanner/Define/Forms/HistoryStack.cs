/*
 * Back-and-forward history of view positions. ClearHistory must run first, because the other
 * members, apart from Position, throw InvalidOperationException while the list is empty. Entries
 * are cloned on the way in and out, so callers cannot change stored positions.
 */
using System;
using System.Collections;

namespace SelvaRa.Scanner.Define.Forms
{
	internal class HistoryStack
	{
		private int position;
		private ArrayList stack;

		public HistoryStack()
		{
			stack = new ArrayList();
			position = 0;
			position = -1;
		}

		public ViewController CurrentPosition
		{
			get
			{
				CheckInit();
				if (position < stack.Count)
					return ((ViewController)(stack[position])).Clone();
				else
					return null;
			}
		}

		public bool IsFirstPosition
		{
			get
			{
				CheckInit();
				if (position == 0)
					return true;
				else
					return (stack.Count == 0);
			}
		}

		public bool IsLastPosition
		{
			get
			{
				CheckInit();
				if (position == stack.Count - 1)
					return true;
				else
					return (stack.Count == 0);
			}
		}

		public int Position
		{
			get { return position; }
		}

		private void CheckInit()
		{
			if (stack.Count == 0)
				throw new InvalidOperationException("History stack not initialized");
		}

		public void ClearHistory(ViewController initPosition)
		{
			stack.Clear();
			stack.Add(initPosition.Clone());
			position = 0;
		}

		public void MoveBackward()
		{
			CheckInit();
			if (position <= 0)
				throw new IndexOutOfRangeException("Already first position");
			position--;
		}

		public void MoveForward()
		{
			CheckInit();
			if (position >= stack.Count - 1)
				throw new IndexOutOfRangeException("Already last position");
			position++;
		}

		public void RememberPosition(ViewController newPosition)
		{
			CheckInit();
			// A position equal to the current one is ignored, so repeated calls add no duplicates.
			if (!this.CurrentPosition.Equals(newPosition))
			{
				// Recording after moving back drops the forward entries; for example, [A, B, C] at
				// position 0 plus D gives [A, D] at position 1.
				if (!IsLastPosition)
					stack.RemoveRange(position + 1, stack.Count - position - 1);
				stack.Add(newPosition.Clone());
				position = stack.Count - 1;
			}
		}

		public void ReplaceLast(ViewController newPosition)
		{
			CheckInit();
			// Replaces the newest entry, not the one at the current position, and leaves the
			// position unchanged.
			stack[stack.Count - 1] = newPosition.Clone();
		}
	}
}
