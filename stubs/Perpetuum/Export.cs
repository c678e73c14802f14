// Stand-in for PerpetuumSoft.Reporting.Export.* (not available here): export filters that write a prepared
// report to a file. There is no PDF or Excel engine here: the PDF filter writes the report as plain UTF-8 text,
// the Excel filter as CSV, the RTF filter as a plain RTF document. See README.
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using PerpetuumSoft.Reporting.Model.Engine;

namespace PerpetuumSoft.Reporting.Export
{
    public abstract class ExportFilter
    {
        public abstract void Export(PreparedReport report, string fileName);
    }
}

namespace PerpetuumSoft.Reporting.Export.Pdf
{
    public class PdfExportFilter : ExportFilter
    {
        public bool EmbedFonts { get; set; }
        public int ImageQuality { get; set; }
        public int ImageResolution { get; set; }
        public bool KeepOriginalImageResolutionAndQuality { get; set; }

        /// <summary>Writes the report's text (not a real PDF).</summary>
        public override void Export(PreparedReport report, string fileName) =>
            File.WriteAllText(fileName, report.ToText(), Encoding.UTF8);
    }
}

namespace PerpetuumSoft.Reporting.Export.Excel
{
    public enum ExportMode
    {
        CellsEmbaded
    }

    public class ExcelExportFilter : ExportFilter
    {
        public int Accuracy { get; set; }
        public ExportMode ExportMode { get; set; }

        /// <summary>Writes CSV: each header line as one cell, each table with its column names, the footer lines.</summary>
        public override void Export(PreparedReport report, string fileName)
        {
            var sb = new StringBuilder();
            foreach (string s in report.Header)
                sb.AppendLine(Csv(s));
            foreach (var t in report.Tables)
            {
                sb.AppendLine();
                sb.AppendLine(string.Join(",", t.Value.Table.Columns.Cast<DataColumn>().Select(c => Csv(c.ColumnName))));
                foreach (DataRowView r in t.Value)
                    sb.AppendLine(string.Join(",", r.Row.ItemArray.Select(v => Csv(PreparedReport.Cell(v)))));
            }
            sb.AppendLine();
            foreach (string s in report.Footer)
                sb.AppendLine(Csv(s));
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }

        private static string Csv(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";
    }
}

namespace PerpetuumSoft.Reporting.Export.Rtf
{
    public class RtfExportFilter : ExportFilter
    {
        public int Accuracy { get; set; }

        /// <summary>Writes the report's text as an RTF document, one paragraph a line, table cells tab-separated.</summary>
        public override void Export(PreparedReport report, string fileName)
        {
            var sb = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Times New Roman;}}\f0\fs24 ");
            foreach (string line in report.ToText().Replace("\r", "").TrimEnd('\n').Split('\n'))
            {
                foreach (char ch in line)
                {
                    if (ch == '\\' || ch == '{' || ch == '}')
                        sb.Append('\\').Append(ch);
                    else if (ch == '\t')
                        sb.Append(@"\tab ");
                    else if (ch > 127)
                        sb.Append(@"\u").Append((short)ch).Append('?');
                    else
                        sb.Append(ch);
                }
                sb.Append(@"\par ");
            }
            sb.Append('}');
            File.WriteAllText(fileName, sb.ToString(), Encoding.ASCII);
        }
    }
}
