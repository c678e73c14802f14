/*
 * Base for ruler controls. It stores layout values such as margins, page length, step, divisions
 * and a selection range, and leaves drawing to subclasses through Draw. Each property setter asks
 * for a repaint only when its value actually changes, and it does so through InternalInvalidate.
 * Between BeginUpdate and EndUpdate, repaints are deferred: a change only sets delayedInvalidate,
 * and an EndUpdate that brings the nesting count back to zero issues a single repaint.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
	[ToolboxItem(false)]
	internal class RulerBase : Control
	{
		protected const int BorderWidth = 0;
		/// <summary>
		/// Set when a repaint was requested while updates were suspended, and cleared once
		/// Invalidate actually runs.
		/// </summary>
		private bool delayedInvalidate;
		private int divisions;
		private float farMargin;
		private int freeSpace;
		private float nearMargin;
		private float pageLenght;
		private float selectionEnd;
		private float selectionStart;
		private bool selectionVisible;
		private float startPage;
		private float step;
		private float unitSize;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; repaints happen only while it is zero.
		/// </summary>
		private int updateCount;

		#region Constructors
		public RulerBase()
		{
			freeSpace = 0;
			selectionVisible = false;
			updateCount = 0;
			delayedInvalidate = false;

			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
		}
		#endregion

		#region Methods
		public void BeginUpdate()
		{
			updateCount++;
		}

		protected virtual void Draw(PaintEventArgs e)
		{
		}

		/// <summary>
		/// With nested calls, such as two BeginUpdate and one EndUpdate, the count is still one, so
		/// InternalInvalidate only keeps the flag set and the repaint waits for the outer
		/// EndUpdate.
		/// </summary>
		public void EndUpdate()
		{
			updateCount--;
			if (delayedInvalidate)
			{
				InternalInvalidate();
			}
		}

		protected void InternalInvalidate()
		{
			if (updateCount == 0)
			{
				Invalidate();
				delayedInvalidate = false;
			}
			else
			{
				delayedInvalidate = true;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Any exception thrown by Draw is swallowed, so base.OnPaint still runs and the Paint
			// event is still raised.
			try
			{
				Draw(e);
			}
			catch
			{ }
			base.OnPaint(e);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Every setter below first compares with the stored value, so assigning an unchanged value
		/// causes no repaint; for float properties the comparison is exact.
		/// </summary>
		[Category("Appearance")]
		public int Divisions
		{
			set
			{
				if (value != divisions)
				{
					divisions = value;
					InternalInvalidate();
				}
			}
			get
			{
				return divisions;
			}
		}

		[Category("Appearance")]
		public float FarMargin
		{
			set
			{
				if (value != farMargin)
				{
					farMargin = value;
					InternalInvalidate();
				}
			}
			get
			{
				return farMargin;
			}
		}

		[System.ComponentModel.DefaultValue(0)]
		[Category("Appearance")]
		public int FreeSpace
		{
			set
			{
				if (value != freeSpace)
				{
					freeSpace = value;
					InternalInvalidate();
				}
			}
			get
			{
				return freeSpace;
			}
		}

		[Category("Appearance")]
		public float NearMargin
		{
			set
			{
				if (value != nearMargin)
				{
					nearMargin = value;
					InternalInvalidate();
				}
			}
			get
			{
				return nearMargin;
			}
		}

		[Category("Appearance")]
		public float PageLenght
		{
			set
			{
				if (value != pageLenght)
				{
					pageLenght = value;
					InternalInvalidate();
				}
			}
			get
			{
				return pageLenght;
			}
		}

		[Category("Appearance")]
		public float SelectionEnd
		{
			set
			{
				if (value != selectionEnd)
				{
					selectionEnd = value;
					InternalInvalidate();
				}
			}
			get
			{
				return selectionEnd;
			}
		}

		[Category("Appearance")]
		public float SelectionStart
		{
			set
			{
				if (value != selectionStart)
				{
					selectionStart = value;
					InternalInvalidate();
				}
			}
			get
			{
				return selectionStart;
			}
		}

		[System.ComponentModel.DefaultValue(false)]
		[Category("Appearance")]
		public bool SelectionVisible
		{
			set
			{
				if (value != selectionVisible)
				{
					selectionVisible = value;
					InternalInvalidate();
				}
			}
			get
			{
				return selectionVisible;
			}
		}

		[Category("Appearance")]
		public float StartPage
		{
			set
			{
				if (value != startPage)
				{
					startPage = value;
					InternalInvalidate();
				}
			}
			get
			{
				return startPage;
			}
		}

		[Category("Appearance")]
		public float Step
		{
			set
			{
				if (value != step)
				{
					step = value;
					InternalInvalidate();
				}
			}
			get
			{
				return step;
			}
		}

		[Category("Appearance")]
		public float UnitSize
		{
			set
			{
				if (value != unitSize)
				{
					unitSize = value;
					InternalInvalidate();
				}
			}
			get
			{
				return unitSize;
			}
		}
		#endregion
	}
}
