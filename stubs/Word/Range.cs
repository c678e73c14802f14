// Stand-in for Microsoft.Office.Interop.Word (not available here): ranges of a document kept in a RichTextBox. See README.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// A span [Start, End) of a document's text. It moves when text is put in or taken out before
    /// it, and grows when its own text is replaced.
    /// </summary>
    public class Range
    {
        readonly Document doc;
        int start, end;
        Find find;
        Func<System.Drawing.Font, System.Drawing.Font> pending;   // font set while empty, for the text put in next

        internal Range(Document doc, int start, int end)
        {
            this.doc = doc;
            SetRange(start, end);
            doc.Track(this);
        }

        public Document Document => doc;
        public Application Application => doc.Application;

        public int Start
        {
            get => start;
            set { start = Clamp(value); end = Math.Max(end, start); }
        }

        public int End
        {
            get => end;
            set { end = Clamp(value); start = Math.Min(start, end); }
        }

        public void SetRange(int Start, int End)
        {
            start = Clamp(Start);
            end = Math.Max(start, Clamp(End));
        }

        int Clamp(int pos) => Math.Max(0, Math.Min(pos, doc.Length));

        public Range Duplicate => new Range(doc, start, end);

        public string Text
        {
            get
            {
                string t = doc.Text;
                return Math.Min(end, t.Length) > start ? t.Substring(start, Math.Min(end, t.Length) - start) : "";
            }
            set => Put(start, doc.Replace(start, end, value ?? "", false));
        }

        // After this range's text, from s, was replaced by n characters: cover them.
        void Put(int s, int n)
        {
            start = s;
            end = s + n;
            if (pending != null && n > 0) doc.ChangeFont(start, end, pending);
            pending = null;
        }

        /// <summary>Moves this range as the text [s, e) is replaced by n characters.</summary>
        internal void Shift(int s, int e, int n)
        {
            int delta = n - (e - s);
            bool empty = start == end;
            int Move(int pos) => pos > e || pos == e && (s < e || empty) ? pos + delta : pos > s ? s + n : pos;
            start = Move(start);
            end = Move(end);
        }

        public void InsertBefore(string Text)
        {
            int s = start, e = end;
            int n = doc.Replace(s, s, Text ?? "", false);
            start = s;
            end = e + n;
        }

        public void InsertAfter(string Text)
        {
            int s = start, e = end;
            int n = doc.Replace(e, e, Text ?? "", false);
            start = s;
            end = e + n;
        }

        public void InsertParagraphAfter() => InsertAfter("\r");

        public void InsertBreak(ref object Type)
        {
            var type = Type is WdBreakType t ? t : WdBreakType.wdPageBreak;
            // Every break type other than wdLineBreak is written as a single form feed, so section
            // and column breaks come out as page breaks here; Word inserts distinct section and
            // column breaks for those types.
            int at = start + doc.Replace(start, end, type == WdBreakType.wdLineBreak ? "\v" : "\f", false);
            start = end = at;
        }

        public void Collapse(ref object Direction)
        {
            if (Direction is WdCollapseDirection d && d == WdCollapseDirection.wdCollapseEnd) start = end;
            else end = start;
        }

        public void Select()
        {
            doc.Select(start, end);
            doc.Selection.NewSearch();
        }

        public void Copy() => doc.Copy(start, end);

        /// <summary>Writes this range to a file (always RTF).</summary>
        public void ExportFragment(string FileName, WdSaveFormat Format)
            => File.WriteAllText(FileName, doc.GetRtf(start, end), new UTF8Encoding(false));

        /// <summary>Replaces this range with the content of an RTF (or plain text) file, and covers it.</summary>
        public void ImportFragment(string FileName, bool MatchDestination = false)
        {
            // MatchDestination is ignored here, so the file's own formatting is always kept; in
            // Word, passing true makes the imported text take on the formatting of the document
            // around it.
            string s = File.ReadAllText(FileName);
            Put(start, doc.Replace(start, end, s, s.TrimStart().StartsWith("{\\rtf")));
        }

        public Font Font => new Font(this);

        public int Bold
        {
            get => Font.Bold;
            set => Font.Bold = value;
        }

        public Find Find => find ?? (find = new Find(this, null));
        public Paragraphs Paragraphs => new Paragraphs(doc, start, end, false);
        public Tables Tables => new Tables(doc, this);
        public Characters Characters => new Characters(this);
        public Shading Shading => new Shading(this);

        internal void ChangeFont(Func<System.Drawing.Font, System.Drawing.Font> change)
        {
            if (end > start) doc.ChangeFont(start, end, change);
            else
            {
                var before = pending;
                pending = before == null ? change : f => change(before(f));
            }
        }
    }

    /// <summary>The font of a range: read from its first character, set on all of it. True is
    /// -1.</summary>
    public class Font
    {
        readonly Range range;
        internal Font(Range range) { this.range = range; }

        System.Drawing.Font Get() => range.Document.FontAt(range.Start);

        void Style(FontStyle style, bool on) => range.ChangeFont(f => Make(f.Name, f.SizeInPoints, on ? f.Style | style : f.Style & ~style, f));

        static System.Drawing.Font Make(string name, float size, FontStyle style, System.Drawing.Font old)
        {
            try { return Rtf.MakeFont(name, size, style); }
            catch (ArgumentException) { return old; }   // the family lacks that style
        }

        /// <summary>
        /// When the range's formatting is mixed, Word answers wdUndefined (9999999), but this stub
        /// always answers from the first character alone.
        /// </summary>
        public int Bold { get => Get().Bold ? -1 : 0; set => Style(FontStyle.Bold, value != 0); }
        public int Italic { get => Get().Italic ? -1 : 0; set => Style(FontStyle.Italic, value != 0); }

        public WdUnderline Underline
        {
            get => Get().Underline ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
            set => Style(FontStyle.Underline, value != WdUnderline.wdUnderlineNone);
        }

        public float Size
        {
            get => Get().SizeInPoints;
            set => range.ChangeFont(f => Make(f.Name, value, f.Style, f));
        }

        public string Name
        {
            get => Get().Name;
            set => range.ChangeFont(f => Make(value, f.SizeInPoints, f.Style, f));
        }
    }

    /// <summary>
    /// Find and replace in a range or the selection. The search covers the range (the rest of the
    /// document when it is empty or was the last hit, wrapping round with wdFindContinue). The
    /// special marks ^p ^t ^m ^l ^s ^^ are understood; wildcards and the other options are not.
    /// </summary>
    public class Find
    {
        readonly Range range;
        readonly Selection selection;
        int lastStart = -1, lastEnd = -1;     // the last hit: searching again goes on after it

        internal Find(Range range, Selection selection)
        {
            this.range = range;
            this.selection = selection;
        }

        public bool Found { get; private set; }

        internal void Forget() => lastStart = lastEnd = -1;

        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord,
            ref object MatchWildcards, ref object MatchSoundsLike, ref object MatchAllWordForms,
            ref object Forward, ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace,
            ref object MatchKashida, ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl)
            => Run(FindText, MatchCase, MatchWholeWord, Wrap, ReplaceWith, Replace);

        public bool Execute(object FindText, object MatchCase, object MatchWholeWord,
            ref object MatchWildcards, object MatchSoundsLike, object MatchAllWordForms,
            ref object Forward, object Wrap, object Format, object ReplaceWith, object Replace,
            object MatchKashida, object MatchDiacritics, object MatchAlefHamza, object MatchControl)
            => Run(FindText, MatchCase, MatchWholeWord, Wrap, ReplaceWith, Replace);

        public bool ExecuteOld(ref object FindText, ref object MatchCase, ref object MatchWholeWord,
            ref object MatchWildcards, ref object MatchSoundsLike, ref object MatchAllWordForms,
            ref object Forward, ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace)
            => Run(FindText, MatchCase, MatchWholeWord, Wrap, ReplaceWith, Replace);

        public bool ExecuteOld(ref object FindText, ref object MatchCase, object MatchWholeWord,
            object MatchWildcards, object MatchSoundsLike, object MatchAllWordForms,
            object Forward, object Wrap, object Format, ref object ReplaceWith, ref object Replace)
            => Run(FindText, MatchCase, MatchWholeWord, Wrap, ReplaceWith, Replace);

        static bool Given(object o) => o != null && !(o is Missing);

        static string Marks(string s) => s.Replace("^^", "\0").Replace("^p", "\r").Replace("^t", "\t")
            .Replace("^m", "\f").Replace("^l", "\v").Replace("^s", "\u00a0").Replace('\0', '^');

        bool Run(object findText, object matchCase, object wholeWord, object wrap, object replaceWith, object replace)
        {
            Document doc = range?.Document ?? selection.Document;
            string what = Marks(Convert.ToString(findText) ?? "");
            string with = Given(replaceWith) ? Marks(Convert.ToString(replaceWith)) : null;
            var mode = Given(replace) ? (WdReplace)Convert.ToInt32(replace) : WdReplace.wdReplaceNone;
            bool around = Given(wrap) && Convert.ToInt32(wrap) == (int)WdFindWrap.wdFindContinue;
            var cmp = Given(matchCase) && Convert.ToBoolean(matchCase) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            bool whole = Given(wholeWord) && Convert.ToBoolean(wholeWord);
            Found = false;
            if (what.Length == 0) return false;

            int s = range?.Start ?? selection.Start, e = Math.Min(range?.End ?? selection.End, doc.Length);
            bool open = s == e || s == lastStart && e == lastEnd;
            if (open)
            {
                if (s == lastStart && e == lastEnd) s = e;
                e = doc.Length;
            }
            if (mode == WdReplace.wdReplaceAll)
            {
                if (open && around) s = 0;
                int n = 0;
                doc.Batch(b =>
                {
                    for (int at = Next(doc.Text, what, s, e, cmp, whole); at >= 0; n++)
                    {
                        int put = doc.Replace(at, at + what.Length, with ?? "", false);
                        e += put - what.Length;
                        at = Next(doc.Text, what, at + put, e, cmp, whole);
                    }
                });
                return Found = n > 0;
            }
            int hit = Next(doc.Text, what, s, e, cmp, whole);
            if (hit < 0 && open && around) hit = Next(doc.Text, what, 0, s, cmp, whole);
            if (hit < 0) return false;
            int len = what.Length;
            if (mode == WdReplace.wdReplaceOne && with != null)
                len = doc.Replace(hit, hit + len, with, false);
            lastStart = hit;
            lastEnd = hit + len;
            if (range != null) range.SetRange(lastStart, lastEnd);
            else doc.Select(lastStart, lastEnd);
            return Found = true;
        }

        static int Next(string text, string what, int from, int to, StringComparison cmp, bool whole)
        {
            for (int at = from; at <= to - what.Length; at++)
            {
                at = text.IndexOf(what, at, to - at, cmp);
                if (at < 0) return -1;
                bool edge(int i) => i < 0 || i >= text.Length || !char.IsLetterOrDigit(text[i]);
                if (!whole || edge(at - 1) && edge(at + what.Length)) return at;
            }
            return -1;
        }
    }

    public class Characters
    {
        readonly Range range;
        internal Characters(Range range) { this.range = range; }
        public Range First => new Range(range.Document, range.Start, range.Start + 1);
    }

    public class Shading
    {
        readonly Range range;
        internal Shading(Range range) { this.range = range; }

        public WdColor BackgroundPatternColor
        {
            // The getter always answers wdColorAutomatic, whatever shading the setter applied;
            // Word reports the range's actual background colour.
            get => WdColor.wdColorAutomatic;
            set
            {
                int c = (int)value;
                var color = value == WdColor.wdColorAutomatic ? Color.White : Color.FromArgb(c & 255, (c >> 8) & 255, (c >> 16) & 255);
                range.Document.At(range.Start, range.End, b => b.SelectionBackColor = color);
            }
        }
    }
}
