// Stand-in for the PmtSoft UI kit (not available here): PmtDataGridView, a DataGridView with filtering and deleting of selected rows. See README.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    /// <summary>
    /// A DataGridView. Filter/UnFilter set the row filter of the bound DataTable's default view, DataView or
    /// BindingSource. DeleteSelected raises OnPmtGridDeleteRow for each selected row (or the current row),
    /// then deletes it from the bound data.
    /// </summary>
    public class PmtDataGridView : DataGridView
    {
        public delegate void DeleteRowHandler(DataGridViewRowEventArgs e);

        public event DeleteRowHandler OnPmtGridDeleteRow;

        public PmtDataGridView() { }

        public PmtDataGridView(IContainer container) { container?.Add(this); }

        public void Filter(string filter)
        {
            switch (DataSource)
            {
                case BindingSource bs:
                    if (string.IsNullOrEmpty(filter)) bs.RemoveFilter(); else bs.Filter = filter;
                    break;
                case DataView dv: dv.RowFilter = filter; break;
                case DataTable dt: dt.DefaultView.RowFilter = filter; break;
                case DataSet ds when ds.Tables.Contains(DataMember): ds.Tables[DataMember].DefaultView.RowFilter = filter; break;
            }
        }

        public void UnFilter() => Filter("");

        public void DeleteSelected()
        {
            var rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow r in SelectedRows) rows.Add(r);
            if (rows.Count == 0)
                foreach (DataGridViewCell c in SelectedCells)
                    if (!rows.Contains(c.OwningRow)) rows.Add(c.OwningRow);
            if (rows.Count == 0 && CurrentRow != null) rows.Add(CurrentRow);
            rows.Sort((a, b) => b.Index.CompareTo(a.Index));
            foreach (DataGridViewRow r in rows)
            {
                if (r.IsNewRow || r.Index < 0) continue;
                OnPmtGridDeleteRow?.Invoke(new DataGridViewRowEventArgs(r));
                if (r.DataBoundItem is DataRowView drv) drv.Delete();
                else Rows.Remove(r);
            }
        }
    }
}
