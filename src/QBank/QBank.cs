/*
 * Lists the current subject's questions from the main database in a multi-column tree, optionally
 * narrowed to one knowledge unit chosen in the combo box, and previews the selected question's
 * content with its answer. Add, edit, delete and import reload the list through LoadQuestions,
 * which also recounts the subject's questions into the static QuestionCount that Add checks
 * against the trial limit. The selection decides which commands are enabled: child questions
 * cannot be edited, deleted or exported on their own. While the form is open, the tree's tooltip
 * provider reads from the main connection, and closing the form sets it back to the default
 * connection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;
using SelvaRa.DB;
using SelvaRa.Question;
using SelvaRa.TreeHelper;

namespace SelvaRa.QBank
{
    /// <summary>
    /// The question bank of one subject (PublicVars.SubParentID): its questions, filtered by
    /// knowledge unit, with a preview; questions are added and edited with the question editor in
    /// bank mode, deleted, exported to or imported from a package, and given a media file.
    /// </summary>
    public class QBank : FormBase
    {
        /// <summary>The subject's questions (group headers left out); the trial allows MaxDemoQuestion.</summary>
        public static int QuestionCount;
        /// <summary>The knowledge unit shown first (Empty: all).</summary>
        public ObjectId currClassID = ObjectId.Empty;
        private PmtTree tvMain;
        private PmtComboBox cboClass;
        private PmtLabel lblClass;
        private RichTextBox txtPreview;
        private SplitContainer split;
        private Panel pnlCommand;
        private ContextMenuStrip popup;
        private PmtMenuButton bnAdd, bnEdit, bnDelete, bnExport, bnImport, bnExit;
        private ToolStripMenuItem mnuAdd, mnuEdit, mnuDelete, mnuExport, mnuImport, mnuMedia, mnuTestMedia;

        public QBank()
        {
            InitializeComponent();
        }

        private void QBank_Load(object sender, EventArgs e)
        {
            // The tooltip provider attached to the first column uses this static connection, so it
            // is pointed at the bank here and restored in OnClosed.
            ToolTipProvider.conn = DbConnect.CnMain;
            lblTitle.Text = "Ngân Hàng Câu Hỏi - " + PublicVars.CurPaperInfo.SubDescr;
            PubFuncs.BindSource(cboClass, DbConnect.Select("Select ClassID, ClassNbr||' - '||ifnull(Descr,'') As Descr From QClass Where SubjectID=@0 Order By ClassNbr",
                DbConnect.CnMain, PublicVars.CurPaperInfo.SubID), "ClassID", "Descr", "");
            // The unit is preselected before the change handler is attached, so only the explicit
            // LoadQuestions call below loads the list.
            if (currClassID != ObjectId.Empty)
                cboClass.SelectedValue = currClassID.ToString();
            cboClass.SelectedIndexChanged += (s, a) => LoadQuestions();
            LoadQuestions();
        }

        protected override void OnClosed(EventArgs e)
        {
            ToolTipProvider.conn = DbConnect.Connection;
            base.OnClosed(e);
        }

        /// <summary>
        /// Index 0 and no selection (-1) both give Empty, which means no unit filter.
        /// </summary>
        private ObjectId SelectedClass => cboClass.SelectedIndex > 0 ? PubFuncs.GetID(cboClass.SelectedValue) : ObjectId.Empty;

        private void LoadQuestions()
        {
            // Counts all of the subject's non-group questions whatever the unit filter, so the
            // status bar and the trial check see the whole subject.
            QuestionCount = DbConnect.Select("Select 0 From Question Where OSubjectID=@0 And ifnull(GroupYN,0)<>1", DbConnect.CnMain, PublicVars.CurPaperInfo.SubID).Rows.Count;
            string sql = "Select q.*, c.ClassNbr From Question q Left Join QClass c On q.ClassID=c.ClassID Where q.OSubjectID=@0 And ifnull(q.ChildYN,0)<>1";
            if (SelectedClass != ObjectId.Empty)
                sql += " And q.ClassID=@1";
            // SelectedClass is always passed as @1, but the SQL refers to it only when a unit is
            // chosen.
            DataTable tb = DbConnect.Select(sql + " Order By q.QuestionNbr", DbConnect.CnMain, PublicVars.CurPaperInfo.SubID, SelectedClass);
            tvMain.DataNodes.Clear();
            foreach (DataRow r in tb.Rows)
                QuestionHelper.AddQuestNodeFull(tvMain, null, r, null);
            statusBarPanel1.Text = "Tổng số câu hỏi: " + QuestionCount;
            // Refreshes the preview and the button states for the selection left after the reload.
            tvMain_SelectionChanged(null, null);
        }

        /// <summary>
        /// Null unless exactly one node is selected and that node is a QuestionNode.
        /// </summary>
        private QuestionNode Selected => tvMain.SelectedNodes.Count == 1 ? tvMain.SelectedDataNode as QuestionNode : null;

        private void tvMain_SelectionChanged(object sender, EventArgs e)
        {
            txtPreview.Clear();
            QuestionNode q = Selected;
            // Edit needs exactly one non-child question. Delete and export accept several selected
            // nodes, but only when none of them is a child question.
            bool top = q != null && q.QuestionType != QuestionType.qtChild;
            bnEdit.Enabled = mnuEdit.Enabled = top;
            bnDelete.Enabled = mnuDelete.Enabled = bnExport.Enabled = mnuExport.Enabled =
                tvMain.SelectedNodes.Count > 0 && tvMain.SelectedNodes.All(n => (n.Tag as QuestionNode)?.QuestionType != QuestionType.qtChild);
            // The media commands need one selected question that isn't a combo.
            mnuMedia.Enabled = mnuTestMedia.Enabled = q != null && q.QuestionType != QuestionType.qtCombo;
            if (q == null) return;
            try
            {
                // Any failure while loading or showing the content is swallowed, so a bad content
                // blob leaves the preview empty or partial instead of raising.
                txtPreview.ShowContent(DbConnect.ReadImage("Select Content From Question Where QuestionID=@0", "Content", DbConnect.CnMain, q.Oid));
                if (q.QuestionType != QuestionType.qtCombo)
                    txtPreview.AppendText("\n***Đáp án: " + q.TheAnswer);
            }
            catch (Exception) { }
        }

        private void Add()
        {
            // The trial limit applies only when neither Scanner.PubVars.IsValid nor UseSD is set.
            // For example, with MaxDemoQuestion 50 and 50 counted questions, the add is refused.
            if (!Scanner.PubVars.IsValid && !Scanner.PubVars.UseSD && QuestionCount >= PublicVars.MaxDemoQuestion)
            {
                MsgBox.Show("Phiên bản dùng thử chỉ cho nhập tối đa " + PublicVars.MaxDemoQuestion + " câu hỏi vào ngân hàng!");
                return;
            }
            // The new question gets its ID and the subject's next number before the editor opens,
            // and takes the filtered unit if one is chosen.
            var f = new QEditor { QuestionID = PubFuncs.CreateID(), QNbr = PubFuncs.QGetNextNbr(PublicVars.CurPaperInfo.SubID, DbConnect.CnMain), IsEdited = false };
            if (SelectedClass != ObjectId.Empty)
                f.classID = SelectedClass;
            ShowForm(f);
            // Reloads whatever the editor returns, whereas Edit reloads only on Yes.
            LoadQuestions();
        }

        private void Edit()
        {
            QuestionNode q = Selected;
            if (q == null || q.QuestionType == QuestionType.qtChild) return;
            if (ShowForm(new QEditor { CurrentQuestion = q, IsEdited = true, QuestionID = q.Oid }) == DialogResult.Yes)
                LoadQuestions();
        }

        private void Delete()
        {
            // Child nodes in the selection are dropped; deleting each parent also deletes its
            // children through the ParentID condition.
            var ids = tvMain.SelectedNodes.Select(n => n.Tag).OfType<QuestionNode>().Where(q => q.QuestionType != QuestionType.qtChild).ToList();
            if (ids.Count == 0 || MsgBox.Show("Xóa " + ids.Count + " câu hỏi đang chọn khỏi ngân hàng?", ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes)
                return;
            foreach (QuestionNode q in ids)
                DbConnect.ExecSql("Delete From Question Where QuestionID=@0 Or ParentID=@0", DbConnect.CnMain, q.Oid);
            LoadQuestions();
        }

        private void Export()
        {
            // The export dialog receives the selected tree nodes themselves, not their
            // QuestionNode tags.
            if (tvMain.SelectedNodes.Count == 0) return;
            new ExportQuestion { Connection = DbConnect.CnMain, Nodes = tvMain.SelectedNodes.ToList() }.ShowDialog(this);
        }

        private void Import()
        {
            var f = new ImportQuestion();
            // When CanImport refuses, the dialog is never shown.
            if (!f.CanImport())
                return;
            f.SubjectID = OidConvert.ToGuid(PublicVars.CurPaperInfo.SubID);
            // The dialog receives the subject and the current unit filter as Guids; Empty is
            // passed when no unit is chosen.
            f.ClassID = OidConvert.ToGuid(SelectedClass);
            f.txtSubName.Text = PublicVars.CurPaperInfo.SubDescr;
            f.ShowDialog(this);
            // Reloads only when at least one question was imported.
            if (f.ImportCount > 0)
                LoadQuestions();
        }


        /// <summary>Adds a text column bound to the node property.</summary>
        internal static NodeTextBox Column(PmtTree tree, string header, int width, string property)
        {
            // Each call appends a column and binds the new NodeTextBox to index Count-1. Columns
            // therefore appear in call order, and the returned control belongs to the newest
            // column.
            tree.Columns.Add(new TreeColumn { Header = header, Width = width, BgColor = Color.White });
            var c = new NodeTextBox { Column = tree.Columns.Count - 1, DataPropertyName = property };
            tree.NodeControls.Add(c);
            return c;
        }

        /// <summary>
        /// The two media menu items read Selected.Oid directly; they depend on
        /// tvMain_SelectionChanged having disabled them unless exactly one non-combo question is
        /// selected.
        /// </summary>
        private void InitializeComponent()
        {
            tvMain = new PmtTree();
            cboClass = new PmtComboBox();
            lblClass = new PmtLabel();
            txtPreview = new RichTextBox();
            split = new SplitContainer();
            pnlCommand = new Panel();
            popup = new ContextMenuStrip();
            bnAdd = AEditor.MenuButton("Thêm", 12, (s, e) => Add());
            bnEdit = AEditor.MenuButton("Sửa", 101, (s, e) => Edit());
            bnDelete = AEditor.MenuButton("Xóa", 190, (s, e) => Delete());
            bnExport = AEditor.MenuButton("Xuất", 279, (s, e) => Export());
            bnImport = AEditor.MenuButton("Nhập", 368, (s, e) => Import());
            bnExit = AEditor.MenuButton("Thoát", 685, (s, e) => Close());
            bnExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            mnuAdd = new ToolStripMenuItem("Thêm câu hỏi", null, (s, e) => Add());
            mnuEdit = new ToolStripMenuItem("Sửa câu hỏi", null, (s, e) => Edit());
            mnuDelete = new ToolStripMenuItem("Xóa câu hỏi", null, (s, e) => Delete());
            mnuExport = new ToolStripMenuItem("Xuất câu hỏi ra file", null, (s, e) => Export());
            mnuImport = new ToolStripMenuItem("Nhập câu hỏi từ file", null, (s, e) => Import());
            mnuMedia = new ToolStripMenuItem("Cập nhật âm thanh/phim", null, (s, e) => SBank.UpdateMedia(Selected.Oid, DbConnect.CnMain));
            mnuTestMedia = new ToolStripMenuItem("Nghe/xem âm thanh/phim", null, (s, e) => SBank.TestMedia(Selected.Oid, DbConnect.CnMain));
            popup.Items.AddRange(new ToolStripItem[] { mnuAdd, mnuEdit, mnuDelete, new ToolStripSeparator(), mnuExport, mnuImport, new ToolStripSeparator(), mnuMedia, mnuTestMedia });
            SuspendLayout();
            lblClass.AutoSize = true;
            lblClass.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            lblClass.ForeColor = Color.Navy;
            lblClass.Location = new Point(12, 32);
            lblClass.Text = "Đơn vị kiến thức";
            cboClass.DropDownStyle = ComboBoxStyle.DropDownList;
            cboClass.Location = new Point(120, 29);
            cboClass.Size = new Size(300, 21);
            cboClass.Name = "cboClass";
            tvMain.Dock = DockStyle.Fill;
            tvMain.BackColor = Color.White;
            tvMain.ForeColor = Color.Navy;
            tvMain.FullRowSelect = true;
            tvMain.ShowColumnHeader = true;
            tvMain.UseColumns = true;
            tvMain.ShowNodeToolTips = true;
            tvMain.SelectionMode = TreeSelectionMode.MultiSameParent;
            tvMain.ContextMenuStrip = popup;
            tvMain.Name = "tvMain";
            Column(tvMain, "Mã câu hỏi", 110, "Descr").ToolTipProvider = new ToolTipProvider();
            Column(tvMain, "Đáp án", 50, "TheAnswer");
            Column(tvMain, "ĐVKT", 60, "QClass");
            Column(tvMain, "Độ khó", 50, "DiffID");
            Column(tvMain, "Đã dùng", 55, "Used");
            tvMain.SelectionChanged += tvMain_SelectionChanged;
            tvMain.NodeMouseDoubleClick += (s, e) => Edit();
            tvMain.DeleteKeyDown += (s, e) => Delete();
            txtPreview.Dock = DockStyle.Fill;
            txtPreview.ReadOnly = true;
            txtPreview.BackColor = Color.White;
            split.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            split.Location = new Point(12, 58);
            split.Size = new Size(756, 400);
            split.SplitterDistance = 360;
            split.Panel1.Controls.Add(tvMain);
            split.Panel2.Controls.Add(txtPreview);
            pnlCommand.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlCommand.Location = new Point(0, 462);
            pnlCommand.Size = new Size(780, 40);
            pnlCommand.Controls.AddRange(new Control[] { bnAdd, bnEdit, bnDelete, bnExport, bnImport, bnExit });
            bnOK1.Visible = false;
            bnExit1.Visible = false;
            SetTitle("Ngân Hàng Câu Hỏi");
            ClientSize = new Size(780, 526);
            Controls.AddRange(new Control[] { lblClass, cboClass, split, pnlCommand });
            Name = "QBank";
            Load += QBank_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
