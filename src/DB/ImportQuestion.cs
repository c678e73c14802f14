/*
 * A Windows form that imports questions from a zipped export package into a question bank.
 * Choosing a file extracts the package to a temporary path and fills the list with the package's
 * subjects. Running the command loads classes, subjects and questions from that path. It keeps the
 * picked subject's questions, drops those whose IDs already exist, renumbers them after the
 * subject's next number and inserts them in one transaction. The extracted path in destPath is
 * shared by the file-change handler, the run command and the close handler, which deletes it.
 */
using System.Data;
using System.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SQLite;
using SelvaRa.Scanner;
using DraraRio.Gzip;
using PmtSoft.Windows.Forms;
using System.IO;
using AQ.Common.Security;
using SelvaRa.Common;

namespace SelvaRa.DB
{
	public class ImportQuestion : FormBase
	{
		private IContainer components = null;

		/// <summary>
		/// When true, the import uses DbConnect.Connection, checks existing IDs only within
		/// SubjectID, skips the package version check and gives every question the ClassID field.
		/// </summary>
		public bool IsSample;

		/// <summary>
		/// Path of the extracted package file, replaced on each file change and deleted on the next
		/// change and on close.
		/// </summary>
		private string destPath;

		/// <summary>
		/// Target subject, written as both SubjectID and OSubjectID of every imported question.
		/// </summary>
		public Guid SubjectID = Guid.Empty;

		/// <summary>
		/// When empty on a non-sample import, knowledge units are matched by ClassNbr; otherwise
		/// every question gets this value.
		/// </summary>
		public Guid ClassID = Guid.Empty;

		/// <summary>
		/// Written into the GroupNo column of every inserted row.
		/// </summary>
		public string SampleGroup = "0";

		private PmtTextBox txtFile;

		private PmtLabel pmtLabel1;

		private PmtButton bnBrowse;

		private PmtLabel pmtLabel2;

		private PmtLabel pmtLabel3;

		private PmtListBox lstSource;

		public PmtTextBox txtSubName;

		public ProgressBar progg;

		private PmtLabel lblExec;

		/// <summary>
		/// Running total of rows saved by every import made while the form is open.
		/// </summary>
		public int ImportCount
		{
			get;
			private set;
		}

		public ImportQuestion()
		{
			InitializeComponent();
			base.MaximizeBox = false;
			base.MinimizeBox = false;
		}

		private void EExam_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Refuses only when both PubVars.IsValid and PubVars.UseSD are false, after showing a
		/// message.
		/// </summary>
		public bool CanImport()
		{
			if (!PubVars.IsValid && !PubVars.UseSD)
			{
				MsgBox.Show("Phiên bản demo không hỗ trợ import!");
				return false;
			}
			return true;
		}

		private void button2_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// A subject must be picked only when the package lists more than one; with one subject the
		/// list may stay unselected.
		/// </summary>
		private bool CheckInput()
		{
			if (txtFile.Text.Trim() == "" || !File.Exists(txtFile.Text))
			{
				MsgBox.Show("Chưa chọn file cần import!");
				bnBrowse.Focus();
				return false;
			}
			if (lstSource.Items.Count > 1 && lstSource.SelectedIndex < 0)
			{
				MsgBox.Show("Chưa chọn môn từ file import!");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Gives each question a fresh ID and points every question whose ParentID held the old ID
		/// at the new one, so group–child links survive. ToList forces the assignments inside
		/// Select to run. Example: a child with ParentID A keeps that link when its parent is
		/// renamed from A to B, because its ParentID becomes B.
		/// </summary>
		private void RenewID(List<QuestionEnt> lst)
		{
			foreach (QuestionEnt item in lst)
			{
				Guid id = item.QuestionID;
				item.QuestionID = OidConvert.ToGuid(PubFuncs.CreateID());
				(from r in lst
				where r.ParentID == id
				select r).Select((QuestionEnt r) => r.ParentID = item.QuestionID).ToList();
			}
		}

		protected override void RunCmdDefault()
		{
			if (!CheckInput())
			{
				return;
			}
			SQLiteConnection cnn = (IsSample ? DbConnect.Connection : DbConnect.CnMain);
			using (ImExData imExData = new ImExData(destPath))
			{
				FileDesc fileDesc = imExData.LoadDesc();
				// The version check applies only to non-sample packages flagged IsAQ.
				if (!IsSample && fileDesc.IsAQ && !fileDesc.ValidVersion())
				{
					DateTime expireDate = KeyManager.LSInfo.ExpireDate;
					MsgBox.Show("Phiên bản đang sử dụng đã hết hạn nâng cấp ngày " + expireDate.ToString("dd-MM-yyyy"));
					return;
				}
				List<QClassEnt> classes = imExData.LoadEntity<QClassEnt>();
				List<QuestionEnt> questions = (from r in imExData.LoadEntity<QuestionEnt>()
				orderby r.QuestionNbr
				select r).ToList();
				// With several subjects in the package only the one picked in the list is taken.
				List<SubjectEnt> subjects = imExData.LoadEntity<SubjectEnt>().OrderBy(r => r.SubjectNbr).ToList();
				// The list index maps onto this list because both were sorted by SubjectNbr when
				// the list was filled.
				if (subjects.Count > 1 && lstSource.SelectedIndex >= 0)
				{
					Guid pick = subjects[lstSource.SelectedIndex].SubjectID;
					questions = questions.Where(r => r.OSubjectID == pick || r.SubjectID == pick).ToList();
				}
				// The package database is closed before any write to the bank.
				imExData.CloseDB();
				(from r in questions
				select r.SubjectID = SubjectID).ToList();
				(from r in questions
				select r.OSubjectID = SubjectID).ToList();
				// A sample import looks for duplicates only in the target subject; otherwise the
				// whole question table is checked.
				string cmdText = (IsSample ? "select questionid from question where subjectid=@0" : "select questionid from question");
				List<Guid> ids = DbConnect.Select(cmdText, cnn, OidConvert.ToOId(SubjectID)).AsEnumerable().Select((DataRow r) => OidConvert.ToGuid(r[0]))
					.ToList();
				List<QuestionEnt> newQuestions = (from r in questions
				where ids.All((Guid q) => q != OidConvert.ToGuid(r.QuestionID))
				orderby r.QuestionNbr
				select r).ToList();
				// When every question already exists, the user may accept copies: all questions
				// then get new IDs and are imported. When only some exist, the rest are imported
				// without asking.
				if (newQuestions.Count == 0)
				{
					if (MsgBox.Show("Tất cả câu hỏi đã được import trước đó!\nChấp nhận import câu hỏi trùng nội dung?", MsgBoxButton.YesNo) == DialogResult.No)
					{
						return;
					}
					RenewID(questions);
					newQuestions = questions;
				}
				// Numbering starts at no less than 1.
				int nextNbr = Math.Max(1, StringFunctions.ParseInt(PubFuncs.QGetNextNbr(OidConvert.ToOId(SubjectID), cnn)));
				// Only top-level questions consume numbers. Each group child keeps the text after
				// its first six characters but takes its parent's six-digit prefix. Example: with
				// nextNbr 42, the parent becomes "000042" and a child "000007-02" becomes
				// "000042-02".
				foreach (QuestionEnt quest in from r in newQuestions
				where !r.ChildYN
				select r)
				{
					if (quest.GroupYN)
					{
						foreach (QuestionEnt child in from r in newQuestions
						where r.ParentID == quest.QuestionID
						select r)
						{
							child.QuestionNbr = StringFunctions.AsString(nextNbr).PadLeft(6, '0') + child.QuestionNbr.Substring(6);
						}
					}
					quest.QuestionNbr = StringFunctions.AsString(nextNbr).PadLeft(6, '0');
					nextNbr++;
				}
				try
				{
					if (ClassID == Guid.Empty && !IsSample)
					{
						// Into the bank each question keeps its knowledge unit: the package's units
						// are matched by code with the subject's own, and the missing ones added.
						var map = new Dictionary<Guid, Guid>();
						// Only units that some new question uses are looked up by ClassNbr within
						// the subject; missing ones are inserted with a new ID.
						foreach (QClassEnt c in classes.Where(c => newQuestions.Any(q => q.ClassID == c.ClassID)))
						{
							DataTable found = DbConnect.Select("Select ClassID From QClass Where SubjectID=@0 And ClassNbr=@1", cnn, OidConvert.ToOId(SubjectID), c.ClassNbr);
							LiteDB.ObjectId id = found.Rows.Count > 0 ? PubFuncs.GetID(found.Rows[0][0]) : PubFuncs.CreateID();
							if (found.Rows.Count == 0)
								DbConnect.ExecSql("Insert Into QClass(ClassID, SubjectID, ClassNbr, Descr) Values(@0,@1,@2,@3)", cnn, id, OidConvert.ToOId(SubjectID), c.ClassNbr, c.Descr);
							map[c.ClassID] = OidConvert.ToGuid(id);
						}
						// Questions whose unit is absent from the package get Guid.Empty.
						newQuestions.ForEach(r => r.ClassID = map.TryGetValue(r.ClassID, out Guid g) ? g : Guid.Empty);
					}
					else
						newQuestions.ForEach(r => r.ClassID = ClassID);
					QImport(cnn, newQuestions);
				}
				catch (Exception ex)
				{
					// Only errors mentioning questionid produce a message; any other failure ends
					// the import silently.
					if (ex.Message.ToLower().Contains("questionid"))
					{
						MsgBox.Show("Câu hỏi đã được import trước đó, vui lòng chọn file khác!");
					}
					imExData.CloseDB();
					return;
				}
			}
		}

		/// <summary>
		/// Opens the connection if needed and inserts every question inside one transaction,
		/// committed only after all rows are written. Returns the sum of BatchSave results and adds
		/// it to ImportCount.
		/// </summary>
		private int SaveList(SQLiteConnection cnn, IEnumerable<QuestionEnt> quests)
		{
			if (cnn.State != ConnectionState.Open)
			{
				cnn.Open();
			}
			string cmdText = "\r\ninsert into question(\r\n    QuestionID,QuestionNbr,ClassID,SubjectID,OSubjectID,Content,Question,NoOfAnswers,TheAnswer,Answer1,\r\n    Answer2,Answer3,Answer4,Answer5,CustomAnswer,Answer1SwapYN,Answer2SwapYN,Answer3SwapYN,Answer4SwapYN,Answer5SwapYN,\r\n    MaxAnswerLen,SkipAnswersYN,GroupYN,ChildYN,ParentID,NoOfChildren,ChildSwapYN,ChildOrderNo,GroupNo,QVersion,\r\n    DiffID,HasMedia,MediaName,MediaContent) \r\n    Values(@0,@1,@2,@3,@4,@5,@6,@7,@8,@9,@10,@11,@12,@13,@14,@15,@16,@17,@18,@19,@20,@21,@22,@23,@24,@25,@26,@27,@28,@29,@30,@31,@32,@33)";
			int total = 0;
			int index = 1;
			using (SQLiteTransaction transaction = cnn.BeginTransaction())
			{
				using (SQLiteCommand cmd = cnn.CreateCommand())
				{
					foreach (QuestionEnt quest in quests)
					{
						// Progress is a percentage of the list. Example: the third of four
						// questions gives round(300 / 4) = 75.
						progg.Value = (int)Math.Round((float)(index++ * 100) / (float)quests.Count(), 0);
						int saved = DbConnect.BatchSave(cmd, cmdText, OidConvert.ToOId(quest.QuestionID), quest.QuestionNbr, OidConvert.ToOId(quest.ClassID), OidConvert.ToOId(quest.SubjectID), OidConvert.ToOId(quest.OSubjectID), quest.Content, quest.Question, quest.NoOfAnswers, quest.TheAnswer, quest.Answer1, quest.Answer2, quest.Answer3, quest.Answer4, quest.Answer5, quest.CustomAnswer, quest.Answer1SwapYN, quest.Answer2SwapYN, quest.Answer3SwapYN, quest.Answer4SwapYN, quest.Answer5SwapYN,
							quest.MaxAnswerLen, quest.SkipAnswersYN, quest.GroupYN, quest.ChildYN, OidConvert.ToOId(quest.ParentID), quest.NoOfChildren, quest.ChildSwapYN, quest.ChildOrderNo, SampleGroup, quest.QVersion, quest.DiffID, quest.HasMedia, quest.MediaName, quest.MediaContent);
						total += saved;
					}
					ImportCount += total;
				}
				transaction.Commit();
			}
			return total;
		}

		private void QImport(SQLiteConnection cn, List<QuestionEnt> quests)
		{
			int count = SaveList(cn, quests);
			MsgBox.Show($"Đã import thành công {count} records");
		}

		/// <summary>
		/// The label is shown and the form repainted before the blocking import, then the label is
		/// hidden and the progress bar reset.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			lblExec.Visible = true;
			Refresh();
			RunCmdDefault();
			progg.Value = 0;
			lblExec.Visible = false;
		}

		private void bnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = "Chọn file cần import";
			openFileDialog.Filter = "McMIX Export|*.mcx";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				txtFile.Text = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Removes the previous extraction, then takes a temp file name and deletes that file so
		/// the name can serve as the extraction directory. destPath then becomes the first file
		/// inside it. On failure, clearing txtFile fires this handler again, which stops at the
		/// empty check.
		/// </summary>
		private void txtFile_TextChanged(object sender, EventArgs e)
		{
			if (txtFile.Text == "")
			{
				return;
			}
			if (!string.IsNullOrEmpty(destPath))
			{
				File.Delete(destPath);
			}
			destPath = Path.GetTempFileName();
			File.Delete(destPath);
			try
			{
				Zip.Extract(txtFile.Text, destPath);
				destPath = Directory.GetFiles(destPath).FirstOrDefault();
				using (ImExData imExData = new ImExData(destPath))
				{
					List<SubjectEnt> subjects = (from r in imExData.LoadEntity<SubjectEnt>()
					orderby r.SubjectNbr
					select r).ToList();
					lstSource.Items.Clear();
					foreach (SubjectEnt item in subjects)
					{
						lstSource.Items.Add(item.Descr);
					}
					imExData.CloseDB();
				}
			}
			catch (Exception ex)
			{
				txtFile.Clear();
				MsgBox.Show("Không đúng chuẩn xuất ra từ McMIX!\n" + ex.Message);
			}
		}

		/// <summary>
		/// Ctrl+J opens the file dialog.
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
		/// Errors while deleting the extracted file are ignored so closing never fails.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			if (!string.IsNullOrEmpty(destPath))
			{
				try
				{
					File.Delete(destPath);
				}
				catch
				{
				}
			}
			base.OnClosed(e);
		}

		/// <summary>
		/// Forwards key presses from the file box to the form's handler.
		/// </summary>
		private void ImportQuestion_KeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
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
		/// Builds the designer layout and wires bnOK1 to button1_Click, bnExit1 to button2_Click
		/// and txtFile's TextChanged event to the extraction handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportQuestion));
			this.txtFile = new PmtSoft.Windows.Forms.PmtTextBox();
			this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
			this.bnBrowse = new PmtSoft.Windows.Forms.PmtButton();
			this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel3 = new PmtSoft.Windows.Forms.PmtLabel();
			this.txtSubName = new PmtSoft.Windows.Forms.PmtTextBox();
			this.lstSource = new PmtSoft.Windows.Forms.PmtListBox();
			this.progg = new System.Windows.Forms.ProgressBar();
			this.lblExec = new PmtSoft.Windows.Forms.PmtLabel();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.lblTitle.SuspendLayout();
			this.SuspendLayout();
			this.gLine1.Size = new System.Drawing.Size(623, 2);
			this.LineLabel.Location = new System.Drawing.Point(-9, 469);
			this.LineLabel.Size = new System.Drawing.Size(634, 2);
			this.shadow.ForeColor = System.Drawing.Color.Blue;
			this.shadow.Size = new System.Drawing.Size(607, 20);
			this.shadow.Text = "Nhập Câu Hỏi Vào Ngân Hàng";
			this.images.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("images.ImageStream");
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
			this.bnOK1.FlatAppearance.BorderSize = 0;
			this.bnOK1.Location = new System.Drawing.Point(430, 488);
			this.bnOK1.Click += new System.EventHandler(button1_Click);
			this.bnExit1.FlatAppearance.BorderSize = 0;
			this.bnExit1.Location = new System.Drawing.Point(508, 488);
			this.bnExit1.Click += new System.EventHandler(button2_Click);
			this.panelHeader.Size = new System.Drawing.Size(607, 20);
			this.stInfo.Location = new System.Drawing.Point(0, 532);
			this.stInfo.Size = new System.Drawing.Size(607, 0);
			this.statusBarPanel2.Width = 487;
			this.lblTitle.Size = new System.Drawing.Size(607, 20);
			this.lblTitle.Text = "Nhập Câu Hỏi Vào Ngân Hàng";
			this.txtFile.Enabled = false;
			this.txtFile.Font = new System.Drawing.Font("Tahoma", 8f);
			this.txtFile.ForeColor = System.Drawing.Color.Navy;
			this.txtFile.Location = new System.Drawing.Point(153, 111);
			this.txtFile.MaxLength = 100;
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(315, 20);
			this.txtFile.TabIndex = 23;
			this.txtFile.WaterMarkColor = System.Drawing.Color.Gray;
			this.txtFile.WaterMarkText = "";
			this.txtFile.TextChanged += new System.EventHandler(txtFile_TextChanged);
			this.txtFile.KeyDown += new System.Windows.Forms.KeyEventHandler(ImportQuestion_KeyDown);
			this.pmtLabel1.AutoSize = true;
			this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel1.Location = new System.Drawing.Point(43, 113);
			this.pmtLabel1.Name = "pmtLabel1";
			this.pmtLabel1.Size = new System.Drawing.Size(77, 13);
			this.pmtLabel1.TabIndex = 20;
			this.pmtLabel1.Text = "Tên file xuất";
			this.bnBrowse.Font = new System.Drawing.Font("Tahoma", 8f);
			this.bnBrowse.Location = new System.Drawing.Point(474, 108);
			this.bnBrowse.Name = "bnBrowse";
			this.bnBrowse.Size = new System.Drawing.Size(75, 23);
			this.bnBrowse.TabIndex = 75;
			this.bnBrowse.Text = "Browse";
			this.bnBrowse.UseVisualStyleBackColor = true;
			this.bnBrowse.Click += new System.EventHandler(bnBrowse_Click);
			this.pmtLabel2.AutoSize = true;
			this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel2.Location = new System.Drawing.Point(43, 173);
			this.pmtLabel2.Name = "pmtLabel2";
			this.pmtLabel2.Size = new System.Drawing.Size(148, 13);
			this.pmtLabel2.TabIndex = 78;
			this.pmtLabel2.Text = "Chọn môn trong file nhập";
			this.pmtLabel3.AutoSize = true;
			this.pmtLabel3.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.pmtLabel3.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel3.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel3.Location = new System.Drawing.Point(43, 75);
			this.pmtLabel3.Name = "pmtLabel3";
			this.pmtLabel3.Size = new System.Drawing.Size(87, 13);
			this.pmtLabel3.TabIndex = 81;
			this.pmtLabel3.Text = "Nhập vào môn";
			this.txtSubName.Enabled = false;
			this.txtSubName.Font = new System.Drawing.Font("Tahoma", 8f);
			this.txtSubName.ForeColor = System.Drawing.Color.Navy;
			this.txtSubName.Location = new System.Drawing.Point(153, 72);
			this.txtSubName.MaxLength = 100;
			this.txtSubName.Name = "txtSubName";
			this.txtSubName.Size = new System.Drawing.Size(315, 20);
			this.txtSubName.TabIndex = 82;
			this.txtSubName.WaterMarkColor = System.Drawing.Color.Gray;
			this.txtSubName.WaterMarkText = "";
			this.lstSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lstSource.FormattingEnabled = true;
			this.lstSource.Location = new System.Drawing.Point(153, 214);
			this.lstSource.Name = "lstSource";
			this.lstSource.Size = new System.Drawing.Size(315, 173);
			this.lstSource.TabIndex = 83;
			this.progg.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.progg.Location = new System.Drawing.Point(46, 419);
			this.progg.Name = "progg";
			this.progg.Size = new System.Drawing.Size(503, 24);
			this.progg.Step = 1;
			this.progg.TabIndex = 84;
			this.lblExec.AutoSize = true;
			this.lblExec.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.lblExec.FontShadow = System.Drawing.Color.Transparent;
			this.lblExec.ForeColor = System.Drawing.Color.Navy;
			this.lblExec.Location = new System.Drawing.Point(43, 403);
			this.lblExec.Name = "lblExec";
			this.lblExec.Size = new System.Drawing.Size(108, 13);
			this.lblExec.TabIndex = 85;
			this.lblExec.Text = "Đang thực hiện.....";
			this.lblExec.Visible = false;
			base.AllowSizing = false;
			base.ClientSize = new System.Drawing.Size(607, 532);
			this.Controls.Add(this.lblExec);
			this.Controls.Add(this.progg);
			this.Controls.Add(this.lstSource);
			this.Controls.Add(this.pmtLabel3);
			this.Controls.Add(this.txtSubName);
			this.Controls.Add(this.pmtLabel2);
			this.Controls.Add(this.bnBrowse);
			this.Controls.Add(this.pmtLabel1);
			this.Controls.Add(this.txtFile);
			this.Name = "ImportQuestion";
			base.ShowInTaskbar = true;
			base.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
			base.Load += new System.EventHandler(EExam_Load);
			this.Controls.SetChildIndex(this.gLine1, 0);
			this.Controls.SetChildIndex(this.bnOK1, 0);
			this.Controls.SetChildIndex(this.bnExit1, 0);
			this.Controls.SetChildIndex(this.LineLabel, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.txtFile, 0);
			this.Controls.SetChildIndex(this.pmtLabel1, 0);
			this.Controls.SetChildIndex(this.bnBrowse, 0);
			this.Controls.SetChildIndex(this.pmtLabel2, 0);
			this.Controls.SetChildIndex(this.txtSubName, 0);
			this.Controls.SetChildIndex(this.pmtLabel3, 0);
			this.Controls.SetChildIndex(this.lstSource, 0);
			this.Controls.SetChildIndex(this.progg, 0);
			this.Controls.SetChildIndex(this.lblExec, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.lblTitle.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
