// Stand-in for Microsoft.Office.Interop.Word (not available here): reading and writing the RTF of a RichTextBox. See README.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// RTF in and out of the RichTextBox. Mono's RTF writer keeps the formatting but spells a
    /// character above 127 as \' and its code in hex (4 digits for most Vietnamese letters, which
    /// RTF can't read back), drops page and line breaks and adds a \par after the last line: Mend
    /// fixes its output. Mono's reader loses the formatting of one-character runs and of some
    /// \u characters, and drops fields and table cells: Read is used instead, and the runs it
    /// gives are formatted through the box's selection.
    /// </summary>
    internal static class Rtf
    {
        const string MonoMark = "{\\*\\generator Mono RichTextBox;}";
        // Page-number fields live in the text as these markers (see Fields.Add).
        static readonly string[] PageFields = { "PAGE", "NUMPAGES" };

        // Font names asked for, by the name of the font the system gave (e.g. Nimbus Roman: Times New Roman).
        static readonly ConcurrentDictionary<string, string> Asked = new ConcurrentDictionary<string, string>();

        /// <summary>A font, remembering the name asked for when the system gives another.</summary>
        public static System.Drawing.Font MakeFont(string name, float size, FontStyle style)
        {
            var font = new System.Drawing.Font(name, size, style);
            if (font.Name != name) Asked[font.Name] = name;
            return font;
        }

        /// <summary>The RTF a RichTextBox wrote for <paramref name="plain"/>, made readable.</summary>
        public static string Mend(string rtf, string plain)
        {
            int i = rtf.IndexOf(MonoMark);
            if (i < 0) return rtf;
            i += MonoMark.Length;
            // The font table names the fonts the system found; give back the names asked for.
            var sb = new StringBuilder(Regex.Replace(rtf.Substring(0, i), @"(\\fcharset\d+ )([^;]*);",
                m => m.Groups[1].Value + (Asked.TryGetValue(m.Groups[2].Value, out string n) ? n : m.Groups[2].Value) + ";"), rtf.Length + 64);
            int p = 0;
            // Emits the control characters (breaks) Mono left out.
            void Dropped()
            {
                for (; p < plain.Length && plain[p] < ' ' && plain[p] != '\t' && plain[p] != '\n'; p++)
                    sb.Append(Break(plain[p]));
            }
            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '\\' && i + 1 < rtf.Length)
                {
                    char d = rtf[i + 1];
                    Dropped();
                    if (d == '\'')
                    {
                        if (p >= plain.Length) return Plain(plain);
                        string hex = ((int)plain[p]).ToString("X2");
                        if (string.CompareOrdinal(rtf, i + 2, hex, 0, hex.Length) != 0) return Plain(plain);
                        Char(sb, plain[p++]);
                        i += 2 + hex.Length;
                        continue;
                    }
                    int j = i + 1;
                    while (j < rtf.Length && char.IsLetter(rtf[j])) j++;
                    if (j == i + 1)
                    {   // \\ \{ \}
                        if (p >= plain.Length || plain[p++] != d) return Plain(plain);
                        sb.Append(c).Append(d);
                        i += 2;
                        continue;
                    }
                    string word = rtf.Substring(i + 1, j - i - 1);
                    if (j < rtf.Length && (rtf[j] == '-' || char.IsDigit(rtf[j])))
                        for (j++; j < rtf.Length && char.IsDigit(rtf[j]); j++) { }
                    if (j < rtf.Length && rtf[j] == ' ') j++;
                    if (word == "par" || word == "tab" || word == "line" || word == "u")
                    {
                        if (p >= plain.Length) { i = j; continue; }   // the extra \par at the end
                        p++;
                    }
                    if (word == "u" && j < rtf.Length && rtf[j] == '?') j++;   // newer Monos write \uN?
                    sb.Append(rtf, i, j - i);
                    i = j;
                    continue;
                }
                if (c == '\r' || c == '\n') { sb.Append(c); i++; continue; }
                if (c < ' ' && c != '\t')
                {   // a control character written as it is
                    if (p < plain.Length && plain[p] == c) sb.Append(Break(plain[p++]));
                    i++;
                    continue;
                }
                Dropped();
                // A brace is text where the text has one (Mono leaves some near the end of a run unescaped).
                if ((c == '{' || c == '}') && (p >= plain.Length || plain[p] != c)) { sb.Append(c); i++; continue; }
                if (p >= plain.Length || plain[p] != c) return Plain(plain);
                p++;
                if (c == '\t') sb.Append("\\tab "); else Char(sb, c);
                i++;
            }
            return Fields(sb.ToString());
        }

        static string Break(char c) => c == '\f' ? "\\page " : c == '\v' ? "\\line " : "";

        /// <summary>Unformatted RTF for a text, the fallback when the box's RTF can't be mended.</summary>
        public static string Plain(string text)
        {
            var sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Times New Roman;}}\\f0\\fs24 ");
            foreach (char c in text)
            {
                if (c == '\n' || c == '\r') sb.Append("\\par\r\n");
                else if (c == '\t') sb.Append("\\tab ");
                else if (c == '\f') sb.Append("\\page ");
                else if (c == '\v') sb.Append("\\line ");
                else if (c >= ' ') Char(sb, c);
            }
            return Fields(sb.Append('}').ToString());
        }

        static void Char(StringBuilder sb, char c)
        {
            if (c > 127) sb.Append("\\u").Append((int)(short)c).Append('?');
            else if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
            else sb.Append(c);
        }

        // The page-number markers become real fields in the RTF that is written.
        static string Fields(string rtf)
        {
            foreach (string f in PageFields)
                rtf = rtf.Replace("\\{" + f + "\\}", "{\\field{\\*\\fldinst " + f + " }{\\fldrslt 1}}");
            return rtf;
        }

        /// <summary>RTF ready for Read: fields become their result (page numbers their marker), and a
        /// row's last cell mark a paragraph.</summary>
        public static string Prepare(string rtf)
        {
            for (int i = rtf.IndexOf("{\\field"); i >= 0; i = rtf.IndexOf("{\\field", i + 1))
            {
                int end = GroupEnd(rtf, i);
                if (end < 0) break;
                string group = rtf.Substring(i, end - i);
                string inst = Content(group, "{\\*\\fldinst");
                string name = inst == null ? "" : Regex.Replace(inst, @"\\[a-z]+-?\d* ?|[{}]", "").Trim().Split(' ')[0].ToUpperInvariant();
                string result = System.Array.IndexOf(PageFields, name) >= 0 ? "\\{" + name + "\\}" : "{" + Content(group, "{\\fldrslt") + "}";
                rtf = rtf.Substring(0, i) + result + rtf.Substring(end);
            }
            return Regex.Replace(rtf, @"\\cell\s*\\row(?![a-z])", "\\par ");
        }

        // Index just past the group that opens at i, or -1.
        static int GroupEnd(string rtf, int i)
        {
            for (int depth = 0; i < rtf.Length; i++)
            {
                if (rtf[i] == '\\') i++;
                else if (rtf[i] == '{') depth++;
                else if (rtf[i] == '}' && --depth == 0) return i + 1;
            }
            return -1;
        }

        // The inside of the first group in rtf that starts with head, or null.
        static string Content(string rtf, string head)
        {
            int i = rtf.IndexOf(head);
            int end = i < 0 ? -1 : GroupEnd(rtf, i);
            return end < 0 ? null : rtf.Substring(i + head.Length, end - i - head.Length - 1);
        }
            /// <summary>A piece of text in one format.</summary>
        internal sealed class Run
        {
            public string Text;
            public string Font;
            public float Size;
            public FontStyle Style;
            public Color Color;
        }

        /// <summary>Text read from RTF: its runs, and the paragraphs (start, end) not aligned left.</summary>
        internal sealed class Parsed
        {
            public readonly List<Run> Runs = new List<Run>();
            public readonly List<Tuple<int, int, HorizontalAlignment>> Aligned = new List<Tuple<int, int, HorizontalAlignment>>();
        }

        struct State
        {
            public int Font, Size, Color, Uc;
            public FontStyle Style;
            public HorizontalAlignment Align;
            public bool Skip, FontTable, ColorTable;
        }

        static readonly HashSet<string> Skipped = new HashSet<string>
        {
            "stylesheet", "info", "pict", "object", "header", "headerl", "headerr", "headerf", "footer", "footerl",
            "footerr", "footerf", "footnote", "annotation", "listtable", "listoverridetable", "rsidtbl", "xmlnstbl",
            "generator", "fldinst", "themedata", "colorschememapping", "latentstyles", "datastore", "pgdsctbl",
            "revtbl", "filetbl", "nonshppict", "shp", "shpinst", "mmathPr", "bkmkstart", "bkmkend",
        };

        /// <summary>Reads RTF text and formatting (font, size, bold, italic, underline, strike, colour,
        /// paragraph alignment). Pictures, headers and the like are left out.</summary>
        public static Parsed Read(string rtf)
        {
            var result = new Parsed();
            var fonts = new Dictionary<int, string>();
            var colors = new List<Color>();
            var stack = new Stack<State>();
            var st = new State { Font = -1, Size = 24, Uc = 1 };
            var name = new StringBuilder();
            var text = new StringBuilder();
            Run run = null;
            Encoding code = Encoding.GetEncoding(1252);
            int deff = 0, fontNo = 0, red = -1, green = 0, blue = 0, skip = 0, length = 0, paragraph = 0;
            bool groupStart = false;

            void Flush()
            {
                if (run != null && text.Length > 0) { run.Text = text.ToString(); result.Runs.Add(run); }
                text.Clear();
                run = null;
            }
            void Put(char c)
            {
                if (skip > 0) { skip--; return; }
                if (st.Skip) return;
                if (st.FontTable)
                {
                    if (c == ';') { fonts[fontNo] = name.ToString().Trim(); name.Clear(); }
                    else name.Append(c);
                    return;
                }
                if (st.ColorTable)
                {
                    if (c == ';') { colors.Add(red < 0 ? Color.Empty : Color.FromArgb(red, green, blue)); red = -1; green = blue = 0; }
                    return;
                }
                string font = fonts.TryGetValue(st.Font < 0 ? deff : st.Font, out string f) ? f : "Times New Roman";
                var color = st.Color > 0 && st.Color < colors.Count ? colors[st.Color] : Color.Empty;
                if (run == null || run.Font != font || run.Size * 2 != st.Size || run.Style != st.Style || run.Color != color)
                {
                    Flush();
                    run = new Run { Font = font, Size = st.Size / 2f, Style = st.Style, Color = color };
                }
                text.Append(c);
                length++;
                if (c == '\n')
                {
                    if (st.Align != HorizontalAlignment.Left) result.Aligned.Add(Tuple.Create(paragraph, length - 1, st.Align));
                    paragraph = length;
                }
            }

            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{') { stack.Push(st); groupStart = true; skip = 0; continue; }
                if (c == '}') { if (stack.Count > 0) st = stack.Pop(); groupStart = false; skip = 0; continue; }
                if (c == '\r' || c == '\n') continue;
                if (c != '\\' || i + 1 >= rtf.Length) { groupStart = false; Put(c); continue; }
                char d = rtf[++i];
                if (!char.IsLetter(d))
                {
                    if (d == '*') st.Skip = true;
                    else if (d == '\'' && i + 2 < rtf.Length)
                    {
                        int b = Convert.ToInt32(rtf.Substring(i + 1, 2), 16);
                        i += 2;
                        if (st.FontTable) name.Append(code.GetString(new[] { (byte)b }));
                        else Put(code.GetString(new[] { (byte)b })[0]);
                    }
                    else if (d == '~') Put('\u00a0');
                    else if (d == '_') Put('-');
                    else if (d == '\\' || d == '{' || d == '}') Put(d);
                    groupStart = false;
                    continue;
                }
                int j = i;
                while (j < rtf.Length && char.IsLetter(rtf[j])) j++;
                string word = rtf.Substring(i, j - i);
                int k = j;
                if (k < rtf.Length && (rtf[k] == '-' || char.IsDigit(rtf[k])))
                    for (k++; k < rtf.Length && char.IsDigit(rtf[k]); k++) { }
                bool has = k > j;
                int param = has && int.TryParse(rtf.Substring(j, k - j), out int pv) ? pv : 0;
                i = k < rtf.Length && rtf[k] == ' ' ? k : k - 1;
                bool on = !has || param != 0;
                if (groupStart)
                {
                    groupStart = false;
                    if (Skipped.Contains(word)) st.Skip = true;
                    if (word == "fonttbl") st.FontTable = true;
                    if (word == "colortbl") st.ColorTable = true;
                }
                if (st.Skip) continue;
                switch (word)
                {
                    case "f": if (st.FontTable) fontNo = param; else st.Font = param; break;
                    case "deff": deff = param; break;
                    case "ansicpg": try { code = Encoding.GetEncoding(param); } catch (Exception) { } break;
                    case "red": red = param; break;
                    case "green": green = param; break;
                    case "blue": blue = param; break;
                    case "fs": st.Size = param; break;
                    case "cf": st.Color = param; break;
                    case "b": st.Style = on ? st.Style | FontStyle.Bold : st.Style & ~FontStyle.Bold; break;
                    case "i": st.Style = on ? st.Style | FontStyle.Italic : st.Style & ~FontStyle.Italic; break;
                    case "strike": st.Style = on ? st.Style | FontStyle.Strikeout : st.Style & ~FontStyle.Strikeout; break;
                    case "ulnone": st.Style &= ~FontStyle.Underline; break;
                    case "plain": st.Style = FontStyle.Regular; st.Size = 24; st.Font = -1; st.Color = 0; break;
                    case "pard": st.Align = HorizontalAlignment.Left; break;
                    case "qc": st.Align = HorizontalAlignment.Center; break;
                    case "qr": st.Align = HorizontalAlignment.Right; break;
                    case "ql": case "qj": st.Align = HorizontalAlignment.Left; break;
                    case "par": case "line": case "sect": case "row": Put('\n'); break;
                    case "page": Put('\f'); break;
                    case "tab": case "cell": Put('\t'); break;
                    case "emdash": Put('\u2014'); break;
                    case "endash": Put('\u2013'); break;
                    case "lquote": Put('\u2018'); break;
                    case "rquote": Put('\u2019'); break;
                    case "ldblquote": Put('\u201C'); break;
                    case "rdblquote": Put('\u201D'); break;
                    case "bullet": Put('\u2022'); break;
                    case "u": Put((char)(param & 0xFFFF)); skip = st.Uc; break;
                    case "uc": st.Uc = param; break;
                    case "bin": i += param; break;
                    default:
                        if (word.StartsWith("ul") && word != "ulc")
                            st.Style = on ? st.Style | FontStyle.Underline : st.Style & ~FontStyle.Underline;
                        break;
                }
            }
            Flush();
            if (st.Align != HorizontalAlignment.Left && length > paragraph)
                result.Aligned.Add(Tuple.Create(paragraph, length, st.Align));
            return result;
        }

        /// <summary>An HTML fragment for RTF: a span per run.</summary>
        public static string Html(string rtf)
        {
            var sb = new StringBuilder("<div>");
            foreach (var run in Read(Prepare(rtf)).Runs)
            {
                sb.Append("<span style=\"font-family:'").Append(run.Font).Append("';font-size:")
                    .Append(run.Size.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append("pt");
                if ((run.Style & FontStyle.Bold) != 0) sb.Append(";font-weight:bold");
                if ((run.Style & FontStyle.Italic) != 0) sb.Append(";font-style:italic");
                if ((run.Style & FontStyle.Underline) != 0) sb.Append(";text-decoration:underline");
                if (!run.Color.IsEmpty) sb.Append(";color:").Append(ColorTranslator.ToHtml(run.Color));
                sb.Append("\">").Append(run.Text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\n", "<br/>").Replace("\t", "&emsp;").Replace("\f", "<br/>")).Append("</span>");
            }
            return sb.Append("</div>").ToString();
        }
    }
}
