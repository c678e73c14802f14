/*
 * Shows subjects and their classes as a two-level tree with question counts, and lets the user
 * add, edit, delete, import and export them against the main database. InitList rebuilds the whole
 * tree from one Subject query and one per-class count query, and LoadClass hangs each subject's
 * classes under it. Most edit paths end by calling InitList again rather than patching nodes.
 * Context-menu items are enabled from the current selection, and handlers open editor dialogs,
 * pass the chosen subject through shared PublicVars state, or run SQL directly. Deletion first
 * checks every exam's own storage file, and subjects or classes found there are not deleted.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Linq;
using DraraRio.Data;
using PmtSoft.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using SelvaRa.TreeHelper;
using SelvaRa.Common;
using SelvaRa.QBank;
using LiteDB;
using System.Collections.Generic;
using System.Data.SQLite;
using SelvaRa.DB;

namespace SelvaRa.Lists
{
    public class SubjectList : FormBase
    {
        private System.ComponentModel.IContainer components;
        private NodeTextBox nodeTextBox1;
        private NodeTextBox nodeTextBox2;
        private NodeTextBox nodeTextBox3;
        private NodeTextBox nodeTextBox4;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem mnuAddSub;
        private ToolStripMenuItem mnuEditSub;
        private ToolStripMenuItem mnuDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuClassAdd;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuBank;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mnuMatrix;
        /// <summary>
        /// Public, so code outside the form can reach the tree and its selection.
        /// </summary>
        public PmtTree tvMain;
		private PmtMenuButton bnSubAdd;
        private ToolStripSeparator mnuExSep;
        private ToolStripMenuItem mnuExport;
		private ToolStripMenuItem mnuImport;

		public SubjectList()
        {
            InitializeComponent();
        }
        
        private void bnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the children of one subject node from the shared class table. It keeps rows
        /// whose subjectid matches the node's Oid and sorts them by classnbr. Existing children are
        /// cleared first, so calling it again does not duplicate them. The CNT column from
        /// loadAllClass becomes each class's question count.
        /// </summary>
        private void LoadClass(DataTable cls, Node sub)
        {
            var data = from r in cls.AsEnumerable()
                        where PubFuncs.GetID(r["subjectid"]) == sub.Oid
                        orderby r["classnbr"]
                        select r;
            sub.Nodes.Clear();
            foreach (var cl in data)
            {
                var s = StringFunctions.AsString(cl["CNT"]);
                var childNode = new ClassNode(StringFunctions.AsString(cl["ClassID"]))
                {
                    Nbr = StringFunctions.AsString(cl["ClassNbr"]),
                    Descr = StringFunctions.AsString(cl["Descr"]),
                    SubjectID = sub.Oid,
                    NoOfQuestion = s
                };
                sub.Nodes.Add(childNode);
            }
        }

        /// <summary>
        /// Counts questions per class. The inner union takes standalone questions (neither group
        /// nor child) under their own ClassID, plus each child question under its parent's ClassID,
        /// so group parents themselves are not counted. The left join keeps classes with no
        /// questions, and count(questionid) skips the resulting nulls, giving 0.
        /// </summary>
        private DataTable loadAllClass()
        {
            return DbConnect.Select(@"
Select c.*, count(questionid) cnt 
From QClass c left join (
	select ClassID,QuestionID from Question where ifnull(GroupYN,0)=0 and ifnull(ChildYN,0)=0
	union select p.ClassID,c.QuestionID from Question c, Question p where c.ParentID=p.QuestionID
) q on c.ClassID=q.ClassID
group by classnbr,c.descr,c.classid,c.subjectid", DbConnect.CnMain);
        }

        /// <summary>
        /// Clears and refills the whole tree. Per-class counts are grouped by subject id once and
        /// then summed per subject row: a subject whose classes hold 3 and 4 questions shows "7".
        /// NoOfAnswersMax is always the fixed text "5". AnswerOption is "True" only when the
        /// column's value equals boolean true.
        /// </summary>
        private void InitList()
        {
            DataTable subj = DbConnect.Select("Select * From Subject Order by SubjectNbr", DbConnect.CnMain);
            var allclass = loadAllClass();

            tvMain.DataNodes.Clear();
            SubjectNode subNode;
            // cnt is read as a nullable long, so a null count becomes 0 before summing.
            var summt = allclass.AsEnumerable().Select(r => new {sid= PubFuncs.GetID(r["SubjectID"]), number=r.Field<long?>("cnt") ?? 0 })
                    .GroupBy(r => r.sid).ToList();

            foreach (DataRow sr in subj.Rows)
            {
                var l = summt.FirstOrDefault(r => r.Key == PubFuncs.GetID(sr["SubjectID"])).Sum(r => r.number);

                subNode = new SubjectNode()
                {
                    Id = StringFunctions.AsString(sr["SubjectID"]),
                    Nbr = StringFunctions.AsString(sr["SubjectNbr"]),
                    Descr = StringFunctions.AsString(sr["Descr"]),
                    NoOfAnswersMax = "5",
                    NoOfQuestion = StringFunctions.AsString(l),
                    AnswerOption = sr["AnswerOption"].Equals(true).ToString()
                };

                LoadClass(allclass, subNode);
                tvMain.DataNodes.Add(subNode);
            }
        }

        private void SubjectList_Load(object sender, EventArgs e)
        {
            // The tooltip connection is set before the tree loads, in case its nodes need it while
            // being drawn; the exam's connection is put back on closing.
            var conn = ToolTipProvider.conn;
            FormClosed += (s, a) => ToolTipProvider.conn = conn;
            ToolTipProvider.conn = DbConnect.CnMain;
            InitList();
            // An empty MaximumSize means no size limit, so maximizing can fill the screen.
            MaximumSize = new Size(0, 0);
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// The tree is reloaded only when the editor's ncnt is above zero.
        /// </summary>
        private void mnuitAddSubject_Click(object sender, EventArgs e)
        {
            SubEditor frm = new SubEditor();
            frm.ShowDialog();
            if (frm.ncnt > 0)
            {
                InitList();
            }
        }

        /// <summary>
        /// Double-click and the edit menu both land here. A subject node opens the subject editor;
        /// any other node is treated as a class and opened with its parent subject's id. On Yes,
        /// the node's displayed fields are updated in place instead of reloading the tree.
        /// </summary>
        private void mnuitEdit_Click(object sender, EventArgs e)
        {
            if (tvMain.SelectedDataNode is SubjectNode)
            {
                SubEditor frm = new SubEditor()
                {
                    SubjectID = tvMain.SelectedDataNode.Oid,
                };

                if (ShowForm(frm) == DialogResult.Yes)
                {
                    (tvMain.SelectedDataNode as SubjectNode).Descr = frm.Descr;
                    (tvMain.SelectedDataNode as SubjectNode).Nbr = frm.Nbr;
                }
            }
            else
            {
                ClassEditor frm = new ClassEditor()
                {
                    SubjID = tvMain.SelectedDataNode.Parent.Oid,
                    ClassID = tvMain.SelectedDataNode.Oid,
                };

                if (ShowForm(frm) == DialogResult.Yes)
                {
                    (tvMain.SelectedDataNode as ClassNode).Descr = frm.Descr;
                }
            }
        }

        /// <summary>
        /// Selection can only span nodes under one parent (MultiSameParent), so the kind of the
        /// focused node decides whether the whole selection is deleted as subjects or as classes.
        /// Use in an exam blocks deletion outright, while existing questions only ask for
        /// confirmation. The tree is rebuilt at the end.
        /// </summary>
        private void mnuitDelete_Click(object sender, EventArgs e)
        {
            if (MsgBox.Show("Xóa các mục đã chọn?", MsgBoxButton.OKCancelDefault) != DialogResult.Yes)
                return;

            if (tvMain.SelectedDataNode is SubjectNode)
            {
                if (!CheckExams(true))
                {
                    MsgBox.Show("Môn học đã được ra đề thi, phải xóa ở các kỳ thi trước!");
                    return;
                }
                if (!CheckSubjDel())
                {
                    if (MsgBox.Show("Môn học đã có câu hỏi, tiếp tục xóa!", MsgBoxButton.OKCancelDefault) != DialogResult.Yes)
                        return;
                }

                foreach (TreeNodeAdv n in tvMain.SelectedNodes)
                {
                    // One call removes the subject row, every question filed under it by
                    // OSubjectID, and all of its classes.
                    DbConnect.ExecSql("Delete From Subject Where SubjectID=@0;Delete From Question Where OSubjectID=@0;Delete From QClass Where SubjectID=@0"
                        , DbConnect.CnMain, (n.Tag as BaseNode).Oid);
                    // If the current paper info refers to the deleted subject by number, that
                    // number is cleared.
                    if ((n.Tag as SubjectNode).Nbr == PublicVars.CurPaperInfo.Nbr)
                        PublicVars.CurPaperInfo.Nbr = "";
                }
            }
            else
            {
                if (!CheckExams(false))
                {
                    MsgBox.Show("Đơn vị kiến thức đã có trong đề thi, phải xóa ở các kỳ thi trước!");
                    return;
                }
                if (!CheckClassDel())
                {
                    if (MsgBox.Show("Đơn vị kiến thức đã có câu hỏi, tiếp tục xóa!", MsgBoxButton.OKCancelDefault) != DialogResult.Yes)
                        return;
                }

                // Class number "0" is the default class that the file import creates for each new
                // subject. Each selected default class asks once, and cancelling abandons the
                // whole deletion before anything is removed.
                foreach (TreeNodeAdv n in tvMain.SelectedNodes)
                {
                    if ((n.Tag as ClassNode).Nbr == "0")
                    {
                        if (MsgBox.Show("Không thể xóa đơn vị mặc định (00). Tiếp tục?", MsgBoxButton.OKCancelDefault) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                }

                // If the user went on, default classes are skipped and only the others are
                // deleted.
                foreach (TreeNodeAdv n in tvMain.SelectedNodes)
                {
                    if ((n.Tag as ClassNode).Nbr != "0")
                    {
                        DbConnect.ExecSql("Delete From QClass Where ClassID=@0", DbConnect.CnMain, (n.Tag as BaseNode).Oid);
                    }
                }
            }

            InitList();
        }

        private bool CheckSubjDel()
        {
            return CheckDelete("OSubjectID");
        }

        private bool CheckClassDel()
        {
            return CheckDelete("ClassID");
        }

        /// <summary>
        /// Returns false as soon as any selected node has a Question row with its Oid in the named
        /// column. Returns true when none do, which includes an empty selection.
        /// </summary>
        private bool CheckDelete(string idName)
        {
            foreach (TreeNodeAdv n in tvMain.SelectedNodes)
            {
                if (DbConnect.Select("Select 1 From Question Where " + idName + "=@0", DbConnect.CnMain, (n.Tag as BaseNode).Oid).Rows.Count > 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Looks in each exam's own SQLite file, found as DataDir/ExamNbr/examstorage.dll, and
        /// skips exams whose file does not exist. For a subject it checks that file's Subject table
        /// by ParentID; for a class it checks the Question table by ClassID. It returns false on
        /// the first hit. A query that throws is ignored, so that node counts as unused in that
        /// exam.
        /// </summary>
        private bool CheckExams(bool issub)
        {
            DataTable dx;
            foreach (DataRow rows in DbConnect.Select("Select * From Exam", DbConnect.CnMain).Rows)
            {
                SQLiteConnection cn;
                string fname = DbConnect.CombinePath(PublicVars.DataDir, new[] { StringFunctions.AsString(rows["ExamNbr"]), "examstorage.dll" });
                if (System.IO.File.Exists(fname))
                {
                    cn = DbConnect.GetConnection(fname);
                    foreach (TreeNodeAdv n in tvMain.SelectedNodes)
                    {
                        try
                        {
                            if (issub)
                                dx = DbConnect.Select("Select 1 From Subject Where ParentID=@0", cn, (n.Tag as BaseNode).Oid);
                            else
                                dx = DbConnect.Select("Select 1 From Question Where ClassID=@0", cn, (n.Tag as BaseNode).Oid);
                            if (dx.Rows.Count > 0)
                            {
                                return false;
                            }
                        }
                        catch { }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Every item is disabled first, then re-enabled by selection. With nothing selected, only
        /// adding a subject is allowed. With several nodes, only delete and export are allowed.
        /// With exactly one node, every item is enabled.
        /// </summary>
        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (var item in contextMenu.Items)
            {
                (item as ToolStripItem).Enabled = false;
            }
            if (tvMain.SelectedNode == null)
            {
                mnuAddSub.Enabled = true;
                return;
            }
            mnuExport.Enabled = tvMain.SelectedNodes.Count > 0;
            if (tvMain.SelectedNodes.Count > 1)
            {
                mnuDelete.Enabled = true;
                return;
            }

            mnuDelete.Enabled = true;
            mnuAddSub.Enabled = true;
            mnuMatrix.Enabled = tvMain.SelectedNodes.Count == 1;
            if (tvMain.SelectedNodes.Count == 1)
                mnuEditSub.Enabled = true;
            mnuClassAdd.Enabled = tvMain.SelectedNodes.Count == 1;
            mnuBank.Enabled = ((tvMain.SelectedNodes.Count == 1) || (tvMain.SelectedDataNode is ClassNode));
            mnuImport.Enabled = tvMain.SelectedNodes.Count == 1;
        }

        /// <summary>
        /// Closing with Yes requires at least one selected node.
        /// </summary>
        protected override void RunCmdDefault()
        {
            if (tvMain.SelectedNodes.Count == 0)
            {
                MsgBox.Show("Chưa chọn môn học!");
                return;
            }
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void bnOK1_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }

        /// <summary>
        /// When a class is selected, the new class goes under its parent subject. After a Yes, only
        /// that subject's children are reloaded from a fresh count query and its row is expanded,
        /// leaving other subjects untouched.
        /// </summary>
        private void mnuClassAdd_Click(object sender, EventArgs e)
        {
            var subject = tvMain.SelectedDataNode.Oid;
            if (tvMain.SelectedDataNode is ClassNode)
                subject = tvMain.SelectedDataNode.Parent.Oid;
            
            ClassEditor frm = new ClassEditor()
            {
                SubjID = subject,
            };

            if (ShowForm(frm) == DialogResult.Yes)
            {
                Node sub = tvMain.SelectedDataNode;
                TreeNodeAdv snode = tvMain.SelectedNode;
                if (!(sub is SubjectNode))
                {
                    sub = sub.Parent;
                    snode = snode.Parent;
                }
                sub.Nodes.Clear();
                LoadClass(loadAllClass(), sub);
                snode.IsExpanded = true;
            }
        }

        /// <summary>
        /// The subject id is passed through the shared PublicVars.SubParentID rather than the form.
        /// A selected class is also passed to the form through currClassID.
        /// </summary>
        private void mnuBank_Click(object sender, EventArgs e)
        {
            QBank.QBank frm = new QBank.QBank();
            if (tvMain.SelectedDataNode is SubjectNode)
            {
                PublicVars.SubParentID = tvMain.SelectedDataNode.Oid;
            }
            else
            {
                if (tvMain.SelectedDataNode is ClassNode)
                    frm.currClassID = tvMain.SelectedDataNode.Oid;
                PublicVars.SubParentID = tvMain.SelectedDataNode.Parent.Oid;
            }
            ShowForm(frm);
        }

        /// <summary>
        /// The subject is passed through PublicVars.CurPaperInfo, whose SubID and SubDescr are set
        /// before the form is shown. For a class, both come from its parent subject.
        /// </summary>
        private void mnuMatrix_Click(object sender, EventArgs e)
        {
            MatrixList frm = new MatrixList();
            if (tvMain.SelectedDataNode is SubjectNode)
            {
                PublicVars.CurPaperInfo.SubID = tvMain.SelectedDataNode.Oid;
                PublicVars.CurPaperInfo.SubDescr = (tvMain.SelectedDataNode as SubjectNode).Descr;
            }
            else
            {
                PublicVars.CurPaperInfo.SubID = tvMain.SelectedDataNode.Parent.Oid;
                PublicVars.CurPaperInfo.SubDescr = (tvMain.SelectedDataNode.Parent as SubjectNode).Descr;
            }
            ShowForm(frm);
        }

        /// <summary>
        /// Does nothing without a selected node; otherwise it reuses the delete handler with null
        /// arguments.
        /// </summary>
        private void tvMain_DeleteKeyDown(object sender, EventArgs e)
        {
            if (tvMain.SelectedDataNode != null)
                mnuitDelete_Click(null, null);
        }

        /// <summary>
        /// Does nothing without a selected node; otherwise it reuses the edit handler with null
        /// arguments.
        /// </summary>
        private void tvMain_DoubleClick(object sender, EventArgs e)
        {
            if (tvMain.SelectedDataNode != null)
                mnuitEdit_Click(null, null);
        }

        /// <summary>
        /// Imports subjects and classes from a file whose columns are listed in the prompt; only
        /// mamon is required. Codes are uppercased on both the file side and the database side, so
        /// matching ignores case. Each file row gets a new id up front, which later becomes the
        /// class id of any class that row creates.
        /// </summary>
        private void bnSubAdd_Click(object sender, EventArgs e)
        {
            MsgBox.Show("Chọn file theo cấu trúc:\n- mamon,tenmon: nhập danh sách môn học\n- mamon,madv,tendv: nhập danh sách đơn vị kiến thức\n- mamon,tenmon,madv,tendv: nhập danh sách môn + đơn vị kiến thức!");
            var s = Vars.OpenFile();
            if (s != "")
            {
                var data = DraraRio.Data.ExternalData.ReadData(s, "data", "YES");
                if (data.Rows.Count > 0)
                {
                    if (!data.Columns.Contains("mamon"))
                    {
                        MsgBox.Show("File không có cột mamon");
                        return;
                    }
                    var list = data.AsEnumerable().Select(r => new
                        {
                            id = PubFuncs.CreateID(null),
                            mamon = StringFunctions.UpperCase(StringFunctions.AsString(r["mamon"])),
                            tenmon = data.Columns.Contains("tenmon") ? StringFunctions.AsString(r["tenmon"]) : "",
                            madv = data.Columns.Contains("madv") ? StringFunctions.UpperCase(StringFunctions.AsString(r["madv"])) : "",
                            tendv = data.Columns.Contains("tendv") ? StringFunctions.AsString(r["tendv"]) : "",
                        })
                        .ToList();
                    var sub = DbConnect.Select("select subjectid,subjectnbr from subject", DbConnect.CnMain)
                        .AsEnumerable().Select(r => new
                        {
                            id = PubFuncs.GetID(r[0]),
                            mamon = StringFunctions.UpperCase(StringFunctions.AsString(r[1])),
                            tenmon = ""
                        }).ToList();
                    // New subjects are the distinct (code, name) pairs that have a name, each
                    // given its own id. Rows with only a code can add classes to existing subjects
                    // but never create a subject.
                    var allsub = list.Where(r => !string.IsNullOrEmpty(r.tenmon))
                        .Select(r => new { r.mamon, r.tenmon }).Distinct()
                        .Select(r => new {
                            id = PubFuncs.CreateID(null),
                            r.mamon,
                            r.tenmon
                        }).ToList();

                    var n = 0;
                    var m = 0;
                    if (allsub.Count > 0)
                    {
                        foreach (var r in allsub)
                        {
                            // A subject is inserted only when its code is not already in the
                            // database, together with a default class numbered "0". n counts these
                            // subjects.
                            if (sub.FirstOrDefault(x => x.mamon == r.mamon) == null)
                            {
                                DbConnect.ExecSql("insert into subject(subjectid,subjectnbr,descr) values(@0,@1,@2)", DbConnect.CnMain, r.id, r.mamon, r.tenmon);
                                DbConnect.ExecSql("insert into qclass(subjectid,classid,classnbr,descr) values(@0,@1,@2,@3)", DbConnect.CnMain, r.id, PubFuncs.CreateID(null), "0", "Chưa phân loại");
                                n++;
                            }
                        }
                    }

                    // Classes are read after the inserts, so the new default classes are included
                    // in the duplicate check below.
                    var cls = DbConnect.Select("select subjectid,classid,classnbr from qclass", DbConnect.CnMain)
                        .AsEnumerable().Select(r => new
                        {
                            sid = PubFuncs.GetID(r[0]),
                            id = PubFuncs.GetID(r[1]),
                            madv = StringFunctions.UpperCase(StringFunctions.AsString(r[2]))
                        }).ToList();
                    // allsub's elements have the same shape as sub's (id, mamon, tenmon), so new
                    // subjects can be appended and the join below finds their ids.
                    sub.AddRange(allsub.Where(r => !sub.Any(x => x.mamon == r.mamon)));
                    // Rows with a class code are joined to subjects by code. Rows whose code
                    // matches no subject are dropped, and classes that already exist for that
                    // subject with the same code are skipped. Example: file rows A,Math,01,Algebra
                    // and A,Math,02,Geometry, where A is new, give n = 1 and m = 2.
                    var alcls = list.Where(r => r.madv != "").Join(sub, c => c.mamon, s => s.mamon, (c, s) => new
                        {
                            sid = s.id,
                            id = c.id,
                            c.madv,
                            c.tendv,
                        })
                        .Where(r => !cls.Any(x => x.sid == r.sid && x.madv == r.madv)).ToList();
                    foreach (var r in alcls)
                    {
                        DbConnect.ExecSql("insert into qclass(subjectid,classid,classnbr,descr) values(@0,@1,@2,@3)", DbConnect.CnMain, r.sid, r.id, r.madv, r.tendv);
                        m++;
                    }
                    InitList();
                    MsgBox.Show($"Đã nhập {n} môn học và {m} đơn vị kiến thức");
                    return;
                }
                MsgBox.Show("File không có dữ liệu");
            }
        }

        /// <summary>
        /// Passes the selected tree nodes as a list to the export dialog.
        /// </summary>
        private void mnuExport_Click(object sender, EventArgs e)
        {
            ExportQuestion frm = new ExportQuestion()
            {
                Nodes = tvMain.SelectedNodes.ToList(),
            };
            frm.ShowDialog(this);
        }

		/// <summary>
		/// Nothing happens unless the dialog's CanImport returns true. A selected class sets both
		/// the subject and class ids, and a selected subject sets only the subject id; each is
		/// converted to a Guid. The tree is reloaded only when ImportCount is above zero.
		/// </summary>
		private void mnuImport_Click(object sender, EventArgs e)
		{
			ImportQuestion frm = new ImportQuestion();
			if (!frm.CanImport())
				return;
			SubjectNode sub;
			if (tvMain.SelectedDataNode is ClassNode)
			{
				frm.SubjectID = OidConvert.ToGuid((tvMain.SelectedDataNode as ClassNode).SubjectID);
				frm.ClassID = OidConvert.ToGuid(tvMain.SelectedDataNode.Oid);
				sub = tvMain.SelectedDataNode.Parent as SubjectNode;
			}
			else
			{
				frm.SubjectID = OidConvert.ToGuid(tvMain.SelectedDataNode.Oid);
				sub = tvMain.SelectedDataNode as SubjectNode;
			}
			frm.txtSubName.Text = sub.Nbr + "-" + sub.Descr;
			frm.ShowDialog(this);
			if (frm.ImportCount > 0)
			{
                InitList();
			}

		}
        #region Designer

        /// <summary>
        /// Designer components are disposed only on explicit disposal, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tree columns 0 to 3 are bound to the Nbr, Descr, NoOfAnswersMax and NoOfQuestion
        /// properties that InitList and LoadClass fill. The context menu, the double-click handler
        /// and the delete-key handler are all attached to tvMain here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubjectList));
            Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn2 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn3 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn4 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel treeModel1 = new Aga.Controls.Tree.TreeModel();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAddSub = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClassAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditSub = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBank = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMatrix = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExSep = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox3 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox4 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.tvMain = new Aga.Controls.Tree.PmtTree();
            this.bnSubAdd = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // gLine1
            // 
            this.gLine1.Size = new System.Drawing.Size(709, 2);
            // 
            // LineLabel
            // 
            this.LineLabel.Visible = false;
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(693, 20);
            this.shadow.Text = "Danh Mục Môn Học/Đơn Vị Kiến Thức";
            // 
            // images
            // 
            this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            this.images.Images.SetKeyName(0, "");
            this.images.Images.SetKeyName(1, "");
            this.images.Images.SetKeyName(2, "");
            this.images.Images.SetKeyName(3, "");
            this.images.Images.SetKeyName(4, "");
            this.images.Images.SetKeyName(5, "");
            this.images.Images.SetKeyName(6, "");
            this.images.Images.SetKeyName(7, "");
            this.images.Images.SetKeyName(8, "");
            this.images.Images.SetKeyName(9, "");
            this.images.Images.SetKeyName(10, "");
            this.images.Images.SetKeyName(11, "");
            this.images.Images.SetKeyName(12, "");
            this.images.Images.SetKeyName(13, "");
            this.images.Images.SetKeyName(14, "");
            this.images.Images.SetKeyName(15, "");
            this.images.Images.SetKeyName(16, "");
            this.images.Images.SetKeyName(17, "");
            this.images.Images.SetKeyName(18, "");
            this.images.Images.SetKeyName(19, "");
            this.images.Images.SetKeyName(20, "");
            this.images.Images.SetKeyName(21, "");
            this.images.Images.SetKeyName(22, "");
            this.images.Images.SetKeyName(23, "");
            this.images.Images.SetKeyName(24, "");
            this.images.Images.SetKeyName(25, "");
            this.images.Images.SetKeyName(26, "");
            this.images.Images.SetKeyName(27, "");
            this.images.Images.SetKeyName(28, "");
            this.images.Images.SetKeyName(29, "");
            this.images.Images.SetKeyName(30, "");
            this.images.Images.SetKeyName(31, "");
            this.images.Images.SetKeyName(32, "");
            // 
            // bnOK1
            // 
            this.bnOK1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Location = new System.Drawing.Point(522, 620);
            this.bnOK1.Click += new System.EventHandler(this.bnOK1_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(607, 620);
            this.bnExit1.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(691, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 658);
            this.stInfo.Size = new System.Drawing.Size(691, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 571;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(693, 20);
            this.lblTitle.Text = "Danh Mục Môn Học/Đơn Vị Kiến Thức";
            // 
            // contextMenu
            // 
            this.contextMenu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddSub,
            this.toolStripSeparator3,
            this.mnuClassAdd,
            this.toolStripSeparator1,
            this.mnuEditSub,
            this.toolStripSeparator2,
            this.mnuDelete,
            this.toolStripMenuItem1,
            this.mnuBank,
            this.toolStripMenuItem2,
            this.mnuMatrix,
            this.mnuExSep,
            this.mnuExport,
            this.mnuImport});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(237, 244);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // mnuAddSub
            // 
            this.mnuAddSub.Name = "mnuAddSub";
            this.mnuAddSub.Size = new System.Drawing.Size(236, 22);
            this.mnuAddSub.Text = "Thêm môn học";
            this.mnuAddSub.Click += new System.EventHandler(this.mnuitAddSubject_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuClassAdd
            // 
            this.mnuClassAdd.Name = "mnuClassAdd";
            this.mnuClassAdd.Size = new System.Drawing.Size(236, 22);
            this.mnuClassAdd.Text = "Thêm đơn vị kiến thức";
            this.mnuClassAdd.Click += new System.EventHandler(this.mnuClassAdd_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuEditSub
            // 
            this.mnuEditSub.Name = "mnuEditSub";
            this.mnuEditSub.Size = new System.Drawing.Size(236, 22);
            this.mnuEditSub.Text = "Sửa thông tin";
            this.mnuEditSub.Click += new System.EventHandler(this.mnuitEdit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(236, 22);
            this.mnuDelete.Text = "Xóa";
            this.mnuDelete.Click += new System.EventHandler(this.mnuitDelete_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuBank
            // 
            this.mnuBank.Name = "mnuBank";
            this.mnuBank.Size = new System.Drawing.Size(236, 22);
            this.mnuBank.Text = "Ngân hàng câu hỏi";
            this.mnuBank.Click += new System.EventHandler(this.mnuBank_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuMatrix
            // 
            this.mnuMatrix.Name = "mnuMatrix";
            this.mnuMatrix.Size = new System.Drawing.Size(236, 22);
            this.mnuMatrix.Text = "Ma trận chọn đề";
            this.mnuMatrix.Click += new System.EventHandler(this.mnuMatrix_Click);
            // 
            // mnuExSep
            // 
            this.mnuExSep.Name = "mnuExSep";
            this.mnuExSep.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new System.Drawing.Size(236, 22);
            this.mnuExport.Text = "Export ngân hàng câu hỏi";
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // nodeTextBox2
            // 
            this.nodeTextBox2.DataPropertyName = "Nbr";
            this.nodeTextBox2.MaskedTexBox = null;
            // 
            // nodeTextBox1
            // 
            this.nodeTextBox1.Column = 1;
            this.nodeTextBox1.DataPropertyName = "Descr";
            this.nodeTextBox1.MaskedTexBox = null;
            // 
            // nodeTextBox3
            // 
            this.nodeTextBox3.Column = 2;
            this.nodeTextBox3.DataPropertyName = "NoOfAnswersMax";
            this.nodeTextBox3.MaskedTexBox = null;
            this.nodeTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nodeTextBox4
            // 
            this.nodeTextBox4.Column = 3;
            this.nodeTextBox4.DataPropertyName = "NoOfQuestion";
            this.nodeTextBox4.MaskedTexBox = null;
            this.nodeTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tvMain
            // 
            this.tvMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvMain.BackColor = System.Drawing.SystemColors.Window;
            this.tvMain.BgHeaderColor = System.Drawing.SystemColors.Control;
            treeColumn1.BgColor = System.Drawing.Color.White;
            treeColumn1.Header = "Mã";
            treeColumn1.Width = 100;
            treeColumn2.BgColor = System.Drawing.Color.White;
            treeColumn2.Header = "Tên";
            treeColumn2.Width = 250;
            treeColumn3.BgColor = System.Drawing.Color.White;
            treeColumn3.Header = "Số lựa chọn";
            treeColumn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            treeColumn3.Width = 100;
            treeColumn4.BgColor = System.Drawing.Color.White;
            treeColumn4.Header = "Số câu hỏi";
            treeColumn4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            treeColumn4.Width = 100;
            this.tvMain.Columns.Add(treeColumn1);
            this.tvMain.Columns.Add(treeColumn2);
            this.tvMain.Columns.Add(treeColumn3);
            this.tvMain.Columns.Add(treeColumn4);
            this.tvMain.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvMain.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tvMain.ContextMenuStrip = this.contextMenu;
            this.tvMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvMain.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvMain.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvMain.ForeColor = System.Drawing.Color.Navy;
            this.tvMain.FullRowSelect = true;
            this.tvMain.GridLineColor = System.Drawing.Color.LightGray;
            this.tvMain.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvMain.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvMain.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvMain.Location = new System.Drawing.Point(12, 31);
            this.tvMain.Model = treeModel1;
            this.tvMain.Name = "tvMain";
            this.tvMain.NodeControls.Add(this.nodeTextBox2);
            this.tvMain.NodeControls.Add(this.nodeTextBox1);
            this.tvMain.NodeControls.Add(this.nodeTextBox3);
            this.tvMain.NodeControls.Add(this.nodeTextBox4);
            this.tvMain.SelectedNode = null;
            this.tvMain.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.tvMain.ShowColumnHeader = true;
            this.tvMain.ShowGrid = true;
            this.tvMain.Size = new System.Drawing.Size(667, 571);
            this.tvMain.TabIndex = 0;
            this.tvMain.UnselectWhenNullRow = true;
            this.tvMain.UseColumns = true;
            this.tvMain.DeleteKeyDown += new System.EventHandler(this.tvMain_DeleteKeyDown);
            this.tvMain.DoubleClick += new System.EventHandler(this.tvMain_DoubleClick);
            // 
            // bnSubAdd
            // 
            this.bnSubAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnSubAdd.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Left;
            this.bnSubAdd.BackColor = System.Drawing.Color.Transparent;
            this.bnSubAdd.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnSubAdd.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnSubAdd.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnSubAdd.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnSubAdd.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnSubAdd.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnSubAdd.FadingSpeed = 35;
            this.bnSubAdd.FlatAppearance.BorderSize = 0;
            this.bnSubAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSubAdd.ForeColor = System.Drawing.Color.Navy;
            this.bnSubAdd.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
            this.bnSubAdd.Image = ((System.Drawing.Image)(resources.GetObject("bnSubAdd.Image")));
            this.bnSubAdd.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Middle;
            this.bnSubAdd.ImageOffset = 0;
            this.bnSubAdd.IsPressed = false;
            this.bnSubAdd.KeepPress = false;
            this.bnSubAdd.Location = new System.Drawing.Point(12, 620);
            this.bnSubAdd.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSubAdd.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSubAdd.Name = "bnSubAdd";
            this.bnSubAdd.Radius = 4;
            this.bnSubAdd.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnSubAdd.Size = new System.Drawing.Size(131, 26);
            this.bnSubAdd.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnSubAdd.SplitDistance = 0;
            this.bnSubAdd.TabIndex = 76;
            this.bnSubAdd.Text = "Nhập từ excel";
            this.bnSubAdd.Title = "";
            this.bnSubAdd.UseVisualStyleBackColor = true;
            this.bnSubAdd.Click += new System.EventHandler(this.bnSubAdd_Click);
            // 
            // mnuImport
            // 
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Size = new System.Drawing.Size(236, 22);
            this.mnuImport.Text = "Import ngân hàng câu hỏi";
            this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
            // 
            // SubjectList
            // 
            this.ClientSize = new System.Drawing.Size(691, 658);
            this.Controls.Add(this.bnSubAdd);
            this.Controls.Add(this.tvMain);
            this.Name = "SubjectList";
            this.Text = "RalvaLio v2008.09A - Chương Trình Trộn Đề Thi Trắc Nghiệm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SubjectList_Load);
            this.Controls.SetChildIndex(this.gLine1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.tvMain, 0);
            this.Controls.SetChildIndex(this.bnSubAdd, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
