/*
 * Serves as a view controller when no view is attached: it passes null to its base, ignores every
 * navigation, zoom and scroll request, reports inactive, zero-sized scroll bars and a whole-page
 * zoom, and finds no object at any point. Only ClientSize keeps state, and changing it triggers a
 * repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools.GraphicTools;

namespace SelvaRa.Scanner.Define.Forms
{
	internal class NullViewController : ViewController
	{
		private Size clientSize;

		#region Constructors
		public NullViewController()
			: base(null)
		{ }
		#endregion

		#region Methods
		public override void ChangeZoom(Point center, float scale)
		{
		}

		public override ViewController Clone()
		{
			return new NullViewController();
		}

		public override void EnsureVisible(McControl control, Boolean alignTop)
		{
		}

		/// <summary>
		/// All instances compare equal, and GetHashCode returns one constant so equal instances
		/// also hash alike.
		/// </summary>
		public override System.Boolean Equals(System.Object o)
		{
			return o is NullViewController;
		}

		public override System.Int32 GetHashCode()
		{
			return 0;
		}

		public override McControl GetObjectAt(Point point)
		{
			return null;
		}

		public override bool IsVisible(McControl control)
		{
			return false;
		}

		public override void MouseWheel(bool upDownFlag)
		{ }

		/// <summary>
		/// Unlike the other members, which quietly do nothing, this one throws, so callers must not
		/// ask it for a control's screen bounds.
		/// </summary>
		public override VectorRect ObjectBounds2Screen(McControl control)
		{
			throw new NotSupportedException("Operation is not supported by NullViewController");
		}

		public override void PageDown()
		{
		}

		public override void PageEnd()
		{
		}

		public override void PageHome()
		{
		}

		public override void PageUp()
		{
		}

		public override void Paint(Graphics g)
		{
			using (Font font = new Font("Arial", 12))
			{
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
				}
			}
		}

		public override void PanView(float dx, float dy)
		{
		}

		public override Vector PointToScreen(Vector point)
		{
			return new Vector(0, 0);
		}

		public override void ZoomIn(Point center)
		{
		}

		public override void ZoomOut(Point center)
		{
		}

		public override void ZoomWindow(Rectangle rect)
		{
		}
		#endregion

		#region Properties
		public override Size ClientSize
		{
			set
			{
				// Assigning the same size again causes no repaint; only a real change calls
				// Invalidate.
				if (clientSize != value)
				{
					clientSize = value;
					Invalidate();
				}
			}
			get
			{
				return clientSize;
			}
		}

		public override bool HScrollBarActive
		{
			get { return false; }
		}

		public override float HScrollBarLarge
		{
			get { return 0; }
		}

		public override float HScrollBarMaximum
		{
			get { return 0; }
		}

		public override float HScrollBarPosition
		{
			set{ }
			get { return 0; }
		}

		public override float HScrollBarSmall
		{
			get { return 0; }
		}

		public override int PageNumber
		{
			set
			{
			}
			get
			{
				return 0;
			}
		}

		public override bool VScrollBarActive
		{
			get { return false; }
		}

		public override float VScrollBarLarge
		{
			get { return 0; }
		}

		public override float VScrollBarMaximum
		{
			get { return 0; }
		}

		public override float VScrollBarPosition
		{
			set{ }
			get { return 0; }
		}

		public override float VScrollBarSmall
		{
			get { return 0; }
		}

		public override Zoom Zoom
		{
			// The setter is ignored and the getter builds a fresh whole-page zoom each time, so a
			// value written here is never read back.
			set
			{
			}
			get
			{
				return new Zoom(ZoomMode.WholePage);
			}
		}
		#endregion
	}
}
