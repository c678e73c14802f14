/*
 * Edits the two unit lines and the signer name printed on reports, plus a flag that allows reports
 * to be edited at print time. The constructor lays out the rows and fills them from
 * PublicVars.CustomerInfo, falling back to the separate PublicVars fields when the info or a field
 * is missing. OK writes the XML file, then updates those PublicVars values so the rest of the
 * program sees the new text without rereading the file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using PmtSoft.Windows.Forms;

namespace SelvaRa
{
    /// <summary>
    /// Print info: the unit lines and signature printed on reports, kept in CustInfo.xml
    /// (info/report: madv1, madv2, kyten, suabaocao) next to the executable, where PublicVars reads them.
    /// </summary>
    public class RegEdit : FormBase
    {
        private readonly PmtTextBox txtDV1 = new PmtTextBox { Width = 300 };
        private readonly PmtTextBox txtDV2 = new PmtTextBox { Width = 300 };
        private readonly PmtTextBox txtKT = new PmtTextBox { Width = 300 };
        private readonly PmtCheckBox chkEdit = new PmtCheckBox { Text = "Cho sửa báo biểu khi in", AutoSize = true };

        /// <summary>
        /// Prefers Customer\CustInfo.xml when it exists, otherwise CustInfo.xml beside the
        /// executable. Saving goes to whichever path this picks, so once a Customer copy exists it
        /// takes every later write.
        /// </summary>
        private static string InfoFile
        {
            get
            {
                var file = Path.Combine(Path.Combine(Application.StartupPath, "Customer"), "CustInfo.xml");
                return File.Exists(file) ? file : Path.Combine(Application.StartupPath, "CustInfo.xml");
            }
        }

        public RegEdit()
        {
            SetTitle("Thông Tin In Ấn");
            AllowSizing = false;
            int y = 34;
            // Each row advances y by its control's height plus 8; the window size, the line and
            // the buttons below are placed from the final y.
            void Row(string caption, Control c)
            {
                Controls.Add(new PmtLabel { Text = caption, Location = new Point(12, y + 3), AutoSize = true, ForeColor = Color.Navy });
                c.Location = new Point(110, y);
                Controls.Add(c);
                y += c.Height + 8;
            }
            Row("Đơn vị cấp trên", txtDV1);
            Row("Đơn vị", txtDV2);
            Row("Người ký", txtKT);
            Row("", chkEdit);
            ClientSize = new Size(425, y + 62);
            LineLabel.Location = new Point(-8, y + 2);
            bnOK1.Location = new Point(280, y + 10);
            bnExit1.Location = new Point(350, y + 10);
            bnOK1.Click += (s, e) => RunCmdDefault();
            var info = PublicVars.CustomerInfo;
            txtDV1.Text = info?.DV1 ?? PublicVars.RegCoName1;
            txtDV2.Text = info?.DV2 ?? PublicVars.RegCoName2;
            txtKT.Text = info?.KT ?? PublicVars.Kyten;
            chkEdit.Checked = info?.Edit ?? false;
        }

        protected override void RunCmdDefault()
        {
            var info = new ReportInfo { DV1 = txtDV1.Text.Trim(), DV2 = txtDV2.Text.Trim(), KT = txtKT.Text.Trim(), Edit = chkEdit.Checked };
            // The whole file is replaced, and the flag is stored as "1" or "0".
            new XDocument(new XElement("info", new XElement("report",
                new XElement("madv1", info.DV1), new XElement("madv2", info.DV2),
                new XElement("kyten", info.KT), new XElement("suabaocao", info.Edit ? "1" : "0")))).Save(InfoFile);
            // These are set only after Save, so a write that throws leaves the in-memory values
            // unchanged.
            PublicVars.CustomerInfo = info;
            PublicVars.RegCoName1 = info.DV1;
            PublicVars.RegCoName2 = info.DV2;
            PublicVars.Kyten = info.KT;
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
