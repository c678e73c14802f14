/*
 * Generates a chosen number of randomly permuted papers for the current subject in one run. The
 * subject's questions are loaded once into an off-screen tree. Each paper then gets an unused
 * three-digit code and a SwapPaper row, and the tree is reshuffled with ESwapEditor.RandomSwap.
 * Every question node is saved inside one transaction, the subject's header, footer and template
 * IDs are copied, and the dethi and hoanvi entries are written. FirstPaper exposes the first
 * generated paper's ID to the caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using SelvaRa.TreeHelper;
using LiteDB;
using SelvaRa.Common;
using PmtSoft.Windows.Forms;
using SelvaRa.Sample;

using System.Data.SQLite;


namespace SelvaRa.Exam
{
    public class GenSwap : FormBase
    {
        private Container components = null;
        PmtLabel pmtLabel2;
        private NumericUpDown nCount;
        /// <summary>
        /// Read once when the form is constructed; every SubjectID filter and insert in the run
        /// uses it.
        /// </summary>
        private ObjectId subid = PublicVars.CurPaperInfo.ID;
        /// <summary>
        /// Set to the first generated paper's ID; it stays Empty if no paper is generated.
        /// </summary>
        public ObjectId FirstPaper = ObjectId.Empty;
        public GenSwap()
        {
            InitializeComponent();
            MaximizeBox = false; MinimizeBox = false;
        }
        private void bnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GenSwap_Load(object sender, EventArgs e)
        {
        }
        protected override void RunCmdDefault()
        {
            // nCount is limited to 1 through 999 by InitializeComponent; asking for more than 10
            // papers requires a Yes to this question.
            if (nCount.Value > 10)
            {
                if (MsgBox.Show("Có chắn chắn cần trộn " + nCount.Value.AsString() + " đề?", ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes) return;
            }
            Program.StartWait(this);

            var count = (int)nCount.Value;
            var no = 0;
            string nbr;
            Aga.Controls.Tree.PmtTree tree = new Aga.Controls.Tree.PmtTree();
            // The tree is never shown. LoadSwapPaper fills it and sets no, and no is handed
            // unchanged to RandomSwap for each paper.
            ESwapEditor.LoadSwapPaper(tree, ObjectId.Empty, ref no);

            for (int i = 1; i <= count; i++)
            {
                var pid = PubFuncs.CreateID();
                // Codes are padded to three digits, for example 7 becomes "007", and drawn again
                // while the subject already has a paper with that code.
                do nbr = RandCode.getmade().AsString().PadLeft(3,'0');
                while (DbConnect.Select("Select 1 From SwapPaper Where SubjectID=@0 And PaperNbr=@1", subid, nbr).Rows.Count > 0);
                if (i == 1) FirstPaper = pid;
                DbConnect.ExecSql("Insert Into SwapPaper(PaperID,SubjectID,PaperNbr)Values(@1,@0,@2)", subid, pid, nbr);
                ESwapEditor.RandomSwap(ref tree, no);
                var cnn = DbConnect.Connection;
                // BeginTransaction needs an open connection, so it is opened here when needed.
                if (cnn.State != ConnectionState.Open) cnn.Open();
                // All question rows of one paper are written through this command and committed
                // together. An exception disposes the transaction uncommitted, which rolls it
                // back.
                using (var trans = cnn.BeginTransaction())
                using (var cmd = cnn.CreateCommand())
                {
                    SaveQuestion(tree.DataNodes, pid, cmd);
                    trans.Commit();
                }
                // Joins the new paper to its subject to copy the header, footer and template IDs;
                // if no row is found, those columns stay unset.
                var dt = DbConnect.Select("select s.headerid,s.footerid,s.templateid from subject s, swappaper p where s.subjectid=p.subjectid and paperid=@0", pid);
                if (dt.Rows.Count > 0)
                {
                    var r = dt.Rows[0];
                    DbConnect.ExecSql("Update SwapPaper Set HeaderID=@1,FooterID=@2,TemplateID=@3 Where SwapPaper.PaperID=@0", pid, r[0], r[1], r[2]);
                }
                // The code and its permutations go to dethi and hoanvi, as ESwapEditor does on save.
                DbConnect.ExecSql("DELETE FROM Hoanvi WHERE mamon=@0 And made=@1", PublicVars.CurPaperInfo.Nbr, nbr);
                DbConnect.ExecSql("Insert Or Ignore Into dethi values(@0,@1)", PublicVars.CurPaperInfo.Nbr, nbr);
                DbConnect.ExecSql(ESwapEditor.AddHoanviSQL, PublicVars.CurPaperInfo.Nbr, nbr);
            }
            Program.StopWait();
            DialogResult = DialogResult.Yes; Close();
        }
        /// <summary>
        /// Walks the tree recursively, writing one row for each QuestionNode at any depth; other
        /// nodes are only descended into.
        /// </summary>
        private void SaveQuestion(System.Collections.ObjectModel.Collection<Aga.Controls.Tree.Node> nodes, ObjectId PaperID, SQLiteCommand cmd)
        {
            foreach (Node item in nodes)
            {
                if (item is QuestionNode)
                {
                    var node = item as QuestionNode;
                    var a = new int[5];
                    if (node.QuestionType != QuestionType.qtCombo)
                    {
                        // The first letter of each answer becomes its position by subtracting 64
                        // from its character code, so 'A' (65) gives 1 and 'C' gives 3. Combo
                        // questions keep the identity order 1 to 5.
                        a = new int[]{ node.A1[0] - 64, node.A2[0] - 64, node.A3[0] - 64, node.A4[0] - 64, node.A5[0] - 64};
                    }
                    else
                    {
                        a = new int[]{ 1, 2, 3, 4, 5 };
                    }
                    DbConnect.BatchSave(cmd, "INSERT INTO SwapPaperQuestion(PaperID,QuestionID,OrderNo,Answer1,Answer2,Answer3,Answer4,Answer5) VALUES(@0,@1,@2,@3,@4,@5,@6,@7)", PaperID, node.Oid, node.IntOrder,  a[0], a[1], a[2], a[3], a[4]);
                }
                if (item.Nodes.Count > 0)
                    SaveQuestion(item.Nodes, PaperID, cmd);
            }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The base form's bnOK1 and bnExit1 are wired to this form's handlers, and nCount is
        /// limited to the range 1 to 999.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(GenSwap));
            pmtLabel2 = new PmtLabel();
            nCount = new PmtNumericUpDown();
            panelHeader.SuspendLayout();
            ((ISupportInitialize)statusBarPanel1).BeginInit();
            ((ISupportInitialize)statusBarPanel2).BeginInit();
            lblTitle.SuspendLayout();
            ((ISupportInitialize)nCount).BeginInit();
            SuspendLayout();

            LineLabel.Location = new Point(-8, 206);
            shadow.ForeColor = Color.Blue;
            shadow.Size = new Size(369, 20);
            shadow.Text = "Tạo Đề Thi Hoán Vị Tự Động";
            images.ImageStream = (ImageListStreamer)resources.GetObject("images.ImageStream");
            for (int i = 0; i <= 32; i++)
                images.Images.SetKeyName(i, "");
            bnOK1.FlatAppearance.BorderSize = 0;
            bnOK1.Location = new Point(207, 225);
            bnOK1.Click += bnOK_Click;
            bnExit1.FlatAppearance.BorderSize = 0;
            bnExit1.Location = new Point(285, 225);
            bnExit1.Click += bnExit_Click;
            panelHeader.Size = new Size(379, 20);
            stInfo.Location = new Point(0, 239);
            stInfo.Size = new Size(379, 24);
            statusBarPanel2.Width = 259;
            lblTitle.Size = new Size(369, 20);
            lblTitle.Text = "Tạo Đề Thi Hoán Vị Tự Động";

            pmtLabel2.AutoSize = true;
            pmtLabel2.Font = new Font("Tahoma", 8F);
            pmtLabel2.FontShadow = Color.Transparent;
            pmtLabel2.ForeColor = Color.Navy;
            pmtLabel2.Location = new Point(89, 103);
            pmtLabel2.Name = "pmtLabel2";
            pmtLabel2.Size = new Size(64, 13);
            pmtLabel2.TabIndex = 70;
            pmtLabel2.Text = "Số lượng đề";

            nCount.Location = new Point(187, 101);
            nCount.Maximum = 999;
            nCount.Minimum = 1;
            nCount.Name = "nCount";
            nCount.Size = new Size(49, 20);
            nCount.TabIndex = 71;
            nCount.TextAlign = HorizontalAlignment.Right;
            nCount.Value = 1;

            AllowSizing = false;
            ClientSize = new Size(379, 263);
            Controls.Add(nCount);
            Controls.Add(pmtLabel2);
            Name = "GenSwap";
            ShowInTaskbar = true;
            Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (RalvaLio)";
            Load += GenSwap_Load;
            Controls.SetChildIndex(bnOK1, 0);
            Controls.SetChildIndex(bnExit1, 0);
            Controls.SetChildIndex(LineLabel, 0);
            Controls.SetChildIndex(stInfo, 0);
            Controls.SetChildIndex(panelHeader, 0);
            Controls.SetChildIndex(pmtLabel2, 0);
            Controls.SetChildIndex(nCount, 0);

            panelHeader.ResumeLayout(false);
            ((ISupportInitialize)statusBarPanel1).EndInit();
            ((ISupportInitialize)statusBarPanel2).EndInit();
            lblTitle.ResumeLayout(false);
            ((ISupportInitialize)nCount).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
