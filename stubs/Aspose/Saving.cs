// Stand-in for Aspose.Words.Saving (not available here): save choices; HTML options are read by the HTML writer, the rest save RTF. See README.
namespace Aspose.Words.Saving
{
    public enum HtmlVersion { Xhtml, Html5 }
    public enum HtmlMetafileFormat { Png, Svg, EmfOrWmf }

    public abstract class SaveOptions
    {
        public bool MemoryOptimization { get; set; }
        public bool PrettyFormat { get; set; }
        public bool UpdateFields { get; set; } = true;
    }

    /// <summary>Asked for a Word document; written as RTF, which the program's Word stand-in reads.</summary>
    public class DocSaveOptions : SaveOptions { }

    public class HtmlSaveOptions : SaveOptions
    {
        public bool ExportFontsAsBase64 { get; set; }

        /// <summary>PNG and JPEG pictures go into the page as data: addresses; this stand-in writes no side files either way.</summary>
        public bool ExportImagesAsBase64 { get; set; }
        public HtmlVersion HtmlVersion { get; set; }
        public bool ExportTextBoxAsSvg { get; set; }
        public HtmlMetafileFormat MetafileFormat { get; set; }
    }
}
