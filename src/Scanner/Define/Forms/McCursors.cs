/*
 * Loads eight cursor resources once, in the static constructor, and exposes them through read-only
 * static properties; the private constructor keeps the class from being instantiated. Each
 * resource is looked up by file name, scoped to the namespace of McCursors. A resource that is not
 * found leaves its property null.
 */
using System.Windows.Forms;
using System.IO;
namespace SelvaRa.Scanner.Define.Forms
{
    /// <summary>
    /// Используемые курсоры
    /// </summary>
    class McCursors
    {
        private static Cursor zoom;
        private static Cursor pan;
        private static Cursor panPressed;
        private static Cursor pen;

        private static Cursor zoomIn;
        private static Cursor zoomOut;
        private static Cursor windowZoom;
        private static Cursor dynamicZoom;

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        private McCursors()
        {
        }

        /// <summary>
        /// Runs once before the first access to the class, so all cursors are loaded together and
        /// later property reads only return the stored fields.
        /// </summary>
        static McCursors()
        {
            zoom = LoadCursor("Zoom.cur");
            pan = LoadCursor("Pan.cur");
            panPressed = LoadCursor("Pan_Pressed.cur");
            pen = LoadCursor("Pen.cur");

            zoomIn = LoadCursor("ZoomPlus.cur");
            zoomOut = LoadCursor("ZoomMinus.cur");
            dynamicZoom = LoadCursor("DynamicZoom.cur");
            windowZoom = LoadCursor("WindowZoom.cur");
        }

        static private Cursor LoadCursor(string cursorName)
        {
            // The Type overload prefixes the name with the namespace of McCursors, so the .cur
            // files must be embedded under that namespace.
            Stream stream = typeof(McCursors).Assembly.GetManifestResourceStream(typeof(McCursors), cursorName);
            Cursor cursor = null;
            if (stream != null)
            {
                // The stream is closed right after the Cursor is built from it; a missing resource
                // yields null rather than an exception.
                cursor = new Cursor(stream);
                stream.Close();
            }
            return cursor;
        }

        #endregion
        #region property

        static public Cursor Pan
        {
            get { return pan; }
        }
        static public Cursor PanPressed
        {
            get { return panPressed; }
        }
        static public Cursor Zoom
        {
            get { return zoom; }
        }
        static public Cursor ZoomIn
        {
            get { return zoomIn; }
        }
        static public Cursor ZoomOut
        {
            get { return zoomOut; }
        }
        static public Cursor WindowZoom
        {
            get { return windowZoom; }
        }
        static public Cursor DynamicZoom
        {
            get { return dynamicZoom; }
        }
        static public Cursor Pen
        {
            get { return pen; }
        }
        #endregion
    }
}
