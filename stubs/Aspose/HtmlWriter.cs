// Stand-in for Aspose.Words (not available here): writes the plain document tree as plain UTF-8 HTML. See README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Aspose.Words.Drawing;
using Aspose.Words.Saving;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>
    /// Paragraphs become p, runs span (bold, italic, underline, colour, size, font), tables table with
    /// colspan for merged cells, hyperlinks a, PNG/JPEG pictures img with data: addresses.
    /// </summary>
    internal sealed class HtmlWriter
    {
        private readonly Document doc;
        private readonly StringBuilder sb = new StringBuilder();
        private readonly string nl;

        public HtmlWriter(Document doc, HtmlSaveOptions options)
        {
            this.doc = doc;
            nl = options.PrettyFormat ? "\r\n" : "";
        }

        public void Write(Stream stream)
        {
            sb.Append("<!DOCTYPE html>").Append(nl).Append("<html>").Append(nl).Append("<head>").Append(nl)
                .Append("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />").Append(nl)
                .Append("<title></title>").Append(nl).Append("</head>").Append(nl).Append("<body>").Append(nl);
            foreach (Section s in doc.Sections)
            {
                var ps = s.PageSetup;
                sb.Append("<div>").Append(nl);
                if (s.Body != null) Blocks(s.Body, ps.PageWidth - ps.LeftMargin - ps.RightMargin);
                sb.Append("</div>").Append(nl);
            }
            sb.Append("</body>").Append(nl).Append("</html>");
            var bytes = new UTF8Encoding(false).GetBytes(sb.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Pt(double v) => v.ToString("0.##", CultureInfo.InvariantCulture) + "pt";

        private void Blocks(CompositeNode story, double width)
        {
            foreach (var n in story.Children)
            {
                if (n is Paragraph p) Para(p);
                else if (n is Table t) TableHtml(t, width);
            }
        }

        private void Para(Paragraph p)
        {
            var f = p.ParagraphFormat;
            var style = new List<string> { "margin-top:" + Pt(f.SpaceBefore), "margin-bottom:" + Pt(f.SpaceAfter) };
            if (f.LeftIndent != 0) style.Add("margin-left:" + Pt(f.LeftIndent));
            if (f.RightIndent != 0) style.Add("margin-right:" + Pt(f.RightIndent));
            if (f.FirstLineIndent != 0) style.Add("text-indent:" + Pt(f.FirstLineIndent));
            if (f.Alignment != ParagraphAlignment.Left) style.Add("text-align:" + f.Alignment.ToString().ToLowerInvariant());
            sb.Append("<p style=\"").Append(string.Join("; ", style)).Append("\">");
            int start = sb.Length;
            if (p.ListFormat.Label != null) Span(p.Children.OfType<Run>().FirstOrDefault()?.Font ?? new Font(), p.ListFormat.Label);
            // Pictures go inline as base64 data: addresses, and shapes with no MIME type are left
            // out. Aspose.Words by default writes images to separate files beside the HTML unless
            // ExportImagesAsBase64 is set.
            foreach (var n in p.Children)
            {
                if (n is Run r) Span(r.Font, r.Text);
                else if (n is FieldStart fs)
                {
                    var field = fs.GetField();
                    if (field is Fields.FieldHyperlink h)
                        sb.Append("<a href=\"").Append(WebUtility.HtmlEncode(h.Address ?? "")).Append("\">").Append(Text(field.Result ?? "")).Append("</a>");
                    else sb.Append(Text(field.Result ?? ""));
                }
                else if (n is Shape sh && sh.MimeType != null)
                    sb.Append("<img src=\"data:").Append(sh.MimeType).Append(";base64,").Append(Convert.ToBase64String(sh.Data))
                        .Append("\" width=\"").Append((int)Math.Round(sh.Width * 96 / 72)).Append("\" height=\"").Append((int)Math.Round(sh.Height * 96 / 72))
                        .Append("\" alt=\"\" />");
            }
            // An empty paragraph keeps its line.
            if (sb.Length == start) sb.Append("&#xa0;");
            sb.Append("</p>").Append(nl);
        }

        private void Span(Font f, string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            var style = new List<string> { "font-family:'" + (f.Name ?? "").Replace("'", "") + "'", "font-size:" + Pt(f.Size) };
            if (f.Bold) style.Add("font-weight:bold");
            if (f.Italic) style.Add("font-style:italic");
            if (f.Underline != Underline.None) style.Add("text-decoration:underline");
            if (!f.Color.IsEmpty) style.Add("color:#" + (f.Color.ToArgb() & 0xFFFFFF).ToString("x6"));
            string tag = f.Superscript ? "sup" : f.Subscript ? "sub" : null;
            if (tag != null) sb.Append('<').Append(tag).Append('>');
            sb.Append("<span style=\"").Append(string.Join("; ", style)).Append("\">").Append(Text(text)).Append("</span>");
            if (tag != null) sb.Append("</").Append(tag).Append('>');
        }

        private static string Text(string text)
        {
            var b = new StringBuilder();
            char prev = '\0';
            foreach (char c in text)
            {
                switch (c)
                {
                    case '&': b.Append("&amp;"); break;
                    case '<': b.Append("&lt;"); break;
                    case '>': b.Append("&gt;"); break;
                    case '"': b.Append("&quot;"); break;
                    case '\t': b.Append("<span style=\"display:inline-block; width:36pt\">&#xa0;</span>"); break;
                    case '\v':
                    case '\n':
                    case '\r': b.Append("<br />"); break;
                    case '\f': b.Append("<br style=\"page-break-before:always; clear:both\" />"); break;
                    case ' ': b.Append(prev == ' ' ? "&#xa0;" : " "); break;
                    default: if (c >= 0x20) b.Append(c); break;
                }
                prev = c;
            }
            return b.ToString();
        }

        private void TableHtml(Table t, double width)
        {
            width -= t.LeftIndent;
            var style = "border-collapse:collapse; margin-left:" + Pt(t.LeftIndent);
            string border = t.BorderStyle == LineStyle.None ? ""
                : "; border:" + Pt(Math.Max(t.BorderWidth, 0.5)) + " solid #" + ((t.BorderColor.IsEmpty ? 0 : t.BorderColor.ToArgb()) & 0xFFFFFF).ToString("x6");
            sb.Append("<table cellspacing=\"0\" cellpadding=\"0\" style=\"").Append(style).Append("\">").Append(nl);
            foreach (Row row in t.Rows)
            {
                sb.Append("<tr>").Append(nl);
                var cells = row.Cells.Cast<Cell>().ToList();
                for (int i = 0; i < cells.Count; i++)
                {
                    var c = cells[i];
                    if (c.CellFormat.HorizontalMerge == CellMerge.Previous) continue;
                    int span = 1;
                    double w = RtfWriter.CellWidth(c, width, cells.Count);
                    if (c.CellFormat.HorizontalMerge == CellMerge.First)
                        while (i + span < cells.Count && cells[i + span].CellFormat.HorizontalMerge == CellMerge.Previous)
                            w += RtfWriter.CellWidth(cells[i + span++], width, cells.Count);
                    var va = c.CellFormat.VerticalAlignment == CellVerticalAlignment.Center ? "middle"
                        : c.CellFormat.VerticalAlignment == CellVerticalAlignment.Bottom ? "bottom" : "top";
                    sb.Append("<td").Append(span > 1 ? " colspan=\"" + span + "\"" : "")
                        .Append(" style=\"width:").Append(Pt(w)).Append("; vertical-align:").Append(va)
                        .Append("; padding:0pt 5.4pt").Append(border).Append("\">").Append(nl);
                    Blocks(c, w);
                    sb.Append("</td>").Append(nl);
                }
                sb.Append("</tr>").Append(nl);
            }
            sb.Append("</table>").Append(nl);
        }
    }
}
