using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SelvaRa.Properties
{
    /// <summary>The program's shared resources (Properties/Resources.resx).</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("SelvaRa.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap kedit => (Bitmap)ResourceManager.GetObject("kedit", Culture);
        internal static Bitmap printer => (Bitmap)ResourceManager.GetObject("printer", Culture);
        internal static Bitmap back => (Bitmap)ResourceManager.GetObject("back", Culture);
        internal static Bitmap DELETE => (Bitmap)ResourceManager.GetObject("DELETE", Culture);
        internal static Bitmap dongy2 => (Bitmap)ResourceManager.GetObject("dongy2", Culture);
        internal static Bitmap add => (Bitmap)ResourceManager.GetObject("add", Culture);
        internal static Bitmap Format => (Bitmap)ResourceManager.GetObject("Format", Culture);
        internal static Bitmap score => (Bitmap)ResourceManager.GetObject("score", Culture);
        internal static Bitmap scan => (Bitmap)ResourceManager.GetObject("scan", Culture);
        internal static Bitmap restore2 => (Bitmap)ResourceManager.GetObject("restore2", Culture);
        internal static Bitmap hoanvi => (Bitmap)ResourceManager.GetObject("hoanvi", Culture);
        internal static Bitmap gtk_paste => (Bitmap)ResourceManager.GetObject("gtk_paste", Culture);
        internal static Bitmap add1 => (Bitmap)ResourceManager.GetObject("add1", Culture);
        internal static Bitmap about => (Bitmap)ResourceManager.GetObject("about", Culture);
        internal static Bitmap Xem_hinh => (Bitmap)ResourceManager.GetObject("Xem_hinh", Culture);
        internal static Bitmap undo => (Bitmap)ResourceManager.GetObject("undo", Culture);
        internal static Bitmap ts_loc => (Bitmap)ResourceManager.GetObject("ts_loc", Culture);
        internal static Bitmap ts_import => (Bitmap)ResourceManager.GetObject("ts_import", Culture);
        internal static Bitmap system => (Bitmap)ResourceManager.GetObject("system", Culture);
        internal static Bitmap off => (Bitmap)ResourceManager.GetObject("off", Culture);
        internal static Bitmap mon_thi => (Bitmap)ResourceManager.GetObject("mon_thi", Culture);
        internal static Bitmap make_print => (Bitmap)ResourceManager.GetObject("make_print", Culture);
        internal static Bitmap ma_de => (Bitmap)ResourceManager.GetObject("ma_de", Culture);
        internal static Bitmap import => (Bitmap)ResourceManager.GetObject("import", Culture);
        internal static Bitmap exam => (Bitmap)ResourceManager.GetObject("exam", Culture);
        internal static Bitmap edit => (Bitmap)ResourceManager.GetObject("edit", Culture);
        internal static Bitmap SBD => (Bitmap)ResourceManager.GetObject("SBD", Culture);
        internal static Bitmap RalvaLio_chamtc => (Bitmap)ResourceManager.GetObject("RalvaLio_chamtc", Culture);
        internal static Bitmap Loc => (Bitmap)ResourceManager.GetObject("Loc", Culture);
        internal static Bitmap Help3 => (Bitmap)ResourceManager.GetObject("Help3", Culture);
        /// <summary>The licence list shipped with the program: empty.</summary>
        internal static string mctest => ResourceManager.GetString("mctest", Culture);
    }
}
