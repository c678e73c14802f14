// Stand-in for Aspose.Words (Range, DocumentBuilder) and Aspose.Words.Replacing (not available here): find and replace over runs. See README.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Aspose.Words.Fields;
using Aspose.Words.Replacing;

namespace Aspose.Words.Replacing
{
    public enum ReplaceAction { Replace, Skip, Stop }

    public interface IReplacingCallback
    {
        ReplaceAction Replacing(ReplacingArgs args);
    }

    public class FindReplaceOptions
    {
        /// <summary>False by default: a string pattern is matched without regard to case.</summary>
        public bool MatchCase { get; set; }
        public IReplacingCallback ReplacingCallback { get; set; }
    }

    public class ReplacingArgs
    {
        internal ReplacingArgs(Node matchNode, int matchOffset, Match match, string replacement)
        {
            MatchNode = matchNode;
            MatchOffset = matchOffset;
            Match = match;
            Replacement = replacement;
        }

        /// <summary>The run where the match starts.</summary>
        public Node MatchNode { get; }

        /// <summary>Where the match starts in the text of MatchNode.</summary>
        public int MatchOffset { get; }
        public Match Match { get; }

        /// <summary>The text that will replace the match; the callback may change it.</summary>
        public string Replacement { get; set; }
    }
}

namespace Aspose.Words
{
    /// <summary>The text of a node and find/replace over it, paragraph by paragraph.</summary>
    public class Range
    {
        private readonly Node node;

        internal Range(Node node) { this.node = node; }

        public string Text => node.GetText();

        /// <summary>Replaces a literal string (without regard to case unless MatchCase); returns how many were replaced.</summary>
        public int Replace(string pattern, string replacement, FindReplaceOptions options)
        {
            if (string.IsNullOrEmpty(pattern)) throw new ArgumentException("The pattern must not be empty.", nameof(pattern));
            var rx = new Regex(Regex.Escape(pattern), options?.MatchCase == true ? RegexOptions.None : RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            return Replace(rx, replacement, options, true);
        }

        /// <summary>Replaces each match of the expression; "$1" and the like in the replacement are substituted.</summary>
        public int Replace(Regex pattern, string replacement, FindReplaceOptions options) => Replace(pattern, replacement, options, false);

        /// <summary>
        /// Searches each paragraph's run text (runs joined); a match may span several runs. Matches are
        /// found in the text as it was, then handled in order; what a callback or a replacement changes
        /// is accounted for by the change in the paragraph's length.
        /// </summary>
        private int Replace(Regex rx, string replacement, FindReplaceOptions options, bool literal)
        {
            var paragraphs = node is Paragraph p ? new List<Node> { p }
                : node is CompositeNode c ? c.GetChildNodes(NodeType.Paragraph, true).Items()
                : new List<Node>();
            int count = 0;
            foreach (Paragraph para in paragraphs)
            {
                int shift = 0;
                foreach (Match m in rx.Matches(RunText(para)))
                {
                    if (m.Length == 0) continue;
                    int start = m.Index + shift, before = RunText(para).Length;
                    var (run, offset) = Locate(para, start);
                    if (run == null) break;
                    var args = new ReplacingArgs(run, offset, m, literal ? replacement : m.Result(replacement ?? ""));
                    var action = options?.ReplacingCallback?.Replacing(args) ?? ReplaceAction.Replace;
                    if (action == ReplaceAction.Stop) return count;
                    if (action == ReplaceAction.Replace)
                    {
                        ReplaceText(para, start, m.Length, args.Replacement ?? "");
                        count++;
                    }
                    shift += RunText(para).Length - before;
                }
            }
            return count;
        }

        private static IEnumerable<Run> Runs(Paragraph p) => p.Children.OfType<Run>();
        private static string RunText(Paragraph p) => string.Concat(Runs(p).Select(r => r.Text));

        private static (Run, int) Locate(Paragraph p, int pos)
        {
            int at = 0;
            foreach (var r in Runs(p))
            {
                if (pos < at + r.Text.Length) return (r, pos - at);
                at += r.Text.Length;
            }
            return (null, 0);
        }

        /// <summary>Cuts [start, start+length) out of the runs and puts the replacement into the first run touched; runs left empty go.</summary>
        private static void ReplaceText(Paragraph p, int start, int length, string replacement)
        {
            int at = 0, end = start + length;
            bool placed = false;
            foreach (var r in Runs(p).ToList())
            {
                int rs = at, re = at + r.Text.Length;
                at = re;
                if (re <= start || rs >= end) continue;
                int cutFrom = Math.Max(start, rs) - rs, cutTo = Math.Min(end, re) - rs;
                r.Text = r.Text.Substring(0, cutFrom) + (placed ? "" : replacement) + r.Text.Substring(cutTo);
                placed = true;
                if (r.Text.Length == 0) r.Remove();
            }
        }
    }

    /// <summary>Inserts content at a cursor in a document.</summary>
    public class DocumentBuilder
    {
        private Paragraph paragraph;
        private Node before;

        public DocumentBuilder(Document doc)
        {
            Document = doc;
            paragraph = doc.FirstSection?.Body?.FirstParagraph;
            before = paragraph?.FirstChild;
        }

        public Document Document { get; }

        /// <summary>To an inline node: the cursor stands before it. To a paragraph: at its end.</summary>
        public void MoveTo(Node node)
        {
            if (node is Paragraph p)
            {
                paragraph = p;
                before = null;
            }
            else if (node.ParentNode is Paragraph parent)
            {
                paragraph = parent;
                before = node;
            }
            else
                throw new ArgumentException("The builder can move only to a paragraph or to a node inside one.");
        }

        /// <summary>Inserts a hyperlink showing displayText; a bookmark target is kept as "#name".</summary>
        public Field InsertHyperlink(string displayText, string urlOrBookmark, bool isBookmark)
        {
            var f = new FieldHyperlink { Address = isBookmark ? "#" + urlOrBookmark : urlOrBookmark, Result = displayText ?? "" };
            if (paragraph == null) throw new InvalidOperationException("The document has no paragraph to insert into.");
            paragraph.InsertBefore(new FieldStart(Document, f), before?.ParentNode == paragraph ? before : null);
            return f;
        }
    }
}
