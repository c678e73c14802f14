using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;
using SelvaRa.TreeHelper;

namespace SelvaRa.QBank
{
    /// <summary>
    /// Lists the bank questions of the paper's bank subject that the paper does not have yet; the
    /// chosen ones (a group question with its children) are copied into the paper, into the group
    /// selected in the paper's tree, after its last question. Their bank use count goes up by one.
    /// </summary>
    public class GetQuestions : FormBase
    {
        private readonly PmtTree paperTree;
        private PmtTree tvBank;
        private PmtComboBox cboClass;
        private PmtCheckBox chkFreeOnly;
        private PmtLabel lblClass;
        private RichTextBox txtPreview;
        private SplitContainer split;

        public GetQuestions(PmtTree tree)
        {
            paperTree = tree;
            InitializeComponent();
        }

        private void GetQuestions_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "Lấy Câu Hỏi Từ Ngân Hàng - " + PublicVars.CurPaperInfo.SubDescr;
            PubFuncs.BindSource(cboClass, DbConnect.Select("Select ClassID, ClassNbr||' - '||ifnull(Descr,'') As Descr From QClass Where SubjectID=@0 Order By ClassNbr",
                DbConnect.CnMain, PublicVars.CurPaperInfo.SubID), "ClassID", "Descr", "");
            cboClass.SelectedIndexChanged += (s, a) => LoadBank();
            chkFreeOnly.CheckedChanged += (s, a) => LoadBank();
            LoadBank();
        }

        /// <summary>Top-level bank questions of the subject (and class), less those in the paper.</summary>
        private void LoadBank()
        {
            var except = new Hashtable();
            foreach (DataRow r in DbConnect.Select("Select QuestionID From Question Where SubjectID=@0", PublicVars.CurPaperInfo.ID).Rows)
                except[r[0].AsString()] = 0;
            string sql = "Select q.*, c.ClassNbr From Question q Left Join QClass c On q.ClassID=c.ClassID Where q.OSubjectID=@0 And ifnull(q.ChildYN,0)<>1";
            if (cboClass.SelectedIndex > 0)
                sql += " And q.ClassID=@1";
            if (chkFreeOnly.Checked)
                sql += " And ifnull(q.Used,0)<=0";
            DataTable tb = DbConnect.Select(sql + " Order By q.QuestionNbr", DbConnect.CnMain, PublicVars.CurPaperInfo.SubID, cboClass.SelectedValue.AsString());
            var conn = ToolTipProvider.conn;
            ToolTipProvider.conn = DbConnect.CnMain;
            try
            {
                tvBank.DataNodes.Clear();
                foreach (DataRow r in tb.Rows)
                    QuestionHelper.AddQuestNodeFull(tvBank, null, r, except);
                foreach (Node n in tvBank.DataNodes)
                    n.Tag = DbConnect.CnMain;
            }
            finally
            {
                ToolTipProvider.conn = conn;
            }
            statusBarPanel1.Text = "Số câu: " + tvBank.DataNodes.Count;
        }

        private void tvBank_SelectionChanged(object sender, EventArgs e)
        {
            txtPreview.Clear();
            if (tvBank.SelectedNodes.Count != 1 || tvBank.SelectedDataNode == null) return;
            try
            {
                txtPreview.ShowContent(DbConnect.ReadImage("Select Content From Question Where QuestionID=@0", "Content", DbConnect.CnMain, tvBank.SelectedDataNode.Oid));
            }
            catch (Exception) { }
            statusBarPanel2.Text = "Đã chọn " + tvBank.SelectedNodes.Count + " câu";
        }

        /// <summary>The group the copies go into: that of the paper tree's selection, else the first.</summary>
        private int TargetGroup()
        {
            Node n = paperTree?.SelectedDataNode;
            while (n != null && !(n is GroupNode))
                n = n.Parent;
            if (n != null)
                return n.Id.ParseInt(0);
            return paperTree?.DataNodes.OfType<GroupNode>().Select(g => g.Id.ParseInt(0)).FirstOrDefault() ?? 0;
        }

        protected override void RunCmdDefault()
        {
            var chosen = tvBank.SelectedNodes.Select(n => n.Tag).OfType<QuestionNode>().Where(q => q.QuestionType != QuestionType.qtChild).ToList();
            if (chosen.Count == 0)
            {
                MsgBox.Show("Chưa chọn câu hỏi!");
                return;
            }
            SQLiteConnection cn = DbConnect.Connection;
            var columns = DbConnect.Select("Select * From Question Where 1=0", cn).Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            int order = 100 + DbConnect.Select("Select max(ifnull(TestOrderNo,0)) From Question Where SubjectID=@0", cn, PublicVars.CurPaperInfo.ID).Rows[0][0].ParseInt(0);
            int nbr = PubFuncs.QGetNextNbr(PublicVars.CurPaperInfo.ID, cn).ParseInt(1);
            int group = TargetGroup();
            if (cn.State != ConnectionState.Open)
                cn.Open();
            using (SQLiteTransaction tran = cn.BeginTransaction())
            using (SQLiteCommand cmd = cn.CreateCommand())
            {
                foreach (QuestionNode q in chosen)
                {
                    DataTable rows = DbConnect.Select("Select * From Question Where QuestionID=@0 Or ParentID=@0 Order By ifnull(ChildYN,0), ChildOrderNo", DbConnect.CnMain, q.Oid);
                    var cols = rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => columns.Contains(c, StringComparer.OrdinalIgnoreCase)).ToArray();
                    string sql = "Insert Into Question(" + string.Join(",", cols) + ") Values(" + string.Join(",", cols.Select((c, i) => "@" + i)) + ")";
                    foreach (DataRow r in rows.Rows)
                    {
                        bool child = r["ChildYN"].AsString() == bool.TrueString;
                        int childNo = r["ChildOrderNo"].ParseInt(0);
                        r["SubjectID"] = PublicVars.CurPaperInfo.ID;
                        r["OSubjectID"] = PublicVars.CurPaperInfo.SubID;
                        r["GroupNo"] = group;
                        r["Used"] = DBNull.Value;
                        r["TestOrderNo"] = child ? order + childNo : order;
                        r["QuestionNbr"] = nbr.AsString().PadLeft(6, '0') + (child ? "_" + childNo : "");
                        cmd.BatchSave(sql, cols.Select(c => r[c]).ToArray());
                    }
                    order += Math.Max(1, rows.Rows.Count - 1) * 100;
                    nbr++;
                }
                tran.Commit();
            }
            foreach (QuestionNode q in chosen)
                DbConnect.ExecSql("Update Question Set Used=ifnull(Used,0)+1 Where QuestionID=@0", DbConnect.CnMain, q.Oid);
            PublicVars.CurPaperInfo.CurQuestCount = PublicVars.CountQuestions(PublicVars.CurPaperInfo.ID);
            DialogResult = DialogResult.Yes;
            Close();
        }


        private void InitializeComponent()
        {
            tvBank = new PmtTree();
            cboClass = new PmtComboBox();
            chkFreeOnly = new PmtCheckBox();
            lblClass = new PmtLabel();
            txtPreview = new RichTextBox();
            split = new SplitContainer();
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
            chkFreeOnly.AutoSize = true;
            chkFreeOnly.Location = new Point(440, 31);
            chkFreeOnly.Text = "Chỉ lấy câu chưa dùng";
            chkFreeOnly.Name = "chkFreeOnly";
            tvBank.Dock = DockStyle.Fill;
            tvBank.BackColor = Color.White;
            tvBank.ForeColor = Color.Navy;
            tvBank.FullRowSelect = true;
            tvBank.ShowColumnHeader = true;
            tvBank.UseColumns = true;
            tvBank.ShowNodeToolTips = true;
            tvBank.SelectionMode = TreeSelectionMode.MultiSameParent;
            tvBank.Name = "tvBank";
            QBank.Column(tvBank, "Mã câu hỏi", 110, "Descr").ToolTipProvider = new ToolTipProvider();
            QBank.Column(tvBank, "Đáp án", 50, "TheAnswer");
            QBank.Column(tvBank, "ĐVKT", 60, "QClass");
            QBank.Column(tvBank, "Độ khó", 50, "DiffID");
            QBank.Column(tvBank, "Đã dùng", 55, "Used");
            tvBank.SelectionChanged += tvBank_SelectionChanged;
            tvBank.NodeMouseDoubleClick += (s, e) => RunCmdDefault();
            txtPreview.Dock = DockStyle.Fill;
            txtPreview.ReadOnly = true;
            txtPreview.BackColor = Color.White;
            split.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            split.Location = new Point(12, 58);
            split.Size = new Size(756, 390);
            split.SplitterDistance = 360;
            split.Panel1.Controls.Add(tvBank);
            split.Panel2.Controls.Add(txtPreview);
            LineLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            LineLabel.Location = new Point(-2, 458);
            bnOK1.Location = new Point(638, 468);
            bnOK1.Click += (s, e) => RunCmdDefault();
            bnExit1.Location = new Point(708, 468);
            SetTitle("Lấy Câu Hỏi Từ Ngân Hàng");
            ClientSize = new Size(780, 520);
            Controls.AddRange(new Control[] { lblClass, cboClass, chkFreeOnly, split });
            Name = "GetQuestions";
            Load += GetQuestions_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
