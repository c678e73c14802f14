/*
 * Loads a sheet or CSV file into a DataTable of string cells and writes a DataTable back out as
 * quoted CSV or an Excel XML spreadsheet. Both readers turn the source into a list of string rows,
 * and Fill builds the columns from that list before adding the rows.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using ExcelDataReader;

namespace DraraRio.Data
{
    /// <summary>
    /// Reads a table from an Excel workbook (.xls, .xlsx) or a CSV file, and writes a table as an
    /// Excel XML spreadsheet (or CSV when the file name ends in .csv).
    /// </summary>
    public static class ExternalData
    {
        /// <summary>
        /// Reads the named sheet (the first one when the name is empty or not found). With hdr
        /// "YES" the first row gives the column names, else the columns are F1, F2, ...
        /// </summary>
        public static DataTable ReadData(string file, string sheet, string hdr)
        {
            // Any letter case of "yes" turns the header row on.
            bool header = string.Equals(hdr, "YES", StringComparison.OrdinalIgnoreCase);
            // The table takes the requested name even when the sheet is missing and the first
            // sheet is read instead.
            var result = new DataTable(sheet);
            string ext = Path.GetExtension(file).ToLower();
            if (ext == ".csv")
            {
                // Blank lines are dropped and each line is split by itself, so a quoted cell
                // cannot hold a line break.
                var lines = File.ReadAllLines(file, Encoding.UTF8).Where(l => l.Trim() != "").Select(SplitCsv).ToList();
                Fill(result, lines, header);
                return result;
            }
            // Any extension other than .csv, .xls or .xlsx throws before the file is opened.
            if (ext != ".xls" && ext != ".xlsx")
                throw new NotSupportedException("Không đọc được loại file: " + ext);
            using (var stream = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                bool found = false;
                // Walks the sheets until one matches by name, ignoring case; an empty name stops
                // at the first sheet.
                do
                {
                    if (string.IsNullOrEmpty(sheet) || string.Equals(reader.Name, sheet, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                } while (reader.NextResult());
                // No match leaves the reader past the last sheet, so Reset goes back to the first.
                if (!found)
                    reader.Reset();
                var rows = new System.Collections.Generic.List<string[]>();
                // Null cells become "", so every row holds only strings.
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i)?.ToString() ?? "").ToArray());
                Fill(result, rows, header);
            }
            return result;
        }

        private static void Fill(DataTable table, System.Collections.Generic.List<string[]> rows, bool header)
        {
            // The widest row sets the column count, so ragged rows still fit; a shorter row leaves
            // its last columns at their default value.
            int width = rows.Count == 0 ? 0 : rows.Max(r => r.Length);
            for (int i = 0; i < width; i++)
            {
                // A blank or missing header cell falls back to F and its position: a header row
                // "Ma,,Ten" gives Ma, F2, Ten.
                string name = header && rows.Count > 0 && i < rows[0].Length && rows[0][i].Trim() != "" ? rows[0][i].Trim() : "F" + (i + 1);
                while (table.Columns.Contains(name)) name += "_";
                // A repeated name gets underscores until it is unique: "Ma","Ma" becomes Ma and
                // Ma_.
                table.Columns.Add(name);
            }
            foreach (var row in rows.Skip(header ? 1 : 0))
                table.Rows.Add(row.Cast<object>().ToArray());
        }

        /// <summary>
        /// Splits one CSV line on commas outside quotes. A doubled quote inside quotes stands for
        /// one quote: a,"b,c","d""e" gives a | b,c | d"e.
        /// </summary>
        private static string[] SplitCsv(string line)
        {
            var cells = new System.Collections.Generic.List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else cell.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { cells.Add(cell.ToString()); cell.Clear(); }
                else cell.Append(c);
            }
            // The last cell is always added, so "" gives one empty cell and a trailing comma gives
            // an empty last cell.
            cells.Add(cell.ToString());
            return cells.ToArray();
        }

        /// <summary>Writes the table with a header row.</summary>
        public static void Export(DataTable table, string file)
        {
            var cols = table.Columns.Cast<DataColumn>().ToList();
            var text = new StringBuilder();
            if (Path.GetExtension(file).ToLower() == ".csv")
            {
                // Every value is quoted with its quotes doubled, so commas and quotes survive a
                // round trip through SplitCsv.
                Func<object, string> quote = v => "\"" + v.ToString().Replace("\"", "\"\"") + "\"";
                text.AppendLine(string.Join(",", cols.Select(c => quote(c.ColumnName))));
                foreach (DataRow r in table.Rows)
                    text.AppendLine(string.Join(",", cols.Select(c => quote(r[c]))));
            }
            else
            {
                // Every cell is typed String and XML-escaped, so numbers and dates are written as
                // text.
                Func<object, string> cell = v => "<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(v.ToString()) + "</Data></Cell>";
                // Everything goes on one worksheet named "data".
                text.Append("<?xml version=\"1.0\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n<Worksheet ss:Name=\"data\"><Table>\n");
                text.Append("<Row>" + string.Concat(cols.Select(c => cell(c.ColumnName))) + "</Row>\n");
                foreach (DataRow r in table.Rows)
                    text.Append("<Row>" + string.Concat(cols.Select(c => cell(r[c]))) + "</Row>\n");
                text.Append("</Table></Worksheet></Workbook>\n");
            }
            // Encoding.UTF8 writes a byte order mark, and ReadData reads CSV back as UTF-8.
            File.WriteAllText(file, text.ToString(), Encoding.UTF8);
        }
    }
}
