// Stand-in for Aspose.Words (not available here): writes the plain document tree as RTF. See README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>Writes RTF that this reader and RichTextBox-based editors read back; text outside ASCII goes out as \uN escapes.</summary>
    internal sealed class RtfWriter
    {
        private readonly Document doc;
        private readonly StringBuilder sb = new StringBuilder();
        private readonly List<string> fonts = new List<string>();
        private readonly List<Color> colors = new List<Color>();

        public RtfWriter(Document doc) { this.doc = doc; }

        public void Write(Stream stream)
        {
            var sections = doc.Sections.Cast<Section>().ToList();
            for (int i = 0; i < sections.Count; i++)
            {
                var s = sections[i];
                if (i > 0) sb.Append("\\sect\r\n");
                var ps = s.PageSetup;
                sb.Append("\\sectd").Append(Tw("pgwsxn", ps.PageWidth)).Append(Tw("pghsxn", ps.PageHeight))
                    .Append(Tw("marglsxn", ps.LeftMargin)).Append(Tw("margrsxn", ps.RightMargin))
                    .Append(Tw("margtsxn", ps.TopMargin)).Append(Tw("margbsxn", ps.BottomMargin)).Append("\r\n");
                if (s.Body != null) Blocks(s.Body, false, ps.PageWidth - ps.LeftMargin - ps.RightMargin);
            }
            var head = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0\\uc1{\\fonttbl");
            if (fonts.Count == 0) fonts.Add("Times New Roman");
            for (int i = 0; i < fonts.Count; i++) head.Append("{\\f").Append(i).Append("\\fnil\\fcharset0 ").Append(Escape(fonts[i])).Append(";}");
            head.Append("}\r\n{\\colortbl;");
            foreach (var c in colors) head.Append("\\red").Append(c.R).Append("\\green").Append(c.G).Append("\\blue").Append(c.B).Append(';');
            head.Append("}\r\n");
            var first = sections.FirstOrDefault()?.PageSetup ?? new PageSetup();
            head.Append(Tw("paperw", first.PageWidth)).Append(Tw("paperh", first.PageHeight)).Append(Tw("margl", first.LeftMargin))
                .Append(Tw("margr", first.RightMargin)).Append(Tw("margt", first.TopMargin)).Append(Tw("margb", first.BottomMargin)).Append("\r\n");
            var bytes = Encoding.ASCII.GetBytes(head.ToString() + sb.ToString() + "}");
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Tw(string word, double points) => "\\" + word + ((int)Math.Round(points * 20)).ToString(CultureInfo.InvariantCulture);

        /// <summary>The paragraphs and tables of a body or cell; in a cell the last paragraph ends with \cell.</summary>
        private void Blocks(CompositeNode story, bool inCell, double width)
        {
            var kids = story.Children;
            for (int i = 0; i < kids.Count; i++)
            {
                bool last = inCell && i == kids.Count - 1;
                if (kids[i] is Paragraph p) Para(p, inCell, last ? "\\cell" : "\\par");
                else if (kids[i] is Table t)
                {
                    // A table nested in a cell is written as plain tab-separated paragraphs, not
                    // as an RTF nested table as Aspose.Words writes it.
                    if (inCell) FlatTable(t);
                    else TableRtf(t, width);
                }
            }
            if (inCell && !(kids.LastOrDefault() is Paragraph)) sb.Append("\\pard\\intbl\\cell\r\n");
        }

        private void Para(Paragraph p, bool inCell, string end)
        {
            var f = p.ParagraphFormat;
            sb.Append("\\pard");
            if (inCell) sb.Append("\\intbl");
            sb.Append(f.Alignment == ParagraphAlignment.Center ? "\\qc" : f.Alignment == ParagraphAlignment.Right ? "\\qr"
                : f.Alignment == ParagraphAlignment.Justify ? "\\qj" : "\\ql");
            if (f.LeftIndent != 0) sb.Append(Tw("li", f.LeftIndent));
            if (f.RightIndent != 0) sb.Append(Tw("ri", f.RightIndent));
            if (f.FirstLineIndent != 0) sb.Append(Tw("fi", f.FirstLineIndent));
            if (f.SpaceBefore != 0) sb.Append(Tw("sb", f.SpaceBefore));
            if (f.SpaceAfter != 0) sb.Append(Tw("sa", f.SpaceAfter));
            foreach (var t in f.TabStops)
            {
                sb.Append(t.Alignment == TabAlignment.Center ? "\\tqc" : t.Alignment == TabAlignment.Right ? "\\tqr" : t.Alignment == TabAlignment.Decimal ? "\\tqdec" : "");
                sb.Append(t.Leader == TabLeader.Dots ? "\\tldot" : t.Leader == TabLeader.Dashes ? "\\tlhyph" : t.Leader == TabLeader.Line ? "\\tlul" : "");
                sb.Append(Tw("tx", t.Position));
            }
            var firstRun = p.Children.OfType<Run>().FirstOrDefault();
            if (p.ListFormat.Label != null) RunRtf(firstRun?.Font ?? new Font(), p.ListFormat.Label);
            foreach (var n in p.Children) Inline(n);
            sb.Append(end).Append("\r\n");
        }

        private void Inline(Node n)
        {
            if (n is Run r) RunRtf(r.Font, r.Text);
            else if (n is FieldStart fs)
            {
                var field = fs.GetField();
                sb.Append("{\\field{\\*\\fldinst ").Append(Escape(field.GetFieldCode())).Append("}{\\fldrslt ");
                if (!string.IsNullOrEmpty(field.Result)) RunRtf(new Font(), field.Result);
                sb.Append("}}");
            }
            else if (n is Shape sh)
            {
                sb.Append("{\\pict\\").Append(sh.Blip).Append("\\picw").Append(sh.PicW).Append("\\pich").Append(sh.PicH)
                    .Append(Tw("picwgoal", sh.Width)).Append(Tw("pichgoal", sh.Height)).Append("\r\n");
                for (int i = 0; i < sh.Data.Length; i++)
                {
                    sb.Append(sh.Data[i].ToString("x2"));
                    if (i % 64 == 63) sb.Append("\r\n");
                }
                sb.Append("}");
            }
        }

        private void RunRtf(Font f, string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            sb.Append('{');
            if (f.Bold) sb.Append("\\b");
            if (f.Italic) sb.Append("\\i");
            if (f.Underline != Underline.None) sb.Append(f.Underline == Underline.Double ? "\\uldb" : f.Underline == Underline.Dotted ? "\\uld" : "\\ul");
            if (f.Superscript) sb.Append("\\super");
            else if (f.Subscript) sb.Append("\\sub");
            sb.Append("\\f").Append(FontIndex(f.Name)).Append("\\fs").Append((int)Math.Round(f.Size * 2));
            if (!f.Color.IsEmpty) sb.Append("\\cf").Append(ColorIndex(f.Color));
            sb.Append(' ').Append(Escape(text)).Append('}');
        }

        private void TableRtf(Table t, double width)
        {
            width -= t.LeftIndent;
            string border = t.BorderStyle == LineStyle.None ? ""
                : string.Concat(new[] { "t", "l", "b", "r" }.Select(s => "\\clbrdr" + s + "\\brdrs" + Tw("brdrw", Math.Max(t.BorderWidth, 0.5))));
            foreach (Row row in t.Rows)
            {
                sb.Append("\\trowd\\trgaph108").Append(Tw("trleft", t.LeftIndent));
                var cells = row.Cells.Cast<Cell>().ToList();
                double right = t.LeftIndent;
                foreach (var c in cells)
                {
                    var cf = c.CellFormat;
                    // No vertical merge is written, so cells that Aspose.Words would mark with
                    // \clvmgf or \clvmrg go out as ordinary cells.
                    if (cf.VerticalAlignment == CellVerticalAlignment.Center) sb.Append("\\clvertalc");
                    else if (cf.VerticalAlignment == CellVerticalAlignment.Bottom) sb.Append("\\clvertalb");
                    if (cf.HorizontalMerge == CellMerge.First) sb.Append("\\clmgf");
                    else if (cf.HorizontalMerge == CellMerge.Previous) sb.Append("\\clmrg");
                    sb.Append(border);
                    right += CellWidth(c, width, cells.Count);
                    sb.Append(Tw("cellx", right));
                }
                sb.Append("\r\n");
                foreach (var c in cells) Blocks(c, true, CellWidth(c, width, cells.Count));
                sb.Append("\\row\r\n");
            }
        }

        /// <summary>A set width, else the preferred width (percent of the room), else an even share.</summary>
        internal static double CellWidth(Cell c, double room, int count)
        {
            var cf = c.CellFormat;
            if (cf.Width > 0) return cf.Width;
            if (cf.PreferredWidth.Type == PreferredWidthType.Percent) return room * cf.PreferredWidth.Value / 100;
            return room / Math.Max(1, count);
        }

        /// <summary>A table inside a cell: one paragraph per row, cells apart by tabs.</summary>
        private void FlatTable(Table t)
        {
            foreach (Row row in t.Rows)
            {
                sb.Append("\\pard\\intbl ");
                bool firstCell = true;
                foreach (Cell c in row.Cells)
                {
                    if (!firstCell) sb.Append("\\tab ");
                    firstCell = false;
                    foreach (var p in c.Children.OfType<Paragraph>())
                        foreach (var n in p.Children) Inline(n);
                }
                sb.Append("\\par\r\n");
            }
        }

        private int FontIndex(string name)
        {
            name = string.IsNullOrEmpty(name) ? "Times New Roman" : name;
            int i = fonts.IndexOf(name);
            if (i < 0) { fonts.Add(name); i = fonts.Count - 1; }
            return i;
        }

        private int ColorIndex(Color c)
        {
            int i = colors.FindIndex(x => x.ToArgb() == c.ToArgb());
            if (i < 0) { colors.Add(c); i = colors.Count - 1; }
            return i + 1;
        }

        private static string Escape(string text)
        {
            var b = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                switch (c)
                {
                    case '\\':
                    case '{':
                    case '}': b.Append('\\').Append(c); break;
                    case '\t': b.Append("\\tab "); break;
                    case '\v':
                    case '\n': b.Append("\\line "); break;
                    case '\f': b.Append("\\page "); break;
                    case '\r': b.Append("\\par "); break;
                    case '\u00a0': b.Append("\\~"); break;
                    default:
                        if (c < 0x20) break;
                        if (c < 0x80) b.Append(c);
                        else b.Append("\\u").Append((short)c).Append('?');
                        break;
                }
            }
            return b.ToString();
        }
    }
}
