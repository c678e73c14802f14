/*
 * Lists the current paper's shuffled papers in a two-column, multi-select tree and opens the forms
 * that generate, add, rename, edit, delete and print them. Generate, add, rename, edit and delete
 * refresh the list through LoadList. LoadList rereads the SwapPaper rows, updates
 * PublicVars.CurPaperInfo.HasSwapPaper and reselects the paper the called form returned. Closing
 * the form sets that flag once more from the nodes still shown. UpdateNoOfQuestion and GetLoaiCH
 * are static helpers that work on the current paper's info without a form instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;
using SelvaRa.Exam;
using SelvaRa.Print;
using SelvaRa.TreeHelper;

namespace SelvaRa.Sample
{
    /// <summary>
    /// The shuffled papers (đề hoán vị) of the current paper: generate them (GenSwap), add one
    /// (ESwapPaper, then its editor), rename its code, view or edit it (ESwapEditor), delete, print.
    /// dethi and hoanvi follow every change.
    /// </summary>
    public class SwapList : FormBase
    {
        private readonly PmtTree tvSwap = new PmtTree();
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel();

        public SwapList()
        {
            SetTitle("Danh Sách Đề Hoán Vị");
            ClientSize = new Size(560, 420);
            MinimumSize = new Size(460, 300);
            tvSwap.Location = new Point(8, 28);
            tvSwap.Size = new Size(400, 330);
            tvSwap.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tvSwap.UseColumns = true;
            tvSwap.ShowColumnHeader = true;
            tvSwap.FullRowSelect = true;
            // Multi selection lets DeletePapers and PrintPapers act on several papers at once,
            // while Selected reads a single node.
            tvSwap.SelectionMode = TreeSelectionMode.Multi;
            // Each column gets a text control bound to a SwapPaperNode property: Nbr shows the
            // paper code and Descr the count of _SwapInfo rows that LoadList puts there.
            AddColumn("Mã đề", "Nbr", 120);
            AddColumn("Số câu hỏi", "Descr", 120);
            buttons.Location = new Point(416, 28);
            buttons.Size = new Size(136, 330);
            buttons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            buttons.FlowDirection = FlowDirection.TopDown;
            // The flow panel stacks the buttons top-down in the order they are added here.
            AddButton("Tạo đề tự động", (s, e) => Generate());
            AddButton("Thêm đề", (s, e) => AddPaper());
            AddButton("Sửa mã đề", (s, e) => RenamePaper());
            AddButton("Xem/Sửa đề", (s, e) => EditPaper());
            AddButton("Xóa đề", (s, e) => DeletePapers());
            AddButton("In đề", (s, e) => PrintPapers());
            AddButton("In thông tin hoán vị", (s, e) => new Report().ShowTTDeHoanvi());
            LineLabel.Location = new Point(-8, 366);
            LineLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // Only the Exit button is shown, and it just closes the form.
            bnOK1.Visible = false;
            bnExit1.Location = new Point(492, 372);
            bnExit1.Click += (s, e) => Close();
            Controls.Add(tvSwap);
            Controls.Add(buttons);
            tvSwap.NodeMouseDoubleClick += (s, e) => EditPaper();
            tvSwap.DeleteKeyDown += (s, e) => DeletePapers();
            Load += (s, e) => LoadList();
            // Set from the listed nodes, so after deletes the caller sees whether any shuffled
            // paper remains.
            FormClosed += (s, e) => PublicVars.CurPaperInfo.HasSwapPaper = tvSwap.DataNodes.Count > 0;
        }

        private void AddColumn(string header, string property, int width)
        {
            var column = new TreeColumn { Header = header, Width = width };
            tvSwap.Columns.Add(column);
            // The column was added just before, so Count - 1 is its index and the text box draws
            // in that column.
            tvSwap.NodeControls.Add(new NodeTextBox { DataPropertyName = property, Column = tvSwap.Columns.Count - 1 });
        }

        private void AddButton(string text, EventHandler click)
        {
            var bn = new PmtButton { Text = text, Size = new Size(128, 26), FlatStyle = FlatStyle.Flat };
            bn.Click += click;
            buttons.Controls.Add(bn);
        }

        /// <summary>Lists the current paper's shuffled papers by code, selecting the given one.</summary>
        private void LoadList(ObjectId select = null)
        {
            tvSwap.DataNodes.Clear();
            // n is the number of _SwapInfo rows of each paper, ordered by paper code.
            var dt = DbConnect.Select("Select p.PaperID, p.PaperNbr, (Select count(*) From _SwapInfo i Where i.PaperID=p.PaperID) n From SwapPaper p Where p.SubjectID=@0 Order By p.PaperNbr",
                PublicVars.CurPaperInfo.ID);
            foreach (DataRow r in dt.Rows)
                tvSwap.DataNodes.Add(new SwapPaperNode { Id = r["PaperID"].AsString(), Nbr = r["PaperNbr"].AsString(), Descr = r["n"].AsString() });
            PublicVars.CurPaperInfo.HasSwapPaper = dt.Rows.Count > 0;
            // With no id to select, or no node found for it, the list is left with nothing
            // selected.
            var node = select == null ? null : tvSwap.FindNodeAdv(select);
            if (node != null) node.IsSelected = true;
        }

        /// <summary>
        /// Null when nothing is selected or the selected data node is not a SwapPaperNode; the
        /// command handlers return early on null.
        /// </summary>
        private ObjectId Selected => (tvSwap.SelectedDataNode as SwapPaperNode)?.Oid;

        private void Generate()
        {
            var f = new GenSwap();
            // After a Yes, the first generated paper is selected in the reloaded list.
            if (ShowForm(f) == DialogResult.Yes)
                LoadList(f.FirstPaper);
        }

        private void AddPaper()
        {
            var f = new ESwapPaper { StdPaperID = PublicVars.CurPaperInfo.ID };
            ShowForm(f);
            // The list reloads only when the editor closed with Yes, and it selects the new
            // paper's id.
            if (f.DialogResult == DialogResult.Yes)
                LoadList(f.PaperID);
        }

        private void RenamePaper()
        {
            if (Selected == null) return;
            // Passing the existing PaperID opens ESwapPaper on that paper, so only its code is
            // changed.
            var f = new ESwapPaper { PaperID = Selected, StdPaperID = PublicVars.CurPaperInfo.ID };
            if (ShowForm(f) == DialogResult.Yes)
                LoadList(f.PaperID);
        }

        private void EditPaper()
        {
            if (Selected == null) return;
            ShowForm(new ESwapEditor { PaperID = Selected });
            // The list reloads whatever the editor returned, so a changed question count shows,
            // and the same paper is selected again.
            LoadList(Selected);
        }

        private void DeletePapers()
        {
            // With an empty selection nothing happens; the list reloads only when DeleteSwap
            // returns true.
            if (tvSwap.SelectedNodes.Count > 0 && PubFuncs.DeleteSwap(tvSwap))
                LoadList();
        }

        /// <summary>Prints the selected papers one after another; each is saved in the exam folder.</summary>
        private void PrintPapers()
        {
            // Ids of the selected papers, taken from each node's Tag in selection order.
            var papers = tvSwap.SelectedNodes.Select(n => (n.Tag as SwapPaperNode).Oid).ToList();
            for (int i = 0; i < papers.Count; i++)
            {
                // Every form except the last closes once loaded, and the last stays open with the
                // total page count: for 3 papers, forms 0 and 1 close and form 2 shows NumPages =
                // 3.
                var f = new PrintStdSwap { PaperID = papers[i], SwapOrStd = "Swap", CloseWhenLoaded = i < papers.Count - 1 };
                if (i == papers.Count - 1)
                    f.NumPages = papers.Count;
                ShowForm(f);
            }
        }

        /// <summary>
        /// Where a paper has no planned question count, takes the count of its questions (group
        /// headers left out), or else of its answer key, and stores it.
        /// </summary>
        public static void UpdateNoOfQuestion()
        {
            var info = PublicVars.CurPaperInfo;
            int n = PublicVars.CountQuestions(info.ID);
            // As a fallback, the count comes from the dapan rows for this paper's Nbr whose made
            // is null or empty.
            if (n == 0)
                n = DbConnect.Select("Select count(*) From dapan Where mamon=@0 And ifnull(made,'')=''", info.Nbr).Rows[0][0].ParseInt(0);
            // A count of zero leaves the stored NoOfQuestions and QuestCount unchanged.
            if (n <= 0) return;
            DbConnect.ExecSql("Update Subject Set NoOfQuestions=@0 Where SubjectID=@1", n, info.ID);
            // Keeps the in-memory paper info in step with the updated Subject row.
            info.QuestCount = n;
        }

        /// <summary>
        /// The type of each question by its number (1, 2, ...), from the paper's structure: 'A' a
        /// choice question, 'Y' true/false items, 'N' a numeric answer.
        /// </summary>
        public static IEnumerable<KeyValuePair<int, string>> GetLoaiCH()
        {
            // A null structure gives an empty result.
            string st = PublicVars.CurPaperInfo.Struct ?? "";
            // Character i becomes key i + 1, so a structure of "AYN" gives (1,"A"), (2,"Y"),
            // (3,"N"); ToList evaluates it at once.
            return st.Select((c, i) => new KeyValuePair<int, string>(i + 1, c.ToString())).ToList();
        }
    }
}
