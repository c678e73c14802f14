// Stand-in for Aspose.Words (not available here): formatting, page setup, load/save choices, units and the licence. See README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Aspose.Words
{
    public enum Underline { None, Single, Double, Dotted }
    public enum ParagraphAlignment { Left, Center, Right, Justify }
    public enum TabAlignment { Left, Center, Right, Decimal }
    public enum TabLeader { None, Dots, Dashes, Line }
    public enum LineStyle { None, Single }
    public enum LoadFormat { Auto, Rtf }
    public enum SaveFormat { Rtf, WordML, Html }

    /// <summary>Character formatting of a run. Sizes are in points; Color.Empty means automatic.</summary>
    public class Font
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public Underline Underline { get; set; }
        public Color Color { get; set; } = Color.Empty;
        public double Size { get; set; } = 12;
        public string Name { get; set; } = "Times New Roman";
        public bool Superscript { get; set; }
        public bool Subscript { get; set; }

        internal Font Copy() => (Font)MemberwiseClone();

        internal bool SameAs(Font f) => Bold == f.Bold && Italic == f.Italic && Underline == f.Underline
            && Color.ToArgb() == f.Color.ToArgb() && Color.IsEmpty == f.Color.IsEmpty && Size == f.Size
            && Name == f.Name && Superscript == f.Superscript && Subscript == f.Subscript;
    }

    /// <summary>Paragraph formatting; distances are in points.</summary>
    public class ParagraphFormat
    {
        public ParagraphAlignment Alignment { get; set; }
        public double SpaceBefore { get; set; }
        public double SpaceAfter { get; set; }
        public double FirstLineIndent { get; set; }
        public double LeftIndent { get; set; }
        public double RightIndent { get; set; }
        public TabStopCollection TabStops { get; private set; } = new TabStopCollection();

        internal ParagraphFormat Copy()
        {
            var f = (ParagraphFormat)MemberwiseClone();
            f.TabStops = new TabStopCollection();
            foreach (TabStop t in TabStops) f.TabStops.Add(new TabStop(t.Position, t.Alignment, t.Leader));
            return f;
        }
    }

    public class TabStop
    {
        public TabStop(double position, TabAlignment alignment, TabLeader leader)
        {
            Position = position;
            Alignment = alignment;
            Leader = leader;
        }

        public double Position { get; }
        public TabAlignment Alignment { get; }
        public TabLeader Leader { get; }
    }

    /// <summary>Tab stops kept in position order; a stop at the same position replaces the old one.</summary>
    public class TabStopCollection : IEnumerable<TabStop>
    {
        private readonly List<TabStop> stops = new List<TabStop>();

        public void Add(TabStop tabStop)
        {
            stops.RemoveAll(t => Math.Abs(t.Position - tabStop.Position) < 0.01);
            int i = stops.FindIndex(t => t.Position > tabStop.Position);
            stops.Insert(i < 0 ? stops.Count : i, tabStop);
        }

        public IEnumerator<TabStop> GetEnumerator() => stops.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>List numbering of a paragraph, kept as the number text read from the document (e.g. "1.\t").</summary>
    public class ListFormat
    {
        internal string Label { get; set; }
        public void RemoveNumbers() => Label = null;
    }

    /// <summary>Page size and margins in points (a new document is Letter with one-inch margins).</summary>
    public class PageSetup
    {
        public double PageWidth { get; set; } = 612;
        public double PageHeight { get; set; } = 792;
        public double LeftMargin { get; set; } = 72;
        public double RightMargin { get; set; } = 72;
        public double TopMargin { get; set; } = 72;
        public double BottomMargin { get; set; } = 72;

        internal PageSetup Copy() => (PageSetup)MemberwiseClone();
    }

    public class LoadOptions
    {
        public LoadFormat LoadFormat { get; set; }
    }

    public static class ConvertUtil
    {
        public static double MillimeterToPoint(double millimeters) => millimeters * 72 / 25.4;
        public static double PixelToPoint(double pixels) => pixels * 72 / 96;
    }

    /// <summary>The licence of the replaced library. No licence exists for this stand-in, so none is ever accepted.</summary>
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("The licence is not accepted: this document library stand-in has no licensing.");
        }
    }
}
