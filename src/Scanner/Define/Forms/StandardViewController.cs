/*
 * Base view controller that keeps the zoom mode, zoom scale and screen-space origin of the page
 * area, with subclasses supplying the visible area sizes. Setting ClientSize, Origin or Zoom calls
 * Invalidate; OnNeedInvalidate recomputes fit-mode zoom, then centers or clamps the origin, before
 * base handling. Horizontal scrollbar values are derived from the origin through GetHScrollK, and
 * zoom changes keep a chosen screen point fixed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelvaRa.Scanner.Tools.GraphicTools;
using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner.Define.Forms
{
	internal abstract  class StandardViewController : ViewController
	{
		private Size clientSize;
		private Vector origin;
		private ZoomMode zoomMode;
		private float zoomScale;

		public StandardViewController(McTemplate document) : base(document)
		{
			this.zoomMode = ZoomMode.PageWidth;
			this.zoomScale = 1.0f;
			// 4 pixels is the margin between the client edge and the page area used throughout.
			this.origin = new Vector(4, 4);	
		}

		public override Size ClientSize
		{
				get {return this.clientSize;	}
				set 
				{
					if (this.clientSize != value)
					{
						this.clientSize = value;
						Invalidate();
					}
				}

		}

		protected McPage  CurrentPage
		{
			get {return  Document.Pages[	PageNumber]; }

		}
		public override bool HScrollBarActive
		{
			// Active only when the visible area is wider than the client minus the margin and the
			// client has width.
			get {return ClientSize.Width -4 <   VisibleAreaSizeToScreen.X  && 	ClientSize.Width >0	; }
		}

		public override float HScrollBarLarge
		{
			get {return ClientSize.Width * GetHScrollK();}
		}

		public override float HScrollBarMaximum
		{
			get 
			{
				if (!HScrollBarActive) return 0;
				return ClientSize.Width;
			}
		}

		public override float HScrollBarPosition
		{
			get 
			{
				// Maps the origin's offset from the margin into scrollbar units; the setter
				// inverts it, so with k 0.5 a value of 10 sets Origin.X to -16.
				return	!HScrollBarActive ? 0 : (4 - origin.X) * GetHScrollK(); 
			}
			set 
			{
				if (HScrollBarActive)
				{
					if (value < 0) value = 0;
					if (value > HScrollBarMaximum) value = HScrollBarMaximum;
					Origin = new Vector(4F - value / GetHScrollK(), Origin.Y);
				}
			}
		}

		public override float HScrollBarSmall
		{
			get { return GetHScrollK(); }
		}

		protected virtual Vector MaxPageSize
		{
			get {return CurrentPage.Size;}
		}

		public Vector Origin
		{
			get {return origin;}
			set
			{
				if (origin != value)
				{
					origin = value ; 
					Invalidate();
				}
			}
		}

		public override Zoom Zoom
		{
			get {return new Zoom(zoomMode, zoomScale); }
			set 
			{
				// Updates only on a mode change, or in Scale mode on a new scale; fit modes get
				// their scale from CalculateZoom.
				if (zoomMode != value.Mode || value.Mode == ZoomMode.Scale && zoomScale != value.Scale)
				{
					zoomMode = value.Mode;
					if (value.Mode == ZoomMode.Scale)
						ChangeZoomScale(value.Scale);
					Invalidate();
				}
			}
        }

		/// <summary>
		/// On each axis, centers the area when it fits in the client minus the margin (client 500,
		/// area 300 gives 100); otherwise clamps the origin so the area's start is no further right
		/// than 4 and its end no further left than client minus 4.
		/// </summary>
		private void CalculateOrigin()
		{
            Vector visAreaSize = VisibleAreaSizeToScreen;
            if (ClientSize.Width - 4  > visAreaSize.X)
			{
				origin.X = ClientSize.Width / 2 - visAreaSize.X / 2;
			}
			else 
			{
				origin.X = Math.Min(4, Origin.X);
				origin.X =Math.Max ( ClientSize.Width - 4 - visAreaSize.X, this.Origin.X );
			}
			if (ClientSize.Height - 4 > visAreaSize.Y)
			{
				origin.Y = ClientSize.Height / 2 - visAreaSize.Y / 2;
			}
			else 
			{
                origin.Y = Math.Min(4, Origin.Y);
                origin.Y =Math.Max ( ClientSize.Height  - 4 - visAreaSize.Y, this.Origin.Y);
			}
		}

		private void CalculateZoom()
		{
			switch (zoomMode)
			{
				case ZoomMode.WholePage:
					// WholePage fits both dimensions with 4 px on each side and takes the smaller
					// ratio; PageWidth fits width only. The result is kept within MinZoom and 100.
					float sx = ((float) ClientSize.Width   - 8 ) / MaxPageSize.Width / ScaleFactor;
					float sy = ((float) ClientSize.Height  - 8  ) / MaxPageSize.Height / ScaleFactor;
					ChangeZoomScale(Math.Min(sx, sy));
					break;
				case ZoomMode.PageWidth:
					ChangeZoomScale((ClientSize.Width - 8) / VisibleAreaSize.Width / ScaleFactor);
					break;
			}
			if (zoomScale < MinZoom) zoomScale = MinZoom;
			if (zoomScale > 100) zoomScale = 100;
		}

		public override void ChangeZoom(Point center, float scale)
		{
            zoomMode = ZoomMode.Scale;
			ChangeZoomScale(center, scale);
			Invalidate();
		}

		protected void ChangeZoomScale(float  newZoomScale)
		{
			// Errors from the scale change are caught and ignored; the fixed point is the margin
			// corner.
			try{	ChangeZoomScale(new Point(4,4), newZoomScale);	}
			catch {}
		}

		protected virtual void ChangeZoomScale(Point center, float newZoomScale)
		{
			// Keeps center fixed on screen: center 100, origin 0, scale 1 to 2 gives origin -100.
			// GapHeight moves Y before the change and back after; the base returns 0.
			int gh = GapHeight(center);
			origin.Y += gh;
			origin = (Vector) center - ((Vector) center - this.Origin) * (newZoomScale / this.Zoom.Scale);
			zoomScale = newZoomScale;
			origin.Y -= gh;
		}

		protected virtual int GapHeight(Point center)
		{
			return 0;
		}

		private float GetHScrollK()
		{
			// Client width divided by the overflow width plus the 8-pixel margin, never below
			// zero.
			return  Math.Max ( ClientSize.Width / (VisibleAreaSizeToScreen.X - ClientSize.Width + 8), 0);
		}

		protected abstract Vector VisibleAreaSize
		{
			get;
		}

		protected abstract Vector VisibleAreaSizeToScreen
		{
			get;
		}

		/// <summary>
		/// Fixes bottom and right overflow first, applies Origin so bounds are recomputed, then top
		/// and left; alignTop puts the top 4 px from the edge and X back at the margin. Updates are
		/// batched, and EndUpdate runs in finally.
		/// </summary>
		protected void MakeVisible(McControl control, bool alignTop)
		{
			BeginUpdate();
			Vector origin = Origin;
			try
			{
				VectorRect bounds = ObjectBounds2Screen(control);
				VectorRect rect = new VectorRect(new Vector(0, 0), this.ClientSize);
				if (bounds.Bottom > rect.Bottom) origin.Y -= bounds.Bottom - rect.Bottom;
				if (bounds.Right > rect.Right) origin.X -= bounds.Right  - rect.Right;
				VectorRect old = bounds = ObjectBounds2Screen(control);
				if (old.Top < rect.Top) origin.Y -= bounds.Top - rect.Top;
				if (bounds.Left < rect.Left) origin.X -= bounds.Left - rect.Left;
				Origin = origin;
				bounds = ObjectBounds2Screen(control);
				if (alignTop) 
				{
					origin.Y -= bounds.Top - 4;
					origin.X = 4;
				}
				Origin = origin;
			}
			finally
			{
				EndUpdate();
			}
		}

		protected override void OnNeedInvalidate()
		{
			// Fit-mode zoom is recomputed before the origin is centered or clamped.
			CalculateZoom();
			CalculateOrigin();
			base.OnNeedInvalidate();
		}

		public override void PanView(float dx, float dy)
		{
			this.origin += new Vector(dx, dy);
			Invalidate();
		}

		public Vector Size2Screen(Vector size)
		{
			return size * ScaleFactor * Zoom.Scale;
		}

		public override void ZoomIn(Point center)
		{
			// Steps of 10%; zooming in then out gives 1.1 × 0.9 = 0.99 of the original scale.
			ChangeZoom(center, this.Zoom.Scale * 1.1f);
		}

		public override void ZoomOut(Point center)
		{
			ChangeZoom(center, this.Zoom.Scale * 0.9f);
		}

		public override void ZoomWindow(Rectangle rect)
		{
			int gh = GapHeight((Point) new VectorRect(rect).Center);
			// k is the larger size ratio so the whole rectangle fits, capped so the scale stays at
			// or below 100; 200x100 in an 800x600 client gives k 0.25, four times the zoom, with
			// the rectangle's center moved to the client center.
			float k = Math.Max((float) rect.Width / (float) ClientSize.Width, (float) rect.Height / (float) ClientSize.Height);
			if (Zoom.Scale / k > 100) k = this.Zoom.Scale / 100;
			origin.Y += gh;
			this.origin = (this.origin - new Vector(rect.Location)) / k + new Vector(ClientSize) / 2 - new Vector(rect.Size) / 2 / k;
			origin.Y -= gh;
			this.zoomMode = ZoomMode.Scale;
			this.zoomScale = this.Zoom.Scale / k;
			Invalidate();
		}

	}
}
