// Stand-in for Aspose.Words.Tables (not available here): tables, rows and cells of the plain document tree. See README.
using System.Drawing;

namespace Aspose.Words.Tables
{
    /// <summary>
    /// Tables take only rows as children and rows take only cells; a cell is a story with its own
    /// cell format, and a table keeps one border style, width and colour for all its borders.
    /// </summary>
    public enum CellVerticalAlignment { Top, Center, Bottom }
    public enum CellMerge { None, First, Previous }
    public enum AutoFitBehavior { AutoFitToContents, AutoFitToWindow, FixedColumnWidths }
    public enum PreferredWidthType { Auto, Percent }

    public sealed class PreferredWidth
    {
        private PreferredWidth(PreferredWidthType type, double value)
        {
            Type = type;
            Value = value;
        }

        public static readonly PreferredWidth Auto = new PreferredWidth(PreferredWidthType.Auto, 0);
        public static PreferredWidth FromPercent(double percent) => new PreferredWidth(PreferredWidthType.Percent, percent);
        public PreferredWidthType Type { get; }
        public double Value { get; }
    }

    public class CellFormat
    {
        public CellVerticalAlignment VerticalAlignment { get; set; }
        public PreferredWidth PreferredWidth { get; set; } = PreferredWidth.Auto;

        /// <summary>Width in points; 0 means not set.</summary>
        public double Width { get; set; }
        public CellMerge HorizontalMerge { get; set; }
        internal CellFormat Copy() => (CellFormat)MemberwiseClone();
    }

    public class Table : CompositeNode
    {
        public Table(DocumentBase doc) : base(doc) { }
        public override NodeType NodeType => NodeType.Table;
        public RowCollection Rows => new RowCollection(this);

        /// <summary>Indent from the left margin in points.</summary>
        public double LeftIndent { get; set; }
        internal LineStyle BorderStyle { get; private set; }
        internal double BorderWidth { get; private set; }
        internal Color BorderColor { get; private set; }
        internal override bool CanHold(Node child) => child is Row;

        public void SetBorders(LineStyle lineStyle, double lineWidth, Color color)
        {
            BorderStyle = lineStyle;
            BorderWidth = lineWidth;
            BorderColor = color;
        }

        /// <summary>Only fixed widths are kept as they are; each cell also gets the paragraph a laid-out cell needs.</summary>
        public void AutoFit(AutoFitBehavior behavior)
        {
            // The behavior argument is ignored. Aspose resizes columns to the contents, the window
            // or fixed widths, but this stub only adds a paragraph to each cell that has none.
            foreach (Cell c in GetChildNodes(NodeType.Cell, true))
                if (c.FirstParagraph == null) c.AppendChild(new Paragraph(Document));
        }
    }

    public class Row : CompositeNode
    {
        public Row(DocumentBase doc) : base(doc) { }
        public override NodeType NodeType => NodeType.Row;
        public CellCollection Cells => new CellCollection(this);
        public override string GetText() => base.GetText() + "\a";
        internal override bool CanHold(Node child) => child is Cell;
    }

    public class Cell : Story
    {
        public Cell(DocumentBase doc) : base(doc) { }
        public override NodeType NodeType => NodeType.Cell;
        public CellFormat CellFormat { get; private set; } = new CellFormat();
        public override string GetText() => base.GetText() + "\a";
        internal override void CopyParts() => CellFormat = CellFormat.Copy();
    }

    public class RowCollection : NodeCollection
    {
        internal RowCollection(CompositeNode c) : base(c, NodeType.Row, false) { }
        public new Row this[int index] => (Row)base[index];
    }

    public class CellCollection : NodeCollection
    {
        internal CellCollection(CompositeNode c) : base(c, NodeType.Cell, false) { }
        public new Cell this[int index] => (Cell)base[index];
    }
}
