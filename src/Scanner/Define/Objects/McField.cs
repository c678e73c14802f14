/*
 * Models one answer-bubble region on a scanned sheet: a grid with Options choices for each of
 * Number answer positions, laid out down (Doc) or across (Ngang), onto which a recognised Value is
 * painted. Setting Type or FieldType applies a preset, so true/false and numeric fields get
 * matching Options, Number and Direction. GridSize and the cell-size properties derive the grid
 * from Size. PaintBorder uses them to draw red grid lines and a blue cross in each cell whose
 * option character appears in Value, with RetAvailable mapping characters to option positions.
 * EnumTypeConverter maps enum values to and from their Description texts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SelvaRa.Common;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;

namespace SelvaRa.Scanner.Define.Objects
{
    [ToolboxBitmap(typeof(McField))]
    public class McField : McControl
    {
        #region Fields
        private FieldNames fieldType = FieldNames.Traloi1;

        /// <summary>
        /// Back Options and Number. Their setters reject values below 1, so the grid divisions in
        /// the cell-size properties never divide by zero.
        /// </summary>
        int n_options = 1, n_chosens = 1;
        private Font font;
        private Border border;
        private Margins margins;
        /// <summary>
        /// A value of -1 means unset; Index falls back to fieldNum while fieldIdx stays -1.
        /// </summary>
        private int fieldNum = -1;
        private int fieldIdx = -1;
        float stdDark = 1;
        TypeAnswer type;
        private int n_blank = 0;
        #endregion

        #region Properties
        [Stored(StoredModes.Value)]
        [Category("Thông số ô nhận dạng")]
        [DisplayName("Chiều lấy dữ liệu")]
        public FieldDirection Direction { get; set; } = FieldDirection.Doc;
        /// <summary>
        /// New fields start with no recognised value, so Text shows the "Field n - Index" label,
        /// and they have a thin blue solid border.
        /// </summary>
        public McField()
        {
            Value = null;
            font = new Font("tahoma", 18);
            Angle = 0;
            border = new Border(new BorderLine(LineStyle.Solid, Color.Blue, 0.1f));
            margins = new Margins(0, 0, 0, 0);
        }
        [Stored(StoredModes.Value)]
        [Category("Thông số ô chấm bài")]
        [DisplayName("Tên ô dữ liệu")]
        public FieldNames FieldType
        {
            get
            {
                return fieldType;
            }
            set
            {
                // The field is set first. Assigning Type then rewrites it to the same name and
                // applies that preset in full, including Number = 4.
                fieldType = value;
                if (value == FieldNames.TraloiDungSai)
                {
                    Options = 2;
                    Type = TypeAnswer.DungSai;
                    
                }
                else if (value == FieldNames.TraloiSo)
                {
                    Options = 12;
                    Direction = FieldDirection.Ngang;
                    Type = TypeAnswer.SoThuc;
                }
            }
        }
        
        [Browsable(false)]
        public string FieldName { get; set; }

        
        [Browsable(false)]
        [Stored(StoredModes.Value)]
        public float StdDark { get; set; }
        [Stored(StoredModes.Value)]
        [Category("Thông số ô nhận dạng")]
        [DisplayName("Số lựa chọn tối đa")]
        public int Options
        {
            get
            {
                return n_options;
            }

            // A non-positive value shows a message and keeps the previous count.
            set
            {
                if (value > 0)
                    n_options = value;
                else
                    PmtSoft.Windows.Forms.MsgBox.Show("Phải nhập số dương!", PubVars.ProNameBrief);
            }
        }
        [Stored(StoredModes.Value)]
        [Category("Thông số ô nhận dạng")]
        [DisplayName("Số kết quả cần lấy")]
        public int Number
        {
            get
            {
                return n_chosens;
            }

            set
            {
                if (value > 0)
                    n_chosens = value;
                else
                    PmtSoft.Windows.Forms.MsgBox.Show("Phải nhập số dương!", PubVars.ProNameBrief);
            }
        }
        [Stored(StoredModes.Value)]
        [Category("Thông số ô nhận dạng")]
        [DisplayName("Kiểu dữ liệu")]
        public TypeAnswer Type
        {
            get
            {
                return type;
            }
            // Writes fieldType directly rather than through FieldType, which would call back into
            // this setter. True/false gives 2 options by 4 positions; a real number gives 12
            // options by 4 positions, laid out across.
            set
            {
                type = value;
                
                if(type == TypeAnswer.DungSai)
                {
                    fieldType = FieldNames.TraloiDungSai;
                    Options = 2;
                    Number = 4;
                }
                else if(type == TypeAnswer.SoThuc)
                {
                    fieldType = FieldNames.TraloiSo;
                    Options = 12;
                    Number = 4;
                    Direction = FieldDirection.Ngang;
                }
            }
        }
        /// <summary>
        /// A character's position in this string is its option index on the grid. For a true/false
        /// field '1' is option 0 and '0' is option 1. Other types use the letters A to J.
        /// </summary>
        public string RetAvailable
        {
            get
            {
                switch (Type)
                {
                    case TypeAnswer.DungSai: return "10";
                    case TypeAnswer.Chuso: return "0123456789";
                    case TypeAnswer.SoThuc: return "-.0123456789";
                    case TypeAnswer.Chusotu1: return "1234567890";
                    default: return "ABCDEFGHIJ";
                }
            }
        }
        
        [Browsable(false)]
        [Stored(StoredModes.Value)]
        public int FieldNum
        {
            get
            {
                return fieldNum;
            }
            set
            {
                // Only the first assignment seeds fieldIdx; after that Index moves independently.
                fieldNum = value;
                if (fieldIdx == -1) fieldIdx = value;
            }
        }
        [Stored(StoredModes.Value)]
        [Category("Thông số ô nhận dạng")]
        [DisplayName("Số thứ tự")]
        public int Index
        {
            get
            {
                // Any negative index, including the initial -1, falls back to FieldNum.
                if (fieldIdx < 0) return FieldNum;
                 return fieldIdx;
            }

            set
            {
                if (value >= 0)
                    fieldIdx = value;
                else
                    PmtSoft.Windows.Forms.MsgBox.Show("Phải nhập số dương!", PubVars.ProNameBrief);
            }
        }
        [Browsable(false)]
        public Point GridSize
        {
            get
            {
                // Down gives (Options, Number) and across gives (Number, Options). For example, a
                // true/false field laid out down is (2, 4).
                int sx = Direction == FieldDirection.Doc ? Options : Number;
                int sy = Direction == FieldDirection.Doc ? Number : Options;
                return new Point(sx, sy);
            }
        }
        private PointF ICellSize
        {
            get
            {
                // The components are crossed: X is height divided by GridSize.X, and Y is width
                // divided by GridSize.Y.
                Point ss = GridSize;
                return new PointF(Size.Y / ss.X, Size.X / ss.Y);
            }
        }
        [Browsable(false)]
        public PointF CellSize
        {
            get
            {
                // Same crossed layout as ICellSize, but the size is first converted from internal
                // units to points.
                Point ss = GridSize;
                Vector __size = new Vector(Unit.Convert(Size.X, Unit.InternalUnit, Unit.Point),
                    Unit.Convert(Size.Y, Unit.InternalUnit, Unit.Point));
                return new PointF(__size.Y / ss.X, __size.X / ss.Y);
            }
        }
        [Browsable(false)]
        public int Left
        {
            get
            {
                // Left, Top, Width and Height are the parent-relative bounds in points, rounded to
                // the nearest whole number.
                return (int)Math.Round(Unit.Convert(Bounds.Left, Unit.InternalUnit, Unit.Point));
            }
        }
        [Browsable(false)]
        public int Top
        {
            get
            {
                return (int)Math.Round(Unit.Convert(Bounds.Top, Unit.InternalUnit, Unit.Point));
            }
        }
        [Browsable(false)]
        public int Width
        {
            get
            {
                return (int)Math.Round(Unit.Convert(Bounds.Width, Unit.InternalUnit, Unit.Point));
            }
        }
        [Browsable(false)]
        public int Height
        {
            get
            {
                return (int)Math.Round(Unit.Convert(Bounds.Height, Unit.InternalUnit, Unit.Point));
                
            }
        }

        [Browsable(false)]
        public RectangleF DisplayRectangle
        {
            get
            {
                // Local coordinates with the origin at the control's corner, for use inside Paint.
                return new RectangleF(new PointF(0, 0), Size);
            }
        }

        [Browsable(false)]
        public float RotAngle { get; set; }

        [Browsable(false)]
        public Point Anchor { get; set; }

        /// <summary>
        /// Get the border.
        /// </summary>
        [Browsable(false)]
        public Border Border
        {
            get
            {
                return border;
            }
        }

        [Browsable(false)]
        public VectorRect ContentRectangle
        {
            get
            {
                return DisplayRectangle;
            }
        }

        [Browsable(false)]
        public Margins Margins
        {
            get
            {
                return margins;
            }
        }
                
        [Stored(StoredModes.Value)]
        [DefaultValue("")]
        [Category("Thông số ô nhận dạng")]
        [DisplayName("Tên để phân biệt")]
        public string Text
        {
            get
            {
                // A recognised value takes priority. Without one the label is 1-based on fieldNum,
                // so fieldNum 0 with Index 3 shows "Field 1 - Index = 3".
                if (Value != null)
                {
                    return Value.AsString();
                }
                else return string.Format("Field {0} - Index = {1}", fieldNum + 1, Index);
            }
            set
            {
                // Only an empty string has an effect, which is to clear Value; any other
                // assignment is ignored.
                if (value == string.Empty) Value = null;
            }
        }
        [Browsable(false)]
        [DefaultValue(null)]
        public object Value { get; set; }

        [Browsable(false)]
        public int Angle { get; set; }

        [Browsable(false)]
        public Font Font
        {
            get
            {
                return font;
            }
        }

        [Browsable(false)]
        public ContentAlignment TextAlign
        {
            get
            {
                return ContentAlignment.MiddleCenter;
            }
        }

        [Browsable(false)]
        public int BlankNumber;
        #endregion

        #region Methods

        protected override void OnPaint(PaintArguments args)
        {
            PaintContent(args);
            PaintBorder(args);
        }

        /// <summary>
        /// Paints the border, the grid and the marked answers.
        /// </summary>
        /// <param name="args">The arguments providing the graphics.</param>
        protected void PaintBorder(PaintArguments args)
        {
            Graphics graphics = args.Graphics;
            RectangleF r = DisplayRectangle;

            if (Border != null)
            {
                Border.DrawBorder(graphics, r);
            }

            // With Size (40, 20) and GridSize (2, 4): cellwidth is 40/4 = 10 and cellheight is
            // 20/2 = 10. That gives 3 vertical and 1 horizontal interior lines.
            float cellwidth = ICellSize.Y, cellheight = ICellSize.X;
            int rows = GridSize.Y, columns = GridSize.X;
            Pen p = new Pen((Brush)new SolidBrush(Color.Red), 1);
            for (int i = 1; i < rows; i++)
                graphics.DrawLine(p, i * cellwidth, 0, i * cellwidth, Size.Y);

            for (int i = 1; i < columns; i++)
                graphics.DrawLine(p, 0, i * cellheight, Size.X, i * cellheight);
            // Each character of Value is an answer position i; its index in RetAvailable picks the
            // option cell that gets crossed.
            if(Value!=null)
            {
                p = new Pen((Brush)new SolidBrush(Color.Blue));
                // Commas are removed first, so they take no position.
                string s = Value.AsString().Replace(",","");
                int idx = 0;
                string ret = RetAvailable;
                for (int i = 0; i < s.Length; i++)
                {
                    idx = ret.IndexOf(s[i]);
                    if (idx >= 0)
                    {
                        if (Direction == FieldDirection.Doc)
                        {
                            // Laid out down, position i is the column and the option is the row;
                            // laid out across, the two are swapped.
                            graphics.DrawLine(p, i * cellwidth, idx * cellheight, (i + 1) * cellwidth, (idx + 1) * cellheight);
                            graphics.DrawLine(p, (i + 1) * cellwidth, idx * cellheight, i * cellwidth, (idx + 1) * cellheight);
                        }
                        else
                        {
                            graphics.DrawLine(p, idx * cellwidth, i * cellheight, (idx + 1) * cellwidth, (i + 1) * cellheight);
                            graphics.DrawLine(p, (idx + 1) * cellwidth, i * cellheight, idx * cellwidth, (i + 1) * cellheight);
                        }
                    }
                    else
                    {
                        // A '*' crosses the whole span of Options cells for that position instead
                        // of a single cell. Other characters not in RetAvailable draw nothing but
                        // still use up a position.
                        if (s[i] == "*".First())
                        {
                            if (Direction == FieldDirection.Doc)
                            {
                                graphics.DrawLine(p, i * cellwidth, 0, (i + 1) * cellwidth, Options * cellheight);
                                graphics.DrawLine(p, (i + 1) * cellwidth, 0, i * cellwidth, Options * cellheight);
                            }
                            else
                            {
                                graphics.DrawLine(p, 0, i * cellheight, Options * cellwidth, (i + 1) * cellheight);
                                graphics.DrawLine(p, 0, (i + 1) * cellheight, Options * cellwidth, i * cellheight);
                            }
                        }
                    }
                }
            }
        }
        protected void PaintContent(PaintArguments args)
        {
            Graphics g = args.Graphics;
            VectorRect textRect = ContentRectangle;

            
            RectangleF s = textRect;
            Brush textBrush;
            System.Drawing.Drawing2D.GraphicsContainer container = null;
            // The container isolates the unit change and the rotation, and EndContainer undoes
            // them after the text is drawn.
            if (Angle != 0)
            {
                container = g.BeginContainer();
                g.PageUnit = GraphicsUnit.Document;
                s = RotateGraphics(Angle, g, textRect);
            }

            textBrush = new SolidBrush(Color.DarkBlue);
            PaintText(g, textBrush, s);
            textBrush.Dispose();

            if (Angle != 0)
            {
                g.EndContainer(container);
            }
        }

        
        

        protected override void PopulateProperties(McControl production)
        {
            base.PopulateProperties(production);

            (production as McField).Angle = Angle;

            (production as McField).Text = this.Text;
            (production as McField).Angle = this.Angle;
        }
        
        private RectangleF RotateGraphics(float a, Graphics g, RectangleF r)
        {
            RectangleF R = r;
            // The rectangle's corner is moved to the origin, shifted so the rotated content lands
            // back inside the box, rotated, and then moved back. For 90 and 270 degrees the
            // returned rectangle has its width and height swapped.
            g.TranslateTransform(r.Left, r.Top);

            int angle = Angle;
            if (angle == 90)
            {

                R = new RectangleF(r.Left, r.Top, r.Height, r.Width);
                g.TranslateTransform(r.Width, 0);
            }
            else if (angle == 180)
                g.TranslateTransform(r.Width, r.Height);
            else if (angle == 270)
            {
                R = new RectangleF(r.Left, r.Top, r.Height, r.Width);
                g.TranslateTransform(0, r.Height);
            }

            g.RotateTransform(a);
            g.TranslateTransform(-r.Left, -r.Top);

            return R;
        }


        public override void InitNew()
        {
            base.InitNew();

            // Assigning an empty string clears Value, so a new field starts with its label text.
            Text = "";
        }

        protected void PaintText(Graphics g, Brush textBrush, VectorRect textRect)
        {
            string textLine = this.Text;
            // Text wraps within the rectangle, using the field's fixed 18-point Tahoma font.
            g.DrawString(textLine, Font, textBrush, textRect);

        }
        #endregion

    }
    /// <summary>
    /// Shows enum values by their Description attribute and parses either that description or the
    /// member name.
    /// </summary>
    class EnumTypeConverter : EnumConverter
    {
        private Type enumType;
        public EnumTypeConverter(Type type) : base(type)
        {
            enumType = type;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return destType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // Falls back to the member name when the member has no Description.
            DescriptionAttribute desc = (DescriptionAttribute)
                System.Attribute.GetCustomAttribute(enumType.GetField(Enum.GetName(enumType, value)),
                                                    typeof(DescriptionAttribute));
            return desc != null ? desc.Description : value.ToString();
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return srcType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Descriptions are matched first; when none matches, the string is parsed as a member
            // name, and Enum.Parse throws if that also fails.
            foreach (var fi in enumType.GetFields())
            {
                DescriptionAttribute desc = (DescriptionAttribute)
                                            System.Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));


                if ((desc != null) && ((string)(value) == desc.Description))
                    return Enum.Parse(enumType, fi.Name);
            }
            return Enum.Parse(enumType, (string)(value));
        }
    }
}
