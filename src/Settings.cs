/*
 * Lists each key from the add elements of the .xml file named after the executable, with the value
 * Config.ReadStrSetting gives for it, in a two-column grid. OK writes every row back through
 * Config.WriteSetting and closes with Yes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SelvaRa
{
    /// <summary>The program's settings (the settings file next to the executable), as a key/value list.</summary>
    public class Settings : FormBase
    {
        private readonly DataGridView grid = new DataGridView
        {
            Location = new Point(8, 28), Size = new Size(460, 300), AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, RowHeadersVisible = false
        };

        public Settings()
        {
            SetTitle("Cấu Hình");
            ClientSize = new Size(476, 372);
            grid.Columns.Add("key", "Tham số");
            grid.Columns.Add("value", "Giá trị");
            // Keys can't be edited, so OK writes values only under the keys that were read.
            grid.Columns[0].ReadOnly = true;
            Controls.Add(grid);
            LineLabel.Location = new Point(-8, 334);
            bnOK1.Location = new Point(330, 340);
            bnExit1.Location = new Point(400, 340);
            bnOK1.Click += (s, e) => RunCmdDefault();
            XDocument doc;
            // A missing or unreadable file falls back to an empty configuration, leaving the grid
            // with no rows.
            try { doc = XDocument.Load(Application.ExecutablePath.Trim() + ".xml"); }
            catch { doc = new XDocument(new XElement("configuration")); }
            foreach (var key in doc.Descendants("add").Select(x => (string)x.Attribute("key")))
                grid.Rows.Add(key, Config.ReadStrSetting(key));
        }

        protected override void RunCmdDefault()
        {
            // Commits a cell still being edited; otherwise its typed value would not yet be in the
            // row when it is read below.
            grid.EndEdit();
            foreach (DataGridViewRow row in grid.Rows)
                Config.WriteSetting(row.Cells[0].Value.ToString(), row.Cells[1].Value?.ToString() ?? "");
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
