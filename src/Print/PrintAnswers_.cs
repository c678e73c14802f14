/*
 * Builds an answer-sheet or answer-key grid in a Word template hosted by a WordControl. Run opens
 * the template; the control's AfterRunWord event then calls LoadContent. LoadContent reads the
 * paper's answers, fills the template's header and footer placeholders from the paper record and
 * the current paper info, then adds one table per batch of questions, sized to the page width.
 * When IsAnswer is set, every cell except the correct answer's is shaded, and the result is saved
 * under a name that includes the paper number.
 */
using SelvaRa.Common;
using SelvaRa.WordApp;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using LiteDB;
using System.Windows.Forms;
namespace SelvaRa.Print
{
    public class PrintAnswers_ : Control
    {
        /// <summary>
        /// Left as ObjectId.Empty, no answers are queried and the lookup for the placeholder values
        /// matches on an empty id.
        /// </summary>
        public ObjectId PaperID = ObjectId.Empty;
        public string TemplateFile;
        public bool IsAnswer;
        private string made = "";
        private string mon = "";
        private string ngay = "";
        private string tgian = "";
        private string tgAmt = "";
        private string socau = "";
        private string socaudinhnghia = "";
        /// <summary>
        /// Holds the subject's text1 to text5 columns at indexes 0 to 4, used for the {dethi_text1}
        /// to {dethi_text5} placeholders.
        /// </summary>
        private string[] sText = new string[5];
        //
        // ************************************************************************
        //
        private WordControl oWeb;
        private IContainer components;

        public PrintAnswers_()
        {
            InitializeComponent();
        }
        /// <summary>
        /// LoadContent runs only after Word reports it is ready, through the AfterRunWord handler
        /// wired in InitializeComponent.
        /// </summary>
        public void Run()
        {
            oWeb.Navigate(TemplateFile);
        }

        private void oweb_AfterRunWord(object sender, EventArgs e)
        {
            LoadContent();
        }

        /// <summary>
        /// Header and footer fields are filled first so the template is complete before the tables
        /// are appended after its last paragraph.
        /// </summary>
        public void LoadContent()
        {
            var dt = new DataTable();
            // Group rows (GroupYN = 1) are excluded and rows come in OrderNo order, so row k - 1
            // is read as the answer to question k.
            if (PaperID != ObjectId.Empty)
            {
                dt = DbConnect.Select("SELECT OrderNo, TheAnswer FROM " + PublicVars.EPrintPaperContent + " WHERE PaperID=@1 AND ifnull(GroupYN,0)<>1 ORDER BY OrderNo ASC", PublicVars.CurPaperInfo.ID, PaperID);
            }
            // Must run before PrintHeaderFooter, which substitutes the fields this call sets.
            GetHFFTVariables(PaperID);
            PrintHeaderFooter();
            AsposePrinter.NewLine(oWeb.oWordDoc);
            // Each question column is treated as 0.4 inch wide. For example, 6.5 inches of usable
            // width gives 16.25, floored to 16 columns per table.
            int nPhieu = (int)System.Math.Floor(oWeb.oWordApp.PointsToInches(oWeb.oWordDoc.PageSetup.PageWidth - oWeb.oWordDoc.PageSetup.LeftMargin - oWeb.oWordDoc.PageSetup.RightMargin) / 0.4F);
            // Ceiling division. For example, 40 questions with 16 columns give 3 tables, the last
            // one with 8 question columns.
            int nPhHang = (PublicVars.CurPaperInfo.CurQuestCount + nPhieu - 1) / nPhieu;
            int nSoSetPH;
            Microsoft.Office.Interop.Word.Table docTable;
            Object oMissing = Microsoft.Office.Interop.Word.WdDefaultTableBehavior.wdWord9TableBehavior;
            Object oAutoFit = null;
            // Tables are added at the range of the document's last paragraph; this range is moved
            // after each table.
            Microsoft.Office.Interop.Word.Range wrdRange = this.oWeb.oWordDoc.Paragraphs.Last.Range;
            // Create a new Word Table.
            for (nSoSetPH = 0; nSoSetPH < nPhHang; nSoSetPH++)
            {
                // The last table takes only the questions that remain. With 40 questions and 16
                // columns, the third table has 40 - 32 = 8.
                int nCot = System.Math.Min(nPhieu, PublicVars.CurPaperInfo.CurQuestCount - nSoSetPH * nPhieu);
                // One extra row holds the question numbers and one extra column holds the answer
                // letters.
                docTable = wrdRange.Tables.Add(wrdRange, PublicVars.CurPaperInfo.NoOfAnswers + 1, nCot + 1, ref oMissing, ref oAutoFit);
                // Populate a Word Table.
                for (int i = 1; i <= nCot; i++)
                {
                    // Numbers continue across tables: the second table of 16 columns starts at 17.
                    docTable.Cell(1, i + 1).Range.Text = (nSoSetPH * nPhieu + i).AsString();

                    // Format the text data in the cells.
                    // The first row is formatted dynamically, hence we use variables for the values.
                    // This format can be applied only after adding text to the table cells.
                    docTable.Cell(1, i + 1).Range.Font.Bold = 1;
                    // centres the text based in the cells
                    docTable.Cell(1, i + 1).Range.Paragraphs.Format.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                }

                for (int j = 1; j <= PublicVars.CurPaperInfo.NoOfAnswers; j++)
                {
                    // 64 + j maps 1 to 'A', 2 to 'B' and so on, so the rows run from A to the
                    // NoOfAnswers-th letter.
                    docTable.Cell(j + 1, 1).Range.Text = ((char)(64 + j)).AsString();

                    docTable.Cell(j + 1, 1).Range.Font.Bold = 1;
                    // centres the text based in the cells
                    docTable.Cell(j + 1, 1).Range.Paragraphs.Format.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                }

                // On the answer key, gray shading marks the wrong options, so the correct answer's
                // cell stands out as the only unshaded one.
                if (IsAnswer)
                {
                    for (int i = 1; i <= nCot; i++)
                    {
                        for (int j = 1; j <= PublicVars.CurPaperInfo.NoOfAnswers; j++)
                        {
                            // TheAnswer is parsed as an integer, taken as a 1-based row index;
                            // when it cannot be parsed it becomes 0, so every cell in that column
                            // is shaded.
                            if (j != dt.Rows[nSoSetPH * nPhieu + i - 1]["TheAnswer"].ParseInt(0))
                            {
                                docTable.Cell(j + 1, i + 1).Range.Shading.BackgroundPatternColor =
                                    Microsoft.Office.Interop.Word.WdColor.wdColorGray05;
                            }
                        }
                    }
                }
                // A new empty paragraph after each table gives the next table its own range;
                // without it, the next Tables.Add would target the table just created.
                this.oWeb.oWordDoc.Paragraphs.Last.Range.InsertParagraphAfter();
                wrdRange = this.oWeb.oWordDoc.Paragraphs.Last.Range;
            }

            // The key's file name includes the paper number read in GetHFFTVariables; the blank
            // sheet always uses one fixed name.
            string fileName = AsposePrinter.GetFileSave(IsAnswer ? "phieudapan_" + made + ".doc" : "phieutraloi.doc");
            oWeb.oWordDoc.SaveAs2(fileName, Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument);
        }
        /// <summary>
        /// If the paper row is missing, the paper fields keep their previous values. If the subject
        /// row is missing, sText keeps its previous entries.
        /// </summary>
        private void GetHFFTVariables(ObjectId PaperID)
        {
            DataTable dt;
            dt = DbConnect.Select("Select * From vEPaperInfoAll Where PaperID=@0", PaperID);
            if (dt.Rows.Count != 0)
            {
                DataRow r = dt.Rows[0];
                made = SelvaRa.Common.StringFunctions.AsString(r["PaperNbr"]);
                mon = PublicVars.CurPaperInfo.Descr;
                socau = PublicVars.CurPaperInfo.CurQuestCount.AsString();
                socaudinhnghia = PublicVars.CurPaperInfo.QuestCount.AsString();
                // Null date and time columns leave the matching field as it was, so its
                // placeholder is replaced with that value.
                if (r["ExecuteDate"] != DBNull.Value)
                {
                    DateTime dt1 = (DateTime)r["ExecuteDate"];
                    // Builds a day/month/year string with the day and month padded to two digits:
                    // day 5 of month 3 gives "05/03/" followed by the year.
                    ngay = dt1.Day.AsString().PadLeft(2, '0') + "/" + dt1.Month.AsString().PadLeft(2, '0') + "/" + dt1.Year;
                }
                if (r["ExecuteTime"] != DBNull.Value)
                    tgian = SelvaRa.Common.StringFunctions.AsString(r["ExecuteTime"]);
                if (r["ExecutingTimeAmt"] != DBNull.Value)
                    tgAmt = SelvaRa.Common.StringFunctions.AsString(r["ExecutingTimeAmt"]);
                
            }
            dt = DbConnect.Select("Select * From Subject Where SubjectNbr=@0", PublicVars.CurPaperInfo.Nbr);
            // Reads columns text1 through text5 from the first matching subject row.
            if (dt.Rows.Count > 0)
            {
                for (int i = 1; i <= 5; i++)
                    sText[i - 1] = StringFunctions.AsString(dt.Rows[0]["text" + i.AsString()]);
            }
        }
        /// <summary>
        /// Every header and footer of every section is visited, including first-page and even-page
        /// variants, so each placeholder in any of them is filled.
        /// </summary>
        private void PrintHeaderFooter()
        {
            foreach (Microsoft.Office.Interop.Word.Section section in oWeb.oWordDoc.Sections)
            {
                foreach (Microsoft.Office.Interop.Word.HeaderFooter header in section.Headers)
                {
                    UpdateHFFTFieldValues(header.Range);
                }
                foreach (Microsoft.Office.Interop.Word.HeaderFooter footer in section.Footers)
                {
                    UpdateHFFTFieldValues(footer.Range);
                }
            }
        }
        private void UpdateHFFTFieldValues(Microsoft.Office.Interop.Word.Range range)
        {
            AsposePrinter.InteropFindReplace(range, "{MAMON}", PublicVars.CurPaperInfo.Nbr);
            AsposePrinter.InteropFindReplace(range, "{TENMON}", PublicVars.CurPaperInfo.Descr);
            AsposePrinter.InteropFindReplace(range, "{TENKYTHI}", PublicVars.CurExamDescr);
            AsposePrinter.InteropFindReplace(range, "{MADE}", made);
            // {PAPERDESCR} gets the same paper description as {TENMON}, held in mon.
            AsposePrinter.InteropFindReplace(range, "{PAPERDESCR}", mon);
            AsposePrinter.InteropFindReplace(range, "{EXECDATE}", ngay);
            AsposePrinter.InteropFindReplace(range, "{EXECTIME}", tgian);
            AsposePrinter.InteropFindReplace(range, "{EXECTIMEAMT}", tgAmt);
            AsposePrinter.InteropFindReplace(range, "{SOCAUHOI}", socau);
            AsposePrinter.InteropFindReplace(range, "{SOCAUDUKIEN}", socaudinhnghia);
            // i runs from 1 to 5, so placeholder i takes sText[i - 1].
            for (int i = 1; i <= 5; i++)
                AsposePrinter.InteropFindReplace(range, "{dethi_text" + i.AsString()+ "}", sText[i - 1]);
        }
        #region Initial
        /// <summary>
        /// The AfterRunWord subscription here is what connects Run to LoadContent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.oWeb = new SelvaRa.WordApp.WordControl(this.components);
            this.SuspendLayout();
            // 
            // oWeb
            // 
            this.oWeb.Location = new System.Drawing.Point(0, 0);
            this.oWeb.Name = "oWeb";
            this.oWeb.Size = new System.Drawing.Size(440, 336);
            this.oWeb.TabIndex = 0;
            this.oWeb.AfterRunWord += new System.EventHandler(this.oweb_AfterRunWord);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
