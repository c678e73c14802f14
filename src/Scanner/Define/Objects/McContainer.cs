using System.ComponentModel;
using System.Drawing;
using SelvaRa.Scanner.Tools;

namespace SelvaRa.Scanner.Define.Objects
{
	/// <summary>
	/// A control that holds child controls, positioned relative to its own top-left corner.
	/// </summary>
	public class McContainer : McControl, IContainerControl
	{
		private readonly McControlCollection controls;

		public McContainer()
		{
			controls = new McControlCollection(this);
		}

		[Browsable(false)]
		[Stored(StoredModes.Entity)]
		public McControlCollection Controls
		{
			get { return controls; }
		}

		/// <summary>Offset, in image pixels, added to the marks drawn on the page image.</summary>
		[Browsable(false)]
		public Point Diff { get; set; }

		public virtual bool IsValidChild(McControl c)
		{
			return !(c is McContainer);
		}

		public override McControl ControlByName(string controlName)
		{
			McControl found = base.ControlByName(controlName);
			foreach (McControl c in controls)
			{
				if (found != null) break;
				found = c.ControlByName(controlName);
			}
			return found;
		}

		public override IContainerControl FindParent(McControl c)
		{
			return Bounds.Contains(c.PageLocation) ? this : null;
		}

		protected override void OnPaint(PaintArguments args)
		{
			foreach (McControl c in controls)
			{
				var state = args.Graphics.Save();
				args.Graphics.TranslateTransform(c.Location.X, c.Location.Y);
				c.Paint(args);
				args.Graphics.Restore(state);
			}
		}
	}
}
