/*
 * Builds printable answer sheets and answer keys in the Word document held by oWeb, with one block
 * per ID in the comma-separated PaperID, and saves the result as a .doc file. The load routines
 * query _SwapInfo for each paper's question order, answers and code. They then append a code line
 * and either the answers or an empty grid of numbered cells, and add page breaks between papers.
 * After the loop, GetHFFTVariables fills the shared string fields from CurPaperInfo and the
 * Subject table. UpdateHFFTFieldValues then replaces the {…} placeholders in the body and, through
 * PrintHeaderFooter, in every header and footer.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using LiteDB;
using Microsoft.Office.Interop.Word;
using SelvaRa.Common;

namespace SelvaRa.Print
{
    /// <summary>
    /// Extends PrintForm, using its oWeb document, TemplateFile and LoadContent.
    /// </summary>
    public class PrintCard : PrintForm
    {
        /// <summary>
        /// When true, the routines write the answers (a joined answer string, or shaded cells in
        /// LoadVertical). When false, they write blank cells for students to fill in.
        /// </summary>
        public bool IsAnswer;
        public bool IsVertical;
        /// <summary>
        /// Holds CurPaperInfo.QuestCount as text for the {SOCAUDUKIEN} placeholder. socau holds
        /// CurQuestCount instead.
        /// </summary>
        string socaudinhnghia;

        private const string tagSBD = "SBD";
        /// <summary>
        /// Used in LoadMobileContent's code line. The other rows there write their markers as
        /// literal strings.
        /// </summary>
        private const string tagMADE = "MADE";
        private const string tagBAILAM = "BAILAM";
        private const string tagHOTEN = "HOTEN";

        public PrintCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The template path is stored only here. Opening it happens when Load or Run navigates
        /// oWeb to it.
        /// </summary>
        public PrintCard(string template) : this()
        {
            TemplateFile = template;
        }

        /// <summary>
        /// Comma-separated LiteDB ObjectId strings, one per paper variant. When empty, the loops
        /// run once and print a single card whose code is "____".
        /// </summary>
        public string PaperID = "";

        private void PrintCard_Load(object sender, EventArgs e)
        {
            oWeb.Navigate(TemplateFile);
        }

        public void Run()
        {
            oWeb.Navigate(TemplateFile);
        }

        /// <summary>
        /// Sends the base print flow to the mobile layout. LoadVertical and LoadMobileVertical are
        /// separate routines with their own file names.
        /// </summary>
        public override void LoadContent()
        {
            LoadMobileContent();
        }

        public void LoadMobileContent()
        {
            var dt = new DataTable();
            // An empty PaperID splits to one empty element. Length is then 1, and the do-while
            // exits after one pass because of its PaperID check.
            var papers = PaperID.Split(',');
            Microsoft.Office.Interop.Word.Range objRange;

            var j = 0;
            var t = 0;
            // The template body is copied once as RTF before any content is appended, so each
            // later variant gets a fresh copy of the original template, not one that already holds
            // earlier variants. Mono's clipboard is used on the window's thread: read or set from
            // this print thread it races the window's own message loop and can come back empty.
            oWeb.oWordDoc.Content.Copy();
            var clipboard = (string)Invoke(new Func<string>(() => Clipboard.GetText(TextDataFormat.Rtf)));

            var isFirstPage = true;
            do
            {
                // The first variant uses the template already in the document. Answer keys never
                // repeat the template.
                if(!isFirstPage && !IsAnswer)
                {
                    AsposePrinter.NewLine(oWeb.oWordDoc);
                    // Putting the saved RTF back before every paste makes each variant start from
                    // the template text that was copied before the loop.
                    Invoke(new Action(() => Clipboard.SetText(clipboard, TextDataFormat.Rtf)));
                    // Selecting the last paragraph and pasting places the template copy at the end
                    // of the document.
                    oWeb.oWordDoc.Paragraphs.Last.Range.Select();
                    oWeb.oWordApp.Selection.Paste();
                }

                // Question labels start at CurPaperInfo.Start. For example, Start 11 sets j to 10,
                // so the first cell reads No.11. Start values of 0 or 1 both give 0.
                j = Math.Max(0, PublicVars.CurPaperInfo.Start - 1);
                // With an empty PaperID, dt stays an empty table and the code is left blank as
                // "____", as GetHFFTVariables leaves it.
                if (PaperID != "")
                {
                    // papers[t++] moves to the next variant. The loop's exit test uses t, so this
                    // increment is what ends the loop.
                    dt = DbConnect.Select("Select cautron,dapanhv,SWPaperNbr From _SwapInfo Where PaperID=@0 And SubjectID=@1 ORDER BY cautron ASC",
                        new ObjectId(papers[t++]), PublicVars.CurPaperInfo.ID);
                }

                AsposePrinter.NewLine(oWeb.oWordDoc);
                objRange = oWeb.oWordDoc.Paragraphs.Last.Range;
                objRange.Font.Name = "Calibri";
                objRange.Font.Size = 13;
                objRange.Text = string.Format("<{0}> {1} <{2}>", tagMADE, dt.Rows.Count > 0 ? dt.Rows[0]["SWPaperNbr"] : "____", tagMADE);

                if (IsAnswer)
                {
                    // The dapanhv values are concatenated in cautron order, one answer per
                    // question, with no separators.
                    var answers = string.Join("", dt.AsEnumerable().Select(x => x["dapanhv"].ToString()).ToArray());
                    AsposePrinter.NewLine(oWeb.oWordDoc);
                    objRange = oWeb.oWordDoc.Paragraphs.Last.Range;
                    objRange.Text = "<BAILAM> " + answers + " <BAILAM>";
                }
                else
                {
                    AsposePrinter.NewLine(oWeb.oWordDoc);
                    objRange = oWeb.oWordDoc.Paragraphs.Last.Range;
                    // The 30 spaces inside the angle brackets leave a fixed blank for the
                    // candidate number. HOTEN gets 60 spaces for the name.
                    objRange.Text = "<SBD> <" + "".PadLeft(30, ' ') + "> <SBD>";
                    objRange.Paragraphs.SpaceBefore = oWeb.oWordApp.CentimetersToPoints(0.2f);
                    objRange.Paragraphs.SpaceAfter = oWeb.oWordApp.CentimetersToPoints(0.2f);

                    AsposePrinter.NewLine(oWeb.oWordDoc);
                    objRange = oWeb.oWordDoc.Paragraphs.Last.Range;
                    objRange.Paragraphs.SpaceBefore = oWeb.oWordApp.CentimetersToPoints(0.2f);
                    objRange.Paragraphs.SpaceAfter = oWeb.oWordApp.CentimetersToPoints(0.2f);
                    objRange.Text = "<HOTEN> <" + "".PadLeft(60, ' ') + "> <HOTEN>";

                    AsposePrinter.NewLine(oWeb.oWordDoc);
                    AsposePrinter.NewLine(oWeb.oWordDoc);
                    objRange = oWeb.oWordDoc.Paragraphs.Last.Range;
                    objRange.Text = "<BAILAM>";

                    AsposePrinter.NewLine(oWeb.oWordDoc);
                    objRange = oWeb.oWordDoc.Paragraphs.Last.Range;

                    var nrows = dt.Rows.Count;
                    var ncols = 5;
                    // Ceiling division into rows of 5. For 23 questions: 23/5 = 4, and the
                    // remainder 3 adds one row, giving 5 rows and 25 cells.
                    nrows = nrows / ncols + (nrows % ncols > 0 ? 1 : 0);
                    var aTable = objRange.Tables.Add(objRange, nrows, ncols);

                    for (int i = 1; i <= nrows; i++)
                    {
                        aTable.Rows[i].Height = oWeb.oWordApp.CentimetersToPoints(1);
                        for (int k = 1; k <= ncols; k++)
                        {
                            j++;
                            aTable.Cell(i, k).Range.Text = "No." + j.ToString().PadLeft(2, '0') + ":";
                            // Stops labelling once the last question is reached. For 23 questions
                            // with Start 1, the last row gets No.21 to No.23 and its two remaining
                            // cells stay empty. The break only leaves the inner loop.
                            if (j == dt.Rows.Count + Math.Max(0, PublicVars.CurPaperInfo.Start - 1))
                            {
                                break;
                            }
                        }
                    }

                    // Writes the closing BAILAM marker into the document's last paragraph after
                    // the table.
                    objRange = oWeb.oWordDoc.Paragraphs.Last.Range;
                    objRange.Text = "<BAILAM>";

                }

                if (!IsAnswer && t < papers.Length)
                {
                    // Unless BreakPage is set, a page break follows only every second variant.
                    // After variant 1 (t=1) none is added, and after variant 2 (t=2) one is added,
                    // so two cards share a page. No break follows the last variant.
                    if (PrintCardOption.BreakPage || t % 2 == 0)
                    {
                        AsposePrinter.NewPage(oWeb.oWordDoc);
                    }
                }

                // The loop repeats while unread paper IDs remain, and never repeats for an empty
                // PaperID.
                isFirstPage = false;
            }
            while (t < papers.Length && PaperID != "");

            GetHFFTVariables(PaperID);
            // Placeholders in the body are replaced once, after every variant and pasted template
            // copy has been added.
            UpdateHFFTFieldValues(oWeb.oWordDoc.Content);
            PrintHeaderFooter();
            var filename = AsposePrinter.GetFileSave(IsAnswer ? "phieudapan_mobile.doc" : "phieutraloi_mobile.doc");
            // The cleanup in base.LoadContent runs first, so the saved file has it too.
            base.LoadContent();
            SaveFile(filename, "Đã xuất xong file:\n" + filename, false);
        }

        void LoadVertical()
        {
            var dt = new DataTable();
            var papers = PaperID.Split(',');

            // Table size comes from the paper settings. There is one column per answer option plus
            // a number column, and one row per question plus a header row. For example, 4 options
            // and 40 questions give 5 columns and 41 rows.
            int notQuest = PublicVars.CurPaperInfo.NoOfAnswers + 1, nrows = PublicVars.CurPaperInfo.CurQuestCount + 1;
            Table oTable = null;
            Microsoft.Office.Interop.Word.Range objRange;

            object behavior = WdDefaultTableBehavior.wdWord9TableBehavior;
            object autofit = WdAutoFitBehavior.wdAutoFitFixed;

            var j = 0;
            int t = 0;
            do
            {
                j = 0;

                AsposePrinter.NewLine(oWeb.oWordDoc);

                if (PaperID != "")
                {// Đã tạo đề, lấy mã đề
                    dt = DbConnect.Select("Select cautron,dapanhv,SWPaperNbr From _SwapInfo Where PaperID=@0 And SubjectID=@1 ORDER BY cautron ASC",
                        new ObjectId(papers[t++]), PublicVars.CurPaperInfo.ID);
                    objRange = oWeb.oWordDoc.Paragraphs.Last.Range;
                    // Reads the code from the first row. That row is only present when the query
                    // returned data.
                    objRange.Text = "Mã đề: " + dt.Rows[0]["SWPaperNbr"].AsString();
                    objRange.Bold = 1;
                    objRange.Font.Size = 12;

                    AsposePrinter.NewLine(oWeb.oWordDoc);
                }
                // AnsColored swaps which configured colour goes to the correct-answer cell and
                // which goes to the other cells.
                WdColor clrAns = PrintCardOption.AnsColored ? PrintCardOption.NotAnswerColor : PrintCardOption.AnswerColor,
                        clrNotAns = !PrintCardOption.AnsColored ? PrintCardOption.NotAnswerColor : PrintCardOption.AnswerColor;


                AsposePrinter.NewLine(oWeb.oWordDoc);
                objRange = oWeb.oWordDoc.Paragraphs.Last.Range;
                oTable = objRange.Tables.Add(objRange, nrows, notQuest, ref behavior, ref autofit);
                oTable.Select();

                for (int k = 1; k <= nrows - 1; k++)
                {
                    j++;
                    oTable.Cell(k + 1, 1).Range.Text = (j).AsString();
                    oTable.Cell(k + 1, 1).Range.Font.Bold = 1;
                    oTable.Cell(k + 1, 1).Range.Paragraphs.Format.Alignment =
                         WdParagraphAlignment.wdAlignParagraphCenter;
                }
                for (int m = 1; m <= notQuest - 1; m++)
                {
                    // Header letters come from 64 + m, so columns 2 to 5 read A, B, C and D.
                    oTable.Cell(1, m + 1).Range.Text = ((char)(64 + m)).AsString();
                    oTable.Cell(1, m + 1).Range.Font.Bold = 1;
                    oTable.Cell(1, m + 1).Range.Paragraphs.Format.Alignment =
                         WdParagraphAlignment.wdAlignParagraphCenter;
                }

                if (IsAnswer)
                    for (int n = 1; n <= nrows - 1; n++)
                        for (int k = 1; k <= notQuest - 1; k++)
                            try
                            {
                                // The first letter of dapanhv is mapped to its option number. For
                                // example, 'C' is 67 - 64 = 3, so column 4 is shaded. Any
                                // exception for a cell is swallowed, and that cell keeps its
                                // previous shading.
                                if (k == Convert.ToInt32(dt.Rows[n - 1]["dapanhv"].AsString()[0]) - 64)
                                    oTable.Cell(n + 1, k + 1).Range.Shading.BackgroundPatternColor = clrAns;
                                else oTable.Cell(n + 1, k + 1).Range.Shading.BackgroundPatternColor = clrNotAns;
                            }
                            catch { }

                // Unlike LoadMobileContent, this break test also applies to answer keys.
                if (t < papers.Length)
                {
                    if (PrintCardOption.BreakPage || t % 2 == 0)
                    {
                        AsposePrinter.NewPage(oWeb.oWordDoc);
                    }
                }

            }
            while (t < papers.Length && PaperID != "");

            GetHFFTVariables(PaperID);
            UpdateHFFTFieldValues(oWeb.oWordDoc.Content);
            PrintHeaderFooter();

            var filename = AsposePrinter.GetFileSave(IsAnswer ? "phieudapan.doc" : "phieutraloi.doc");
            // Here the file is saved before base.LoadContent runs, the reverse of the order in
            // LoadMobileContent.
            SaveFile(filename, "Đã xuất xong file: \n" + filename, false);
            base.LoadContent();
        }

        void LoadMobileVertical()
        {
            var dt = new DataTable();
            var papers = PaperID.Split(',');

            var j = 0;
            int t = 0;
            do
            {
                j = 0;

                AsposePrinter.NewLine(oWeb.oWordDoc);

                if (PaperID != "")
                {// Đã tạo đề, lấy mã đề
                    dt = DbConnect.Select("Select cautron,dapanhv,SWPaperNbr From _SwapInfo Where PaperID=@0 And SubjectID=@1 ORDER BY cautron ASC",
                        new ObjectId(papers[t++]), PublicVars.CurPaperInfo.ID);
                    Microsoft.Office.Interop.Word.Range objRange = oWeb.oWordDoc.Paragraphs.Last.Range;
                    objRange.Text = "Mã đề: " + dt.Rows[0]["SWPaperNbr"].AsString();
                    objRange.Bold = 1;
                    objRange.Font.Size = 12;

                    AsposePrinter.NewLine(oWeb.oWordDoc);
                }

                AsposePrinter.NewLine(oWeb.oWordDoc);
                Microsoft.Office.Interop.Word.Range tableRange = oWeb.oWordDoc.Paragraphs.Last.Range;
                tableRange.Font.Name = "Courier New";
                tableRange.Font.Size = 14;
                // This layout uses Courier New 14 and writes MADE markers with no spaces around
                // the code.
                tableRange.Text = string.Format("<MADE>{0}<MADE>", dt.Rows.Count > 0 ? dt.Rows[0]["SWPaperNbr"] : "____");

                if (IsAnswer)
                {
                    var answers = string.Join("", dt.AsEnumerable().Select(x => x["dapanhv"].ToString()).ToArray());

                    AsposePrinter.NewLine(oWeb.oWordDoc);
                    tableRange = oWeb.oWordDoc.Paragraphs.Last.Range;
                    tableRange.Text = "<DAPAN>" + answers + "<DAPAN>";
                }
                else
                {
                    var nrows = dt.Rows.Count;
                    var ncols = 4;
                    // Ceiling division into rows of 4. The table is created with a fixed 20 rows,
                    // and only the first nrows rows are labelled.
                    nrows = nrows / ncols + (nrows % ncols > 0 ? 1 : 0);
                    Table oTable = tableRange.Tables.Add(tableRange, 20, 4);
                    for (int i = 1; i <= nrows; i++)
                    {
                        for (int k = 1; k <= 4; k++)
                        {
                            j++;
                            // Every cell of each labelled row gets a label, with no stop at the
                            // last question. For 23 questions, nrows is 6 and the labels run from
                            // C01 to C24. Numbering always starts at 1 here, ignoring
                            // CurPaperInfo.Start.
                            oTable.Cell(i, k).Range.Text = "C" + j.ToString().PadLeft(2, '0') + ":_";
                        }
                    }
                }

                if (t < papers.Length)
                {
                    if (PrintCardOption.BreakPage || t % 2 == 0)
                    {
                        AsposePrinter.NewPage(oWeb.oWordDoc);
                    }
                }

            }
            while (t < papers.Length && PaperID != "");

            GetHFFTVariables(PaperID);
            UpdateHFFTFieldValues(oWeb.oWordDoc.Content);
            PrintHeaderFooter();

            var filename = AsposePrinter.GetFileSave(IsAnswer ? "mob_phieudapan.doc" : "mob_phieutraloi.doc");
            SaveFile(filename, "Đã xuất xong file: \n" + filename, false);
            base.LoadContent();
        }

        #region -- Print

        /// <summary>
        /// Sets made only for an empty PaperID. Otherwise made keeps its current value. Subject
        /// fields that are NULL, or a missing Subject row, also leave the previous values in place.
        /// </summary>
        void GetHFFTVariables(string PaperID)
        {
            mon = PublicVars.CurPaperInfo.Descr;
            socau = PublicVars.CurPaperInfo.CurQuestCount.AsString();
            socaudinhnghia = PublicVars.CurPaperInfo.QuestCount.AsString();
            if (PaperID == "")
                made = "____";

            var dtSubject = DbConnect.Select(@"Select * From Subject Where SubjectNbr=@0", PublicVars.CurPaperInfo.Nbr);
            if (dtSubject.Rows.Count > 0)
            {
                // Copies columns text1 to text5 into sText[0..4] for the {dethi_text1} to
                // {dethi_text5} placeholders.
                for (var ii = 1; ii <= 5; ii++)
                    sText[ii - 1] = dtSubject.Rows[0]["text" + ii.AsString()].AsString();

                DataRow row = dtSubject.Rows[0];
                if (row["ExecuteDate"] != DBNull.Value)
                {
                    var x = (DateTime)row["ExecuteDate"];
                    // Formats the date as day/month/year, with day and month zero-padded to two
                    // digits and the year left unpadded.
                    ngay = x.Day.AsString().PadLeft(2, '0') + "/" + x.Month.AsString().PadLeft(2, '0') + "/" + x.Year;
                }
                if (row["ExecuteTime"] != DBNull.Value)
                {
                    tgian = row["ExecuteTime"].AsString();
                }
                if (row["ExecutingTimeAmt"] != DBNull.Value)
                {
                    tgAmt = row["ExecutingTimeAmt"].AsString();
                }
            }

        }
        /// <summary>
        /// The body's Content range does not include headers and footers. This loop covers every
        /// header and footer range of every section.
        /// </summary>
        void PrintHeaderFooter()
        {
            foreach (Section wordSection in oWeb.oWordDoc.Sections)
            {
                foreach (HeaderFooter hF in wordSection.Headers)
                {
                    UpdateHFFTFieldValues(hF.Range);
                }
                foreach (HeaderFooter hF in wordSection.Footers)
                {
                    UpdateHFFTFieldValues(hF.Range);
                }
            }
        }
        void UpdateHFFTFieldValues(Microsoft.Office.Interop.Word.Range range)
        {
            // Skips ranges whose text is null, empty or whitespace only, so unused headers and
            // footers trigger no find-and-replace calls.
            if (range.Text != null && range.Text.Trim() != "")
            {
                AsposePrinter.InteropFindReplace(range, "{MAMON}", PublicVars.CurPaperInfo.Nbr);
                AsposePrinter.InteropFindReplace(range, "{TENMON}", PublicVars.CurPaperInfo.Descr);
                AsposePrinter.InteropFindReplace(range, "{MADE}", made);
                AsposePrinter.InteropFindReplace(range, "{PAPERDESCR}", mon);
                AsposePrinter.InteropFindReplace(range, "{EXECDATE}", ngay);
                AsposePrinter.InteropFindReplace(range, "{EXECTIME}", tgian);
                AsposePrinter.InteropFindReplace(range, "{EXECTIMEAMT}", tgAmt);
                AsposePrinter.InteropFindReplace(range, "{SOCAUHOI}", socau);
                AsposePrinter.InteropFindReplace(range, "{SOCAUDUKIEN}", socaudinhnghia);
                AsposePrinter.InteropFindReplace(range, "{TENKYTHI}", PublicVars.CurExamDescr);
                for (int ii = 1; ii <= 5; ii++)
                    AsposePrinter.InteropFindReplace(range, "{dethi_text" + ii.AsString() + "}", sText[ii - 1]);
            }
        }

        /// <summary>
        /// State shared between GetHFFTVariables, which fills it, and UpdateHFFTFieldValues, which
        /// reads it. It stays on the form between calls.
        /// </summary>
        string made = "", mon = "", ngay = "", tgian = "", tgAmt = "", socau = "";
        string[] sText = new string[5];

        #endregion


        /// <summary>
        /// Designer layout of the inherited controls, the form size and title, and the Load handler
        /// that navigates to the template.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintCard));
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // oWeb
            // 
            this.oWeb.Size = new System.Drawing.Size(634, 391);
            // 
            // progressBar
            // 
            this.progressBar.Visible = false;
            // 
            // bnExit
            // 
            this.bnExit.FlatAppearance.BorderSize = 0;
            this.bnExit.Location = new System.Drawing.Point(562, 16);
            // 
            // bnPrint
            // 
            this.bnPrint.FlatAppearance.BorderSize = 0;
            this.bnPrint.Location = new System.Drawing.Point(486, 16);
            // 
            // bnPageSetup
            // 
            this.bnPageSetup.FlatAppearance.BorderSize = 0;
            this.bnPageSetup.Location = new System.Drawing.Point(362, 16);
            // 
            // bnStopPrint
            // 
            this.bnStopPrint.FlatAppearance.BorderSize = 0;
            this.bnStopPrint.Visible = false;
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
            this.images.Images.SetKeyName(33, "check.bmp");
            // 
            // bnOK1
            // 
            this.bnOK1.FlatAppearance.BorderSize = 0;
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            // 
            // PrintCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(634, 455);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PrintCard";
            this.Text = "McTEST-Lite v2008.09 - Chương Trình Quản Lý Thi Trắc Nghiệm";
            this.Load += new System.EventHandler(this.PrintCard_Load);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Disposes the components container when disposing is true, then always calls
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            if( disposing ) 
            { 
                if(components != null) 
                {  
                    components.Dispose(); 
                } 
            } 
            base.Dispose( disposing );
        }
        private System.ComponentModel.IContainer components;
    }
}
