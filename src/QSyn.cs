/*
 * Compares each question of the current paper with the row of the same QuestionID in the main bank
 * database. The paper's questions are the Question rows read without an explicit connection whose
 * SubjectID is the paper's ID. The grid shows one row per question: not in the bank, same, or
 * different. A question counts as the same only if every column in SyncColumns matches.
 * Synchronise reruns the comparison and copies those columns from the bank over each differing
 * paper row; the grid is filled on load and again after each sync.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa
{
    /// <summary>
    /// Synchronises the current paper's questions with the bank: each question of the paper that
    /// stands in the bank (same QuestionID) takes the bank's content, answers and settings again.
    /// </summary>
    public class QSyn : FormBase
    {
        internal static readonly string[] SyncColumns =
        {
            "Content", "Question", "NoOfAnswers", "TheAnswer", "Answer1", "Answer2", "Answer3", "Answer4", "Answer5",
            "CustomAnswer", "Answer1SwapYN", "Answer2SwapYN", "Answer3SwapYN", "Answer4SwapYN", "Answer5SwapYN",
            "SkipAnswersYN", "ChildSwapYN", "DiffID", "ClassID", "HasMedia", "MediaName", "MediaContent", "QVersion"
        };

        private readonly DataGridView grid = new DataGridView
        {
            Location = new Point(8, 28), Size = new Size(520, 300), ReadOnly = true, AllowUserToAddRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };

        public QSyn()
        {
            SetTitle("Đồng Bộ Câu Hỏi Với Ngân Hàng");
            ClientSize = new Size(536, 372);
            Controls.Add(grid);
            LineLabel.Location = new Point(-8, 334);
            bnOK1.Text = "Đồng bộ";
            bnOK1.Location = new Point(390, 340);
            bnExit1.Location = new Point(460, 340);
            bnOK1.Click += (s, e) => RunCmdDefault();
            Load += (s, e) => Fill();
        }

        /// <summary>The paper's questions with their state against the bank.</summary>
        internal static DataTable Compare()
        {
            var result = new DataTable();
            result.Columns.Add("QuestionID");
            result.Columns.Add("Câu hỏi");
            result.Columns.Add("Trạng thái");
            foreach (DataRow q in DbConnect.Select("Select * From Question Where SubjectID=@0 Order By QuestionNbr", PublicVars.CurPaperInfo.ID).Rows)
            {
                // The bank row is looked up by ID only, so a match is found even if the bank
                // question belongs to another subject.
                var bank = DbConnect.Select("Select * From Question Where QuestionID=@0", DbConnect.CnMain, q["QuestionID"]).AsEnumerable().FirstOrDefault();
                string state = bank == null ? "Không có trong ngân hàng"
                    : SyncColumns.All(c => Same(q[c], bank[c])) ? "Giống ngân hàng" : "Khác ngân hàng";
                result.Rows.Add(q["QuestionID"], q["QuestionNbr"], state);
            }
            return result;
        }

        private static bool Same(object a, object b)
        {
            // Blob columns such as Content are compared byte by byte; every other value is
            // compared by its AsString text.
            if (a is byte[] x && b is byte[] y) return x.SequenceEqual(y);
            return a.AsString() == b.AsString();
        }

        /// <summary>Copies the bank's version into each paper question that differs; returns the count.</summary>
        internal static int Synchronise()
        {
            int count = 0;
            // This filter must match the state text built in Compare exactly; if one is renamed
            // without the other, Synchronise finds nothing to copy.
            foreach (DataRow r in Compare().Select("[Trạng thái]='Khác ngân hàng'"))
            {
                var bank = DbConnect.Select("Select * From Question Where QuestionID=@0", DbConnect.CnMain, r["QuestionID"]).Rows[0];
                // QuestionID goes first as @0, then each column's bank value follows as @1..@23,
                // in the same order as the SET list built below.
                var values = new object[] { r["QuestionID"] }.Concat(SyncColumns.Select(c => bank[c])).ToArray();
                count += DbConnect.ExecSql("Update Question Set " +
                    string.Join(", ", SyncColumns.Select((c, i) => c + "=@" + (i + 1))) + " Where QuestionID=@0", values);
            }
            return count;
        }

        protected override void RunCmdDefault()
        {
            int count = Synchronise();
            MsgBox.Show(string.Format("Đã đồng bộ {0} câu hỏi.", count), ProductInfo.Value);
            Fill();
        }

        private void Fill()
        {
            grid.DataSource = Compare();
            // Hides the QuestionID column, so only the question number and the state are shown.
            grid.Columns[0].Visible = false;
        }
    }
}
