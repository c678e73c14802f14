/*
 * Offers a fixed list of placeholders for headers and footers and lets the user pick several. The
 * rows are built from the Fields table in the constructor, and OK or a double-click closes with
 * Yes once at least one row is selected. The caller then reads the selected nodes from tvMain.
 */
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using SelvaRa.TreeHelper;

namespace SelvaRa.Lists
{
    /// <summary>
    /// Picks the fields to put in a header or footer: each node's Id is the placeholder that
    /// printing fills in ({TRANG} and {SOTRANG} become Word page fields). Returns Yes.
    /// </summary>
    public class HfftFieldSelect : FormBase
    {
        /// <summary>
        /// Each row pairs a placeholder, which becomes the node Id, with the caption shown beside
        /// it.
        /// </summary>
        private static readonly string[,] Fields =
        {
            { "{TENKYTHI}", "Tên kỳ thi" }, { "{MAMON}", "Mã môn thi" }, { "{TENMON}", "Tên môn thi" },
            { "{PAPERDESCR}", "Tên đề thi" }, { "{MADE}", "Mã đề thi" }, { "{EXECDATE}", "Ngày thi" },
            { "{EXECTIME}", "Giờ thi" }, { "{EXECTIMEAMT}", "Thời gian làm bài (phút)" },
            { "{SOCAUHOI}", "Số câu hỏi" }, { "{SOCAUDUKIEN}", "Số câu hỏi dự kiến" },
            { "{dethi_text1}", "Thông tin 1" }, { "{dethi_text2}", "Thông tin 2" }, { "{dethi_text3}", "Thông tin 3" },
            { "{dethi_text4}", "Thông tin 4" }, { "{dethi_text5}", "Thông tin 5" },
            { "{TRANG}", "Số trang" }, { "{SOTRANG}", "Tổng số trang" },
        };

        /// <summary>
        /// Public so the caller can read SelectedNodes after the dialog returns Yes.
        /// </summary>
        public PmtTree tvMain = new PmtTree();

        public HfftFieldSelect()
        {
            SetTitle("Chọn Trường Dữ Liệu");
            AllowSizing = false;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 420);
            tvMain.Location = new Point(8, 28);
            tvMain.Size = new Size(344, 330);
            tvMain.UseColumns = true;
            tvMain.ShowColumnHeader = true;
            tvMain.FullRowSelect = true;
            // Multi selection lets several placeholders come back from one dialog.
            tvMain.SelectionMode = TreeSelectionMode.Multi;
            tvMain.Columns.Add(new TreeColumn { Header = "Trường", Width = 110 });
            tvMain.Columns.Add(new TreeColumn { Header = "Nội dung", Width = 210 });
            tvMain.NodeControls.Add(new NodeTextBox { DataPropertyName = "Id", Column = 0 });
            tvMain.NodeControls.Add(new NodeTextBox { DataPropertyName = "Descr", Column = 1 });
            // Rows appear in the order of the Fields table.
            for (int i = 0; i < Fields.GetLength(0); i++)
                tvMain.DataNodes.Add(new BaseNode(Fields[i, 0]) { Descr = Fields[i, 1] });
            Controls.Add(tvMain);
            LineLabel.Location = new Point(-8, 362);
            bnOK1.Location = new Point(210, 368);
            bnExit1.Location = new Point(288, 368);
            bnOK1.Click += (s, e) => RunCmdDefault();
            tvMain.NodeMouseDoubleClick += (s, e) => RunCmdDefault();
        }

        /// <summary>
        /// Exit needs no handler: bnExit1 is the CancelButton and closes with Cancel.
        /// </summary>
        protected override void RunCmdDefault()
        {
            // Without a selection the form stays open and returns nothing.
            if (tvMain.SelectedNodes.Count == 0) return;
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
