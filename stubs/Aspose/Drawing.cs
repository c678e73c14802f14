// Stand-in for Aspose.Words.Drawing (not available here): an inline picture read from RTF (\pict) and written back. See README.
namespace Aspose.Words.Drawing
{
    public class Shape : Node
    {
        internal Shape(DocumentBase doc) : base(doc) { }

        public override NodeType NodeType => NodeType.Shape;

        /// <summary>Shown size in points.</summary>
        public double Width { get; internal set; }
        public double Height { get; internal set; }

        /// <summary>The RTF picture kind with its parameter, e.g. "pngblip", "jpegblip", "emfblip", "wmetafile8".</summary>
        internal string Blip = "pngblip";
        internal int PicW, PicH;
        internal byte[] Data = new byte[0];

        internal string MimeType => Blip == "pngblip" ? "image/png" : Blip == "jpegblip" ? "image/jpeg" : null;
    }
}
