/*
 * Exports a selection of question-bank tree nodes to a single .mcx file. The caller sets Nodes
 * before the form runs, and the Tag type of the first node decides which subject, classes and
 * questions are read from the SQLite connection. RunCmdDefault validates the name and folder, then
 * collects subject, class and question entities into lists while advancing the progress bar. It
 * hands these lists to ImExData, which writes them to a temporary LiteDB file and zips it to the
 * chosen path. button1_Click wraps each run with a visible status label and resets the progress
 * bar afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using SelvaRa.Common;
using SelvaRa.TreeHelper;
using LiteDB;
using Aga.Controls.Tree;
using System.Data;

namespace SelvaRa.DB
{
    public class ExportQuestion : FormBase
    {
        private IContainer components;
        /// <summary>
        /// Defaults to the main connection, and every query in RunCmdDefault goes through this
        /// field.
        /// </summary>
        public SQLiteConnection Connection = DbConnect.CnMain;
        PmtSoft.Windows.Forms.PmtTextBox txtFolder;
        PmtSoft.Windows.Forms.PmtTextBox txtName;
        PmtSoft.Windows.Forms.PmtLabel pmtLabel2;
        PmtSoft.Windows.Forms.PmtLabel pmtLabel1;
        PmtSoft.Windows.Forms.PmtButton bnBrowse;
        PmtSoft.Windows.Forms.PmtLabel lblExec;
        public ProgressBar progg;
        PmtSoft.Windows.Forms.PmtCheckBox chkCheckVersion;
        /// <summary>
        /// The selected tree nodes to export. Every node is cast to the same Tag type as the first
        /// one, and the list needs at least one node because RunCmdDefault reads Nodes[0] before
        /// anything else.
        /// </summary>
        public List<TreeNodeAdv> Nodes;
        public ExportQuestion()
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }
        private void EExam_Load(object sender, EventArgs e)
        {

        }
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Returns false and moves focus to the control at fault when the trimmed name is empty, or
        /// when the folder is blank or does not exist on disk.
        /// </summary>
        private bool CheckInput()
        { 
            if(txtName.Text.Trim()=="")
            {
                PmtSoft.Windows.Forms.MsgBox.Show("Vui lòng nhập tên file!");
                txtName.Focus();
                return false;
            }
            if (txtFolder.Text.Trim() == "" || !Directory.Exists(txtFolder.Text))
            {
                PmtSoft.Windows.Forms.MsgBox.Show("Thư mục lưu file không đúng!");
                bnBrowse.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills three lists, qclass, qquest and sbj, based on the first node's Tag. Questions
        /// bring every class of their subject, and classes bring only the selected classes. Groups
        /// take their subject from the current paper, and subjects bring all of their questions and
        /// classes.
        /// </summary>
        protected override void RunCmdDefault()
        {
            if (!CheckInput()) return;
            List<QClassEnt> qclass = new List<QClassEnt>();
            List<QuestionEnt> qquest = new List<QuestionEnt>();
            List<SubjectEnt> sbj = new List<SubjectEnt>();
            // subid starts as the first node's own ID. It is replaced below for question, class
            // and group selections, and the subject branch does not use it.
            var b = Nodes[0].Tag;
            ObjectId subid = (b as Aga.Controls.Tree.Node).Oid;
            if (b is QuestionNode)
            {
                // Only the first question's subject is used, so all classes of that subject are
                // exported along with the selected questions.
                subid = (b as QuestionNode).SubjectID;
                qclass.AddRange(DbConnect.Select("Select * from qclass where subjectid=@0", Connection, subid).AsEnumerable()
                    .Select(r => new QClassEnt()
                    {
                        ClassID = OidConvert.ToGuid(r["ClassID"]),
                        ClassNbr = StringFunctions.AsString(r["ClassNbr"]),
                        Descr = StringFunctions.AsString(r["Descr"]),
                        SubjectID = OidConvert.ToGuid(subid)
                    }));
            }
            else if (b is ClassNode)
            {
                subid = (b as ClassNode).SubjectID;
                foreach (TreeNodeAdv n in Nodes)
                {
                    ClassNode cn = n.Tag as ClassNode;
                    qclass.Add(new QClassEnt()
                    {
                        ClassID = OidConvert.ToGuid(cn.Oid),
                        ClassNbr = cn.Nbr,
                        Descr = cn.Descr,
                        SubjectID = OidConvert.ToGuid(cn.SubjectID)
                    });
                }
            }
            else if (b is GroupNode)
            {
                // Group selections take the subject from the current paper rather than from the
                // nodes.
                subid = PublicVars.CurPaperInfo.ID;
            }
            // Maps one question row to an entity. Flags are stored as text and count as true only
            // when they read exactly "True". Null numeric columns become 0. An empty ClassID falls
            // back to the default class. QVersion is stamped with the running product version.
            Func<DataRow, QuestionEnt> getQuest = r =>
            {
                Guid cid = OidConvert.ToGuid(r["ClassID"]);
                return new QuestionEnt
                {
                    QuestionID = OidConvert.ToGuid(r["QuestionID"]),
                    ClassID = cid != Guid.Empty ? cid : OidConvert.ToGuid(PublicVars.DefaultClass),
                    Answer1 = r.Field<byte[]>("Answer1"),
                    Answer2 = r.Field<byte[]>("Answer2"),
                    Answer3 = r.Field<byte[]>("Answer3"),
                    Answer4 = r.Field<byte[]>("Answer4"),
                    Answer5 = r.Field<byte[]>("Answer5"),
                    Answer1SwapYN = StringFunctions.AsString(r["Answer1SwapYN"]) == "True",
                    Answer2SwapYN = StringFunctions.AsString(r["Answer2SwapYN"]) == "True",
                    Answer3SwapYN = StringFunctions.AsString(r["Answer3SwapYN"]) == "True",
                    Answer4SwapYN = StringFunctions.AsString(r["Answer4SwapYN"]) == "True",
                    Answer5SwapYN = StringFunctions.AsString(r["Answer5SwapYN"]) == "True",
                    ChildOrderNo = r.Field<Int64?>("ChildOrderNo").GetValueOrDefault(),
                    ChildSwapYN = StringFunctions.AsString(r["ChildSwapYN"]) == "True",
                    ChildYN = StringFunctions.AsString(r["ChildYN"]) == "True",
                    Content = r.Field<byte[]>("Content"),
                    CustomAnswer = r.Field<byte[]>("CustomAnswer"),
                    DiffID = r.Field<Int16?>("DiffID").GetValueOrDefault(),
                    GroupYN = StringFunctions.AsString(r["GroupYN"]) == "True",
                    MaxAnswerLen = r.Field<Int64?>("MaxAnswerLen").GetValueOrDefault(),
                    NoOfAnswers = r.Field<Int64?>("NoOfAnswers").GetValueOrDefault(),
                    NoOfChildren = r.Field<Int64?>("NoOfChildren").GetValueOrDefault(),
                    OSubjectID = OidConvert.ToGuid(r["OSubjectID"]),
                    ParentID = OidConvert.ToGuid(r["ParentID"]),
                    Question = r.Field<byte[]>("Question"),
                    QuestionNbr = StringFunctions.AsString(r["QuestionNbr"]),
                    SkipAnswersYN = StringFunctions.AsString(r["SkipAnswersYN"]) == "True",
                    TheAnswer = r.Field<Int64?>("TheAnswer").GetValueOrDefault(),
                    SubjectID = OidConvert.ToGuid(r["SubjectID"]),
                    HasMedia = r.Field<bool?>("HasMedia").GetValueOrDefault(),
                    MediaContent = r.Field<byte[]>("MediaContent"),
                    MediaName = StringFunctions.AsString(r["MediaName"]),
                    QVersion = PublicVars.ProductVersion
                }; 
            };
            // Subject exports move the bar from 0 to 70, one step per node. With 5 nodes it reads
            // 14, 28, 42, 56 and 70.
            if(b is SubjectNode)
            {
                int i = 1;
                foreach (TreeNodeAdv n in Nodes)
                {
                    SubjectNode sn = n.Tag as SubjectNode;
                    qquest.AddRange(DbConnect.Select("Select * from question where osubjectid=@0",
                        Connection, sn.Oid).AsEnumerable().Select(r =>
                        {
                            return getQuest(r);
                        }));
                    sbj.Add(new SubjectEnt()
                    {
                        Descr = sn.Descr,
                        SubjectID = OidConvert.ToGuid(sn.Oid),
                        SubjectNbr = sn.Nbr
                    });
                    // Each class is tagged with the selected node's subject ID rather than with a
                    // value read from the row.
                    qclass.AddRange(DbConnect.Select("Select * from qclass where subjectid=@0", Connection, sn.Oid).AsEnumerable()
                    .Select(r => new QClassEnt()
                    {
                        ClassID = OidConvert.ToGuid(r["ClassID"]),
                        ClassNbr = StringFunctions.AsString(r["ClassNbr"]),
                        Descr = StringFunctions.AsString(r["Descr"]),
                        SubjectID = OidConvert.ToGuid(sn.Oid)
                    }));
                    progg.Value = (int)Math.Round((float)((float)(i++) * 70f / (float)Nodes.Count), 0);
                }
            }
            else
            {
                // The subject row is looked up once by subid, so class, group and question exports
                // hold at most one subject.
                sbj.AddRange(DbConnect.Select("Select * from subject where subjectid=@0", Connection, subid)
                    .AsEnumerable().Select(r => new SubjectEnt()
                    {
                        Descr = StringFunctions.AsString(r["Descr"]),
                        SubjectID = OidConvert.ToGuid(subid),
                        SubjectNbr = StringFunctions.AsString(r["SubjectNbr"])
                    }));
                // Non-subject exports start at 10 and add up to 70 more, ending at 80. With 5
                // nodes the bar reads 24, 38, 52, 66 and 80.
                progg.Value = 10;
                int i = 1;
                int pval = progg.Value;
                if (b is ClassNode)
                {
                    foreach (TreeNodeAdv n in Nodes)
                    {
                        ClassNode cn = n.Tag as ClassNode;
                        // Each selected class gets one query, filtered by both its subject and its
                        // own ID.
                        qquest.AddRange(DbConnect.Select("Select * from question where osubjectid=@0 and classid=@1", Connection,
                            cn.SubjectID, cn.Oid).AsEnumerable().Select(r =>
                            {
                                return getQuest(r);
                            }));
                        progg.Value = pval + (int)Math.Round((float)((float)(i++) * 70f / (float)Nodes.Count), 0);
                    }

                }
                else if(b is GroupNode)
                {
                    foreach(TreeNodeAdv n in Nodes)
                    {
                        string gid = (n.Tag as GroupNode).Id;
                        // The group ID is passed as a string and matched against GroupNo within
                        // the resolved subject.
                        qquest.AddRange(DbConnect.Select("Select * from question where subjectid=@0 and GroupNo=@1", Connection,
                            subid, gid).AsEnumerable().Select(r =>
                            {
                                return getQuest(r);
                            }));
                        progg.Value = pval + (int)Math.Round((float)((float)(i++) * 70f / (float)Nodes.Count), 0);
                    }
                }
                else
                {
                    foreach (TreeNodeAdv n in Nodes)
                    {
                        ObjectId qid = (n.Tag as QuestionNode).Oid;
                        // Picks the question itself plus any rows whose parentid points at it, so
                        // selecting a parent question also exports its children.
                        qquest.AddRange(DbConnect.Select("Select * from question where questionid=@0 or parentid=@0",
                            Connection, qid).AsEnumerable().Select(r =>
                            {
                                return getQuest(r);
                            }));
                        progg.Value = pval + (int)Math.Round((float)((float)(i++) * 70f / (float)Nodes.Count), 0);
                    }
                }
            }
            // Stops before any file is written when no question matched, so classes and subjects
            // are never exported on their own.
            if (qquest.Count == 0)
            {
                PmtSoft.Windows.Forms.MsgBox.Show("Không có câu hỏi để xuất!");
                return;
            }
            string filename = Path.Combine(txtFolder.Text,txtName.Text.Trim()+".mcx");
            // IsAQ carries the checkbox state. SaveExport later updates this same stored
            // description's name and version but leaves IsAQ as written here.
            FileDesc d = new FileDesc()
            {
                FileName = txtName.Text.Trim(),
                Version = PublicVars.ProductVersion,
                IsAQ = chkCheckVersion.Checked
            };
            // Disposing ImExData deletes its temporary LiteDB file, so the zip has to be saved
            // inside this block.
            using (ImExData exd = new ImExData())
            {
                // The description is written first so that SaveExport finds and updates it instead
                // of inserting a second one.
                exd.WriteEntity<FileDesc>(new List<FileDesc>() { d });
                exd.WriteEntity<QClassEnt>(qclass);
                exd.WriteEntity<QuestionEnt>(qquest);
                exd.WriteEntity<SubjectEnt>(sbj);
                progg.Value = 90;
                exd.SaveExport(txtName.Text.Trim(),PublicVars.ProductVersion,filename);
                progg.Value = 100;
            }
            PmtSoft.Windows.Forms.MsgBox.Show("Đã xuất câu hỏi tại:\n"+filename);
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Refresh forces the label to paint before the export starts. The export runs on the
            // UI thread, so nothing repaints until it returns.
            lblExec.Visible = true;
            this.Refresh();
            RunCmdDefault();
            // Resets the bar whether the export finished or returned early.
            progg.Value = 0;
            lblExec.Visible = false;
        }
        private void bnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.Description = "Chọn thư mục xuất file";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                txtFolder.Text = fd.SelectedPath;
            }
        }
        /// <summary>
        /// Ctrl+J opens the folder picker, and the key is still passed to the base handler
        /// afterwards.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.J)
            {
                bnBrowse_Click(null, null);
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Attached to txtFolder's KeyDown so that Ctrl+J also works while that box has focus.
        /// </summary>
        private void ExportQuestion_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the controls and wires bnOK1 to the export and bnExit1 to closing the form.
        /// bnOK1, bnExit1, images and the header controls come from the base form and are only
        /// adjusted here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportQuestion));
            this.txtFolder = new PmtSoft.Windows.Forms.PmtTextBox();
            this.txtName = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.bnBrowse = new PmtSoft.Windows.Forms.PmtButton();
            this.lblExec = new PmtSoft.Windows.Forms.PmtLabel();
            this.progg = new System.Windows.Forms.ProgressBar();
            this.chkCheckVersion = new PmtSoft.Windows.Forms.PmtCheckBox();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.SuspendLayout();

            this.gLine1.Size = new System.Drawing.Size(562, 2);
            this.LineLabel.Location = new System.Drawing.Point(-9, 254);
            this.LineLabel.Size = new System.Drawing.Size(634, 2);
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(546, 20);
            this.shadow.Text = "Xuất Ngân Hàng Câu Hỏi";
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
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Location = new System.Drawing.Point(374, 281);
            this.bnOK1.Click += new System.EventHandler(this.button1_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(452, 281);
            this.bnExit1.Click += new System.EventHandler(this.button2_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(546, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 319);
            this.stInfo.Size = new System.Drawing.Size(546, 0);
            this.statusBarPanel2.Width = 426;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(546, 20);
            this.lblTitle.Text = "Xuất Ngân Hàng Câu Hỏi";
            // 
            // txtFolder
            // 
            this.txtFolder.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtFolder.ForeColor = System.Drawing.Color.Navy;
            this.txtFolder.Location = new System.Drawing.Point(128, 112);
            this.txtFolder.MaxLength = 100;
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(315, 20);
            this.txtFolder.TabIndex = 23;
            this.txtFolder.WaterMarkColor = System.Drawing.Color.Gray;
            this.txtFolder.WaterMarkText = "";
            this.txtFolder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ExportQuestion_KeyDown);
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtName.ForeColor = System.Drawing.Color.Navy;
            this.txtName.Location = new System.Drawing.Point(128, 54);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(315, 20);
            this.txtName.TabIndex = 22;
            this.txtName.WaterMarkColor = System.Drawing.Color.Gray;
            this.txtName.WaterMarkText = "";
            // 
            // pmtLabel2
            // 
            this.pmtLabel2.AutoSize = true;
            this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel2.Location = new System.Drawing.Point(14, 115);
            this.pmtLabel2.Name = "pmtLabel2";
            this.pmtLabel2.Size = new System.Drawing.Size(85, 13);
            this.pmtLabel2.TabIndex = 21;
            this.pmtLabel2.Text = "Thư mục xuất";
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel1.Location = new System.Drawing.Point(14, 57);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new System.Drawing.Size(77, 13);
            this.pmtLabel1.TabIndex = 20;
            this.pmtLabel1.Text = "Tên file xuất";
            // 
            // bnBrowse
            // 
            this.bnBrowse.Font = new System.Drawing.Font("Tahoma", 8F);
            this.bnBrowse.Location = new System.Drawing.Point(449, 110);
            this.bnBrowse.Name = "bnBrowse";
            this.bnBrowse.Size = new System.Drawing.Size(75, 23);
            this.bnBrowse.TabIndex = 75;
            this.bnBrowse.Text = "Browse";
            this.bnBrowse.UseVisualStyleBackColor = true;
            this.bnBrowse.Click += new System.EventHandler(this.bnBrowse_Click);
            // 
            // lblExec
            // 
            this.lblExec.AutoSize = true;
            this.lblExec.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblExec.FontShadow = System.Drawing.Color.Transparent;
            this.lblExec.ForeColor = System.Drawing.Color.Navy;
            this.lblExec.Location = new System.Drawing.Point(15, 205);
            this.lblExec.Name = "lblExec";
            this.lblExec.Size = new System.Drawing.Size(108, 13);
            this.lblExec.TabIndex = 87;
            this.lblExec.Text = "Đang thực hiện.....";
            this.lblExec.Visible = false;
            // 
            // progg
            // 
            this.progg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progg.Location = new System.Drawing.Point(18, 221);
            this.progg.Name = "progg";
            this.progg.Size = new System.Drawing.Size(506, 24);
            this.progg.Step = 1;
            this.progg.TabIndex = 86;
            // 
            // chkCheckVersion
            // 
            this.chkCheckVersion.AutoSize = true;
            this.chkCheckVersion.Location = new System.Drawing.Point(128, 162);
            this.chkCheckVersion.Name = "chkCheckVersion";
            this.chkCheckVersion.Size = new System.Drawing.Size(177, 17);
            this.chkCheckVersion.TabIndex = 88;
            this.chkCheckVersion.Text = "Có kiểm tra phiên bản khi import";
            this.chkCheckVersion.UseVisualStyleBackColor = true;

            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(546, 319);
            this.Controls.Add(this.chkCheckVersion);
            this.Controls.Add(this.lblExec);
            this.Controls.Add(this.progg);
            this.Controls.Add(this.bnBrowse);
            this.Controls.Add(this.pmtLabel1);
            this.Controls.Add(this.pmtLabel2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtFolder);
            this.Name = "ExportQuestion";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.Load += new System.EventHandler(this.EExam_Load);
            this.Controls.SetChildIndex(this.gLine1, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.txtFolder, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.pmtLabel2, 0);
            this.Controls.SetChildIndex(this.pmtLabel1, 0);
            this.Controls.SetChildIndex(this.bnBrowse, 0);
            this.Controls.SetChildIndex(this.progg, 0);
            this.Controls.SetChildIndex(this.lblExec, 0);
            this.Controls.SetChildIndex(this.chkCheckVersion, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

}
