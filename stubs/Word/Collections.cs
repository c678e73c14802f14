// Stand-in for Microsoft.Office.Interop.Word (not available here): paragraphs and tables of a document kept in a RichTextBox. See README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// The paragraphs touching a span. A paragraph ends with its mark '\r' and takes it in; the
    /// text after the last mark is the last paragraph, empty when the text ends with a mark.
    /// </summary>
    public class Paragraphs : IEnumerable
    {
        readonly Document doc;
        readonly List<Paragraph> items = new List<Paragraph>();

        internal Paragraphs(Document doc, int start, int end, bool all)
        {
            this.doc = doc;
            string t = doc.Text;
            for (int a = 0, b; a <= t.Length; a = b)
            {
                int mark = t.IndexOf('\r', a);
                b = mark < 0 ? t.Length + 1 : mark + 1;
                int pe = Math.Min(b, t.Length);
                if (all || a < end && pe > start || a <= start && start < pe || a == pe && a >= start && a <= end)
                    items.Add(new Paragraph(new Range(doc, a, pe)));
                if (mark < 0) break;
            }
        }

        public Paragraph this[int index] => items[index - 1];
        internal Paragraph First => items[0];
        public Paragraph Last => items[items.Count - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();

        public ParagraphFormat Format => new ParagraphFormat(new Range(doc, First.Range.Start, Last.Range.End));

        // The box can't space paragraphs: kept, not shown.
        public float SpaceBefore { get; set; }
        public float SpaceAfter { get; set; }

        /// <summary>Adds an empty paragraph at the end of the document (or before the range given).</summary>
        public Paragraph Add(ref object Range)
        {
            var at = Range as Range;
            int pos = at?.Start ?? doc.Length;
            doc.Replace(pos, pos, "\r", false);
            return new Paragraphs(doc, pos + 1, pos + 1, false).First;
        }
    }

    public class Paragraph
    {
        internal Paragraph(Range range) { Range = range; }
        public Range Range { get; }
        public ParagraphFormat Format => new ParagraphFormat(Range);
    }

    public class ParagraphFormat
    {
        readonly Range range;
        internal ParagraphFormat(Range range) { this.range = range; }

        public WdParagraphAlignment Alignment
        {
            get
            {
                var a = range.Document.At(range.Start, range.Start, b => b.SelectionAlignment);
                return a == HorizontalAlignment.Center ? WdParagraphAlignment.wdAlignParagraphCenter
                    : a == HorizontalAlignment.Right ? WdParagraphAlignment.wdAlignParagraphRight : WdParagraphAlignment.wdAlignParagraphLeft;
            }
            set
            {
                var a = value == WdParagraphAlignment.wdAlignParagraphCenter ? HorizontalAlignment.Center
                    : value == WdParagraphAlignment.wdAlignParagraphRight ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                range.Document.At(range.Start, range.End, b => b.SelectionAlignment = a);
            }
        }

        public TabStops TabStops => new TabStops(range);
    }

    public class TabStops
    {
        readonly Range range;
        internal TabStops(Range range) { this.range = range; }
        public void ClearAll() => range.Document.At(range.Start, range.End, b => b.SelectionTabs = new int[0]);
    }

    /// <summary>
    /// The tables in a document or range. A table is plain text: one paragraph per row, its cells
    /// separated by tabs.
    /// </summary>
    public class Tables
    {
        readonly Document doc;
        readonly Range scope;
        internal Tables(Document doc, Range scope)
        {
            this.doc = doc;
            this.scope = scope;
        }

        List<Table> Items => doc.TableList.Where(t => t.Range.End > t.Range.Start
            && (scope == null || t.Range.Start < scope.End && t.Range.End > scope.Start)).ToList();

        public Table this[int index] => Items[index - 1];

        public Table Add(Range Range, int NumRows, int NumColumns)
        {
            int pos = Range.Start;
            string lead = pos > 0 && doc.Text[pos - 1] != '\r' ? "\r" : "";
            string row = new string('\t', Math.Max(0, NumColumns - 1)) + "\r";
            int n = doc.Replace(pos, Range.End, lead + string.Concat(Enumerable.Repeat(row, NumRows)), false);
            var table = new Table(new Range(doc, pos + lead.Length, pos + n), NumRows);
            doc.TableList.Add(table);
            return table;
        }

        public Table Add(Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior, ref object AutoFitBehavior)
            => Add(Range, NumRows, NumColumns);
    }

    public class Table
    {
        internal Table(Range range, int rows)
        {
            Range = range;
            Rows = new Rows(rows);
        }

        public Range Range { get; }
        public Rows Rows { get; }

        /// <summary>The cell in row r, column c (from 1): its text, without the tab or mark after it.</summary>
        public Cell Cell(int Row, int Column)
        {
            string t = Range.Text;
            int a = 0;
            for (int r = 1; r < Row; r++) a = t.IndexOf('\r', a) + 1;
            int lineEnd = t.IndexOf('\r', a);
            if (lineEnd < 0) lineEnd = t.Length;
            for (int c = 1; c < Column; c++)
            {
                int tab = t.IndexOf('\t', a, lineEnd - a);
                if (tab < 0) throw new ArgumentOutOfRangeException(nameof(Column));
                a = tab + 1;
            }
            int b = t.IndexOf('\t', a, lineEnd - a);
            return new Cell(new Range(Range.Document, Range.Start + a, Range.Start + (b < 0 ? lineEnd : b)));
        }

        public void Select() => Range.Select();
    }

    public class Cell
    {
        internal Cell(Range range) { Range = range; }
        public Range Range { get; }
    }

    public class Rows
    {
        readonly List<Row> items;
        internal Rows(int count) { items = Enumerable.Range(0, count).Select(i => new Row()).ToList(); }
        public Row this[int index] => items[index - 1];
    }

    /// <summary>A row's height is kept, not shown.</summary>
    public class Row
    {
        public float Height { get; set; }
    }
}
