namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>A zoom: a fit mode, or a fixed scale (1 is actual size).</summary>
	public class Zoom
	{
		public Zoom(float scale) : this(ZoomMode.Scale, scale) { }

		public Zoom(ZoomMode mode) : this(mode, 1f) { }

		public Zoom(ZoomMode mode, float scale)
		{
			Mode = mode;
			Scale = scale;
		}

		public ZoomMode Mode { get; }

		public float Scale { get; }
	}
}
