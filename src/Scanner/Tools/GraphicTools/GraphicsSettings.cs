using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace SelvaRa.Scanner.Tools.GraphicTools
{
	/// <summary>The rendering qualities a template is painted with.</summary>
	public class GraphicsSettings
	{
		public GraphicsSettings()
		{
		}

		public GraphicsSettings(GraphicsSettings source)
		{
			CompositingQuality = source.CompositingQuality;
			InterpolationMode = source.InterpolationMode;
			SmoothingMode = source.SmoothingMode;
			TextRenderingHint = source.TextRenderingHint;
		}

		public CompositingQuality CompositingQuality { get; set; } = CompositingQuality.Default;
		public InterpolationMode InterpolationMode { get; set; } = InterpolationMode.Default;
		public SmoothingMode SmoothingMode { get; set; } = SmoothingMode.Default;
		public TextRenderingHint TextRenderingHint { get; set; } = TextRenderingHint.SystemDefault;

		public bool IsDefault()
		{
			return CompositingQuality == CompositingQuality.Default && InterpolationMode == InterpolationMode.Default
				&& SmoothingMode == SmoothingMode.Default && TextRenderingHint == TextRenderingHint.SystemDefault;
		}
	}
}
