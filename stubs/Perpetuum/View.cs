// Stand-in for PerpetuumSoft.Reporting.View (not available here): the preview shows a prepared report as its
// header text, one grid per data source and its footer text, and saves it through the export filters; a small
// editor changes a template's text boxes. See README.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.Export;
using PerpetuumSoft.Reporting.Export.Excel;
using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Export.Rtf;
using PerpetuumSoft.Reporting.Model.Engine;
using R = PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.View
{
    public class PreviewForm : Form
    {
        private readonly PreparedReport report;

        public PreviewForm(ReportSlot slot)
        {
            if (slot.PreparedReport == null)
                slot.Prepare();
            report = slot.PreparedReport;
            Text = "Xem báo cáo - " + (slot.ReportName != "" ? slot.ReportName : report.Title);
            Size = new System.Drawing.Size(900, 650);
            StartPosition = FormStartPosition.CenterParent;

            if (report.Tables.Count == 1)
                Controls.Add(Grid(report.Tables[0].Value));
            else if (report.Tables.Count > 1)
            {
                var tabs = new TabControl { Dock = DockStyle.Fill };
                foreach (var t in report.Tables)
                {
                    var page = new TabPage(t.Key);
                    page.Controls.Add(Grid(t.Value));
                    tabs.TabPages.Add(page);
                }
                Controls.Add(tabs);
            }
            if (report.Footer.Count > 0)
                Controls.Add(Lines(report.Footer.ToArray(), DockStyle.Bottom));
            if (report.Header.Count > 0)
                Controls.Add(Lines(report.Header.ToArray(), DockStyle.Top));

            var bar = new ToolStrip { Dock = DockStyle.Top };
            // The toolbar offers only saving and closing; there is no printing or page navigation
            // here, which the library's previewer provides.
            bar.Items.Add("Lưu ra tệp...", null, (s, e) => Save());
            bar.Items.Add("Đóng", null, (s, e) => Close());
            Controls.Add(bar);
        }

        private static DataGridView Grid(DataView view) => new DataGridView
        {
            Dock = DockStyle.Fill,
            DataSource = view,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
        };

        private TextBox Lines(string[] lines, DockStyle dock) => new TextBox
        {
            Dock = dock,
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Vertical,
            Lines = lines,
            Height = Math.Min(lines.Length, 8) * (Font.Height + 2) + 8
        };

        private void Save()
        {
            using (var dlg = new SaveFileDialog
            {
                Filter = "PDF (văn bản) (*.pdf)|*.pdf|Excel (CSV) (*.csv)|*.csv|Word (*.rtf)|*.rtf",
                FileName = report.Title
            })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                ExportFilter f = dlg.FilterIndex == 2 ? new ExcelExportFilter()
                    : dlg.FilterIndex == 3 ? (ExportFilter)new RtfExportFilter() : new PdfExportFilter();
                f.Export(report, dlg.FileName);
            }
        }
    }

    /// <summary>Edits the text and visibility of a template's text boxes; OK writes them back.</summary>
    public class DesignerForm : Form
    {
        private readonly R.Document template;
        private readonly DataTable rows = new DataTable();
        private readonly DataGridView grid;

        public DesignerForm(R.Document template)
        {
            this.template = template;
            Text = "Sửa mẫu báo cáo - " + template.Name;
            Size = new System.Drawing.Size(700, 500);
            StartPosition = FormStartPosition.CenterParent;
            rows.Columns.Add("Tên");
            rows.Columns.Add("Nội dung");
            rows.Columns.Add("Hiện", typeof(bool));
            foreach (R.TextBox tb in TextBoxes())
                rows.Rows.Add(tb.Name, tb.Text, tb.Visible);
            rows.Columns[0].ReadOnly = true;

            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                DataSource = rows,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            var ok = new Button { Text = "Lưu", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Hủy", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private R.TextBox[] TextBoxes() =>
            template.Pages.SelectMany(p => Below(p)).OfType<R.TextBox>().ToArray();

        private static System.Collections.Generic.IEnumerable<R.ReportControl> Below(R.ContainerControl c) =>
            c.Controls.SelectMany(x => new[] { x }.Concat(x is R.ContainerControl cc ? Below(cc) : new R.ReportControl[0]));

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                grid.EndEdit();
                BindingContext[rows].EndCurrentEdit();
                R.TextBox[] boxes = TextBoxes();
                for (int i = 0; i < boxes.Length; i++)
                {
                    boxes[i].Text = rows.Rows[i][1] as string ?? "";
                    boxes[i].Visible = rows.Rows[i][2] as bool? ?? true;
                }
            }
            base.OnFormClosing(e);
        }
    }
}
