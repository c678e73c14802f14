/*
 * Carries the target Graphics, the clip rectangle and a show-bounds flag into OnPaint of template
 * objects; values are fixed at construction, and the two-argument form leaves ShowBounds off.
 */
using System.Drawing;

using SelvaRa.Scanner.Tools.GraphicTools;

namespace SelvaRa.Scanner.Define.Objects
{
	public class PaintArguments
	{
		VectorRect clip;
		Graphics graphics = null;
		bool showBounds = false;

		public PaintArguments(Graphics graphics, VectorRect clip, bool showBounds)
		{
			this.graphics = graphics;
			this.clip = clip;
			this.showBounds = showBounds;
		}

		public PaintArguments(Graphics graphics, VectorRect clip) : this(graphics, clip, false )
		{
		}

		public VectorRect Clip
		{
			get { return clip; }
		}

		public Graphics Graphics
		{
			get { return graphics; }
		}

		public bool ShowBounds
		{
			get { return showBounds; }
		}
	}
}
