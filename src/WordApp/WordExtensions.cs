using System;
using System.IO;
using System.Text;
using Microsoft.Office.Interop.Word;
using WordRange = Microsoft.Office.Interop.Word.Range;

namespace SelvaRa.WordApp
{
    /// <summary>
    /// Helpers on document ranges and on stored content. Question, answer, group and header/footer
    /// content is stored as an RTF blob (see WordStorage).
    /// </summary>
    public static class WordExtensions
    {
        /// <summary>A copy of the range; a bound of 0 (or less) keeps the range's own.</summary>
        public static WordRange Clone(this WordRange range, int start = 0, int end = 0)
        {
            WordRange copy = range.Duplicate;
            copy.SetRange(start > 0 ? start : range.Start, end > 0 ? end : range.End);
            return copy;
        }

        static bool Blank(char c) => c < ' ' || char.IsWhiteSpace(c);

        /// <summary>
        /// The range's start after its leading blanks (spaces, tabs, breaks, paragraph marks).
        /// With remove, the blanks before the first mark or text are deleted instead.
        /// </summary>
        public static int LTrimRange(this WordRange range, bool remove)
        {
            string text = range.Text;
            int i = 0;
            if (!remove)
            {
                while (i < text.Length && Blank(text[i])) i++;
                return range.Start + i;
            }
            while (i < text.Length && Blank(text[i]) && text[i] != '\r') i++;
            if (i > 0) range.Clone(range.Start, range.Start + i).Text = "";
            return range.Start;
        }

        /// <summary>
        /// The range's end before its trailing blanks. With remove, they are deleted, but for the
        /// first paragraph mark among them.
        /// </summary>
        public static int RTrimRange(this WordRange range, bool remove = false)
        {
            string text = range.Text;
            int i = text.Length;
            while (i > 0 && Blank(text[i - 1])) i--;
            if (!remove || i == text.Length) return range.Start + i;
            int mark = text.IndexOf('\r', i);
            int keep = mark < 0 ? i : mark + 1;
            if (keep < text.Length) range.Clone(range.Start + keep, range.End).Text = "";
            return range.Start + keep;
        }

        /// <summary>Adds an empty paragraph at the end of the document.</summary>
        public static void NewLine(this Document doc)
        {
            WordRange end = doc.Paragraphs.Last.Range;
            object toEnd = WdCollapseDirection.wdCollapseEnd;
            end.Collapse(ref toEnd);
            end.InsertParagraphAfter();
        }

        /// <summary>Stored content (RTF, or plain text) as "txt" (UTF-8 text) or "htm" (an HTML
        /// fragment, UTF-8); any other format gives the blob back.</summary>
        public static byte[] ToRtf(this byte[] blob, string format)
        {
            if (blob == null || format != "txt" && format != "htm") return blob;
            string file = Path.GetTempFileName(), html = file + ".htm";
            var word = new Microsoft.Office.Interop.Word.Application();
            try
            {
                File.WriteAllBytes(file, blob);
                object name = file, m = Type.Missing;
                Document doc = word.Documents.Open(ref name, ref m, ref m, ref m, ref m, ref m, ref m, ref m,
                    ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m);
                if (format == "txt")
                    return Encoding.UTF8.GetBytes(doc.Content.Text.Replace('\r', '\n'));
                doc.SaveAs2(html, WdSaveFormat.wdFormatFilteredHTML);
                return File.ReadAllBytes(html);
            }
            finally
            {
                object no = false, m = Type.Missing;
                word.Quit(ref no, ref m, ref m);
                File.Delete(file);
                File.Delete(html);
            }
        }
    }
}

namespace SelvaRa
{
    using Microsoft.Office.Interop.Word;
    using WordRange = Microsoft.Office.Interop.Word.Range;

    /// <summary>
    /// How document content is stored in the database: the RTF of a range, as UTF-8 bytes. In the
    /// SelvaRa namespace, so that every part of the program has these without a using.
    /// </summary>
    public static class WordStorage
    {
        /// <summary>The range's content as a blob (byte[] of RTF).</summary>
        public static object ToClipboard(this WordRange range)
        {
            string file = Path.GetTempFileName();
            try
            {
                range.ExportFragment(file, WdSaveFormat.wdFormatRTF);
                return File.ReadAllBytes(file);
            }
            finally { File.Delete(file); }
        }

        /// <summary>Replaces the range with stored content (an RTF or text blob, or a string); the
        /// range then covers it. Null and DBNull put nothing.</summary>
        public static void ToWord(this WordRange range, object bytes)
        {
            string s = bytes is byte[] blob ? Decode(blob) : bytes as string;
            if (string.IsNullOrEmpty(s)) return;
            if (!s.StartsWith("{\\rtf"))
            {
                range.Text = s;
                return;
            }
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, s, new UTF8Encoding(false));
                range.ImportFragment(file);
            }
            finally { File.Delete(file); }
        }

        /// <summary>Shows stored content (an RTF or text blob) in the box.</summary>
        public static void ShowContent(this System.Windows.Forms.RichTextBox box, object blob)
        {
            string s = Decode(blob as byte[]);
            if (s.StartsWith("{\\rtf")) box.Rtf = s;
            else box.Text = s;
        }

        internal static string Decode(byte[] blob)
        {
            string s;
            try { s = new UTF8Encoding(false, true).GetString(blob); }
            catch (DecoderFallbackException) { s = Encoding.GetEncoding(1252).GetString(blob); }
            return s.TrimStart('\uFEFF', ' ', '\r', '\n');
        }
    }
}
