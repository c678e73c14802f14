// Stand-in for PerpetuumSoft.Reporting.Engine / .Model.Engine / .Data (not available here): prepares a template
// with its data sources into header lines, tables and footer lines. See README.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.Data;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Model.Engine;

namespace PerpetuumSoft.Reporting.Model.Engine
{
    /// <summary>A prepared report: the visible text boxes' texts and one table per data source.</summary>
    public class PreparedReport
    {
        public string Title { get; set; } = "";
        public List<string> Header { get; } = new List<string>();
        public List<KeyValuePair<string, DataView>> Tables { get; } = new List<KeyValuePair<string, DataView>>();
        public List<string> Footer { get; } = new List<string>();

        public static string Cell(object v) => v == null || v == DBNull.Value ? "" : v.ToString();

        /// <summary>Header lines, each table tab-separated with its column names first, then footer lines.</summary>
        public string ToText()
        {
            var sb = new StringBuilder();
            foreach (string s in Header)
                sb.AppendLine(s);
            foreach (var t in Tables)
            {
                sb.AppendLine();
                if (Tables.Count > 1)
                    sb.AppendLine(t.Key);
                sb.AppendLine(string.Join("\t", t.Value.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRowView r in t.Value)
                    sb.AppendLine(string.Join("\t", r.Row.ItemArray.Select(Cell)));
            }
            if (Footer.Count > 0)
                sb.AppendLine();
            foreach (string s in Footer)
                sb.AppendLine(s);
            return sb.ToString();
        }
    }
}

namespace PerpetuumSoft.Reporting.Data
{
    public static class DataSourceTables
    {
        /// <summary>
        /// The rows of one data source: a DataView as it is, a DataTable through its DefaultView (so its sort
        /// holds), each table of a DataSet as "name.table". Other objects give no table.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, DataView>> Of(string name, object source)
        {
            switch (source)
            {
                case DataView v:
                    yield return new KeyValuePair<string, DataView>(name, v);
                    break;
                case DataTable t:
                    yield return new KeyValuePair<string, DataView>(name, t.DefaultView);
                    break;
                case DataSet ds:
                    foreach (DataTable t in ds.Tables)
                        yield return new KeyValuePair<string, DataView>(name + "." + t.TableName, t.DefaultView);
                    break;
            }
        }
    }
}

namespace PerpetuumSoft.Reporting.Engine
{
    public static class ReportEngine
    {
        public static PreparedReport Prepare(Document template, ObjectPointerCollection dataSources)
        {
            var r = new PreparedReport { Title = template.Name };
            foreach (Page p in template.Pages)
                Collect(p, r, false);
            foreach (var s in dataSources)
                r.Tables.AddRange(DataSourceTables.Of(s.Key, s.Value));
            return r;
        }

        private static void Collect(ReportControl c, PreparedReport r, bool footer)
        {
            if (!c.Visible)
                return;
            if (c is TextBox tb && !string.IsNullOrWhiteSpace(tb.Text))
                (footer ? r.Footer : r.Header).Add(tb.Text);
            if (c is ContainerControl cc)
                foreach (ReportControl child in cc.Controls)
                    Collect(child, r, footer || c is GroupFooter);
        }
    }
}
