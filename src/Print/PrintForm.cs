/*
 * Shows a Word document inside a form, prepares it on a background STA thread, then lets the user
 * open Word's print, page setup and save-as dialogs. Load creates the thread without starting it.
 * When the Word control raises AfterRunWord, the thread starts and runs LoadContent, which cleans
 * the document and then enables Print and Page Setup on the UI thread. Stop, Exit and closing the
 * form abort that thread. SaveFile copies the document to a target path and can also export an
 * answer table to an .xls file.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Microsoft.Office.Interop.Word;
using SelvaRa.Question;
using SelvaRa.WordApp;
using DraraRio.Data;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Print
{
	public class PrintForm : FormBase
	{
		protected bool ExitProgress = false;
		protected string TemplateFile = "";
		/// <summary>
		/// Every occurrence of this text in the document is replaced with "." by LoadContent.
		/// </summary>
		const string symbol = "~.";
		Thread thread;
		internal delegate void StartPrinting();
		public bool CloseWhenLoaded = false;
		public bool BrokenByUser = false;
		protected bool ShowMessage = false;
		/// <summary>
		/// Changed only through NumPages, which ignores values of zero or less.
		/// </summary>
		int numPages;

		#region Khởi động & Load form

		public PrintForm()
		{
			InitializeComponent();
		}

		private void PrintForm_Resize(object sender, EventArgs e)
		{
			try
			{
				// Keeps the button panel at its minimum height so the Word view fills the rest;
				// for example, 543 - 60 = 483. If the height is too small for that distance the
				// exception is swallowed.
				spliter.SplitterDistance = spliter.Height - spliter.Panel2MinSize;
			}
			catch
			{
			}
		}

		private void DoPrint()
		{
			LoadContent();
		}

		private void PrintForm_Load(object sender, EventArgs e)
		{
			// STA apartment, as COM automation of Word expects. The thread is started only in
			// oWeb_AfterRunWord, so the document is touched only after Word is running.
			thread = new Thread(new ThreadStart(DoPrint));
			thread.SetApartmentState(ApartmentState.STA);
			// These stay disabled until LoadContent finishes and re-enables them.
			bnPrint.Enabled = false;
			bnPageSetup.Enabled = false;
		}

        #endregion

        #region Các sự kiện và xử lý

        /// <summary>
        /// Returns true only if the user confirms. The abort is best-effort; ExitProgress and
        /// BrokenByUser record the cancel for code that reads them.
        /// </summary>
        private bool Stop()
        {
            if (MsgBox.Show("Ngừng in?", FormBase.ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.Yes)
            {
                bnStopPrint.Enabled = false;
                ExitProgress = true;
                try
                {
                    thread.Abort();
                }
                catch { }
                BrokenByUser = true;
                return true;
            }
            else
            {
                bnStopPrint.Enabled = true;
                ExitProgress = false;
                return false;
            }
        }

        private void bnStopPrint_Click(object sender, EventArgs e)
        {
            if (Stop())
            {
                // After a confirmed stop, the partly prepared document can still be printed or set
                // up.
                bnPrint.Enabled = true;
                bnPageSetup.Enabled = true;
            }
        }

		private void bnPageSetup_Click(object sender, EventArgs e)
		{
			// The dialog opens only while the worker is not running, so Word is not driven from
			// two threads at once; on failure the user is told to use Word's own menu.
			if (thread == null || thread.ThreadState != ThreadState.Running)
			{
				object FileDialog = 0;
				try
				{
					oWeb.oWordApp.Dialogs[WdWordDialog.wdDialogFileDocumentLayout].Show(ref FileDialog);
				}
				catch
				{
					MsgBox.Show("Lỗi Word, hãy chọn File/Page Setup  để chỉnh!");
				}
			}
		}

        private void bnPrint_Click(object sender, EventArgs e)
        {
            if (thread == null || thread.ThreadState != ThreadState.Running)
            {
                object FileDialog = 0;
                try
                {
                    oWeb.oWordApp.Dialogs[WdWordDialog.wdDialogFilePrint].Show(ref FileDialog);
                }
                catch
                {
                    MsgBox.Show("Lỗi Word, hãy chọn File/Print để in!");
                }
            }
        }

        private void bnSave_Click(object sender, EventArgs e)
        {
            if (thread == null || thread.ThreadState != ThreadState.Running)
            {
                object FileDialog = 0;
                try
                {
                    oWeb.oWordApp.Dialogs[WdWordDialog.wdDialogFileSaveAs].Show(ref FileDialog);
                }
                catch
                {
                    MsgBox.Show("Lỗi Word, hãy chọn File/Save As để lưu lại!");
                }
            }
        }

        private void bnExit_Click(object sender, EventArgs e)
        {
            // While preparation runs, closing must first be confirmed through Stop.
            if ((bnStopPrint.Enabled && thread == null) || thread.ThreadState == ThreadState.Running)
            {
                if (Stop())
                    Close();
            }
            else
                Close();
        }

        private void PrintForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            thread = null;
        }

        /// <summary>
        /// Runs on the worker thread. Overrides must enable the buttons themselves or call this
        /// base method.
        /// </summary>
        public virtual void LoadContent()
        {
            AsposePrinter.InteropFindReplace(oWeb.oWordDoc.Content, symbol, ".");
            // Removes "\v" characters, which Word uses for manual line breaks.
            AsposePrinter.InteropFindReplace(oWeb.oWordDoc.Content, "\v", "");
            ParseHelper.RemoveTags(oWeb.oWordDoc);

            // Controls may only be changed on the UI thread, so the enabling is marshalled with
            // Invoke.
            Invoke(new Action(() =>
            {
                bnPrint.Enabled = true;
                bnPageSetup.Enabled = true;
            }));
        }

        public Thread Thread
        {
            get
            {
                return thread;
            }
        }

        private void oWeb_AfterRunWord(object sender, EventArgs e)
        {
            Invoke((MethodInvoker)delegate
            {
                Refresh();
            });
            // Refresh is sent to the UI thread before the worker starts on the document.
            thread.Start();
        }

        private void PrintForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Runs on every close path; any exception, for example from a thread that is not
                // running, is ignored.
                thread.Abort();
            }
            catch { }
        }

        public int NumPages
        {
            get { return numPages; }
            set
            {
                // For example, setting 0 keeps the old page count and leaves ShowMessage
                // unchanged.
                if (value <= 0)
                    return;
                numPages = value;
                ShowMessage = true;
            }
        }

        /// <summary>
        /// The base method is not called, so Closed handlers are not raised from here; FormClosed
        /// is handled separately.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
        }

        protected void SaveFile(string file, string msg, bool isStd = false)
        {
            try
            {
                oWeb.oWordDoc.Save();
                // The copy overwrites any existing file at the target path. If saving or copying
                // fails, an error is shown, the Save As dialog opens, and no message or export
                // follows.
                File.Copy(oWeb.TemplateFileName, file, true);
            }
            catch (Exception ex)
            {
                MsgBox.Show(string.Format("Lưu file bị lỗi, vui lòng thực hiện thủ công\n{0}", ex));
                bnSave_Click(null, null);
                return;
            }
            // If msg is empty, nothing is shown and no .xls is exported, even when isStd is true.
            if (!string.IsNullOrEmpty(msg))
            {
                if (isStd)
                {
                    // Lists the current paper's non-group questions. Cauhoi adds (TestOrderNo %
                    // 100) - 1 for child questions; for example, TestOrderNo 503 gives 5 + 2 = 7,
                    // while a plain 500 gives 5. Answers 1-5 become A-E, 0 becomes empty, and
                    // other values are kept as text.
                    var dt = DbConnect.Select(@"
SELECT Subject.SubjectNbr AS made, Question.QuestionNbr macauhoi, 
	([Question].[TestOrderNo]/100)+case when ifnull([ChildYN],0)=0 then 0 else ([Question].[TestOrderNo] % 100)-1 end AS Cauhoi, 
	case TheAnswer when 0 then '' when 1 then 'A' when 2 then 'B' when 3 then 'C' when 4 then 'D' when 5 then 'E' else cast(TheAnswer as nvarchar(100)) end AS dapan
	FROM Question INNER JOIN Subject ON Question.SubjectID = Subject.SubjectID 
	WHERE ifnull(Question.GroupYN,0)=0 And Subject.SubjectID=@0 ORDER BY TestOrderNo", PublicVars.CurPaperInfo.ID);
                    var xlFile = PublicVars.ExamDir + "\\" + PublicVars.CurExam + "_" + PublicVars.CurPaperInfo.Nbr + "_chuan.xls";
                    DraraRio.Data.ExternalData.Export(dt, xlFile);
                    // The exported path is appended to the message so the user can see where the
                    // file was written.
                    msg += "\n" + xlFile;
                }
                MsgBox.Show(msg);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
            spliter = new System.Windows.Forms.SplitContainer();
            oWeb = new SelvaRa.WordApp.WordControl(components);
            bnPageSetup = new PmtMenuButton();
            bnStopPrint = new PmtMenuButton();
            bnExit = new PmtMenuButton();
            bnPrint = new PmtMenuButton();
            label1 = new System.Windows.Forms.Label();
            bnSave = new PmtButton();
            progressBar = new System.Windows.Forms.ProgressBar();
            panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel2)).BeginInit();
            lblTitle.SuspendLayout();
            spliter.Panel1.SuspendLayout();
            spliter.Panel2.SuspendLayout();
            spliter.SuspendLayout();
            SuspendLayout();
            // 
            // gLine1
            // 
            gLine1.Size = new System.Drawing.Size(722, 2);
            // 
            // shadow
            // 
            shadow.ForeColor = System.Drawing.Color.Blue;
            shadow.Size = new System.Drawing.Size(706, 20);
            shadow.Text = "(Tiêu đề Form)";
            // 
            // images
            // 
            images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            images.Images.SetKeyName(0, "");
            images.Images.SetKeyName(1, "");
            images.Images.SetKeyName(2, "");
            images.Images.SetKeyName(3, "");
            images.Images.SetKeyName(4, "");
            images.Images.SetKeyName(5, "");
            images.Images.SetKeyName(6, "");
            images.Images.SetKeyName(7, "");
            images.Images.SetKeyName(8, "");
            images.Images.SetKeyName(9, "");
            images.Images.SetKeyName(10, "");
            images.Images.SetKeyName(11, "");
            images.Images.SetKeyName(12, "");
            images.Images.SetKeyName(13, "");
            images.Images.SetKeyName(14, "");
            images.Images.SetKeyName(15, "");
            images.Images.SetKeyName(16, "");
            images.Images.SetKeyName(17, "");
            images.Images.SetKeyName(18, "");
            images.Images.SetKeyName(19, "");
            images.Images.SetKeyName(20, "");
            images.Images.SetKeyName(21, "");
            images.Images.SetKeyName(22, "");
            images.Images.SetKeyName(23, "");
            images.Images.SetKeyName(24, "");
            images.Images.SetKeyName(25, "");
            images.Images.SetKeyName(26, "");
            images.Images.SetKeyName(27, "");
            images.Images.SetKeyName(28, "");
            images.Images.SetKeyName(29, "");
            images.Images.SetKeyName(30, "");
            images.Images.SetKeyName(31, "");
            images.Images.SetKeyName(32, "");
            images.Images.SetKeyName(33, "check.bmp");
            // 
            // bnOK1
            // 
            bnOK1.FlatAppearance.BorderSize = 0;
            bnOK1.Visible = false;
            // 
            // bnExit1
            // 
            bnExit1.FlatAppearance.BorderSize = 0;
            bnExit1.Visible = false;
            // 
            // panelHeader
            // 
            panelHeader.Size = new System.Drawing.Size(706, 20);
            panelHeader.Visible = false;
            // 
            // stInfo
            // 
            stInfo.Location = new System.Drawing.Point(0, 519);
            stInfo.Size = new System.Drawing.Size(706, 24);
            // 
            // statusBarPanel2
            // 
            statusBarPanel2.Width = 586;
            // 
            // lblTitle
            // 
            lblTitle.Size = new System.Drawing.Size(706, 20);
            lblTitle.Visible = false;
            // 
            // spliter
            // 
            spliter.Dock = System.Windows.Forms.DockStyle.Fill;
            spliter.IsSplitterFixed = true;
            spliter.Location = new System.Drawing.Point(0, 0);
            spliter.Name = "spliter";
            spliter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spliter.Panel1
            // 
            spliter.Panel1.Controls.Add(oWeb);
            spliter.Panel1MinSize = 240;
            // 
            // spliter.Panel2
            // 
            spliter.Panel2.Controls.Add(bnPageSetup);
            spliter.Panel2.Controls.Add(bnStopPrint);
            spliter.Panel2.Controls.Add(bnExit);
            spliter.Panel2.Controls.Add(bnPrint);
            spliter.Panel2.Controls.Add(label1);
            spliter.Panel2.Controls.Add(bnSave);
            spliter.Panel2.Controls.Add(progressBar);
            spliter.Panel2MinSize = 60;
            spliter.Size = new System.Drawing.Size(706, 543);
            spliter.SplitterDistance = 465;
            spliter.TabIndex = 0;
            // 
            // oWeb
            // 
            oWeb.BackColor = System.Drawing.Color.White;
            oWeb.Dock = System.Windows.Forms.DockStyle.Fill;
            oWeb.Location = new System.Drawing.Point(0, 0);
            oWeb.Name = "oWeb";
            oWeb.Size = new System.Drawing.Size(706, 465);
            oWeb.TabIndex = 0;
            oWeb.AfterRunWord += new System.EventHandler(oWeb_AfterRunWord);
            // 
            // bnPageSetup
            // 
            bnPageSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            bnPageSetup.Arrow = PmtMenuButton.e_arrow.None;
            bnPageSetup.BackColor = System.Drawing.Color.Transparent;
            bnPageSetup.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            bnPageSetup.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            bnPageSetup.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            bnPageSetup.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            bnPageSetup.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            bnPageSetup.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            bnPageSetup.FadingSpeed = 35;
            bnPageSetup.FlatAppearance.BorderSize = 0;
            bnPageSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnPageSetup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bnPageSetup.ForeColor = System.Drawing.Color.Navy;
            bnPageSetup.GroupPos = PmtMenuButton.e_groupPos.None;
            bnPageSetup.Image = SelvaRa.Properties.Resources.Format;
            bnPageSetup.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            bnPageSetup.ImageOffset = 0;
            bnPageSetup.IsPressed = false;
            bnPageSetup.KeepPress = false;
            bnPageSetup.Location = new System.Drawing.Point(420, 18);
            bnPageSetup.MaxImageSize = new System.Drawing.Point(0, 0);
            bnPageSetup.MenuPos = new System.Drawing.Point(0, 0);
            bnPageSetup.Name = "bnPageSetup";
            bnPageSetup.Radius = 4;
            bnPageSetup.ShowBase = PmtMenuButton.e_showbase.No;
            bnPageSetup.Size = new System.Drawing.Size(116, 26);
            bnPageSetup.SplitButton = PmtMenuButton.e_splitbutton.No;
            bnPageSetup.SplitDistance = 0;
            bnPageSetup.TabIndex = 84;
            bnPageSetup.Text = "Chỉnh trang in";
            bnPageSetup.Title = "";
            bnPageSetup.UseVisualStyleBackColor = true;
            bnPageSetup.Click += new System.EventHandler(bnPageSetup_Click);
            // 
            // bnStopPrint
            // 
            bnStopPrint.Arrow = PmtMenuButton.e_arrow.None;
            bnStopPrint.BackColor = System.Drawing.Color.Transparent;
            bnStopPrint.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            bnStopPrint.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            bnStopPrint.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            bnStopPrint.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            bnStopPrint.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            bnStopPrint.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            bnStopPrint.FadingSpeed = 35;
            bnStopPrint.FlatAppearance.BorderSize = 0;
            bnStopPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnStopPrint.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bnStopPrint.ForeColor = System.Drawing.Color.Navy;
            bnStopPrint.GroupPos = PmtMenuButton.e_groupPos.None;
            bnStopPrint.Image = SelvaRa.Properties.Resources.printer;
            bnStopPrint.ImageLocation = PmtMenuButton.e_imagelocation.None;
            bnStopPrint.ImageOffset = 0;
            bnStopPrint.IsPressed = false;
            bnStopPrint.KeepPress = false;
            bnStopPrint.Location = new System.Drawing.Point(202, 16);
            bnStopPrint.MaxImageSize = new System.Drawing.Point(0, 0);
            bnStopPrint.MenuPos = new System.Drawing.Point(0, 0);
            bnStopPrint.Name = "bnStopPrint";
            bnStopPrint.Radius = 4;
            bnStopPrint.ShowBase = PmtMenuButton.e_showbase.No;
            bnStopPrint.Size = new System.Drawing.Size(92, 26);
            bnStopPrint.SplitButton = PmtMenuButton.e_splitbutton.No;
            bnStopPrint.SplitDistance = 0;
            bnStopPrint.TabIndex = 83;
            bnStopPrint.Text = "Ngừng in";
            bnStopPrint.Title = "";
            bnStopPrint.UseVisualStyleBackColor = true;
            bnStopPrint.Click += new System.EventHandler(bnStopPrint_Click);
            // 
            // bnExit
            // 
            bnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            bnExit.Arrow = PmtMenuButton.e_arrow.None;
            bnExit.BackColor = System.Drawing.Color.Transparent;
            bnExit.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            bnExit.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            bnExit.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            bnExit.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            bnExit.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            bnExit.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            bnExit.FadingSpeed = 35;
            bnExit.FlatAppearance.BorderSize = 0;
            bnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnExit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bnExit.ForeColor = System.Drawing.Color.Navy;
            bnExit.GroupPos = PmtMenuButton.e_groupPos.None;
            bnExit.Image = SelvaRa.Properties.Resources.back;
            bnExit.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            bnExit.ImageOffset = 0;
            bnExit.IsPressed = false;
            bnExit.KeepPress = false;
            bnExit.Location = new System.Drawing.Point(615, 18);
            bnExit.MaxImageSize = new System.Drawing.Point(0, 0);
            bnExit.MenuPos = new System.Drawing.Point(0, 0);
            bnExit.Name = "bnExit";
            bnExit.Radius = 4;
            bnExit.ShowBase = PmtMenuButton.e_showbase.No;
            bnExit.Size = new System.Drawing.Size(73, 26);
            bnExit.SplitButton = PmtMenuButton.e_splitbutton.No;
            bnExit.SplitDistance = 0;
            bnExit.TabIndex = 82;
            bnExit.Text = "Trở về";
            bnExit.Title = "";
            bnExit.UseVisualStyleBackColor = true;
            bnExit.Click += new System.EventHandler(bnExit_Click);
            // 
            // bnPrint
            // 
            bnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            bnPrint.Arrow = PmtMenuButton.e_arrow.None;
            bnPrint.BackColor = System.Drawing.Color.Transparent;
            bnPrint.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            bnPrint.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            bnPrint.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            bnPrint.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            bnPrint.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            bnPrint.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            bnPrint.FadingSpeed = 35;
            bnPrint.FlatAppearance.BorderSize = 0;
            bnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnPrint.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bnPrint.ForeColor = System.Drawing.Color.Navy;
            bnPrint.GroupPos = PmtMenuButton.e_groupPos.None;
            bnPrint.Image = SelvaRa.Properties.Resources.printer;
            bnPrint.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            bnPrint.ImageOffset = 0;
            bnPrint.IsPressed = false;
            bnPrint.KeepPress = false;
            bnPrint.Location = new System.Drawing.Point(542, 18);
            bnPrint.MaxImageSize = new System.Drawing.Point(0, 0);
            bnPrint.MenuPos = new System.Drawing.Point(0, 0);
            bnPrint.Name = "bnPrint";
            bnPrint.Radius = 4;
            bnPrint.ShowBase = PmtMenuButton.e_showbase.No;
            bnPrint.Size = new System.Drawing.Size(67, 26);
            bnPrint.SplitButton = PmtMenuButton.e_splitbutton.No;
            bnPrint.SplitDistance = 0;
            bnPrint.TabIndex = 81;
            bnPrint.Text = "In";
            bnPrint.Title = "";
            bnPrint.UseVisualStyleBackColor = true;
            bnPrint.Click += new System.EventHandler(bnPrint_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(294, 13);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(0, 13);
            label1.TabIndex = 11;
            label1.Visible = false;
            // 
            // bnSave
            // 
            bnSave.BackColor = System.Drawing.Color.Transparent;
            bnSave.Font = new System.Drawing.Font("Tahoma", 9F);
            bnSave.ForeColor = System.Drawing.Color.Navy;
            bnSave.Location = new System.Drawing.Point(297, 16);
            bnSave.Name = "bnSave";
            bnSave.Size = new System.Drawing.Size(59, 23);
            bnSave.TabIndex = 9;
            bnSave.Text = "Lưu";
            bnSave.UseVisualStyleBackColor = true;
            bnSave.Visible = false;
            bnSave.Click += new System.EventHandler(bnSave_Click);
            // 
            // progressBar
            // 
            progressBar.Location = new System.Drawing.Point(12, 16);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(184, 23);
            progressBar.TabIndex = 1;
            // 
            // PrintForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(706, 543);
            Controls.Add(spliter);
            MinimumSize = new System.Drawing.Size(640, 480);
            Name = "PrintForm";
            Text = "PrintForm";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(PrintForm_FormClosing);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(PrintForm_FormClosed);
            Load += new System.EventHandler(PrintForm_Load);
            Resize += new System.EventHandler(PrintForm_Resize);
            Controls.SetChildIndex(gLine1, 0);
            Controls.SetChildIndex(LineLabel, 0);
            Controls.SetChildIndex(bnOK1, 0);
            Controls.SetChildIndex(bnExit1, 0);
            Controls.SetChildIndex(spliter, 0);
            Controls.SetChildIndex(panelHeader, 0);
            Controls.SetChildIndex(stInfo, 0);
            panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel2)).EndInit();
            lblTitle.ResumeLayout(false);
            spliter.Panel1.ResumeLayout(false);
            spliter.Panel2.ResumeLayout(false);
            spliter.Panel2.PerformLayout();
            spliter.ResumeLayout(false);
            ResumeLayout(false);
        }

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer spliter;
		private PmtButton bnSave;
		protected PmtMenuButton bnPageSetup;
		protected PmtMenuButton bnStopPrint;
		protected PmtMenuButton bnExit;
		protected PmtMenuButton bnPrint;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Holds the Word document that the dialogs, LoadContent and SaveFile work on; its
		/// AfterRunWord event starts the worker.
		/// </summary>
		protected SelvaRa.WordApp.WordControl oWeb;
        protected System.Windows.Forms.ProgressBar progressBar;
        #endregion
    }
}
