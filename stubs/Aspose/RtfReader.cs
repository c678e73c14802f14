// Stand-in for Aspose.Words (not available here): a small RTF reader that builds the plain document tree. See README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>
    /// Reads RTF: groups, control words, \uN with \ucN, \'hh in the font's code page, character formatting
    /// (\b \i \ul \super \sub \fs \cf \f \plain), paragraphs (\par \pard, alignment, indents, spacing, tabs),
    /// tables (\trowd \cellx \cell \row), sections and page size, list number text and pictures (\pict).
    /// Headers, footers, style sheets, field codes and other destinations are skipped.
    /// </summary>
    internal sealed class RtfReader
    {
        private enum Dest { Text, Skip, FontTable, ColorTable, ListText, Pict }

        private sealed class State
        {
            public Dest Dest;
            public bool Bold, Italic, Super, Sub, Hidden, InTable;
            public Underline Underline;
            public int Color, FontNo = -1, Uc = 1;
            public double Size = 12, Li, Ri, Fi, Sb, Sa;
            public ParagraphAlignment Align;
            public List<TabStop> Tabs = new List<TabStop>();

            public State Copy()
            {
                var s = (State)MemberwiseClone();
                s.Tabs = new List<TabStop>(Tabs);
                return s;
            }

            public void ResetChar()
            {
                Bold = Italic = Super = Sub = Hidden = false;
                Underline = Underline.None;
                Color = 0;
                FontNo = -1;
                Size = 12;
            }

            public void ResetPara()
            {
                InTable = false;
                Li = Ri = Fi = Sb = Sa = 0;
                Align = ParagraphAlignment.Left;
                Tabs.Clear();
            }
        }

        private sealed class CellDef
        {
            public double Right;
            public CellVerticalAlignment VAlign;
            public CellMerge Merge;
        }

        private static readonly HashSet<string> SkippedDestinations = new HashSet<string>
        {
            "stylesheet", "info", "header", "headerl", "headerr", "headerf", "footer", "footerl", "footerr", "footerf",
            "footnote", "annotation", "pn", "fldinst", "xe", "tc", "template", "nonshppict", "objdata", "themedata",
            "colorschememapping", "latentstyles", "datastore", "listtable", "listoverridetable", "rsidtbl", "revtbl",
            "filetbl", "generator", "xmlnstbl", "private", "userprops", "docvar", "ftnsep", "ftnsepc", "ftncn",
            "aftnsep", "aftnsepc", "aftncn", "pgdsctbl", "txe", "bkmkstart", "bkmkend", "shpinst", "do", "atnid",
            "atnauthor", "mmathPr", "pntxta", "pntxtb",
        };

        private static readonly Dictionary<int, Encoding> Encodings = new Dictionary<int, Encoding>();

        private readonly Document doc;
        private readonly byte[] data;
        private int pos;
        private State st = new State();
        private readonly Stack<State> stack = new Stack<State>();
        private int skipChars;
        private bool ignorable;
        private readonly List<byte> bytes = new List<byte>();

        private int defaultCp = 1252, defaultFont = -1, fontDef;
        private readonly Dictionary<int, string> fontNames = new Dictionary<int, string>();
        private readonly Dictionary<int, int> fontCps = new Dictionary<int, int>();
        private readonly StringBuilder fontName = new StringBuilder();
        private readonly List<Color> colors = new List<Color>();
        private int red, green, blue;
        private bool colorSet;

        private readonly PageSetup docSetup = new PageSetup();
        private Section section;
        private Paragraph para;
        private Table table;
        private readonly List<Paragraph> cellParas = new List<Paragraph>();
        private readonly List<Cell> rowCells = new List<Cell>();
        private readonly List<CellDef> defs = new List<CellDef>();
        private CellDef pendingDef = new CellDef();
        private double rowLeft;
        private bool cellBorder, rowBorders;
        private TabAlignment tabAlign;
        private TabLeader tabLeader;

        private readonly StringBuilder listText = new StringBuilder();
        private string listLabel;
        private Shape pict;
        private MemoryStream pictData;
        private int nibble = -1, scaleX = 100, scaleY = 100, goalW, goalH;

        public RtfReader(Document doc, byte[] data)
        {
            this.doc = doc;
            this.data = data;
        }

        public static bool IsRtf(byte[] data)
        {
            int i = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            while (i < data.Length && char.IsWhiteSpace((char)data[i])) i++;
            return data.Length - i >= 5 && Encoding.ASCII.GetString(data, i, 5) == "{\\rtf";
        }

        public void Read()
        {
            NewSection();
            while (pos < data.Length)
            {
                byte b = data[pos++];
                switch (b)
                {
                    case (byte)'{':
                        Flush();
                        skipChars = 0;
                        stack.Push(st);
                        st = st.Copy();
                        break;
                    case (byte)'}':
                        Flush();
                        skipChars = 0;
                        if (stack.Count == 0) { pos = data.Length; break; }
                        var closing = st;
                        st = stack.Pop();
                        EndGroup(closing);
                        break;
                    case (byte)'\\':
                        ControlWord();
                        break;
                    case (byte)'\r':
                    case (byte)'\n':
                    case 0:
                        break;
                    default:
                        if (skipChars > 0) skipChars--;
                        else if (b >= 0x80) bytes.Add(b);
                        else
                        {
                            Flush();
                            Emit((char)b);
                        }
                        break;
                }
            }
            Flush();
            Finish();
        }

        private void ControlWord()
        {
            if (pos >= data.Length) return;
            byte c = data[pos++];
            if (!IsLetter(c))
            {
                if (c == '\'')
                {
                    int v = pos + 1 < data.Length ? Math.Max(0, Hex(data[pos]) * 16 + Hex(data[pos + 1])) : 0;
                    pos += 2;
                    if (skipChars > 0) skipChars--;
                    else bytes.Add((byte)v);
                    return;
                }
                Flush();
                if (skipChars > 0) { skipChars--; return; }
                switch ((char)c)
                {
                    case '*': ignorable = true; break;
                    case '~': Emit('\u00a0'); break;
                    case '_': Emit('\u2011'); break;
                    case '\r':
                    case '\n': if (st.Dest == Dest.Text) Par(); break;
                    case '\\':
                    case '{':
                    case '}': Emit((char)c); break;
                }
                return;
            }
            int start = pos - 1;
            while (pos < data.Length && IsLetter(data[pos])) pos++;
            string word = Encoding.ASCII.GetString(data, start, pos - start);
            bool hasParam = false, negative = false;
            int param = 0;
            if (pos < data.Length && data[pos] == '-') { negative = true; pos++; }
            while (pos < data.Length && data[pos] >= '0' && data[pos] <= '9')
            {
                hasParam = true;
                param = unchecked(param * 10 + (data[pos++] - '0'));
            }
            if (negative) param = -param;
            if (pos < data.Length && data[pos] == ' ') pos++;
            Flush();
            if (word == "bin")
            {
                int n = Math.Max(0, Math.Min(param, data.Length - pos));
                if (st.Dest == Dest.Pict) pictData.Write(data, pos, n);
                pos += n;
                return;
            }
            if (skipChars > 0) { skipChars--; return; }
            if (ignorable)
            {
                ignorable = false;
                if (word != "shppict") { st.Dest = Dest.Skip; return; }
            }
            Control(word, hasParam, hasParam ? param : 1);
        }

        private void Control(string word, bool hasParam, int p)
        {
            switch (st.Dest)
            {
                case Dest.Skip:
                    return;
                case Dest.FontTable:
                    if (word == "f") { fontDef = p; fontName.Clear(); }
                    else if (word == "fcharset") fontCps[fontDef] = CodePageOf(p);
                    else if (word == "cpg") fontCps[fontDef] = p;
                    else if (word == "u") EmitUnicode(p);
                    else if (word == "uc") st.Uc = p;
                    return;
                case Dest.ColorTable:
                    if (word == "red") { red = p; colorSet = true; }
                    else if (word == "green") { green = p; colorSet = true; }
                    else if (word == "blue") { blue = p; colorSet = true; }
                    return;
                case Dest.Pict:
                    PictWord(word, p);
                    return;
            }
            if (SkippedDestinations.Contains(word)) { st.Dest = Dest.Skip; return; }
            double tw = p / 20.0;
            switch (word)
            {
                // destinations
                case "fonttbl": st.Dest = Dest.FontTable; break;
                case "colortbl": st.Dest = Dest.ColorTable; colors.Clear(); break;
                case "listtext":
                case "pntext": st.Dest = Dest.ListText; listText.Clear(); break;
                case "pict":
                    st.Dest = Dest.Pict;
                    pict = new Shape(doc);
                    pictData = new MemoryStream();
                    nibble = -1;
                    scaleX = scaleY = 100;
                    goalW = goalH = 0;
                    break;
                // characters
                case "plain": st.ResetChar(); break;
                case "b": st.Bold = p != 0; break;
                case "i": st.Italic = p != 0; break;
                case "v": st.Hidden = p != 0; break;
                case "ul":
                case "ulw":
                case "ulth": st.Underline = p != 0 ? Underline.Single : Underline.None; break;
                case "uldb": st.Underline = Underline.Double; break;
                case "uld": st.Underline = Underline.Dotted; break;
                case "ulnone": st.Underline = Underline.None; break;
                case "super": st.Super = true; st.Sub = false; break;
                case "sub": st.Sub = true; st.Super = false; break;
                case "nosupersub": st.Super = st.Sub = false; break;
                case "fs": st.Size = hasParam ? p / 2.0 : 12; break;
                case "cf": st.Color = p; break;
                case "f": st.FontNo = p; break;
                case "uc": st.Uc = p; break;
                case "u": EmitUnicode(p); break;
                case "tab": Emit('\t'); break;
                case "line": Emit('\v'); break;
                case "page": Emit('\f'); break;
                case "emdash": Emit('\u2014'); break;
                case "endash": Emit('\u2013'); break;
                case "emspace": Emit('\u2003'); break;
                case "enspace": Emit('\u2002'); break;
                case "bullet": Emit('\u2022'); break;
                case "lquote": Emit('\u2018'); break;
                case "rquote": Emit('\u2019'); break;
                case "ldblquote": Emit('\u201C'); break;
                case "rdblquote": Emit('\u201D'); break;
                // paragraphs
                case "par": if (st.Dest == Dest.Text) Par(); break;
                // A nested table's cells only end paragraphs here, so its text is flattened into
                // the outer cell. Aspose.Words builds a real nested table.
                case "nestcell": if (st.Dest == Dest.Text) Par(); break;
                case "pard": st.ResetPara(); break;
                case "ql": st.Align = ParagraphAlignment.Left; break;
                case "qc": st.Align = ParagraphAlignment.Center; break;
                case "qr": st.Align = ParagraphAlignment.Right; break;
                case "qj": st.Align = ParagraphAlignment.Justify; break;
                case "li": st.Li = tw; break;
                case "ri": st.Ri = tw; break;
                case "fi": st.Fi = tw; break;
                case "sb": st.Sb = tw; break;
                case "sa": st.Sa = tw; break;
                case "intbl": st.InTable = true; break;
                case "tqc": tabAlign = TabAlignment.Center; break;
                case "tqr": tabAlign = TabAlignment.Right; break;
                case "tqdec": tabAlign = TabAlignment.Decimal; break;
                case "tldot": tabLeader = TabLeader.Dots; break;
                case "tlhyph": tabLeader = TabLeader.Dashes; break;
                case "tlul":
                case "tlth": tabLeader = TabLeader.Line; break;
                case "tx":
                    st.Tabs.Add(new TabStop(tw, tabAlign, tabLeader));
                    tabAlign = TabAlignment.Left;
                    tabLeader = TabLeader.None;
                    break;
                // sections and page
                case "sect": NewSection(); break;
                case "ansicpg": defaultCp = p; break;
                case "deff": defaultFont = p; break;
                case "paperw": docSetup.PageWidth = section.PageSetup.PageWidth = tw; break;
                case "paperh": docSetup.PageHeight = section.PageSetup.PageHeight = tw; break;
                case "margl": docSetup.LeftMargin = section.PageSetup.LeftMargin = tw; break;
                case "margr": docSetup.RightMargin = section.PageSetup.RightMargin = tw; break;
                case "margt": docSetup.TopMargin = section.PageSetup.TopMargin = tw; break;
                case "margb": docSetup.BottomMargin = section.PageSetup.BottomMargin = tw; break;
                case "pgwsxn": section.PageSetup.PageWidth = tw; break;
                case "pghsxn": section.PageSetup.PageHeight = tw; break;
                case "marglsxn": section.PageSetup.LeftMargin = tw; break;
                case "margrsxn": section.PageSetup.RightMargin = tw; break;
                case "margtsxn": section.PageSetup.TopMargin = tw; break;
                case "margbsxn": section.PageSetup.BottomMargin = tw; break;
                // tables
                case "trowd":
                    defs.Clear();
                    pendingDef = new CellDef();
                    rowLeft = 0;
                    rowBorders = false;
                    break;
                case "trleft": rowLeft = tw; break;
                case "cellx":
                    pendingDef.Right = tw;
                    defs.Add(pendingDef);
                    pendingDef = new CellDef();
                    cellBorder = false;
                    break;
                case "clvertalt": pendingDef.VAlign = CellVerticalAlignment.Top; break;
                case "clvertalc": pendingDef.VAlign = CellVerticalAlignment.Center; break;
                case "clvertalb": pendingDef.VAlign = CellVerticalAlignment.Bottom; break;
                case "clmgf": pendingDef.Merge = CellMerge.First; break;
                // Only horizontal merges are read. Vertical merges (\clvmgf, \clvmrg) are ignored,
                // so vertically merged cells come through as separate cells, whereas Aspose.Words
                // sets CellFormat.VerticalMerge.
                case "clmrg": pendingDef.Merge = CellMerge.Previous; break;
                case "clbrdrt":
                case "clbrdrl":
                case "clbrdrb":
                case "clbrdrr": cellBorder = true; break;
                case "brdrnone": cellBorder = false; break;
                case "brdrs":
                case "brdrth":
                case "brdrdb":
                case "brdrsh":
                case "brdrdot":
                case "brdrdash":
                case "brdrhair": if (cellBorder) rowBorders = true; break;
                case "cell": if (st.Dest == Dest.Text) EndCell(); break;
                case "row": if (st.Dest == Dest.Text) EndRow(); break;
            }
        }

        private void PictWord(string word, int p)
        {
            switch (word)
            {
                case "pngblip":
                case "jpegblip":
                case "emfblip":
                case "dibitmap":
                case "wbitmap": pict.Blip = word; break;
                case "wmetafile": pict.Blip = "wmetafile" + p; break;
                case "picw": pict.PicW = p; break;
                case "pich": pict.PicH = p; break;
                case "picwgoal": goalW = p; break;
                case "pichgoal": goalH = p; break;
                case "picscalex": scaleX = p; break;
                case "picscaley": scaleY = p; break;
            }
        }

        private void EndGroup(State closing)
        {
            if (closing.Dest == Dest.ListText && st.Dest != Dest.ListText)
                listLabel = listText.ToString();
            else if (closing.Dest == Dest.Pict && st.Dest != Dest.Pict)
            {
                pict.Data = pictData.ToArray();
                // Goal sizes are in twips; without them a bitmap's pixels are taken at 96 per inch.
                double w = goalW > 0 ? goalW / 20.0 : pict.PicW * 0.75, h = goalH > 0 ? goalH / 20.0 : pict.PicH * 0.75;
                pict.Width = w * scaleX / 100;
                pict.Height = h * scaleY / 100;
                if (st.Dest == Dest.Text && !st.Hidden && pict.Data.Length > 0)
                {
                    if (para == null) para = new Paragraph(doc);
                    para.AppendChild(pict);
                }
                pict = null;
            }
        }

        private void EmitUnicode(int p)
        {
            Emit((char)(p < 0 ? p + 65536 : p));
            skipChars = st.Uc;
        }

        private void Flush()
        {
            if (bytes.Count == 0) return;
            int font = st.FontNo >= 0 ? st.FontNo : defaultFont;
            int cp = fontCps.TryGetValue(font, out var fcp) && fcp > 0 ? fcp : defaultCp;
            var s = GetEncoding(cp).GetString(bytes.ToArray());
            bytes.Clear();
            foreach (char ch in s) Emit(ch);
        }

        private void Emit(char ch)
        {
            switch (st.Dest)
            {
                case Dest.Text:
                    AddText(ch);
                    break;
                case Dest.ListText:
                    listText.Append(ch);
                    break;
                case Dest.FontTable:
                    if (ch == ';')
                    {
                        fontNames[fontDef] = fontName.ToString().Trim();
                        fontName.Clear();
                    }
                    else fontName.Append(ch);
                    break;
                case Dest.ColorTable:
                    if (ch == ';')
                    {
                        colors.Add(colorSet ? Color.FromArgb(red, green, blue) : Color.Empty);
                        red = green = blue = 0;
                        colorSet = false;
                    }
                    break;
                case Dest.Pict:
                    int v = Hex((byte)ch);
                    if (v < 0) break;
                    if (nibble < 0) nibble = v;
                    else
                    {
                        pictData.WriteByte((byte)(nibble * 16 + v));
                        nibble = -1;
                    }
                    break;
            }
        }

        private void AddText(char ch)
        {
            // Hidden text (\v) is dropped here. Aspose.Words keeps it as a run with Font.Hidden
            // set.
            if (st.Hidden) return;
            if (para == null) para = new Paragraph(doc);
            var font = new Font
            {
                Bold = st.Bold,
                Italic = st.Italic,
                Underline = st.Underline,
                Superscript = st.Super,
                Subscript = st.Sub,
                Size = st.Size,
                Color = st.Color > 0 && st.Color < colors.Count ? colors[st.Color] : Color.Empty,
            };
            if (fontNames.TryGetValue(st.FontNo >= 0 ? st.FontNo : defaultFont, out var name) && name.Length > 0)
                font.Name = name;
            if (para.LastChild is Run last && last.Font.SameAs(font))
                last.Text += ch;
            else
            {
                var run = new Run(doc, ch.ToString());
                run.Font.Bold = font.Bold;
                run.Font.Italic = font.Italic;
                run.Font.Underline = font.Underline;
                run.Font.Superscript = font.Superscript;
                run.Font.Subscript = font.Subscript;
                run.Font.Size = font.Size;
                run.Font.Color = font.Color;
                run.Font.Name = font.Name;
                para.AppendChild(run);
            }
        }

        /// <summary>Ends the current paragraph (an empty one if nothing was written) with the paragraph properties in force.</summary>
        private Paragraph TakePara()
        {
            var p = para ?? new Paragraph(doc);
            para = null;
            var f = p.ParagraphFormat;
            f.Alignment = st.Align;
            f.LeftIndent = st.Li;
            f.RightIndent = st.Ri;
            f.FirstLineIndent = st.Fi;
            f.SpaceBefore = st.Sb;
            f.SpaceAfter = st.Sa;
            foreach (var t in st.Tabs) f.TabStops.Add(t);
            p.ListFormat.Label = listLabel;
            listLabel = null;
            return p;
        }

        private void Par()
        {
            var p = TakePara();
            if (st.InTable) cellParas.Add(p);
            else
            {
                CloseTable();
                section.Body.AppendChild(p);
            }
        }

        private void EndCell()
        {
            cellParas.Add(TakePara());
            var cell = new Cell(doc);
            foreach (var p in cellParas) cell.AppendChild(p);
            cellParas.Clear();
            rowCells.Add(cell);
        }

        private void EndRow()
        {
            if (cellParas.Count > 0 || para != null) EndCell();
            if (rowCells.Count == 0) return;
            if (table == null)
            {
                table = new Table(doc) { LeftIndent = rowLeft };
                section.Body.AppendChild(table);
            }
            var row = new Row(doc);
            double left = rowLeft;
            for (int i = 0; i < rowCells.Count; i++)
            {
                var cell = rowCells[i];
                if (i < defs.Count)
                {
                    cell.CellFormat.Width = Math.Max(0, defs[i].Right - left);
                    cell.CellFormat.VerticalAlignment = defs[i].VAlign;
                    cell.CellFormat.HorizontalMerge = defs[i].Merge;
                    left = defs[i].Right;
                }
                row.AppendChild(cell);
            }
            // Any cell border turns on one single 0.5 pt black border for the whole table, with
            // the RTF border widths, colors and per-cell sides ignored. Aspose.Words keeps each
            // cell's own borders.
            if (rowBorders) table.SetBorders(LineStyle.Single, 0.5, Color.Black);
            table.AppendChild(row);
            rowCells.Clear();
        }

        /// <summary>A paragraph outside a table ends the table; cells never closed by \row are kept as a row.</summary>
        private void CloseTable()
        {
            if (rowCells.Count > 0 || cellParas.Count > 0)
            {
                foreach (var p in cellParas)
                {
                    var cell = new Cell(doc);
                    cell.AppendChild(p);
                    rowCells.Add(cell);
                }
                cellParas.Clear();
                EndRow();
            }
            table = null;
        }

        private void NewSection()
        {
            if (section != null)
            {
                if (para != null) Par();
                CloseTable();
            }
            section = new Section(doc);
            var ps = section.PageSetup;
            ps.PageWidth = docSetup.PageWidth;
            ps.PageHeight = docSetup.PageHeight;
            ps.LeftMargin = docSetup.LeftMargin;
            ps.RightMargin = docSetup.RightMargin;
            ps.TopMargin = docSetup.TopMargin;
            ps.BottomMargin = docSetup.BottomMargin;
            doc.AppendChild(section);
            section.AppendChild(new Body(doc));
        }

        private void Finish()
        {
            if (para != null && para.HasChildNodes) Par();
            CloseTable();
            // A trailing \sect leaves an empty last section; every remaining section gets a paragraph.
            if (doc.Sections.Count > 1 && !section.Body.HasChildNodes) section.Remove();
            foreach (Section s in doc.Sections)
                if (s.Body.LastParagraph == null && !s.Body.HasChildNodes) s.Body.AppendChild(new Paragraph(doc));
        }

        private static bool IsLetter(byte c) => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');

        private static int Hex(byte c) => c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'f' ? c - 'a' + 10 : c >= 'A' && c <= 'F' ? c - 'A' + 10 : -1;

        private static int CodePageOf(int charset)
        {
            switch (charset)
            {
                case 77: return 10000;
                case 128: return 932;
                case 129: return 949;
                case 134: return 936;
                case 136: return 950;
                case 161: return 1253;
                case 162: return 1254;
                case 163: return 1258;
                case 177: return 1255;
                case 178: return 1256;
                case 186: return 1257;
                case 204: return 1251;
                case 222: return 874;
                case 238: return 1250;
                default: return 0;
            }
        }

        /// <summary>The code page's encoding, or Latin-1 where the runtime lacks it.</summary>
        private static Encoding GetEncoding(int cp)
        {
            lock (Encodings)
            {
                if (!Encodings.TryGetValue(cp, out var e))
                {
                    try { e = Encoding.GetEncoding(cp); }
                    catch (Exception) { e = Encoding.GetEncoding(28591); }
                    Encodings[cp] = e;
                }
                return e;
            }
        }
    }
}
