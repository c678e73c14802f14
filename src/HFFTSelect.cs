/*
 * Lists one kind of page format from the main database and returns the one the user picks. The
 * Load handler reads IsHeader to choose the title and query; OK or a double-click hands the
 * selected row to RunCmdDefault, which fills HFFTID and Descr and closes with Yes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa
{
    /// <summary>
    /// Picks a page header (IsHeader 1), footer (0) or print template (2) from the main database.
    /// Returns Yes with HFFTID and Descr of the chosen row.
    /// </summary>
    public class HFFTSelect : FormBase
    {
        /// <summary>
        /// Set before the form is shown, because the Load handler reads it.
        /// </summary>
        public int IsHeader = 1;
        public ObjectId HFFTID = ObjectId.Empty;
        public string Descr = "";
        private readonly PmtListBox list = new PmtListBox { Location = new Point(8, 28), Size = new Size(330, 220) };

        public HFFTSelect()
        {
            AllowSizing = false;
            ClientSize = new Size(346, 292);
            Controls.Add(list);
            LineLabel.Location = new Point(-8, 254);
            bnOK1.Location = new Point(200, 260);
            bnExit1.Location = new Point(270, 260);
            bnOK1.Click += (s, e) => RunCmdDefault();
            list.DoubleClick += (s, e) => RunCmdDefault();
            Load += (s, e) =>
            {
                SetTitle(IsHeader == 2 ? "Chọn Mẫu Trang In" : IsHeader == 0 ? "Chọn Chân Trang" : "Chọn Tiêu Đề Trang");
                // A null HeaderYN counts as 0, so such rows appear among the footers.
                var tb = IsHeader == 2
                    ? DbConnect.Select("Select TemplateID As ID, Descr From PrintTemplate Order By Descr", DbConnect.CnMain)
                    : DbConnect.Select("Select HFFTID As ID, Descr From HFFT Where ifnull(HeaderYN,0)=@0 Order By Descr", DbConnect.CnMain, IsHeader == 1);
                PubFuncs.BindSource(list, tb, "ID", "Descr");
            };
        }

        protected override void RunCmdDefault()
        {
            // With no row selected, or a value that is not a string, the form stays open.
            if (!(list.SelectedValue is string id)) return;
            // The ID column's text is parsed into an ObjectId.
            HFFTID = new ObjectId(id);
            Descr = list.Text;
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
