/*
 * Defines the base element placed on a scanner template: a rectangle with a parent link, a tag and
 * painting hooks. Position and size live together in one Bounds rectangle, which passes through
 * the overridable ReCalculateBounds on every read; Location and Size rebuild it on write. Parent
 * links form a chain that Document, Page and PageLocation climb through McControl parents. Paint
 * wraps a subclass's OnPaint in a saved graphics state and applies the owning template's graphics
 * settings first. A static, lock-guarded registry lists the concrete control types and is filled
 * once by Register.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;
using System.Drawing.Text;

namespace SelvaRa.Scanner.Define.Objects
{
    /// <summary>
    /// Base class for template controls; subclasses customise drawing through OnPaint and geometry
    /// through ReCalculateBounds.
    /// </summary>
    [NeedRegister()]
    public class McControl : McComponent
    {
        /// <summary>
        /// Registry of concrete control types; Register adds McField to it once.
        /// </summary>
        public static readonly ArrayList ControlTypes;   
        /// <summary>
        /// Guards Register so that repeated calls do not add McField again.
        /// </summary>
        private static bool isRegistered;
        static McControl()
        {
            ControlTypes = new ArrayList();
            isRegistered = false;
        }
        #region Constructor
        public McControl() 
            : base()
        {
            // Starts empty to match the DefaultValue("") on Tag, so a fresh control does not store
            // a tag.
            tag = String.Empty;
        }
        #endregion
        #region Fields
        /// <summary>
        /// Holds both position and size, relative to the parent; Location and Size are views of it.
        /// </summary>
        private VectorRect bounds;
        private McComponent parent;
        private string tag;
        #endregion

        #region Properties
        [Browsable(false)]
        public virtual VectorRect Bounds
        {
            get
            {
                // Every read lets a subclass adjust the stored rectangle and keeps the adjusted
                // value, so later reads start from it.
                bounds = ReCalculateBounds(bounds);
                return bounds;
            }
            set
            {
                // PropertyChanged is raised only on a real change, so assigning an equal rectangle
                // is silent.
                if (bounds != value)
                {
                    bounds = value;
                    RaisePropertyChanged("Bounds");
                }
            }
        }

        [Browsable(false)]
        public McTemplate Document
        {
            get
            {
                // Climbs through McControl parents until it reaches a McTemplate; a chain that
                // ends at any other component type yields null.
                if (Parent == null)
                {
                    return null;
                }
                if (Parent is McTemplate)
                {
                    return Parent as McTemplate;
                }

                if (Parent is McControl)
                {
                    return (Parent as McControl).Document;
                }
                return null;
            }
        }

        [Stored(StoredModes.Value)]
        [Category("Vị trí")]
        [DisplayName("Vị trí trên ảnh")]
        public Vector Location
        {
            get
            {
                return Bounds.Location;
            }
            set
            {
                if (value != Bounds.Location)
                {
                    // Negative coordinates are clamped to 0 before the page clamp, so for example
                    // (-5, 8) becomes (0, 8).
                    Vector _value = value;
                    if (value.X < 0)
                    {
                        _value.X = 0;
                    }
                    if (value.Y < 0)
                    {
                        _value.Y = 0;
                    }
                    // Casting a non-McPage parent throws here and the page clamp is skipped. A
                    // null parent casts to null, and the lifted comparisons against null are
                    // false, so no clamp happens either.
                    try
                    {
                        McPage page = (McPage)parent;
                        // Pulls the control back so its right edge stays on the page: with page
                        // width 100, Size.X 30 and X 80, X becomes 70.
                        if (_value.X + Size.X > page?.Size.X) _value.X = (float)page?.Size.X - Size.X;
                        if (_value.Y + Size.Y > page?.Size.Y) _value.Y = (float)page?.Size.Y - Size.Y;
                    }
                    catch
                    {

                    }
                    // The current Size is kept, so moving never resizes the control.
                    Bounds = new VectorRect(_value, Size);
                    RaisePropertyChanged("Location");
                }
            }
        }

        [Browsable(false)]
        public McPage Page
        {
            get
            {
                // Climbs like Document but stops at the first McPage ancestor.
                if (Parent == null)
                {
                    return null;
                }

                if (Parent is McPage)
                {
                    return Parent as McPage;
                }

                if (Parent is McControl)
                {
                    return (Parent as McControl).Page;
                }

                return null;
            }
        }

        /// <summary>
        /// The bounds of the McControl, relative to the upper left corner of the McPage.
        /// </summary>
        [Browsable(false)]
        public VectorRect PageBounds
        {
            get
            {
                return new VectorRect(PageLocation, Size);
            }
            set
            {
                PageLocation = value.Location;
                Size = value.Size;
            }
        }

        /// <summary>
        /// The location of the McControl, relative to the upper left corner of the McPage.
        /// </summary>
        [Browsable(false)]
        public Vector PageLocation
        {
            get
            {
                // Sums Location over every McControl ancestor. A McPage or other non-control
                // parent adds no offset.
                if (Parent == null)
                {
                    return Location;
                }
                else
                {
                    if (Parent is McControl)
                        return Location + (Parent as McControl).PageLocation;
                    else
                        return Location;
                }
            }
            set
            {
                // PageLocation minus Location is the ancestors' offset. With the parent at page
                // (10,5) and Location (2,3), setting (20,20) gives Location (10,15).
                Location = -(PageLocation - Location) + value;
            }
        }

        /// <summary>
        /// Get or set the parent object.
        /// </summary>
        [Browsable(false)]
        public McComponent Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        [Category("Kích thước")]
        [DisplayName("Kích cỡ trường dữ liệu")]
        [Stored(StoredModes.Value)]
        public Vector Size
        {
            get
            {
                return Bounds.Size;
            }
            set
            {
                if (value != Bounds.Size)
                {
                    // Rebuilt from the current Location, so resizing keeps the top-left corner
                    // fixed.
                    Bounds = new RectangleF(Location, value);
                }
            }
        }

        [Stored(StoredModes.Value)]
        [DefaultValue("")]
        [Browsable(false)]
        public string Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        #endregion

        #region Methods
        public virtual McControl ControlAt(PointF point)
        {
            // The point must be in the same parent-relative space as Bounds. The base control only
            // tests itself.
            if (!Bounds.Contains(point))
            {
                return null;
            }

            return this;
        }

        public virtual McControl ControlByName(string controlName)
        {
            if (Name != controlName)
            {
                return null;
            }

            return this;
        }

        object ConvertType(object value, Type destinationType)
        {
            if (value.GetType().IsSubclassOf(destinationType))
            {
                return value;
            }
            if (value.GetType() == destinationType)
            {
                return value;
            }

            TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
            if (converter != null && converter.CanConvertTo(destinationType))
            {
                return converter.ConvertTo(value, destinationType);
            }
            if (!(value is IConvertible))
            {
                return null;
            }

            object newValue = Convert.ChangeType(value, destinationType);
            if (newValue.GetType().IsSubclassOf(destinationType))
            {
                return newValue;
            }
            if (newValue.GetType() != destinationType)
            {
                return null;
            }

            return newValue;
        }

        public virtual IContainerControl FindParent(McControl c)
        {
            return null;
        }

        public virtual void InitNew()
        {
        }

        /// <summary>
        /// Determine whether the specified McContainer is a valid parent
        /// for this object.
        /// </summary>
        public virtual bool IsValidParent(McControl c)
        {
            return true;
        }

        /// <summary>
        /// Called by Paint after the state is saved and settings are applied; the base draws
        /// nothing.
        /// </summary>
        protected virtual void OnPaint(PaintArguments args)
        {
        }

        public void Paint(PaintArguments args)
        {
            // The state is restored in finally, so transforms or quality settings changed by a
            // subclass never reach the next control drawn, even if painting throws.
            GraphicsState state = args.Graphics.Save();
            try
            {
                PrepareGraphics(args.Graphics);
                OnPaint(args);
                if (args.ShowBounds)
                {
                    PaintBounds(args.Graphics);
                }
            }
            finally
            {
                args.Graphics.Restore(state);
            }
        }

        private void PaintBounds(Graphics g)
        {
            // Corner marks are drawn from the origin of the current coordinate space, using only
            // the width and height.
            VectorRect b = new VectorRect(0, 0, Bounds.Width, Bounds.Height);
            Vector lp, lv;
            Pen p = Pens.Gray;
            // Each arm is a third of the side, capped at 20. A 30-wide control gets 10-long
            // horizontal arms, and a 90-wide one gets 20.
            lp = new Vector(0, System.Math.Min(20, b.Height / 3));
            lv = new Vector(System.Math.Min(20, b.Width / 3), 0);
            g.DrawLine(p, b.TopLeft, b.TopLeft + lv);
            g.DrawLine(p, b.TopLeft, b.TopLeft + lp);
            g.DrawLine(p, b.BottomLeft, b.BottomLeft + lv);
            g.DrawLine(p, b.BottomLeft, b.BottomLeft - lp);
            g.DrawLine(p, b.TopRight, b.TopRight - lv);
            g.DrawLine(p, b.TopRight, b.TopRight + lp);
            g.DrawLine(p, b.BottomRight, b.BottomRight - lv);
            g.DrawLine(p, b.BottomRight, b.BottomRight - lp);
        }

        /// <summary>
        /// Copies the common properties onto another control; subclasses call this base and then
        /// add their own.
        /// </summary>
        protected virtual void PopulateProperties(McControl production)
        {
            production.Name = Name;
            production.Tag = Tag;
        }
        private void PrepareGraphics(Graphics g)
        {
            // Controls with no template, or a template without settings, keep whatever the
            // Graphics already has.
            if (Document != null && Document.GraphicsSettings != null)
            {
                g.CompositingQuality = Document.GraphicsSettings.CompositingQuality;
                g.InterpolationMode = Document.GraphicsSettings.InterpolationMode;
                g.SmoothingMode = Document.GraphicsSettings.SmoothingMode;
                g.TextRenderingHint = Document.GraphicsSettings.TextRenderingHint;
            }
        }

        /// <summary>
        /// Override hook for subclasses whose geometry depends on other state; the base keeps the
        /// stored rectangle.
        /// </summary>
        protected virtual VectorRect ReCalculateBounds(VectorRect currentBounds)
        {
            return currentBounds;
        }

        public static void Register()
        {
            // The lock and flag together make concurrent or repeated calls register McField only
            // once.
            lock (ControlTypes)
            {
                if (!isRegistered)
                {
                    isRegistered = true;
                    RegisterControlType(typeof(McField));
                }
            }
        }

        public static void RegisterControlType(Type ControlType)
        {
            // Appends directly, and duplicates are not filtered.
            McControl.ControlTypes.Add(ControlType);
        }
        #endregion
    }
}
