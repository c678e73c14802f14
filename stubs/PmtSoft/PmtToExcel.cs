// Stand-in for the PmtSoft UI kit (not available here): PmtToExcel, writes a DataTable as a spreadsheet file. See README.
using System;
using System.Data;
using System.Xml;

namespace PmtSoft.Data
{
    /// <summary>
    /// Writes a DataTable with a header row as an XML Spreadsheet 2003 file (one worksheet), which Excel and
    /// LibreOffice open. It is not a zipped .xlsx, whatever the format asked.
    /// </summary>
    public class PmtToExcel
    {
        public enum ExportFormat { Xlsx }

        public void ExportDetails(DataTable table, ExportFormat format, string file)
        {
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            using (var w = XmlWriter.Create(file, new XmlWriterSettings { Indent = true }))
            {
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("", "Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                w.WriteStartElement("", "Worksheet", ss);
                w.WriteAttributeString("ss", "Name", ss, string.IsNullOrEmpty(table.TableName) ? "Sheet1" : table.TableName);
                w.WriteStartElement("", "Table", ss);
                w.WriteStartElement("", "Row", ss);
                foreach (DataColumn c in table.Columns) Cell(w, ss, c.Caption, false);
                w.WriteEndElement();
                foreach (DataRow r in table.Rows)
                {
                    if (r.RowState == DataRowState.Deleted) continue;
                    w.WriteStartElement("", "Row", ss);
                    foreach (DataColumn c in table.Columns)
                    {
                        object v = r[c];
                        bool num = v is byte || v is short || v is int || v is long || v is float || v is double || v is decimal;
                        Cell(w, ss, v == DBNull.Value ? "" : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture), num);
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }

        static void Cell(XmlWriter w, string ss, string text, bool number)
        {
            w.WriteStartElement("", "Cell", ss);
            w.WriteStartElement("", "Data", ss);
            w.WriteAttributeString("ss", "Type", ss, number ? "Number" : "String");
            w.WriteString(text);
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }
}
