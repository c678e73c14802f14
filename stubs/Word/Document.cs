// Stand-in for Microsoft.Office.Interop.Word (not available here): a document kept as RTF in a RichTextBox. See README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    public interface _Document
    {
        void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended,
            ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData,
            ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks,
            ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks);
    }

    /// <summary>
    /// A document. Its text and formatting live in a RichTextBox, which is also the control that
    /// shows it (its window handle is <see cref="Window.Hwnd"/>). Positions are character indexes
    /// into the box's text; the text seen through this API has '\r' where the box has '\n'. Files
    /// are read and written as RTF. Calls from another thread are run on the box's thread.
    /// </summary>
    public class Document : _Document
    {
        internal readonly RichTextBox Box;
        internal readonly List<Table> TableList = new List<Table>();
        internal readonly List<Field> FieldList = new List<Field>();
        internal static string Copied;                 // the last Copy, for when the clipboard can't be read
        readonly List<WeakReference<Range>> ranges = new List<WeakReference<Range>>();
        string text;                                   // cached text, null when stale

        internal Document(Application app, string fileName)
        {
            Application = app;
            FullName = fileName;
            Box = new RichTextBox
            {
                Font = Rtf.MakeFont("Times New Roman", 12f, FontStyle.Regular),
                HideSelection = false,
                DetectUrls = false,
                AcceptsTab = true,
                BackColor = Color.White,
            };
            Box.CreateControl();   // on Mono, making the handle after the text is in drops all formatting
            Box.TextChanged += (s, e) => text = null;
            Selection = new Selection(this);
            Sections = new Sections(this);
            if (File.Exists(fileName))
                Load(File.ReadAllBytes(fileName));
        }

        void Load(byte[] data)
        {
            string s;
            try { s = new UTF8Encoding(false, true).GetString(data); }
            catch (DecoderFallbackException) { s = Encoding.GetEncoding(1252).GetString(data); }
            s = s.TrimStart('\uFEFF', ' ', '\r', '\n');
            if (s.StartsWith("{\\rtf"))
                Replace(0, 0, s, true);
            else if (s.IndexOf('\0') >= 0)
                throw new IOException(Name + " is not an RTF document");
            else
                Box.Text = s.Replace("\r\n", "\n");
        }

        public Application Application { get; }
        internal string FullName { get; private set; }
        internal string Name => Path.GetFileName(FullName ?? "");
        public Range Content => new Range(this, 0, Length);
        public Paragraphs Paragraphs => new Paragraphs(this, 0, Length, true);
        public Tables Tables => new Tables(this, null);
        public Fields Fields => new Fields(this);
        public Sections Sections { get; }
        public Shapes Shapes { get; } = new Shapes();
        public PageSetup PageSetup { get; } = new PageSetup();
        public Window ActiveWindow => new Window(this);
        internal Selection Selection { get; }

        internal void Activate() => Application.ActiveDocument = this;

        public void Save() => Write(FullName);

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended,
            ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData,
            ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks,
            ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
            => SaveAs2(FileName, FileFormat);

        /// <summary>Saves as an HTML fragment for the web formats, else as RTF.</summary>
        public void SaveAs2(object FileName, object FileFormat = null)
        {
            string file = Convert.ToString(FileName);
            int format = FileFormat == null || FileFormat is System.Reflection.Missing ? 0 : Convert.ToInt32(FileFormat);
            if (format >= (int)WdSaveFormat.wdFormatHTML && format <= (int)WdSaveFormat.wdFormatFilteredHTML)
                File.WriteAllText(file, Rtf.Html(GetRtf(0, Length)), new UTF8Encoding(false));
            else
                Write(file);
            FullName = file;
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            Application.Documents.Remove(this);
            Ui(b => b.Dispose());
        }

        void Write(string file)
        {
            if (string.IsNullOrEmpty(file)) throw new IOException("The document has no file name");
            File.WriteAllText(file, GetRtf(0, Length), new UTF8Encoding(false));
        }

        // ---- what Range, Selection and the collections work through ----

        internal T Ui<T>(Func<RichTextBox, T> f) => Box.InvokeRequired ? (T)Box.Invoke(f, Box) : f(Box);

        internal void Ui(Action<RichTextBox> f) => Ui(b => { f(b); return 0; });

        internal string Text => text ?? (text = Ui(b => b.Text).Replace('\n', '\r'));

        internal int Length => Text.Length;

        // Mono's text box lays the whole text out again after each change; its document can hold
        // that off (an internal API, absent elsewhere).
        static readonly FieldInfo Layout = typeof(TextBoxBase).GetField("document", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly MethodInfo Suspend = Layout?.FieldType.GetMethod("SuspendRecalc", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
        static readonly MethodInfo Resume = Layout?.FieldType.GetMethod("ResumeRecalc", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new[] { typeof(bool) }, null);
        int batches;

        /// <summary>Runs a series of changes with the layout held off till the end.</summary>
        internal void Batch(Action<RichTextBox> work) => Ui(b =>
        {
            object layout = Suspend == null || Resume == null || batches > 0 ? null : Layout.GetValue(b);
            batches++;
            if (layout != null) Suspend.Invoke(layout, null);
            try { work(b); }
            finally
            {
                batches--;
                if (layout != null) Resume.Invoke(layout, new object[] { true });
            }
        });

        internal void Track(Range r)
        {
            lock (ranges)
            {
                if (ranges.Count >= 256 && ranges.Count % 256 == 0)
                    ranges.RemoveAll(w => !w.TryGetTarget(out _));
                ranges.Add(new WeakReference<Range>(r));
            }
        }

        /// <summary>Replaces [start, end) with text or RTF; returns the length put in. Other ranges
        /// move with the text.</summary>
        internal int Replace(int start, int end, string value, bool rtf)
        {
            var runs = rtf ? Rtf.Read(Rtf.Prepare(value)) : null;
            if (!rtf) value = value.Replace("\r\n", "\n").Replace('\r', '\n');
            else value = string.Concat(runs.Runs.ConvertAll(r => r.Text));
            int n = 0;
            Batch(b =>
            {
                int before = b.TextLength;
                Select(b, start, end);
                b.SelectedText = value;
                if (rtf) Format(b, start, runs);
                n = b.TextLength - before + end - start;
            });
            text = null;
            lock (ranges)
                foreach (var w in ranges)
                    if (w.TryGetTarget(out Range r)) r.Shift(start, end, n);
            return n;
        }

        readonly Dictionary<string, System.Drawing.Font> fonts = new Dictionary<string, System.Drawing.Font>();

        // Formats text read from RTF that was put in at start.
        void Format(RichTextBox b, int start, Rtf.Parsed read)
        {
            int pos = start;
            foreach (var run in read.Runs)
            {
                string key = run.Font + "|" + run.Size + "|" + run.Style;
                if (!fonts.TryGetValue(key, out var font))
                {
                    try { font = Rtf.MakeFont(run.Font, run.Size, run.Style); }
                    catch (ArgumentException) { font = new System.Drawing.Font(b.Font.FontFamily, run.Size, run.Style); }
                    fonts[key] = font;
                }
                Select(b, pos, pos + run.Text.Length);
                b.SelectionFont = font;
                b.SelectionColor = run.Color.IsEmpty ? b.ForeColor : run.Color;
                pos += run.Text.Length;
            }
            foreach (var p in read.Aligned)
            {
                Select(b, start + p.Item1, start + p.Item2);
                b.SelectionAlignment = p.Item3;
            }
        }

        /// <summary>Runs f with [start, end) selected, then puts the user's selection back.</summary>
        internal T At<T>(int start, int end, Func<RichTextBox, T> f) => Ui(b =>
        {
            int ss = b.SelectionStart, se = SelectionEnd(b);
            Select(b, start, end);
            try { return f(b); }
            finally { Select(b, ss, se); }
        });

        // Mono's SelectionLength is wrong across line ends, and setting the length it reports
        // does nothing: so select in two steps, and measure the selected text.
        internal static void Select(RichTextBox b, int start, int end)
        {
            b.Select(start, 0);
            if (end > start) b.Select(start, end - start);
        }

        internal static int SelectionEnd(RichTextBox b) => b.SelectionStart + b.SelectedText.Length;

        internal string GetRtf(int start, int end) => At(start, end, b => Rtf.Mend(b.SelectedRtf, b.SelectedText));

        internal System.Drawing.Font FontAt(int pos)
        {
            pos = Math.Min(pos, Length - 1);
            return pos < 0 ? Box.Font : At(pos, pos + 1, b => FontOf(b, pos));
        }

        // The font of one character (Mono's SelectionFont can fail on a selection).
        static System.Drawing.Font FontOf(RichTextBox b, int pos)
        {
            Select(b, pos, pos + 1);
            try { return b.SelectionFont ?? b.Font; }
            catch (NullReferenceException) { return b.Font; }
        }

        /// <summary>Changes the font of each run in [start, end) (of the whole span at once when it
        /// is long).</summary>
        internal void ChangeFont(int start, int end, Func<System.Drawing.Font, System.Drawing.Font> change) => Batch(b => At(start, start, _ =>
        {
            for (int i = start; i < end;)
            {
                var font = FontOf(b, i);
                int j = i + 1;
                if (end - start > 200) j = end;
                else while (j < end && Equals(FontOf(b, j), font)) j++;
                Select(b, i, j);
                b.SelectionFont = change(font);
                i = j;
            }
            return 0;
        }));

        internal void Select(int start, int end)
        {
            Activate();
            Ui(b => Select(b, start, end));
        }

        internal void Copy(int start, int end)
        {
            string rtf = Copied = GetRtf(start, end), plain = Text.Substring(start, end - start).Replace('\r', '\n');
            Ui(b =>
            {
                try
                {
                    var data = new DataObject();
                    data.SetData(DataFormats.Rtf, rtf);
                    data.SetData(DataFormats.UnicodeText, plain);
                    Clipboard.SetDataObject(data, true);
                }
                catch (Exception) { }   // no clipboard: Paste falls back on Copied
            });
        }

        internal bool InTable(int pos) => TableList.Exists(t => t.Range.Start <= pos && pos < t.Range.End);
    }

    public class PageSetup
    {
        // A4 with 2.5 cm margins, in points.
        public float PageWidth { get; set; } = 595.3f;
        public float PageHeight { get; set; } = 841.9f;
        public float LeftMargin { get; set; } = 70.9f;
        public float RightMargin { get; set; } = 70.9f;
        public float TopMargin { get; set; } = 70.9f;
        public float BottomMargin { get; set; } = 70.9f;
    }

    public interface _Section
    {
        HeadersFooters Headers { get; }
        HeadersFooters Footers { get; }
    }

    /// <summary>The one section a RichTextBox has. It has no headers or footers.</summary>
    public class Sections : IEnumerable
    {
        readonly Section section;
        internal Sections(Document doc) { section = new Section(); }
        public IEnumerator GetEnumerator() { yield return section; }
    }

    public class Section : _Section
    {
        public HeadersFooters Headers { get; } = new HeadersFooters();
        public HeadersFooters Footers { get; } = new HeadersFooters();
    }

    public class HeadersFooters : IEnumerable
    {
        public IEnumerator GetEnumerator() { yield break; }
    }

    public class HeaderFooter
    {
        public Range Range { get; }
    }

    /// <summary>Floating shapes; a RichTextBox has none.</summary>
    public class Shapes : IEnumerable
    {
        public IEnumerator GetEnumerator() { yield break; }
    }

    public class Shape
    {
        public TextFrame TextFrame { get; }
    }

    public class TextFrame
    {
        public int HasText => 0;
        public Range TextRange { get; }
    }

    /// <summary>
    /// The fields added in this session. A field lives in the text as its code in braces, e.g.
    /// "{PAGE}"; PAGE and NUMPAGES are written to RTF as real fields and read back as the marker.
    /// </summary>
    public class Fields : IEnumerable
    {
        readonly Document doc;
        internal Fields(Document doc) { this.doc = doc; }
        List<Field> Live => doc.FieldList.FindAll(f => f.Result.End > f.Result.Start);
        public int Count => Live.Count;
        public IEnumerator GetEnumerator() => Live.GetEnumerator();

        public Field Add(Range Range, ref object Type, ref object Text, ref object PreserveFormatting)
        {
            string code = (Convert.ToString(Text) ?? "").Trim().Split(' ')[0].ToUpperInvariant();
            Range.Text = "{" + code + "}";
            var field = new Field(Range.Duplicate);
            doc.FieldList.Add(field);
            doc.Select(Range.End, Range.End);
            return field;
        }
    }

    public class Field
    {
        internal Field(Range result) { Result = result; }
        public Range Result { get; }
    }
}
