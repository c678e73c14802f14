using System;
using System.Drawing;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools.GraphicTools;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// How the designer shows its template: page coordinates to screen pixels, zoom, scrolling and
	/// painting. Invalidate asks the owner to repaint; between BeginUpdate and EndUpdate the
	/// requests are held and raised once at the end.
	/// </summary>
	internal abstract class ViewController
	{
		private static float scaleFactor;
		private readonly McTemplate document;
		private int updates;
		private bool pending;

		/// <summary>The page image being shown; null makes the next paint reload it.</summary>
		internal Bitmap image;

		protected ViewController(McTemplate document)
		{
			this.document = document;
		}

		public event EventHandler NeedInvalidate;

		public McTemplate Document => document;

		/// <summary>When set, shown instead of the page image.</summary>
		public Bitmap ViewedBitmap { get; set; }

		/// <summary>Screen pixels per internal unit (1/300 inch) at zoom 1.</summary>
		public float ScaleFactor
		{
			get
			{
				if (scaleFactor == 0)
				{
					try
					{
						using (var b = new Bitmap(1, 1))
						using (var g = Graphics.FromImage(b))
							scaleFactor = g.DpiX / 300f;
					}
					catch
					{
						scaleFactor = 96f / 300f;
					}
				}
				return scaleFactor;
			}
		}

		public float MinZoom => 0.05f;

		public void Invalidate()
		{
			if (updates > 0)
				pending = true;
			else
				OnNeedInvalidate();
		}

		public void BeginUpdate()
		{
			updates++;
		}

		public void EndUpdate()
		{
			if (--updates == 0 && pending)
			{
				pending = false;
				OnNeedInvalidate();
			}
		}

		protected virtual void OnNeedInvalidate()
		{
			NeedInvalidate?.Invoke(this, EventArgs.Empty);
		}

		public void ZoomIn()
		{
			ZoomIn(new Point(ClientSize.Width / 2, ClientSize.Height / 2));
		}

		public void ZoomOut()
		{
			ZoomOut(new Point(ClientSize.Width / 2, ClientSize.Height / 2));
		}

		public virtual Vector ScreenToPage(Vector point)
		{
			return point;
		}

		public abstract ViewController Clone();
		public abstract void Paint(Graphics g);
		public abstract McControl GetObjectAt(Point point);
		public abstract VectorRect ObjectBounds2Screen(McControl control);
		public abstract Vector PointToScreen(Vector point);
		public abstract void PageDown();
		public abstract void PageEnd();
		public abstract void PageHome();
		public abstract void PageUp();
		public abstract void PanView(float dx, float dy);
		public abstract void ChangeZoom(Point center, float scale);
		public abstract void ZoomIn(Point center);
		public abstract void ZoomOut(Point center);
		public abstract void ZoomWindow(Rectangle rect);
		public abstract void EnsureVisible(McControl control, bool alignTop);
		public abstract bool IsVisible(McControl control);
		public abstract void MouseWheel(bool upDownFlag);
		public abstract Size ClientSize { get; set; }
		public abstract int PageNumber { get; set; }
		public abstract Zoom Zoom { get; set; }
		public abstract bool HScrollBarActive { get; }
		public abstract float HScrollBarLarge { get; }
		public abstract float HScrollBarMaximum { get; }
		public abstract float HScrollBarPosition { get; set; }
		public abstract float HScrollBarSmall { get; }
		public abstract bool VScrollBarActive { get; }
		public abstract float VScrollBarLarge { get; }
		public abstract float VScrollBarMaximum { get; }
		public abstract float VScrollBarPosition { get; set; }
		public abstract float VScrollBarSmall { get; }
	}
}
