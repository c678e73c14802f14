/*
 * Runs the main window that manages exams and their subjects or papers in two tree views, and
 * opens the dialogs for editing, question banks, scanning and marking. Loading the form fills the
 * exam tree. Selecting an exam reopens the exam database through DbConnect and rebuilds the
 * subject tree. Selecting a subject writes the choice into PublicVars, which the opened dialogs
 * read, and enables or disables the buttons for that selection. CheckLS validates the licence at
 * load and starts 30-second timers that can downgrade the title and product info later on the UI
 * thread. Closing the form can launch an update batch script.
 */
using AQ.Common.Security;
using AQControl;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using SelvaRa.Common;
using SelvaRa.Exam;
using SelvaRa.Lists;
using SelvaRa.TreeHelper;
using SelvaRa.Scanner;
using SelvaRa.QBank;
using SelvaRa.Question;
using PmtSoft.Windows.Forms;
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Net;
using System.Drawing;
using ZedGraph;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using LiteDB;
using SelvaRa.Print;
using AQ.Common;
using System.Diagnostics;
using SelvaRa.Online;

namespace SelvaRa
{
    /// <summary>
    /// Description of mainform.
    /// </summary>
    internal class MainFormMix : FormBase
    {
        #region Constructor & Finalizer

        /// <summary>
        /// Base address for BrowseServer: the version list file and each update zip are fetched
        /// relative to it, and an empty value skips the check.
        /// </summary>
        const string ServerUrl = "http://www.updates.example/mctestlite";

        /// <summary>
        /// Path of a batch script that OnClosed runs through cmd.exe when it is non-empty. It
        /// starts empty, so a normal close launches nothing.
        /// </summary>
        private string updateBatch = "";

        /// <summary>
        /// Only builds the designer controls; all data loading waits for the Load event handled in
        /// MainFormMix_Load.
        /// </summary>
        public MainFormMix()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        #endregion Constructor & Finalizer

        #region PMT's FROM EVENT HANDLER

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event, so MainFormMix_Load has already run when the
            // Aspose.Words license is applied below.
            base.OnLoad(e);

            // The license bytes come from an embedded Base64 string, and the memory stream is
            // disposed right after SetLicense reads it.
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String("YOUR_ASPOSE_LICENSE_BASE64")))
                new Aspose.Words.License().SetLicense(ms);
        }

        private void bnExit_Click(object sender, EventArgs e)
        {
            // Closes only this form, whereas bnQuit_Click ends the whole application.
            Close();
        }

        /// <summary>
        /// Khởi tạo cây thông tin - Môn thi/Đề thi
        /// </summary>
        private void InitSubList()
        {
            // The first query uses the default connection, which tvExam_SelectionChanged has
            // pointed at the selected exam, and its StartGroup ordering puts component papers in
            // start-question order. The second reads the main database's Subject table and is only
            // used to resolve ParentID into a description.
            DataTable dtCSub = DbConnect.Select("Select * From Subject Order by StartGroup, SubjectNbr");
            DataTable dt = DbConnect.Select("Select * From Subject", DbConnect.CnMain);

            SubjectNode subjectNode;
            // The current paper id is remembered before clearing so that the same node can be
            // reselected after the rebuild.
            var preNbr = PublicVars.CurPaperInfo.ID;
            tvSubject.SuspendLayout();
            tvSubject.DataNodes.Clear();

            // Top-level nodes are rows with no SubjectGroupID; rows that name a group become
            // children in the inner loop.
            var rRows = dtCSub.AsEnumerable().Where(r => r["SubjectGroupID"].AsString().StrIsNullOrEmpty());
            // Lines start hidden and are switched on only when at least one child node is added,
            // so a flat list draws without tree lines.
            tvSubject.ShowLines = false;
            foreach (var sr in rRows)
            {
                subjectNode = new SubjectNode
                {
                    Id = sr["SubjectID"].AsString(),
                    Nbr = sr["SubjectNbr"].AsString(),
                    Descr = sr["Descr"].AsString(),
                    NoOfQuestion = sr["NoOfQuestions"].AsString(),
                    IsMergedSubjects = sr.Field<bool?>("IsMerge") ?? false,
                    IsProcessAll = sr.Field<bool?>("MergeView") ?? false,
                };
                // RealNumOfQuests is the number of questions actually stored. A planned count of
                // "0" is replaced by it, so a subject planned as 0 with 40 stored questions shows
                // 40 in both columns.
                subjectNode.RealNumOfQuests = PublicVars.CountQuestions(subjectNode.Oid).AsString();
                if (subjectNode.NoOfQuestion == "0")
                    subjectNode.NoOfQuestion = subjectNode.RealNumOfQuests;

                // The ParentID column may be absent from the table. When it is present but no
                // matching main-database subject is found, ParentID and ParentDescr keep their
                // defaults.
                if (dtCSub.Columns.Contains("ParentID") && sr["ParentID"].GetID() != ObjectId.Empty)
                {
                    var prow = dt.AsEnumerable()
                    .FirstOrDefault(r => r.Field<string>("SubjectID") == sr.Field<string>("ParentID"));
                    if (prow != null)
                    {
                        subjectNode.ParentID = prow["SubjectID"].GetID();
                        subjectNode.ParentDescr = prow["Descr"].AsString();
                    }
                }

                tvSubject.DataNodes.Add(subjectNode);
                // Every table row is scanned for each top-level row, picking those whose
                // SubjectGroupID equals this row's SubjectID; children are therefore only one
                // level deep.
                foreach (var cr in dtCSub.AsEnumerable().Where(r => r.Field<string>("SubjectGroupID") == sr.Field<string>("SubjectID")))
                {
                    // Child nodes carry StartQuestionNo (0 when null) and their group id, and are
                    // never marked merged themselves; CheckSubjectDefine relies on these values.
                    var subjectSubNode = new SubjectNode
                    {
                        Id = cr["SubjectID"].AsString(),
                        Nbr = cr["SubjectNbr"].AsString(),
                        Descr = cr["Descr"].AsString(),
                        NoOfQuestion = cr["NoOfQuestions"].AsString(),
                        RealNumOfQuests = PublicVars.CountQuestions(cr["SubjectID"].GetID()).AsString(),
                        StartQuestionNo = cr.Field<long?>("StartGroup") ?? 0,
                        SubjectGroupID = cr["SubjectGroupID"].GetID(),
                        IsMergedSubjects = false,
                    };
                    if (subjectSubNode.NoOfQuestion == "0")
                        subjectSubNode.NoOfQuestion = subjectSubNode.RealNumOfQuests;

                    if (dtCSub.Columns.Contains("ParentID") && cr["ParentID"].GetID() != ObjectId.Empty)
                    {
                        var prow = dt.AsEnumerable()
                        .FirstOrDefault(r => r.Field<string>("SubjectID") == cr.Field<string>("ParentID"));
                        if (prow != null)
                        {
                            subjectSubNode.ParentID = prow["SubjectID"].GetID();
                            subjectSubNode.ParentDescr = prow["Descr"].AsString();
                        }
                    }

                    subjectNode.Nodes.Add(subjectSubNode);
                    tvSubject.ShowLines = true;
                }
            }
            // If the remembered paper is not found or nothing was remembered, the first root node
            // is selected. An empty tree makes that index throw, and the catch clears the current
            // paper number instead.
            if (preNbr != ObjectId.Empty) SetCurrentNode(tvSubject, preNbr);
            if (tvSubject.SelectedNode == null)
            {
                try
                {
                    tvSubject.Root.Nodes[0].IsSelected = true;
                }
                catch
                {
                    PublicVars.CurPaperInfo.Nbr = "";
                }
            }
            // Matches the SuspendLayout at the start, so the tree redraws once after all nodes are
            // added.
            tvSubject.ResumeLayout();
        }

        /// <summary>
        /// Khởi tạo cây thông tin - Kỳ thi
        /// </summary>
        private void InitExamList(ObjectId curr = null)
        {
            // Exams are read from the main database, not the per-exam connection, ordered by exam
            // number.
            DataTable dt = DbConnect.Select("Select * From Exam Order by ExamNbr", DbConnect.CnMain);

            ExamNode examNode;
            var preNbr = PublicVars.CurExamID;
            tvExam.DataNodes.Clear();
            foreach (DataRow r in dt.Rows)
            {
                examNode = new ExamNode { Id = r["ExamID"].AsString(), Nbr = r["ExamNbr"].AsString(), Descr = r["Descr"].AsString() };
                tvExam.DataNodes.Add(examNode);
            }
            // An explicit id (for example the exam just created) takes precedence over the
            // remembered current exam.
            preNbr = curr ?? preNbr;
            if (preNbr != ObjectId.Empty)
                SetCurrentNode(tvExam, preNbr);
            // With no match the first exam is selected. An empty list throws here, and the catch
            // clears both the current exam and the current paper.
            if (tvExam.SelectedNode == null)
            {
                try
                {
                    tvExam.Root.Nodes[0].IsSelected = true;
                }
                catch
                {
                    PublicVars.CurExam = "";
                    PublicVars.CurPaperInfo.Nbr = "";
                }
            }
        }

        /// <summary>
        /// True when the running executable's file name ends in selvara2.exe, compared in lower
        /// case so the letter case of the path does not matter.
        /// </summary>
        internal static bool IsBankLite => Application.ExecutablePath.LowerCase().EndsWith("selvara2.exe");

        /// <summary>
        /// Returns the downloaded bytes, or null when any exception occurs (bad address, network
        /// error), so callers must test for null.
        /// </summary>
        internal static byte[] DownloadFile(string file)
        {
            try
            {
                WebClient client = new WebClient();
                var rep = client.DownloadData(file);
                return rep;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// Returns the newest update zip address and its build date once the user agrees to update.
        /// In every other case, including any exception, it returns an empty address with the
        /// current time.
        /// </summary>
        private KeyValuePair<string, DateTime> BrowseServer()
        {
            if (!string.IsNullOrEmpty(ServerUrl))
                try
                {
                    // The version list file name depends on the product variant: "mctest24" or
                    // "mcmix2", followed by "1.txt".
                    var fileServ = FullFunction == AppVersion.McTest24 ? "mctest24" : "mcmix2";
                    WebClient wb = new WebClient();
                    var listver = wb.DownloadString(ServerUrl + "/" + fileServ + "1.txt").Split('\n');
                    FileInfo fileInfo = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
                    var skipvercfg = Path.Combine(System.Windows.Forms.Application.StartupPath, "vcheck.cfg");
                    var fmt = "yy-MM-dd HH:mm";
                    // Without a licence every newer build is allowed. With a valid or PSecure
                    // licence, only builds dated on or before the licence expiry are offered.
                    var latestDate = DateTime.MaxValue;
                    if (PubVars.IsValid || PubVars.UseSD)
                    {
                        latestDate = KeyManager.LSInfo.ExpireDate;
                    }

                    var skipDate = DateTime.MinValue;
                    if (System.IO.File.Exists(skipvercfg))
                    {
                        try
                        {
                            // The first line of vcheck.cfg is split on '='; the text after it is
                            // parsed as the skip date. A missing or malformed value leaves
                            // skipDate at MinValue, so nothing is skipped.
                            skipDate = DateTime.Parse(File.ReadAllLines(skipvercfg).FirstOrDefault().Split('=')[1].Trim());
                        }
                        catch { }
                    }
                    var wl = new System.Collections.Generic.List<KeyValuePair<string, DateTime>>();
                    foreach (var l in listver)
                    {
                        // Each line must hold at least a name and a date separated by tabs.
                        // Otherwise st[1] throws, and the outer catch ends the whole check with
                        // the default result.
                        var st = l.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        var bilddate = DateTime.Parse(st[1].Trim());
                        // A build qualifies only if it is newer than the executable's last write
                        // time, not past the licence limit, and later than the skipped date.
                        if (fileInfo.LastWriteTime < bilddate && bilddate <= latestDate && bilddate > skipDate)
                            wl.Add(new KeyValuePair<string, DateTime>(ServerUrl + "/" + st[0] + ".zip", bilddate));
                    }
                    if (wl.Count > 0)
                    {
                        // Newest first, so wl[0] is the most recent qualifying build. With builds
                        // dated the 1st and the 5th, the 5th is offered.
                        wl = wl.OrderByDescending(r => r.Value).ToList();
                        if (PmtSoft.Windows.Forms.MsgBox.Show("Có phiên bản mới, tự động cập nhật?", MsgBoxButton.YesNo) == DialogResult.Yes)
                        {
                            return wl[0];
                        }
                        else if (PmtSoft.Windows.Forms.MsgBox.Show("Không hỏi lại lần sau?", MsgBoxButton.YesNo) == DialogResult.Yes)
                        {
                            // Records the newest offered build date, so later runs only offer
                            // builds dated after it.
                            File.WriteAllText(skipvercfg, "[SkipUpdateVer]=" + wl[0].Value.ToString(fmt));
                        }
                    }
                }
                catch { }
            return new KeyValuePair<string, DateTime>("", DateTime.Now);
        }

        private void CheckLS()
        {
            // A result counts as valid only when it is positive, licence info exists, and that
            // licence has not expired.
            Func<int, bool> checkValid = r => r > 0 && KeyManager.LSInfo != null && !KeyManager.LSInfo.IsExpire;
            // The resource value is overwritten at once by the embedded mixpro.csv text, which is
            // the list actually passed to both validators.
            var lst = Properties.Resources.mctest;
            using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("SelvaRa.Resources.mixpro.csv"), System.Text.Encoding.UTF8))
            {
                lst = reader.ReadToEnd();
            }
            if (!PubVars.IsValid)
            {
                var result = KeyManager.ValidateK(lst, "MCMIXPRO");
                PubVars.IsValid = checkValid(result);
                // Only a zero result from KeyManager falls through to PSecure. A negative or
                // positive result leaves UseSD untouched.
                if (result == 0)
                {
                    result = PSecure.ValidateK("MCMIXPRO", lst);
                    if (result >= 0)
                    {
                        // System.Timers.Timer fires on a worker thread, so every title and product
                        // change inside it is marshalled back to the UI thread with Invoke.
                        var sdTimer = new System.Timers.Timer { Enabled = true, Interval = 30000 };
                        sdTimer.Elapsed += (s, ev) =>
                        {
                            PubVars.UseSD = checkValid(PSecure.ValidateK("MCMIXPRO", lst));
                            if (!PubVars.UseSD)
                            {
                                Invoke(new Action(() =>
                                {
                                    Text = ProductInfo.Key + "*****Bản Chạy Thử*****";
                                    if (FullFunction == AppVersion.McMixPro)
                                    {
                                        ProductInfo = PublicVars.ProductInfo(AppVersion.McMix);
                                        Text = ProductInfo.Key;
                                        MsgBox.csTitle = ProductInfo.Value;
                                    }
                                }));
                            }
                        };
                        sdTimer.Start();
                    }
                    PubVars.UseSD = checkValid(result);
                }
            }
            if (!PubVars.IsValid && !PubVars.UseSD)
            {
                // Unlicensed runs get the trial suffix, and a McMixPro build is downgraded to
                // McMix product info and title.
                Text = Text + "*****Bản Chạy Thử*****";
                if (FullFunction == AppVersion.McMixPro)
                {
                    ProductInfo = PublicVars.ProductInfo(AppVersion.McMix);
                    Text = ProductInfo.Key;
                    MsgBox.csTitle = ProductInfo.Value;
                }
            }
            var keyTimer = new System.Timers.Timer { Enabled = true, Interval = 30000 };
            keyTimer.Elapsed += (s, ev) =>
            {
                // The periodic check runs only while the KeyManager licence is still considered
                // valid and no PKey is loaded. Once it fails, IsValid stays false and the check
                // stops.
                if (PubVars.IsValid && KeyManager.PKey == null)
                {
                    PubVars.IsValid = checkValid(KeyManager.ValidateK(lst, "MCMIXPRO"));
                    if (!PubVars.IsValid)
                    {
                        Invoke(new Action(() =>
                        {
                            Text = ProductInfo.Key + "*****Bản Chạy Thử*****";
                            if (FullFunction == AppVersion.McMixPro)
                            {
                                ProductInfo = PublicVars.ProductInfo(AppVersion.McMix);
                                Text = ProductInfo.Key;
                                MsgBox.csTitle = ProductInfo.Value;
                            }
                        }));
                    }
                }
            };
            keyTimer.Start();
        }

        protected override void OnClosed(EventArgs e)
        {
            // The batch runs after the base close logic. It runs in its own folder, with a visible
            // window through the shell.
            base.OnClosed(e);
            if (!string.IsNullOrEmpty(updateBatch))
            {
                var proc = new Process();
                proc.StartInfo = new ProcessStartInfo("cmd.exe", "/c \"" + updateBatch + "\"");
                proc.StartInfo.CreateNoWindow = false;
                proc.StartInfo.UseShellExecute = true;
                proc.StartInfo.WorkingDirectory = new FileInfo(updateBatch).Directory.FullName;
                proc.Start();
            }
        }

        private void MainFormMix_Load(object sender, EventArgs e)
        {
            // Product info is set before CheckLS, because CheckLS appends to Text and may replace
            // ProductInfo.
            ProductInfo = PublicVars.ProductInfo(FullFunction);
            Text = ProductInfo.Key;
            MsgBox.csTitle = ProductInfo.Value;
            CheckLS();
            lblUpdate.Visible = About.HasUpdate ?? false;
            if (!Directory.Exists(Path.Combine(PublicVars.CurDir, "Temp")))
                Directory.CreateDirectory(Path.Combine(PublicVars.CurDir, "Temp"));
            made.ToolTipProvider = new PaperToolTipProvider();
            // StartWait and StopWait bracket the slow part of start-up: loading exams, the first
            // subject tree and the scanner parameters.
            Program.StartWait(this);
            popupSys.Renderer = new PmtMenuRenderer();
            // These values are read and thrown away, so only whatever their getters do on first
            // access matters here.
            _ = PublicVars.CurExamID;
            _ = PublicVars.CurPaperInfo.ID;
            // Filling the exam tree selects an exam, which triggers tvExam_SelectionChanged and,
            // through it, the subject tree build.
            InitExamList();
            // Called directly so that labels and button states are set even when no subject ended
            // up selected.
            tvSubject_SelectionChanged(null, null);
            // Scanner, task, marking, report design and student features are shown only in the
            // McTest24 variant.
            mnuFull1.Visible = mnuSubScanner.Visible = mnuFull2.Visible = mnuSubTask.Visible = mnuFull3.Visible = mnuSubMarker.Visible
                = bnScanner.Visible = bnEditTask.Visible = bnScore.Visible = FullFunction == AppVersion.McTest24;
            mnuSepAfterScore.Visible = !bnScore.Visible;
            mnuSetting.Visible = false;
            bnReportDesign.Visible = mnuSepOnline1.Visible = mnuSepOnline2.Visible = mnuStudent.Visible = FullFunction == AppVersion.McTest24;
            // Zero width hides the fourth subject column, which shows ParentDescr.
            tvSubject.Columns[3].Width = 0;
            if (FullFunction == AppVersion.McTest24)
                Scanner.Common.LoadCommonParams();
            Program.StopWait();
        }

        private bool CheckSubjDel() => CheckDelete("SubjectID");

        /// <summary>
        /// Only the first SwapPaper row per selected node is checked. Nodes without rows pass, and
        /// any node whose LockedYN reads "true" in any letter case blocks the whole deletion.
        /// </summary>
        private bool CheckDelete(string idName)
        {
            DataTable dt;
            foreach (TreeNodeAdv sn in tvSubject.SelectedNodes)
            {
                // The column name is concatenated into the SQL, so callers must pass a fixed
                // column name such as "SubjectID"; the id itself goes in as parameter @0.
                dt = DbConnect.Select("Select LockedYN From SwapPaper Where " + idName + "=@0", (sn.Tag as BaseNode).Oid);
                if (dt.Rows.Count == 0) continue;
                if (dt.Rows[0]["LockedYN"].AsString().LowerCase() == "true")
                {
                    return false;
                }
            }
            return true;
        }

        #endregion PMT's FROM EVENT HANDLER

        #region Event handlers

        private void bnQuit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void bnAbout_Click(object sender, EventArgs e)
        {
            About about = new About();
            ShowForm(about);
        }

        private void bnRemote_Click(object sender, EventArgs e)
        {
            PSecure.RemoteControl("mctest");
        }

        private void bnHelp_Click(object sender, EventArgs e)
        {
            var pdf = PublicVars.CurDir + "\\SumatraPDF.exe";
            var huongdan = PublicVars.CurDir + "\\";
            // The guide PDF depends on the variant, and both it and SumatraPDF.exe must exist in
            // CurDir before the viewer is launched.
            huongdan += FullFunction == AppVersion.McTest24 ? "huongdan_McTestLite.pdf" : "HuongDan_mcMIX.pdf";
            if (!File.Exists(pdf))
            {
                MsgBox.Show("Không tìm thấy file: " + pdf);
                return;
            }
            if (!File.Exists(huongdan))
            {
                MsgBox.Show("Không tìm thấy file: " + huongdan);
                return;
            }
            new System.Diagnostics.Process { StartInfo = { FileName = pdf, Arguments = "\"" + huongdan + "\"" } }.Start();
        }

        /// <summary>
        /// Toggles the exam edit and delete commands together. tvExam_SelectionChanged later
        /// narrows edit to a single selection.
        /// </summary>
        private void EnableExam(bool val)
        {
            bnExamDelete.Enabled = val;
            bnExamEdit.Enabled = val;
            mnuExamDelete.Enabled = val;
            mnuExamEdit.Enabled = val;
        }

        void tvExam_SelectionChanged(object sender, EventArgs e)
        {
            var nbr = "";
            if (tvExam.SelectedDataNode == null)
            {
                lblExam.Text = "(Chưa chọn)";
            }
            else
            {
                nbr = (tvExam.SelectedDataNode as ExamNode).Nbr;
                lblExam.Text = (tvExam.SelectedDataNode as ExamNode).Descr;
            }
            // The previous exam's connection is disposed before the current exam changes, so no
            // query can run against the old database after the switch.
            if(DbConnect.Connection != null) DbConnect.Connection.Dispose();
            PublicVars.CurExam = nbr;
            tvSubject.DataNodes.Clear();
            if (nbr != "")
            {
                // ResetConnecttion is expected to open the database for the newly set CurExam;
                // updateDB then runs on that connection.
                DbConnect.ResetConnecttion();
                DbConnect.updateDB(DbConnect.Connection);

                // A null connection means the exam has no data. The selected exam rows are then
                // deleted without a prompt, and the exam tree is rebuilt.
                if (DbConnect.Connection == null)
                {
                    MsgBox.Show("Kỳ thi không có dữ liệu.", ProductInfo.Value);
                    DeleteExam(false);
                    return;
                }

                // The subject tooltip provider queries through this connection, so it must be
                // refreshed on every exam switch.
                TreeHelper.ToolTipProvider.conn = DbConnect.Connection;
                // Subjects are listed only when exactly one exam is selected; multi-selection
                // leaves the subject tree empty.
                if (tvExam.SelectedNodes.Count == 1)
                {
                    InitSubList();
                }
                else
                {
                    tvSubject.DataNodes.Clear();
                }
                if (tvSubject.DataNodes.Count > 0 && tvSubject.SelectedDataNode == null)
                    tvSubject.Root.Nodes[0].IsSelected = true;

                EnableExam(true);
            }
            else
            {
                EnableExam(false);
            }
            // Edit and add-subject need exactly one exam, overriding what EnableExam set.
            mnuExamEdit.Enabled = tvExam.SelectedNodes.Count == 1;
            bnExamEdit.Enabled = tvExam.SelectedNodes.Count == 1;
            bnSubAdd.Enabled = tvExam.SelectedNodes.Count == 1;
            mnuSubAdd.Enabled = tvExam.SelectedNodes.Count == 1;
        }

        private void tvSubject_SelectionChanged(object sender, EventArgs e)
        {
            var nbr = "";
            if (tvSubject.SelectedDataNode == null)
            {
                lblSubject.Text = "(Chưa chọn)";
            }
            else
            {
                nbr = (tvSubject.SelectedDataNode as SubjectNode).Nbr;
                lblSubject.Text = (tvSubject.SelectedDataNode as SubjectNode).Descr.UpperCase();
            }
            // Publishes the selected paper number, which is empty when nothing is selected, for
            // the dialogs opened from this form.
            PublicVars.CurPaper = nbr;
            try
            {
                if (nbr != "")
                {
                    PublicVars.SubParentID = (tvSubject.SelectedDataNode as SubjectNode).ParentID;
                    PublicVars.CurPaperInfo.SubDescr = (tvSubject.SelectedDataNode as SubjectNode).ParentDescr;

                }
                else
                {
                    PublicVars.CurPaperInfo.SubID = ObjectId.Empty;
                    PublicVars.CurPaperInfo.SubDescr = "";
                }
                // Single-item actions need exactly one selected subject; delete accepts several.
                // Any exception while updating state is swallowed, leaving the previous enable
                // states.
                mnuSubAdd.Enabled = tvExam.SelectedNodes.Count == 1;
                mnuQSyn.Enabled = tvSubject.SelectedNodes.Count == 1;
                bnSubAdd.Enabled = tvExam.SelectedNodes.Count == 1;
                mnuSubEdit.Enabled = tvSubject.SelectedNodes.Count == 1;
                bnSubEdit.Enabled = tvSubject.SelectedNodes.Count == 1;
                bnSubDelete.Enabled = tvSubject.SelectedNodes.Count >= 1;
                mnuSubDelete.Enabled = tvSubject.SelectedNodes.Count >= 1;
                mnuSubPaper.Enabled = tvSubject.SelectedNodes.Count == 1;
                bnBank.Enabled = tvSubject.SelectedNodes.Count == 1;
                mnuSubScanner.Enabled = tvSubject.SelectedNodes.Count == 1;
                bnScanner.Enabled = tvSubject.SelectedNodes.Count == 1;
                mnuSubTask.Enabled = tvSubject.SelectedNodes.Count == 1;
                bnEditTask.Enabled = tvSubject.SelectedNodes.Count == 1;
                mnuSubMarker.Enabled = tvSubject.SelectedNodes.Count == 1;
                bnScore.Enabled = tvSubject.SelectedNodes.Count == 1;
            }
            catch (Exception) { }

            if (tvSubject.SelectedDataNode != null)
            {
                // Scanning is disabled for a group that is not merged, and for a component paper
                // whose parent group is processed as a whole. Both checks read CurPaperInfo after
                // CurPaper was assigned above.
                if (PublicVars.CurPaperInfo.IsGroupWithoutMerge())
                {
                    bnScanner.Enabled = false;
                    mnuSubScanner.Enabled = false;
                }
                else
                if (PublicVars.CurPaperInfo.IsPartSub && tvSubject.SelectedDataNode.Parent is SubjectNode && (tvSubject.SelectedDataNode.Parent as SubjectNode).IsProcessAll)
                {
                    bnScanner.Enabled = false;
                    mnuSubScanner.Enabled = false;
                }
                // Question synchronisation is turned off for group papers, after the count-based
                // enabling above.
                if (PublicVars.CurPaperInfo.IsGroup)
                {
                    mnuQSyn.Enabled = false;

                }
            }
        }

        private void SetCurrentNode(PmtTree tree, ObjectId id)
        {
            // If no node carries this id, the selection is left unchanged.
            TreeNodeAdv n = tree.FindNodeAdv(id);
            if (n != null) n.IsSelected = true;
        }

        private void bnExamAdd_Click(object sender, EventArgs e)
        {
            EExam exam = new EExam();
            if (ShowForm(exam) == DialogResult.Yes)
            {
                // Reloads the list with the newly created exam selected, so the subject tree
                // switches to it.
                InitExamList(exam.ExamID);
            }
        }

        private void bnExamEdit_Click(object sender, EventArgs e)
        {
            if (tvExam.SelectedDataNode == null) return;
            EExam exam = new SelvaRa.Exam.EExam
            {
                ExamID = (tvExam.SelectedDataNode as ExamNode).Oid
            };
            if (ShowForm(exam) == DialogResult.Yes)
            {
                InitExamList();
            }
        }

        /// <summary>
        /// With ask false, which tvExam_SelectionChanged uses, the selected exams are deleted
        /// without confirmation. Only the Exam rows in the main database are removed here.
        /// </summary>
        private void DeleteExam(bool ask)
        {
            if (tvExam.SelectedDataNode == null) return;
            if (ask)
                if (MsgBox.Show("Xóa " + (tvExam.SelectedNodes.Count > 1 ? "các " : "") + "kỳ thi được chọn?", ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes) return;
            foreach (TreeNodeAdv sn in tvExam.SelectedNodes)
            {
                DbConnect.ExecSql("Delete From Exam Where ExamID=@0", DbConnect.CnMain, (sn.Tag as ExamNode).Oid);
            }
            PublicVars.CurExam = "";
            PublicVars.CurPaperInfo.Nbr = "";
            InitExamList();
        }

        private void bnExamDelete_Click(object sender, EventArgs e)
        {
            DeleteExam(true);
        }

        /// <summary>
        /// Them mon thi - de thi
        /// </summary>
        private void bnSubAdd_Click(object sender, EventArgs e)
        {
            StdPaper exam = new StdPaper();
            if (ShowForm(exam) == DialogResult.Yes)
            {
                InitSubList();
            }
        }

        /// <summary>
        /// Sua thong tin Mon thi - De thi
        /// </summary>
        private void bnSubEdit_Click(object sender, EventArgs e)
        {
            // A SubjectNode opens the paper editor; any other node type is edited as a class of
            // its parent subject.
            Form exam;
            if (tvSubject.SelectedDataNode is SubjectNode)
            {
                exam = new StdPaper
                {
                    SubjectID = tvSubject.SelectedDataNode.Oid
                };
            }
            else
            {
                exam = new ClassEditor
                {
                    SubjID = tvSubject.SelectedDataNode.Parent.Oid,
                    ClassID = tvSubject.SelectedDataNode.Oid
                };
            }
            if (ShowForm(exam) == DialogResult.Yes)
            {
                InitSubList();
            }
        }

        /// <summary>
        /// Deletes the node and its direct children, one level only. For each one, the
        /// SwapPaperQuestion rows are removed before the Question rows, because the subquery finds
        /// them through Question.
        /// </summary>
        private void DeleteSubject(SubjectNode sn)
        {
            List<SubjectNode> subs = new List<SubjectNode> { sn };
            foreach (var child in sn.Nodes)
            {
                subs.Add(child as SubjectNode);
            }
            foreach (var sub in subs)
            {
                DbConnect.ExecSql("Delete From Subject Where SubjectID=@0", sub.Oid);
                DbConnect.ExecSql("Delete From SwapPaperQuestion Where QuestionID in (Select QuestionID From Question Where SubjectID=@0)", sub.Oid);
                DbConnect.ExecSql("Delete From Question Where SubjectID=@0", sub.Oid);
                DbConnect.ExecSql("Delete From SamplePaperGroup Where PaperID=@0", sub.Oid);
                DbConnect.ExecSql("Delete From dethi Where mamon=@0", sub.Nbr);
                DbConnect.ExecSql("Delete From hoanvi Where mamon=@0", sub.Nbr);
                // Files named after the exam and subject number are removed, for example exam K1
                // and subject TOAN match K1_TOAN_*.* in ExamDir. Files that cannot be deleted are
                // skipped silently.
                var curdir = PublicVars.ExamDir;
                var pattern = PublicVars.CurExam + "_" + sub.Nbr + "_" + "*" + ".*";
                foreach (var f in System.IO.Directory.GetFiles(curdir, pattern))
                    try { File.Delete(f); } catch { }
            }
        }

        private void bnSubDelete_Click(object sender, EventArgs e)
        {
            if (tvSubject.SelectedDataNode == null) return;
            // The lock check runs before the prompt, so a single locked paper stops the whole
            // deletion without asking.
            if (!CheckSubjDel())
            {
                MsgBox.Show("Môn/Đề thi đã bị khóa, cần mở khóa trước khi xóa!", ProductInfo.Value);
                return;
            }
            var m = "";
            if (tvSubject.SelectedNodes.Count > 1)
                m = "các ";
            if (MsgBox.Show("Xóa " + m + "môn/đề thi đã chọn?", ProductInfo.Value, MsgBoxButton.YesNo) != DialogResult.Yes) return;
            foreach (TreeNodeAdv sn in tvSubject.SelectedNodes)
            {
                DeleteSubject(sn.Tag as SubjectNode);
            }
            // The current paper is cleared before the rebuild, so InitSubList falls back to the
            // first node.
            PublicVars.CurPaperInfo.Nbr = "";
            InitSubList();
        }

        /// <summary>
        /// Kiểm tra môn thi/đề thi đã định nghĩa đầy đủ (Rời, Gộp, BĐ,TP)
        /// </summary>
        /// <returns></returns>
        private bool CheckSubjectDefine()
        {
            var csbj = tvSubject.SelectedDataNode as SubjectNode;
            if (csbj.Parent != null && csbj.Parent is SubjectNode)
            {
                csbj = csbj.Parent as SubjectNode;
            }
            if (csbj.IsMergedSubjects)
            {
                if (csbj.Nodes.Count < 2)
                {
                    MsgBox.Show("Môn/đề thi gộp phải có từ 2 môn/đề thi thành phần trở lên");
                    return false;
                }

                // Children are sorted by start question and must be contiguous from 1. With counts
                // 20 and 20, the starts must be 1 and 21; a start of 22 fails. Counts that do not
                // parse are taken as 0.
                var curQGroup = (from r in csbj.Nodes.Cast<SubjectNode>().AsEnumerable()
                                 select new { desc = r.Descr, start = r.StartQuestionNo, count = r.NoOfQuestion.ParseInt(0) })
                    .OrderBy(r => r.start).ToList();
                var totalCount = 0;
                var curIdx = 1;
                foreach (var q in curQGroup)
                {
                    if (curIdx != q.start)
                    {
                        MsgBox.Show(string.Format("Môn/đề thi '{0}' có giá trị câu bắt đầu '{1}' không hợp lệ!", q.desc, q.start));
                        return false;
                    }
                    curIdx += q.count;
                    totalCount += q.count;
                }

                // The summed child counts are compared as text with the parent's planned count, so
                // 20 + 20 must match "40".
                if (totalCount.AsString() != csbj.NoOfQuestion)
                {
                    MsgBox.Show(string.Format("Tổng số câu trong môn/đề thi thành phần '{0}' chưa đúng với '{1}' định nghĩa!",
                                totalCount, csbj.NoOfQuestion));
                    return false;
                }
            }

            return true;
        }

        private void bnBank_Click(object sender, EventArgs e)
        {
            if (!CheckSubjectDefine()) return;
            PublicVars.CurPaper = (tvSubject.SelectedDataNode as SubjectNode).Nbr;
            SBank sBank = new SBank();
            ShowForm(sBank);
            // After the bank dialog closes, the node's shown real count is refreshed from
            // CurQuestCount; failures leave the old value.
            try
            {
                (tvSubject.SelectedDataNode as SubjectNode).RealNumOfQuests = PublicVars.CurPaperInfo.CurQuestCount.AsString();
            }
            catch { }
        }

        private void popupExam_Opening(object sender, CancelEventArgs e)
        {
            if (tvExam.SelectedNode != null)
            {
                mnuExamEdit.Enabled = tvExam.SelectedNodes.Count == 1;
            }
        }

        private void popupSubject_Opening(object sender, CancelEventArgs e)
        {
            mnuSubEdit.Enabled = tvSubject.SelectedNodes.Count == 1;
            mnuOnlineSep.Visible = tvSubject.SelectedNodes.Count == 1;
            // The online submenu appears only for one selected paper whose planned question count
            // equals the number entered.
            mnuOnlineSetting.Visible = tvSubject.SelectedNodes.Count == 1 && PublicVars.CurPaperInfo.QuestCount == PublicVars.CurPaperInfo.CurQuestCount;
            // Question synchronisation is offered only when the current paper has a SubID.
            mnuQSyn.Visible = PublicVars.CurPaperInfo.SubID != ObjectId.Empty;
        }

        private void RestoreSampleExam(bool ask)
        {
            // IsSample makes the exam dialog create the exam from the sample. On Yes the list
            // reloads with that exam selected.
            EExam exam = new EExam { IsSample = true };
            if (ShowForm(exam) == DialogResult.Yes)
            {
                InitExamList(exam.ExamID);
            }
        }

        private void mnuExamRestore_Click(object sender, EventArgs e)
        {
            RestoreSampleExam(true);
            // The subject tree is rebuilt explicitly, because reselecting the same exam may not
            // raise SelectionChanged.
            if (tvExam.SelectedNodes.Count == 1)
                tvExam_SelectionChanged(null, null);
        }

        private void bnTemplate_Click(object sender, EventArgs e)
        {
            THFFMain thff = new THFFMain();
            ShowForm(thff);
        }

        private void tvExam_DeleteKeyDown(object sender, EventArgs e)
        {
            // Both trees share this handler, and the sender decides whether exams or subjects are
            // deleted.
            if (sender.Equals(tvExam))
                bnExamDelete_Click(null, null);
            else
                bnSubDelete_Click(null, null);
        }

        private void tvExam_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            bnExamEdit_Click(null, null);
        }

        private void tvSubject_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            // A leaf opens the editor, while a node with children only toggles its expansion.
            if (tvSubject.SelectedNode.Nodes.Count == 0)
                bnSubEdit_Click(null, null);
            else
                tvSubject.SetIsExpanded(tvSubject.SelectedNode, !tvSubject.SelectedNode.IsExpanded);
        }

        private void bnSys_Click(object sender, EventArgs e)
        {
            // Places the menu two and a half button heights above the button's top. With a height
            // of 26, that is 65 pixels above.
            popupSys.Show(Left + bnSys.Left, Top + bnSys.Top - bnSys.Height - bnSys.Height - bnSys.Height / 2);
        }

        private void bnScanner_Click(object sender, EventArgs e)
        {
            // Scanning, task processing and marking all require a valid merged-group definition
            // first.
            if (!CheckSubjectDefine()) return;
            using (var mainForm = new MainForm())
                mainForm.ShowDialog(this);
        }

        private void bnEditTask_Click(object sender, EventArgs e)
        {
            if (!CheckSubjectDefine()) return;
            var mainForm = new Marker.TaskList();
            mainForm.ShowDialog(this);
        }

        private void bnScore_Click(object sender, EventArgs e)
        {
            if (!CheckSubjectDefine()) return;
            var mainForm = new SelvaRa.Marker.MakeScore();
            ShowForm(mainForm);
        }

        private void mnuQBank_Click(object sender, EventArgs e)
        {
            QSyn qsyn = new QSyn();
            ShowForm(qsyn);
        }

        private void bnSubjectList_Click(object sender, EventArgs e)
        {
            Lists.SubjectList sl = new Lists.SubjectList();
            ShowForm(sl);
        }

        private void mnuStudent_Click(object sender, EventArgs e)
        {
            Students students = new Students();
            ShowForm(students);
        }

        private void mnuSetting_Click(object sender, EventArgs e)
        {
            Settings settings = new Settings();
            ShowForm(settings);
        }

        private void bnReportDesign_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(System.IO.Path.Combine(PublicVars.CurDir, "ReportDesigner.exe")))
                System.Diagnostics.Process.Start(System.IO.Path.Combine(PublicVars.CurDir, "ReportDesigner.exe"));
        }
        private void mnuSubScore1_Click(object sender, EventArgs e)
        {
            Marker.ExamSubOptions eso = new Marker.ExamSubOptions();
            // Options are reloaded with an empty key only when the dialog confirms with Yes.
            if (ShowForm(eso) == DialogResult.Yes)
                Marker.DbTools.LoadOption("");
        }

        private void mnuSubScore2_Click(object sender, EventArgs e)
        {
            Marker.ScoreSubOption eso = new Marker.ScoreSubOption("");
            if (ShowForm(eso) == DialogResult.Yes)
                Marker.DbTools.LoadOption("");
        }

        private void mnuSubScore3_Click(object sender, EventArgs e)
        {
            SelvaRa.Marker.DAnswers da = new SelvaRa.Marker.DAnswers() { IsOnline = true };
            ShowForm(da);
        }

        private void mnuExportOnline_Click(object sender, EventArgs e)
        {
            // Shows the message text returned by the web export.
            MsgBox.Show(AsposePrinter.ExportWeb());
        }

        private void mnuPrintInfo_Click(object sender, EventArgs e)
        {
            RegEdit regEdit = new RegEdit();
            regEdit.ShowDialog(this);
        }
        #region Events For UpdateHelper
        private void lblUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            About.GotoUpdate();
        }
        #endregion
        #endregion Events for McTest

        #region Disposing

        /// <summary>
        /// Disposes the designer component container, which owns the context menus, then defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Subject tree. Columns 1 to 8 show number, description, parent description (hidden at
        /// load), planned count, entered count, merged flag, process-all flag and start question.
        /// </summary>
        private Aga.Controls.Tree.PmtTree tvSubject;
        private System.Windows.Forms.ContextMenuStrip popupSubject;
        private System.Windows.Forms.ToolStripMenuItem mnuSubAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuSubEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuSubDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuSubPaper;
        /// <summary>
        /// Exam tree with number and description columns. Its SelectionChanged drives the database
        /// switch and the subject reload.
        /// </summary>
        private Aga.Controls.Tree.PmtTree tvExam;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip popupExam;
        private System.Windows.Forms.ToolStripMenuItem mnuExamAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mnuExamDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem mnuExamEdit;
        private System.Windows.Forms.ToolStripSeparator mnuExamRestoreSep;
        private System.Windows.Forms.ToolStripMenuItem mnuExamRestore;

        #endregion Disposing

        #region Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Label lblExam;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Aga.Controls.Tree.NodeControls.NodeTextBox slthuc;
        private PmtSoft.Windows.Forms.PmtMenuButton bnExamAdd;
        private PmtSoft.Windows.Forms.PmtMenuButton bnExamDelete;
        private PmtSoft.Windows.Forms.PmtMenuButton bnExamEdit;
        private PmtSoft.Windows.Forms.PmtMenuButton bnSubDelete;
        private PmtSoft.Windows.Forms.PmtMenuButton bnSubEdit;
        private PmtSoft.Windows.Forms.PmtMenuButton bnSubAdd;
        private PmtSoft.Windows.Forms.PmtMenuButton bnBank;
        private PmtSoft.Windows.Forms.PmtMenuButton bnQuit;
        private PmtSoft.Windows.Forms.PmtMenuButton bnSys;
        private System.Windows.Forms.ContextMenuStrip popupSys;
        private System.Windows.Forms.ToolStripMenuItem bnTemplate;
        private System.Windows.Forms.ToolStripMenuItem bnAbout;
        private System.Windows.Forms.ToolStripMenuItem bnRemote;
        private System.Windows.Forms.ToolStripMenuItem bnHelp;
        private System.Windows.Forms.ToolStripMenuItem bnRestore;
        private PmtSoft.Windows.Forms.PmtMenuButton bnScore;
        private PmtSoft.Windows.Forms.PmtMenuButton bnEditTask;
        private PmtSoft.Windows.Forms.PmtMenuButton bnScanner;
        private System.Windows.Forms.ToolStripSeparator mnuFull1;
        private System.Windows.Forms.ToolStripMenuItem mnuSubScanner;
        private System.Windows.Forms.ToolStripSeparator mnuFull2;
        private System.Windows.Forms.ToolStripMenuItem mnuSubTask;
        private System.Windows.Forms.ToolStripSeparator mnuFull3;
        private System.Windows.Forms.ToolStripMenuItem mnuSubMarker;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator mnuSepAfterScore;
        private System.Windows.Forms.ToolStripMenuItem mnuQSyn;
        private Aga.Controls.Tree.NodeControls.NodeTextBox tenmon;
        private PmtSoft.Windows.Forms.PmtMenuButton bnSubjectList;
        /// <summary>
        /// Subject number column, whose tooltip provider is assigned at load.
        /// </summary>
        private Aga.Controls.Tree.NodeControls.NodeTextBox made;
        private System.Windows.Forms.ToolStripSeparator mnuSepOnline1;
        private System.Windows.Forms.ToolStripMenuItem mnuStudent;
        private System.Windows.Forms.ToolStripMenuItem mnuSetting;
        private System.Windows.Forms.ToolStripSeparator mnuSepOnline2;
        /// <summary>
        /// Bound to IsProcessAll, the flag that disables scanning for component papers of the
        /// group.
        /// </summary>
        private Aga.Controls.Tree.NodeControls.NodeTextBox xlgop;
        /// <summary>
        /// Bound to StartQuestionNo, the value CheckSubjectDefine checks for contiguity.
        /// </summary>
        private Aga.Controls.Tree.NodeControls.NodeTextBox caubd;
        /// <summary>
        /// Read-only merged-group flag bound to IsMergedSubjects.
        /// </summary>
        private Aga.Controls.Tree.NodeControls.NodeCheckBox mongop;
        private System.Windows.Forms.ToolStripMenuItem bnReportDesign;
        private System.Windows.Forms.ToolStripSeparator mnuOnlineSep;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlineSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuSubScore1;
        private System.Windows.Forms.ToolStripMenuItem mnuSubScore2;
        private System.Windows.Forms.ToolStripMenuItem mnuSubScore3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuExportOnline;
        /// <summary>
        /// Update link, shown at load only when About.HasUpdate is true, that opens the update
        /// page.
        /// </summary>
        private System.Windows.Forms.LinkLabel lblUpdate;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintInfo;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormMix));
            Aga.Controls.Tree.NodeControls.NodeTextBox nbtNull_Sub;
            Aga.Controls.Tree.NodeControls.NodeTextBox nbtSubDesc;
            Aga.Controls.Tree.NodeControls.NodeTextBox nbtSubCount;
            Aga.Controls.Tree.NodeControls.NodeTextBox nbtNull_Exam;
            Aga.Controls.Tree.NodeControls.NodeTextBox nbtExamDesc;
            Aga.Controls.Tree.NodeControls.NodeTextBox nbtExamNbr;
            Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn2 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn3 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel treeModel1 = new Aga.Controls.Tree.TreeModel();
            Aga.Controls.Tree.TreeColumn treeColumn4 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn5 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn6 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn7 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn8 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn9 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn10 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn11 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn12 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel treeModel2 = new Aga.Controls.Tree.TreeModel();
            this.made = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.tvSubject = new Aga.Controls.Tree.PmtTree();
            this.popupSubject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSubAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubPaper = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFull1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubScanner = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFull2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubTask = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFull3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepAfterScore = new System.Windows.Forms.ToolStripSeparator();
            this.mnuQSyn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOnlineSep = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOnlineSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSubScore1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubScore2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubScore3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExportOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.tvExam = new Aga.Controls.Tree.PmtTree();
            this.popupExam = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExamAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExamDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExamEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExamRestoreSep = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExamRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.lblExam = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tenmon = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.slthuc = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.mongop = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.xlgop = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.caubd = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.bnExamDelete = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnExamAdd = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnExamEdit = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnSubDelete = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnSubEdit = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnSubAdd = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnBank = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnQuit = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnSys = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.popupSys = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bnTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.bnAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.bnRemote = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepOnline1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuStudent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepOnline2 = new System.Windows.Forms.ToolStripSeparator();
            this.bnHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.bnRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.bnReportDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.lblUpdate = new System.Windows.Forms.LinkLabel();
            this.bnScore = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnEditTask = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnScanner = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnSubjectList = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.popupExam.SuspendLayout();
            this.popupSubject.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.popupSys.SuspendLayout();
            this.SuspendLayout();
            this.caubd.MaskedTexBox = null;
            this.caubd.DataPropertyName = "StartQuestionNo";
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.caubd)).Column = 8;
            ((Aga.Controls.Tree.NodeControls.BaseTextControl)(this.caubd)).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.xlgop.MaskedTexBox = null;
            this.xlgop.DataPropertyName = "IsProcessAll";
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.xlgop)).Column = 7;
            ((Aga.Controls.Tree.NodeControls.BaseTextControl)(this.xlgop)).TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.mongop.DataPropertyName = "IsMergedSubjects";
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.mongop)).Column = 6;
            this.mongop.EditEnabled = false;

            this.slthuc.MaskedTexBox = null;
            this.slthuc.DataPropertyName = "RealNumOfQuests";
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.slthuc)).Column = 5;
            ((Aga.Controls.Tree.NodeControls.BaseTextControl)(this.slthuc)).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.tenmon.MaskedTexBox = null;
            this.tenmon.DataPropertyName = "ParentDescr";
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.tenmon)).Column = 3;

            //nbtNull_Exam
            nbtNull_Exam = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            ((Aga.Controls.Tree.NodeControls.BindableControl)(nbtNull_Exam)).DataPropertyName = "NullString";
            nbtNull_Exam.MaskedTexBox = null;
            //nbtExamDesc
            nbtExamDesc = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            ((Aga.Controls.Tree.NodeControls.BindableControl)(nbtExamDesc)).DataPropertyName = "Descr";
            nbtExamDesc.MaskedTexBox = null;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(nbtExamDesc)).Column = 2;
            //nbtExamNbr
            nbtExamNbr = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            ((Aga.Controls.Tree.NodeControls.BindableControl)(nbtExamNbr)).DataPropertyName = "Nbr";
            nbtExamNbr.MaskedTexBox = null;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(nbtExamNbr)).Column = 1;
            //nbtNull_Sub
            nbtNull_Sub = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            ((Aga.Controls.Tree.NodeControls.BindableControl)(nbtNull_Sub)).DataPropertyName = "NullString";
            nbtNull_Sub.MaskedTexBox = null;
            //nbtSubDesc
            nbtSubDesc = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            ((Aga.Controls.Tree.NodeControls.BindableControl)(nbtSubDesc)).DataPropertyName = "Descr";
            nbtSubDesc.MaskedTexBox = null;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(nbtSubDesc)).Column = 2;
            //nbtSubCount
            nbtSubCount = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            ((Aga.Controls.Tree.NodeControls.BindableControl)(nbtSubCount)).DataPropertyName = "NoOfQuestion";
            nbtSubCount.MaskedTexBox = null;
            ((Aga.Controls.Tree.NodeControls.NodeControl)(nbtSubCount)).Column = 4;
            ((Aga.Controls.Tree.NodeControls.BaseTextControl)(nbtSubCount)).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // 
            // gLine1
            // 
            this.gLine1.Size = new System.Drawing.Size(800, 2);
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(0, 588);
            this.LineLabel.Visible = false;
            // 
            // shadow
            // 
            this.shadow.BackColor = System.Drawing.Color.Transparent;
            this.shadow.ForeColor = System.Drawing.Color.YellowGreen;
            this.shadow.Size = new System.Drawing.Size(784, 20);
            this.shadow.Text = "Quản Lý Kỳ Thi - Môn Thi/Đề Thi Chuẩn";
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
            this.bnOK1.Location = new System.Drawing.Point(343, 581);
            this.bnOK1.Visible = false;
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(406, 581);
            this.bnExit1.Visible = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(782, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 589);
            this.stInfo.Size = new System.Drawing.Size(782, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 662;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(784, 20);
            this.lblTitle.Text = "Quản Lý Kỳ Thi - Môn Thi/Đề Thi Chuẩn";
            // 
            // made
            // 
            ((Aga.Controls.Tree.NodeControls.NodeControl)(this.made)).Column = 1;
            ((Aga.Controls.Tree.NodeControls.BindableControl)(this.made)).DataPropertyName = "Nbr";
            this.made.MaskedTexBox = null;
            // 
            // tvExam
            // 
            this.tvExam.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvExam.BackColor = System.Drawing.SystemColors.Window;
            this.tvExam.BgHeaderColor = System.Drawing.SystemColors.Control;
            treeColumn1.BgColor = System.Drawing.Color.White;
            treeColumn1.Header = "";
            treeColumn1.Width = 10;
            treeColumn2.BgColor = System.Drawing.Color.White;
            treeColumn2.Header = "Mã kỳ thi";
            treeColumn2.Width = 100;
            treeColumn3.BgColor = System.Drawing.Color.White;
            treeColumn3.Header = "Tên kỳ thi";
            treeColumn3.Width = 250;
            this.tvExam.Columns.Add(treeColumn1);
            this.tvExam.Columns.Add(treeColumn2);
            this.tvExam.Columns.Add(treeColumn3);
            this.tvExam.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvExam.ColumnTextFont = new System.Drawing.Font("Tahoma", 8.0F, System.Drawing.FontStyle.Bold);
            this.tvExam.ContextMenuStrip = this.popupExam;
            this.tvExam.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvExam.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvExam.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvExam.ForeColor = System.Drawing.Color.Navy;
            this.tvExam.FullRowSelect = true;
            this.tvExam.GridLineColor = System.Drawing.Color.LightGray;
            this.tvExam.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvExam.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvExam.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvExam.Location = new System.Drawing.Point(0, 56);
            this.tvExam.Model = treeModel1;
            this.tvExam.Name = "tvExam";
            this.tvExam.NodeControls.Add(nbtNull_Exam);
            this.tvExam.NodeControls.Add(nbtExamNbr);
            this.tvExam.NodeControls.Add(nbtExamDesc);
            this.tvExam.NodeMouseDoubleClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.tvExam_NodeMouseDoubleClick);
            this.tvExam.SelectedNode = null;
            this.tvExam.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.tvExam.ShowColumnHeader = true;
            this.tvExam.ShowGrid = true;
            this.tvExam.ShowLines = false;
            this.tvExam.Size = new System.Drawing.Size(191, 417);
            this.tvExam.TabIndex = 0;
            this.tvExam.TabStop = false;
            this.tvExam.UnselectWhenNullRow = false;
            this.tvExam.UseColumns = true;
            this.tvExam.DeleteKeyDown += new System.EventHandler(this.tvExam_DeleteKeyDown);
            this.tvExam.SelectionChanged += new System.EventHandler(this.tvExam_SelectionChanged);
            // 
            // popupExam
            // 
            this.popupExam.Font = new System.Drawing.Font("Tahoma", 8F);
            this.popupExam.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.popupExam.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExamAdd,
            this.toolStripSeparator9,
            this.mnuExamDelete,
            this.toolStripSeparator10,
            this.mnuExamEdit,
            this.mnuExamRestoreSep,
            this.mnuExamRestore});
            this.popupExam.Name = "contextMenu";
            this.popupExam.Size = new System.Drawing.Size(229, 126);
            this.popupExam.Opening += new System.ComponentModel.CancelEventHandler(this.popupExam_Opening);
            // 
            // mnuExamAdd
            // 
            this.mnuExamAdd.Image = global::SelvaRa.Properties.Resources.add;
            this.mnuExamAdd.Name = "mnuExamAdd";
            this.mnuExamAdd.Size = new System.Drawing.Size(228, 26);
            this.mnuExamAdd.Text = "Thêm kỳ thi";
            this.mnuExamAdd.Click += new System.EventHandler(this.bnExamAdd_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(225, 6);
            // 
            // mnuExamDelete
            // 
            this.mnuExamDelete.Image = global::SelvaRa.Properties.Resources.DELETE;
            this.mnuExamDelete.Name = "mnuExamDelete";
            this.mnuExamDelete.Size = new System.Drawing.Size(228, 26);
            this.mnuExamDelete.Text = "Xóa kỳ thi";
            this.mnuExamDelete.Click += new System.EventHandler(this.bnExamDelete_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(225, 6);
            // 
            // mnuExamEdit
            // 
            this.mnuExamEdit.Image = global::SelvaRa.Properties.Resources.kedit;
            this.mnuExamEdit.Name = "mnuExamEdit";
            this.mnuExamEdit.Size = new System.Drawing.Size(228, 26);
            this.mnuExamEdit.Text = "Sửa thông tin kỳ thi";
            this.mnuExamEdit.Click += new System.EventHandler(this.bnExamEdit_Click);
            // 
            // mnuExamRestoreSep
            // 
            this.mnuExamRestoreSep.Name = "mnuExamRestoreSep";
            this.mnuExamRestoreSep.Size = new System.Drawing.Size(225, 6);
            // 
            // mnuExamRestore
            // 
            this.mnuExamRestore.Image = global::SelvaRa.Properties.Resources.restore2;
            this.mnuExamRestore.Name = "mnuExamRestore";
            this.mnuExamRestore.Size = new System.Drawing.Size(228, 26);
            this.mnuExamRestore.Text = "Tạo kỳ thi từ kỳ thi mẫu";
            this.mnuExamRestore.Click += new System.EventHandler(this.mnuExamRestore_Click);
            // 
            // lblExam
            // 
            this.lblExam.BackColor = System.Drawing.Color.White;
            this.lblExam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblExam.ForeColor = System.Drawing.Color.Red;
            this.lblExam.Location = new System.Drawing.Point(0, 24);
            this.lblExam.Name = "lblExam";
            this.lblExam.Size = new System.Drawing.Size(282, 25);
            this.lblExam.TabIndex = 1;
            this.lblExam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-2, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Kỳ thi đang xử lý";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.Location = new System.Drawing.Point(-5, 547);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(797, 1);
            this.label3.TabIndex = 72;
            // 
            // lblSubject
            // 
            this.lblSubject.BackColor = System.Drawing.Color.White;
            this.lblSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSubject.ForeColor = System.Drawing.Color.Red;
            this.lblSubject.Location = new System.Drawing.Point(0, 24);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(468, 25);
            this.lblSubject.TabIndex = 2;
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(-3, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Môn/Đề thi đang xử lý";
            // 
            // tvSubject
            // 
            this.tvSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvSubject.BackColor = System.Drawing.SystemColors.Window;
            this.tvSubject.BgHeaderColor = System.Drawing.SystemColors.Control;
            treeColumn4.BgColor = System.Drawing.Color.White;
            treeColumn4.Header = "";
            treeColumn4.Width = 10;
            treeColumn5.BgColor = System.Drawing.Color.White;
            treeColumn5.Header = "Mã môn/đề thi chuẩn";
            treeColumn5.Width = 130;
            treeColumn6.BgColor = System.Drawing.Color.White;
            treeColumn6.Header = "Tên môn/đề thi chuẩn";
            treeColumn6.Width = 200;
            treeColumn7.BgColor = System.Drawing.Color.White;
            treeColumn7.Header = "Môn/Đề thi";
            treeColumn7.Width = 150;
            treeColumn8.BgColor = System.Drawing.Color.White;
            treeColumn8.Header = "SL dự kiến";
            treeColumn8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            treeColumn8.Width = 70;
            treeColumn9.BgColor = System.Drawing.Color.White;
            treeColumn9.Header = "SL nhập";
            treeColumn9.Width = 55;
            treeColumn10.BgColor = System.Drawing.Color.White;
            treeColumn10.Header = "Mã môn/đề thi gộp";
            treeColumn10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn10.Width = 130;
            treeColumn11.BgColor = System.Drawing.Color.White;
            treeColumn11.Header = "XL môn/đề thi T.P";
            treeColumn11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn11.Width = 150;
            treeColumn12.BgColor = System.Drawing.Color.White;
            treeColumn12.Header = "Câu BĐ môn/đề thi T.P";
            treeColumn12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn12.Width = 150;
            this.tvSubject.Columns.Add(treeColumn4);
            this.tvSubject.Columns.Add(treeColumn5);
            this.tvSubject.Columns.Add(treeColumn6);
            this.tvSubject.Columns.Add(treeColumn7);
            this.tvSubject.Columns.Add(treeColumn8);
            this.tvSubject.Columns.Add(treeColumn9);
            this.tvSubject.Columns.Add(treeColumn10);
            this.tvSubject.Columns.Add(treeColumn11);
            this.tvSubject.Columns.Add(treeColumn12);
            this.tvSubject.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvSubject.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tvSubject.ContextMenuStrip = this.popupSubject;
            this.tvSubject.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvSubject.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvSubject.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvSubject.ForeColor = System.Drawing.Color.Navy;
            this.tvSubject.FullRowSelect = true;
            this.tvSubject.GridLineColor = System.Drawing.Color.LightGray;
            this.tvSubject.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvSubject.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvSubject.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvSubject.Location = new System.Drawing.Point(0, 56);
            this.tvSubject.MainColumn = 1;
            this.tvSubject.Model = treeModel2;
            this.tvSubject.Name = "tvSubject";
            this.tvSubject.NodeControls.Add(nbtNull_Sub);
            this.tvSubject.NodeControls.Add(this.made);
            this.tvSubject.NodeControls.Add(nbtSubDesc);
            this.tvSubject.NodeControls.Add(this.tenmon);
            this.tvSubject.NodeControls.Add(nbtSubCount);
            this.tvSubject.NodeControls.Add(this.slthuc);
            this.tvSubject.NodeControls.Add(this.mongop);
            this.tvSubject.NodeControls.Add(this.xlgop);
            this.tvSubject.NodeControls.Add(this.caubd);
            this.tvSubject.NodeMouseDoubleClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.tvSubject_NodeMouseDoubleClick);
            this.tvSubject.SelectedNode = null;
            this.tvSubject.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.tvSubject.ShowColumnHeader = true;
            this.tvSubject.ShowGrid = true;
            this.tvSubject.ShowLines = false;
            this.tvSubject.ShowNodeToolTips = true;
            this.tvSubject.Size = new System.Drawing.Size(539, 417);
            this.tvSubject.TabIndex = 1;
            this.tvSubject.TabStop = false;
            this.tvSubject.UnselectWhenNullRow = true;
            this.tvSubject.UseColumns = true;
            this.tvSubject.DeleteKeyDown += new System.EventHandler(this.tvExam_DeleteKeyDown);
            this.tvSubject.SelectionChanged += new System.EventHandler(this.tvSubject_SelectionChanged);
            // 
            // popupSubject
            // 
            this.popupSubject.Font = new System.Drawing.Font("Tahoma", 8F);
            this.popupSubject.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.popupSubject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSubAdd,
            this.toolStripSeparator2,
            this.mnuSubDelete,
            this.toolStripSeparator1,
            this.mnuSubEdit,
            this.toolStripMenuItem1,
            this.mnuSubPaper,
            this.mnuFull1,
            this.mnuSubScanner,
            this.mnuFull2,
            this.mnuSubTask,
            this.mnuFull3,
            this.mnuSubMarker,
            this.mnuSepAfterScore,
            this.mnuQSyn,
            this.mnuOnlineSep,
            this.mnuOnlineSetting});
            this.popupSubject.Name = "contextMenu";
            this.popupSubject.Size = new System.Drawing.Size(229, 286);
            this.popupSubject.Opening += new System.ComponentModel.CancelEventHandler(this.popupSubject_Opening);
            // 
            // mnuSubAdd
            // 
            this.mnuSubAdd.Image = global::SelvaRa.Properties.Resources.add1;
            this.mnuSubAdd.Name = "mnuSubAdd";
            this.mnuSubAdd.Size = new System.Drawing.Size(228, 26);
            this.mnuSubAdd.Text = "Thêm môn/đề thi chuẩn";
            this.mnuSubAdd.Click += new System.EventHandler(this.bnSubAdd_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(225, 6);
            // 
            // mnuSubDelete
            // 
            this.mnuSubDelete.Image = global::SelvaRa.Properties.Resources.DELETE;
            this.mnuSubDelete.Name = "mnuSubDelete";
            this.mnuSubDelete.Size = new System.Drawing.Size(228, 26);
            this.mnuSubDelete.Text = "Xóa môn/đề thi chuẩn";
            this.mnuSubDelete.Click += new System.EventHandler(this.bnSubDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(225, 6);
            // 
            // mnuSubEdit
            // 
            this.mnuSubEdit.Image = global::SelvaRa.Properties.Resources.edit;
            this.mnuSubEdit.Name = "mnuSubEdit";
            this.mnuSubEdit.Size = new System.Drawing.Size(228, 26);
            this.mnuSubEdit.Text = "Sửa thông tin";
            this.mnuSubEdit.Click += new System.EventHandler(this.bnSubEdit_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(225, 6);
            // 
            // mnuSubPaper
            // 
            this.mnuSubPaper.Image = global::SelvaRa.Properties.Resources.hoanvi;
            this.mnuSubPaper.Name = "mnuSubPaper";
            this.mnuSubPaper.Size = new System.Drawing.Size(228, 26);
            this.mnuSubPaper.Text = "Xem/Sửa && In đề thi";
            this.mnuSubPaper.Click += new System.EventHandler(this.bnBank_Click);
            // 
            // mnuFull1
            // 
            this.mnuFull1.Name = "mnuFull1";
            this.mnuFull1.Size = new System.Drawing.Size(225, 6);
            // 
            // mnuSubScanner
            // 
            this.mnuSubScanner.Image = global::SelvaRa.Properties.Resources.scan;
            this.mnuSubScanner.Name = "mnuSubScanner";
            this.mnuSubScanner.Size = new System.Drawing.Size(228, 26);
            this.mnuSubScanner.Text = "Nhận dạng bài làm";
            this.mnuSubScanner.Click += new System.EventHandler(this.bnScanner_Click);
            // 
            // mnuFull2
            // 
            this.mnuFull2.Name = "mnuFull2";
            this.mnuFull2.Size = new System.Drawing.Size(225, 6);
            // 
            // mnuSubTask
            // 
            this.mnuSubTask.Image = global::SelvaRa.Properties.Resources.exam;
            this.mnuSubTask.Name = "mnuSubTask";
            this.mnuSubTask.Size = new System.Drawing.Size(228, 26);
            this.mnuSubTask.Text = "Xử lý bài thi";
            this.mnuSubTask.Click += new System.EventHandler(this.bnEditTask_Click);
            // 
            // mnuFull3
            // 
            this.mnuFull3.Name = "mnuFull3";
            this.mnuFull3.Size = new System.Drawing.Size(225, 6);
            // 
            // mnuSubMarker
            // 
            this.mnuSubMarker.Image = global::SelvaRa.Properties.Resources.score;
            this.mnuSubMarker.Name = "mnuSubMarker";
            this.mnuSubMarker.Size = new System.Drawing.Size(228, 26);
            this.mnuSubMarker.Text = "Chấm thi";
            this.mnuSubMarker.Click += new System.EventHandler(this.bnScore_Click);
            // 
            // mnuSepAfterScore
            // 
            this.mnuSepAfterScore.Name = "mnuSepAfterScore";
            this.mnuSepAfterScore.Size = new System.Drawing.Size(225, 6);
            // 
            // mnuQSyn
            // 
            this.mnuQSyn.Name = "mnuQSyn";
            this.mnuQSyn.Size = new System.Drawing.Size(228, 26);
            this.mnuQSyn.Text = "Đồng bộ câu hỏi";
            this.mnuQSyn.Click += new System.EventHandler(this.mnuQBank_Click);
            // 
            // mnuOnlineSep
            // 
            this.mnuOnlineSep.Name = "mnuOnlineSep";
            this.mnuOnlineSep.Size = new System.Drawing.Size(225, 6);
            // 
            // mnuOnlineSetting
            // 
            this.mnuOnlineSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSubScore1,
            this.toolStripSeparator3,
            this.mnuSubScore2,
            this.toolStripSeparator4,
            this.mnuSubScore3,
            this.toolStripMenuItem2,
            this.mnuExportOnline});
            this.mnuOnlineSetting.Name = "mnuOnlineSetting";
            this.mnuOnlineSetting.Size = new System.Drawing.Size(228, 26);
            this.mnuOnlineSetting.Text = "Hỗ trợ thi trực tuyến";
            // 
            // mnuSubScore1
            // 
            this.mnuSubScore1.Name = "mnuSubScore1";
            this.mnuSubScore1.Size = new System.Drawing.Size(245, 26);
            this.mnuSubScore1.Text = "Định nghĩa phần tự chọn";
            this.mnuSubScore1.Click += new System.EventHandler(this.mnuSubScore1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(242, 6);
            // 
            // mnuSubScore2
            // 
            this.mnuSubScore2.Name = "mnuSubScore2";
            this.mnuSubScore2.Size = new System.Drawing.Size(245, 26);
            this.mnuSubScore2.Text = "Định nghĩa mô hình chấm";
            this.mnuSubScore2.Click += new System.EventHandler(this.mnuSubScore2_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(242, 6);
            // 
            // mnuSubScore3
            // 
            this.mnuSubScore3.Name = "mnuSubScore3";
            this.mnuSubScore3.Size = new System.Drawing.Size(245, 26);
            this.mnuSubScore3.Text = "Nhập thang điểm";
            this.mnuSubScore3.Click += new System.EventHandler(this.mnuSubScore3_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(242, 6);
            // 
            // mnuExportOnline
            // 
            this.mnuExportOnline.Name = "mnuExportOnline";
            this.mnuExportOnline.Size = new System.Drawing.Size(245, 26);
            this.mnuExportOnline.Text = "Xuất đề cho thi trực tuyến";
            this.mnuExportOnline.Click += new System.EventHandler(this.mnuExportOnline_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(18, 26);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvExam);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.lblExam);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tvSubject);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.lblSubject);
            this.splitContainer1.Panel2.Controls.Add(this.lblUpdate);
            this.splitContainer1.Size = new System.Drawing.Size(746, 473);
            this.splitContainer1.SplitterDistance = 191;
            this.splitContainer1.SplitterWidth = 8;
            this.splitContainer1.TabIndex = 73;
            // 
            // lblUpdate
            // 
            this.lblUpdate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblUpdate.AutoSize = true;
            this.lblUpdate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdate.LinkArea = new System.Windows.Forms.LinkArea(0, 32);
            this.lblUpdate.Location = new System.Drawing.Point(333, 2);
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.Size = new System.Drawing.Size(206, 22);
            this.lblUpdate.TabIndex = 91;
            this.lblUpdate.TabStop = true;
            this.lblUpdate.Text = "Mời tải về bản cập nhật mới!";
            this.lblUpdate.UseCompatibleTextRendering = true;
            this.lblUpdate.Visible = false;
            this.lblUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblUpdate_LinkClicked);
            // 
            // bnExamDelete
            // 
            this.bnExamDelete.KeepPress = false;
            this.bnExamDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnExamDelete.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnExamDelete.BackColor = System.Drawing.Color.Transparent;
            this.bnExamDelete.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnExamDelete.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnExamDelete.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnExamDelete.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnExamDelete.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnExamDelete.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnExamDelete.FadingSpeed = 35;
            this.bnExamDelete.FlatAppearance.BorderSize = 0;
            this.bnExamDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnExamDelete.ForeColor = System.Drawing.Color.Navy;
            this.bnExamDelete.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnExamDelete.Image = ((System.Drawing.Image)(resources.GetObject("bnExamDelete.Image")));
            this.bnExamDelete.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnExamDelete.ImageOffset = 0;
            this.bnExamDelete.IsPressed = false;
            this.bnExamDelete.Location = new System.Drawing.Point(221, 514);
            this.bnExamDelete.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnExamDelete.MenuPos = new System.Drawing.Point(0, 0);
            this.bnExamDelete.Name = "bnExamDelete";
            this.bnExamDelete.Radius = 4;
            this.bnExamDelete.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnExamDelete.Size = new System.Drawing.Size(79, 26);
            this.bnExamDelete.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnExamDelete.SplitDistance = 0;
            this.bnExamDelete.TabIndex = 3;
            this.bnExamDelete.Text = "Xóa";
            this.bnExamDelete.Title = "";
            this.bnExamDelete.UseVisualStyleBackColor = true;
            this.bnExamDelete.Click += new System.EventHandler(this.bnExamDelete_Click);
            // 
            // bnExamAdd
            // 
            this.bnExamAdd.KeepPress = false;
            this.bnExamAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnExamAdd.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnExamAdd.BackColor = System.Drawing.Color.Transparent;
            this.bnExamAdd.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnExamAdd.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnExamAdd.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnExamAdd.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnExamAdd.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnExamAdd.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnExamAdd.FadingSpeed = 35;
            this.bnExamAdd.FlatAppearance.BorderSize = 0;
            this.bnExamAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnExamAdd.ForeColor = System.Drawing.Color.Navy;
            this.bnExamAdd.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnExamAdd.Image = ((System.Drawing.Image)(resources.GetObject("bnExamAdd.Image")));
            this.bnExamAdd.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnExamAdd.ImageOffset = 0;
            this.bnExamAdd.IsPressed = false;
            this.bnExamAdd.Location = new System.Drawing.Point(18, 514);
            this.bnExamAdd.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnExamAdd.MenuPos = new System.Drawing.Point(0, 0);
            this.bnExamAdd.Name = "bnExamAdd";
            this.bnExamAdd.Radius = 4;
            this.bnExamAdd.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnExamAdd.Size = new System.Drawing.Size(79, 26);
            this.bnExamAdd.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnExamAdd.SplitDistance = 0;
            this.bnExamAdd.TabIndex = 1;
            this.bnExamAdd.Text = "Thêm";
            this.bnExamAdd.Title = "";
            this.bnExamAdd.UseVisualStyleBackColor = true;
            this.bnExamAdd.Click += new System.EventHandler(this.bnExamAdd_Click);
            // 
            // bnExamEdit
            // 
            this.bnExamEdit.KeepPress = false;
            this.bnExamEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnExamEdit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnExamEdit.BackColor = System.Drawing.Color.Transparent;
            this.bnExamEdit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnExamEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnExamEdit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnExamEdit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnExamEdit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnExamEdit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnExamEdit.FadingSpeed = 35;
            this.bnExamEdit.FlatAppearance.BorderSize = 0;
            this.bnExamEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnExamEdit.ForeColor = System.Drawing.Color.Navy;
            this.bnExamEdit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnExamEdit.Image = global::SelvaRa.Properties.Resources.kedit;
            this.bnExamEdit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnExamEdit.ImageOffset = 0;
            this.bnExamEdit.IsPressed = false;
            this.bnExamEdit.Location = new System.Drawing.Point(118, 514);
            this.bnExamEdit.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnExamEdit.MenuPos = new System.Drawing.Point(0, 0);
            this.bnExamEdit.Name = "bnExamEdit";
            this.bnExamEdit.Radius = 4;
            this.bnExamEdit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnExamEdit.Size = new System.Drawing.Size(79, 26);
            this.bnExamEdit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnExamEdit.SplitDistance = 0;
            this.bnExamEdit.TabIndex = 2;
            this.bnExamEdit.Text = "Sửa";
            this.bnExamEdit.Title = "";
            this.bnExamEdit.UseVisualStyleBackColor = true;
            this.bnExamEdit.Click += new System.EventHandler(this.bnExamEdit_Click);
            // 
            // bnSubDelete
            // 
            this.bnSubDelete.KeepPress = false;
            this.bnSubDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnSubDelete.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnSubDelete.BackColor = System.Drawing.Color.Transparent;
            this.bnSubDelete.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnSubDelete.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnSubDelete.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnSubDelete.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnSubDelete.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnSubDelete.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnSubDelete.FadingSpeed = 35;
            this.bnSubDelete.FlatAppearance.BorderSize = 0;
            this.bnSubDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSubDelete.ForeColor = System.Drawing.Color.Navy;
            this.bnSubDelete.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnSubDelete.Image = global::SelvaRa.Properties.Resources.DELETE;
            this.bnSubDelete.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSubDelete.ImageOffset = 0;
            this.bnSubDelete.IsPressed = false;
            this.bnSubDelete.Location = new System.Drawing.Point(511, 514);
            this.bnSubDelete.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSubDelete.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSubDelete.Name = "bnSubDelete";
            this.bnSubDelete.Radius = 4;
            this.bnSubDelete.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnSubDelete.Size = new System.Drawing.Size(89, 26);
            this.bnSubDelete.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnSubDelete.SplitDistance = 0;
            this.bnSubDelete.TabIndex = 6;
            this.bnSubDelete.Text = "Xóa";
            this.bnSubDelete.Title = "";
            this.bnSubDelete.UseVisualStyleBackColor = true;
            this.bnSubDelete.Click += new System.EventHandler(this.bnSubDelete_Click);
            // 
            // bnSubEdit
            // 
            this.bnSubEdit.KeepPress = false;
            this.bnSubEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnSubEdit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnSubEdit.BackColor = System.Drawing.Color.Transparent;
            this.bnSubEdit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnSubEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnSubEdit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnSubEdit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnSubEdit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnSubEdit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnSubEdit.FadingSpeed = 35;
            this.bnSubEdit.FlatAppearance.BorderSize = 0;
            this.bnSubEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSubEdit.ForeColor = System.Drawing.Color.Navy;
            this.bnSubEdit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnSubEdit.Image = global::SelvaRa.Properties.Resources.kedit;
            this.bnSubEdit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSubEdit.ImageOffset = 0;
            this.bnSubEdit.IsPressed = false;
            this.bnSubEdit.Location = new System.Drawing.Point(408, 515);
            this.bnSubEdit.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSubEdit.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSubEdit.Name = "bnSubEdit";
            this.bnSubEdit.Radius = 4;
            this.bnSubEdit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnSubEdit.Size = new System.Drawing.Size(89, 26);
            this.bnSubEdit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnSubEdit.SplitDistance = 0;
            this.bnSubEdit.TabIndex = 5;
            this.bnSubEdit.Text = "Sửa";
            this.bnSubEdit.Title = "";
            this.bnSubEdit.UseVisualStyleBackColor = true;
            this.bnSubEdit.Click += new System.EventHandler(this.bnSubEdit_Click);
            // 
            // bnSubAdd
            // 
            this.bnSubAdd.KeepPress = false;
            this.bnSubAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnSubAdd.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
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
            this.bnSubAdd.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnSubAdd.Image = ((System.Drawing.Image)(resources.GetObject("bnSubAdd.Image")));
            this.bnSubAdd.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSubAdd.ImageOffset = 0;
            this.bnSubAdd.IsPressed = false;
            this.bnSubAdd.Location = new System.Drawing.Point(308, 514);
            this.bnSubAdd.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSubAdd.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSubAdd.Name = "bnSubAdd";
            this.bnSubAdd.Radius = 4;
            this.bnSubAdd.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnSubAdd.Size = new System.Drawing.Size(89, 26);
            this.bnSubAdd.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnSubAdd.SplitDistance = 0;
            this.bnSubAdd.TabIndex = 4;
            this.bnSubAdd.Text = "Thêm";
            this.bnSubAdd.Title = "";
            this.bnSubAdd.UseVisualStyleBackColor = true;
            this.bnSubAdd.Click += new System.EventHandler(this.bnSubAdd_Click);
            // 
            // bnBank
            // 
            this.bnBank.KeepPress = false;
            this.bnBank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnBank.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnBank.BackColor = System.Drawing.Color.Transparent;
            this.bnBank.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnBank.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnBank.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnBank.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnBank.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnBank.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnBank.FadingSpeed = 35;
            this.bnBank.FlatAppearance.BorderSize = 0;
            this.bnBank.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnBank.ForeColor = System.Drawing.Color.Navy;
            this.bnBank.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnBank.Image = global::SelvaRa.Properties.Resources.make_print;
            this.bnBank.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnBank.ImageOffset = 0;
            this.bnBank.IsPressed = false;
            this.bnBank.Location = new System.Drawing.Point(661, 514);
            this.bnBank.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnBank.MenuPos = new System.Drawing.Point(0, 0);
            this.bnBank.Name = "bnBank";
            this.bnBank.Radius = 4;
            this.bnBank.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnBank.Size = new System.Drawing.Size(103, 26);
            this.bnBank.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnBank.SplitDistance = 0;
            this.bnBank.TabIndex = 7;
            this.bnBank.Text = "Tạo/In đề thi";
            this.bnBank.Title = "";
            this.bnBank.UseVisualStyleBackColor = true;
            this.bnBank.Click += new System.EventHandler(this.bnBank_Click);
            // 
            // bnQuit
            // 
            this.bnQuit.KeepPress = false;
            this.bnQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnQuit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnQuit.BackColor = System.Drawing.Color.Transparent;
            this.bnQuit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnQuit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnQuit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnQuit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnQuit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnQuit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnQuit.FadingSpeed = 35;
            this.bnQuit.FlatAppearance.BorderSize = 0;
            this.bnQuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnQuit.ForeColor = System.Drawing.Color.Navy;
            this.bnQuit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnQuit.Image = global::SelvaRa.Properties.Resources.off;
            this.bnQuit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnQuit.ImageOffset = 0;
            this.bnQuit.IsPressed = false;
            this.bnQuit.Location = new System.Drawing.Point(661, 558);
            this.bnQuit.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnQuit.MenuPos = new System.Drawing.Point(0, 0);
            this.bnQuit.Name = "bnQuit";
            this.bnQuit.Radius = 4;
            this.bnQuit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnQuit.Size = new System.Drawing.Size(103, 26);
            this.bnQuit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnQuit.SplitDistance = 0;
            this.bnQuit.TabIndex = 12;
            this.bnQuit.Text = "Thoát";
            this.bnQuit.Title = "";
            this.bnQuit.UseVisualStyleBackColor = true;
            this.bnQuit.Click += new System.EventHandler(this.bnQuit_Click);
            // 
            // bnSys
            // 
            this.bnSys.KeepPress = false;
            this.bnSys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnSys.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Up;
            this.bnSys.BackColor = System.Drawing.Color.Transparent;
            this.bnSys.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnSys.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnSys.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnSys.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnSys.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnSys.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnSys.ContextMenuStrip = this.popupSys;
            this.bnSys.FadingSpeed = 35;
            this.bnSys.FlatAppearance.BorderSize = 0;
            this.bnSys.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSys.ForeColor = System.Drawing.Color.Navy;
            this.bnSys.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnSys.Image = global::SelvaRa.Properties.Resources.system;
            this.bnSys.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSys.ImageOffset = 0;
            this.bnSys.IsPressed = false;
            this.bnSys.Location = new System.Drawing.Point(17, 558);
            this.bnSys.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSys.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSys.Name = "bnSys";
            this.bnSys.Radius = 4;
            this.bnSys.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnSys.Size = new System.Drawing.Size(92, 26);
            this.bnSys.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnSys.SplitDistance = 16;
            this.bnSys.TabIndex = 8;
            this.bnSys.Text = "Hệ thống";
            this.bnSys.Title = "";
            this.bnSys.UseVisualStyleBackColor = true;
            this.bnSys.Click += new System.EventHandler(this.bnSys_Click);
            // 
            // popupSys
            // 
            this.popupSys.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.popupSys.Font = new System.Drawing.Font("Tahoma", 8F);
            this.popupSys.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.popupSys.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bnTemplate,
            this.bnAbout,
            this.bnRemote,
            this.mnuSepOnline1,
            this.mnuStudent,
            this.mnuSepOnline2,
            this.bnHelp,
            this.bnRestore,
            this.bnReportDesign,
            this.mnuPrintInfo});
            this.popupSys.Name = "popupSys";
            this.popupSys.Size = new System.Drawing.Size(355, 224);
            // 
            // bnTemplate
            // 
            this.bnTemplate.Image = global::SelvaRa.Properties.Resources.gtk_paste;
            this.bnTemplate.Name = "bnTemplate";
            this.bnTemplate.Size = new System.Drawing.Size(354, 26);
            this.bnTemplate.Text = "Định dạng trang in";
            this.bnTemplate.Click += new System.EventHandler(this.bnTemplate_Click);
            // 
            // bnAbout
            // 
            this.bnAbout.Image = global::SelvaRa.Properties.Resources.about;
            this.bnAbout.Name = "bnAbout";
            this.bnAbout.Size = new System.Drawing.Size(354, 26);
            this.bnAbout.Text = "Thông tin sản phẩm";
            this.bnAbout.Click += new System.EventHandler(this.bnAbout_Click);
            // 
            // bnRemote
            // 
            this.bnRemote.Image = global::SelvaRa.Properties.Resources.about;
            this.bnRemote.Name = "bnRemote";
            this.bnRemote.Size = new System.Drawing.Size(354, 26);
            this.bnRemote.Text = "Cho phép tác giả truy cập từ xa";
            this.bnRemote.Click += new System.EventHandler(this.bnRemote_Click);
            // 
            // mnuSepOnline1
            // 
            this.mnuSepOnline1.Name = "mnuSepOnline1";
            this.mnuSepOnline1.Size = new System.Drawing.Size(351, 6);
            // 
            // mnuStudent
            // 
            this.mnuStudent.Name = "mnuStudent";
            this.mnuStudent.Size = new System.Drawing.Size(354, 26);
            this.mnuStudent.Text = "Xem/Sửa danh sách thí sinh";
            this.mnuStudent.Click += new System.EventHandler(this.mnuStudent_Click);
            // 
            // mnuSepOnline2
            // 
            this.mnuSepOnline2.Name = "mnuSepOnline2";
            this.mnuSepOnline2.Size = new System.Drawing.Size(351, 6);
            // 
            // bnHelp
            // 
            this.bnHelp.Image = global::SelvaRa.Properties.Resources.Help3;
            this.bnHelp.Name = "bnHelp";
            this.bnHelp.Size = new System.Drawing.Size(354, 26);
            this.bnHelp.Text = "Hướng dẫn sử dụng";
            this.bnHelp.Click += new System.EventHandler(this.bnHelp_Click);
            // 
            // bnRestore
            // 
            this.bnRestore.Image = global::SelvaRa.Properties.Resources.restore2;
            this.bnRestore.Name = "bnRestore";
            this.bnRestore.Size = new System.Drawing.Size(354, 26);
            this.bnRestore.Text = "Phục hồi kỳ thi mẫu";
            this.bnRestore.Click += new System.EventHandler(this.mnuExamRestore_Click);
            // 
            // bnReportDesign
            // 
            this.bnReportDesign.Name = "bnReportDesign";
            this.bnReportDesign.Size = new System.Drawing.Size(354, 26);
            this.bnReportDesign.Text = "Chỉnh sửa báo biểu (trong thư mục Reports)";
            this.bnReportDesign.Click += new System.EventHandler(this.bnReportDesign_Click);
            // 
            // mnuPrintInfo
            // 
            this.mnuPrintInfo.Name = "mnuPrintInfo";
            this.mnuPrintInfo.Size = new System.Drawing.Size(354, 26);
            this.mnuPrintInfo.Text = "Chỉnh sửa thông tin in báo biểu";
            this.mnuPrintInfo.Click += new System.EventHandler(this.mnuPrintInfo_Click);
            // 
            // mnuSetting
            // 
            this.mnuSetting.Name = "mnuSetting";
            this.mnuSetting.Size = new System.Drawing.Size(169, 22);
            this.mnuSetting.Text = "Chuẩn bị kỳ thi";
            this.mnuSetting.Click += new System.EventHandler(this.mnuSetting_Click);
            // 
            // bnScore
            // 
            this.bnScore.KeepPress = false;
            this.bnScore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnScore.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnScore.BackColor = System.Drawing.Color.Transparent;
            this.bnScore.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnScore.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnScore.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnScore.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnScore.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnScore.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnScore.FadingSpeed = 35;
            this.bnScore.FlatAppearance.BorderSize = 0;
            this.bnScore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnScore.ForeColor = System.Drawing.Color.Navy;
            this.bnScore.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnScore.Image = global::SelvaRa.Properties.Resources.score;
            this.bnScore.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnScore.ImageOffset = 0;
            this.bnScore.IsPressed = false;
            this.bnScore.Location = new System.Drawing.Point(511, 558);
            this.bnScore.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnScore.MenuPos = new System.Drawing.Point(0, 0);
            this.bnScore.Name = "bnScore";
            this.bnScore.Radius = 4;
            this.bnScore.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnScore.Size = new System.Drawing.Size(89, 26);
            this.bnScore.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnScore.SplitDistance = 0;
            this.bnScore.TabIndex = 11;
            this.bnScore.Text = "Chấm thi";
            this.bnScore.Title = "";
            this.bnScore.UseVisualStyleBackColor = true;
            this.bnScore.Click += new System.EventHandler(this.bnScore_Click);
            // 
            // bnEditTask
            // 
            this.bnEditTask.KeepPress = false;
            this.bnEditTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnEditTask.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnEditTask.BackColor = System.Drawing.Color.Transparent;
            this.bnEditTask.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnEditTask.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnEditTask.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnEditTask.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnEditTask.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnEditTask.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnEditTask.FadingSpeed = 35;
            this.bnEditTask.FlatAppearance.BorderSize = 0;
            this.bnEditTask.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnEditTask.ForeColor = System.Drawing.Color.Navy;
            this.bnEditTask.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnEditTask.Image = ((System.Drawing.Image)(resources.GetObject("bnEditTask.Image")));
            this.bnEditTask.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnEditTask.ImageOffset = 0;
            this.bnEditTask.IsPressed = false;
            this.bnEditTask.Location = new System.Drawing.Point(408, 558);
            this.bnEditTask.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnEditTask.MenuPos = new System.Drawing.Point(0, 0);
            this.bnEditTask.Name = "bnEditTask";
            this.bnEditTask.Radius = 4;
            this.bnEditTask.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnEditTask.Size = new System.Drawing.Size(89, 26);
            this.bnEditTask.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnEditTask.SplitDistance = 0;
            this.bnEditTask.TabIndex = 10;
            this.bnEditTask.Text = "Xử lý";
            this.bnEditTask.Title = "";
            this.bnEditTask.UseVisualStyleBackColor = true;
            this.bnEditTask.Click += new System.EventHandler(this.bnEditTask_Click);
            // 
            // bnScanner
            // 
            this.bnScanner.KeepPress = false;
            this.bnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnScanner.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnScanner.BackColor = System.Drawing.Color.Transparent;
            this.bnScanner.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnScanner.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnScanner.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnScanner.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnScanner.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnScanner.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnScanner.FadingSpeed = 35;
            this.bnScanner.FlatAppearance.BorderSize = 0;
            this.bnScanner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnScanner.ForeColor = System.Drawing.Color.Navy;
            this.bnScanner.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnScanner.Image = global::SelvaRa.Properties.Resources.scan;
            this.bnScanner.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnScanner.ImageOffset = 0;
            this.bnScanner.IsPressed = false;
            this.bnScanner.Location = new System.Drawing.Point(308, 558);
            this.bnScanner.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnScanner.MenuPos = new System.Drawing.Point(0, 0);
            this.bnScanner.Name = "bnScanner";
            this.bnScanner.Radius = 4;
            this.bnScanner.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnScanner.Size = new System.Drawing.Size(89, 26);
            this.bnScanner.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnScanner.SplitDistance = 0;
            this.bnScanner.TabIndex = 9;
            this.bnScanner.Text = "Nhận dạng";
            this.bnScanner.Title = "";
            this.bnScanner.UseVisualStyleBackColor = true;
            this.bnScanner.Click += new System.EventHandler(this.bnScanner_Click);
            // 
            // bnSubjectList
            // 
            this.bnSubjectList.KeepPress = false;
            this.bnSubjectList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnSubjectList.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnSubjectList.BackColor = System.Drawing.Color.Transparent;
            this.bnSubjectList.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnSubjectList.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnSubjectList.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnSubjectList.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnSubjectList.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnSubjectList.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnSubjectList.FadingSpeed = 35;
            this.bnSubjectList.FlatAppearance.BorderSize = 0;
            this.bnSubjectList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSubjectList.ForeColor = System.Drawing.Color.Navy;
            this.bnSubjectList.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnSubjectList.Image = ((System.Drawing.Image)(resources.GetObject("bnSubjectList.Image")));
            this.bnSubjectList.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSubjectList.ImageOffset = 0;
            this.bnSubjectList.IsPressed = false;
            this.bnSubjectList.Location = new System.Drawing.Point(118, 558);
            this.bnSubjectList.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSubjectList.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSubjectList.Name = "bnSubjectList";
            this.bnSubjectList.Radius = 4;
            this.bnSubjectList.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Entire;
            this.bnSubjectList.Size = new System.Drawing.Size(232, 26);
            this.bnSubjectList.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnSubjectList.SplitDistance = 0;
            this.bnSubjectList.TabIndex = 78;
            this.bnSubjectList.Text = "Quản lý môn học & Ngân hàng câu hỏi";
            this.bnSubjectList.Title = "";
            this.bnSubjectList.UseVisualStyleBackColor = true;
            this.bnSubjectList.Click += new System.EventHandler(this.bnSubjectList_Click);
            // 
            // MainFormMix
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ClientSize = new System.Drawing.Size(782, 589);
            this.Controls.Add(this.bnSubjectList);
            this.Controls.Add(this.bnQuit);
            this.Controls.Add(this.bnScore);
            this.Controls.Add(this.bnEditTask);
            this.Controls.Add(this.bnScanner);
            this.Controls.Add(this.bnSys);
            this.Controls.Add(this.bnBank);
            this.Controls.Add(this.bnSubDelete);
            this.Controls.Add(this.bnSubEdit);
            this.Controls.Add(this.bnSubAdd);
            this.Controls.Add(this.bnExamDelete);
            this.Controls.Add(this.bnExamEdit);
            this.Controls.Add(this.bnExamAdd);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.label3);
            this.ShowInTaskbar = true;
            this.Name = "MainFormMix";
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainFormMix_Load);
            this.Controls.SetChildIndex(this.gLine1, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.Controls.SetChildIndex(this.bnExamAdd, 0);
            this.Controls.SetChildIndex(this.bnExamEdit, 0);
            this.Controls.SetChildIndex(this.bnExamDelete, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.bnSubAdd, 0);
            this.Controls.SetChildIndex(this.bnSubEdit, 0);
            this.Controls.SetChildIndex(this.bnSubDelete, 0);
            this.Controls.SetChildIndex(this.bnBank, 0);
            this.Controls.SetChildIndex(this.bnSys, 0);
            this.Controls.SetChildIndex(this.bnScanner, 0);
            this.Controls.SetChildIndex(this.bnEditTask, 0);
            this.Controls.SetChildIndex(this.bnScore, 0);
            this.Controls.SetChildIndex(this.bnQuit, 0);
            this.Controls.SetChildIndex(this.bnSubjectList, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.popupExam.ResumeLayout(false);
            this.popupSubject.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.popupSys.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Designer generated code

    }
}
