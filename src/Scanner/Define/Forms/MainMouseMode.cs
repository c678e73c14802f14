/*
 * Abstract base for the designer's mouse modes. Static properties hand out fresh pan, select and
 * zoom modes, and view and selection access goes through the assigned McDesigner, which must be
 * set before any event arrives. Paint lets the subclass draw first through OnPaint, then overlays
 * round handles on every selected control except pages.
 */
using System.Drawing;
using System.Windows.Forms;

using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner.Define.Forms
{
    internal abstract class MainMouseMode
    {
        /// <summary>
        /// Subclasses replace this default pan cursor in their constructors or while tracking the
        /// mouse; the Cursor property only reads it.
        /// </summary>
        public Cursor cursor;
        private McDesigner designer;

        protected MainMouseMode()
        {
            cursor = McCursors.Pan;
        }
        /// <summary>
        /// Each static property returns a new instance, so no mode state is shared between uses.
        /// </summary>
        public static MainMouseMode Pan
        {
            get
            {
                return new PanMouseMode();
            }
        }

        public static MainMouseMode Select
        {
            get
            {
                return new SelectMouseMode();
            }
        }
        public static MainMouseMode ZoomOut
        {
            get
            {
                return new ZoomOutMouseMode();
            }
        }

        public static MainMouseMode ZoomIn
        {
            get
            {
                return new ZoomInMouseMode();
            }
        }
        public Cursor Cursor
        {
            get { return cursor; }
        }

        internal McDesigner Designer
        {
            get { return designer; }
            set { designer = value; }
        }
        internal ViewController ViewController
        {
            get { return Designer.ViewController; }
        }

        public SelectionGroup Selection
        {
            get { return Designer.Selection; }
        }

        public abstract MainMouseMode Clone();

        public abstract void MouseDown(MouseModeArgs e);
        public abstract void MouseMove(MouseModeArgs e);

        public abstract void MouseUp(MouseModeArgs e);

        public virtual void MouseWheel(MouseModeArgs e)
        {
            // Any delta that is not positive, zero included, is passed on as false.
            if (e.Delta > 0)
                ViewController.MouseWheel(true);
            else
                ViewController.MouseWheel(false);
        }

        public virtual void Paint(PaintEventArgs e)
        {
            OnPaint(e);
            foreach (McControl c in Selection.Selection)
            {
                if (c is McPage)
                    continue;
                Rectangle bounds = ViewController.ObjectBounds2Screen(c);
                Color c1 = Color.LightSteelBlue, c2 = Color.Azure;
                // The main selected control gets darker corner handles; the edge midpoints always
                // use the lighter colour.
                if (c == Selection.Main)
                    c1 = Color.SteelBlue;

                DrawController(e.Graphics, bounds.Left, bounds.Top, c1);
                DrawController(e.Graphics, bounds.Right, bounds.Bottom, c1);
                DrawController(e.Graphics, bounds.Right, bounds.Top, c1);
                DrawController(e.Graphics, bounds.Left, bounds.Bottom, c1);
                int xm = bounds.Left + bounds.Width / 2, ym = bounds.Top + bounds.Height / 2;
                DrawController(e.Graphics, bounds.Left, ym, c2);
                DrawController(e.Graphics, bounds.Right, ym, c2);
                DrawController(e.Graphics, xm, bounds.Top, c2);
                DrawController(e.Graphics, xm, bounds.Bottom, c2);
            }
        }

        public abstract void OnPaint(PaintEventArgs e);

        private void DrawController(Graphics g, int x, int y, Color color)
        {
            // A 7 by 7 square centred on the point, spanning x - 3 through x + 3.
            Rectangle r = new Rectangle(x - 3, y - 3, 7, 7);
            if (r.Width == 0 || r.Height == 0)
                return;
            using (Brush b = new SolidBrush(color))
                g.FillEllipse(b, r);
            g.DrawEllipse(Pens.Black, r);
        }
    }
}
