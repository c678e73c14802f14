/*
 * Prints a standard or swapped exam paper for the current subject, chosen by SwapOrStd being
 * "Swap". On load the form reads the subject's template, header and footer blobs and opens the
 * template in oWeb, or TemplateFile when there is none. LoadContent fills placeholder values,
 * renders each question group through AsposePrinter into an Aspose.Words document, appends it to
 * the Word document and saves. For ForWeb it also writes a web archive and closes, and OnClosed
 * then stores that archive with the answer string from GetAnswers in SwapPaper. The blob and
 * placeholder fields carry state between these steps, so Load and GetHFFTVariables must run before
 * the values are used.
 */
using SelvaRa.Common;
using SelvaRa.Question;
using SelvaRa.WordApp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LiteDB;
namespace SelvaRa.Print
{
	public class PrintStdSwap : PrintForm
	{
		/// <summary>
		/// "Swap" selects the swap group query, title and file name, and any other value is treated
		/// as standard. The value also becomes part of the v...QuestionGroup view name and the temp
		/// template file name.
		/// </summary>
		public string SwapOrStd;

		/// <summary>
		/// When true, LoadContent writes a simple table header in place of the header and footer
		/// blobs, saves a web archive and closes the form.
		/// </summary>
		public bool ForWeb;

		private string socaudinhnghia;

		/// <summary>
		/// The template, header and footer blobs are read in PrintStdSwap_Load. Each is null when
		/// the subject has no matching row.
		/// </summary>
		private byte[] tpContent;

		private byte[] hdContent;

		private byte[] ftContent;

		private const string optionCode = "<INPUT TYPE=3D\"RADIO\">";

		private System.ComponentModel.IContainer components;

		public ObjectId PaperID = ObjectId.Empty;

		/// <summary>
		/// Placeholder values filled by GetHFFTVariables and substituted by UpdateHFFTFieldValues.
		/// They stay empty until then.
		/// </summary>
		private string made = "";

		private string mon = "";

		private string ngay = "";

		private string tgian = "";

		private string tgAmt = "";

		/// <summary>
		/// Current question count as text. It also sizes the offset array in GetFirstAnswers, so it
		/// must be filled first.
		/// </summary>
		private string socau = "";

		/// <summary>
		/// Set only after a web archive is written. OnClosed returns at once while it is empty.
		/// </summary>
		private string htmPath = "";

		/// <summary>
		/// Holds the subject's text1 to text5 columns for the {dethi_text1} to {dethi_text5}
		/// placeholders.
		/// </summary>
		private string[] sText = new string[5];

		public PrintStdSwap()
		{
			this.InitializeComponent();
			base.TemplateFile = "QPrintPreview.doc";
		}

		private void PrintStdSwap_Load(object sender, System.EventArgs e)
		{
			Program.StartWait(this);
			// The title's suffix depends on whether SwapOrStd is "Swap".
			this.Text = PubFuncs.FormatText("In Đề Thi " + ((this.SwapOrStd == "Swap") ? "Hoán Vị" : "Chuẩn"));
            // Row 0 is read unconditionally, so the current subject must exist.
            DataTable dataTable = DbConnect.Select("select headerid,footerid,templateid from subject where subjectid=@0", new object[]
            {
				PublicVars.CurPaperInfo.ID
			});
			// The one-row (select 1 v) source with left joins always yields a single row. Any id
			// that matches nothing leaves its column null instead of dropping the row.
			DataTable dataTable2 = DbConnect.Select("select h.content hd, f.content ft, t.content tp from (select 1 v) s left join hfft h on h.hfftid=@0 left join hfft f on f.hfftid=@1 left join PrintTemplate t on t.templateid=@2", DbConnect.CnMain, new object[]
			{
				dataTable.Rows[0][0],
				dataTable.Rows[0][1],
				dataTable.Rows[0][2]
			});
			// The as byte[] cast turns a DBNull column into null, which the check below relies on.
			this.tpContent = (dataTable2.Rows[0]["tp"] as byte[]);
			this.hdContent = (dataTable2.Rows[0]["hd"] as byte[]);
			this.ftContent = (dataTable2.Rows[0]["ft"] as byte[]);
			if (this.tpContent != null)
			{
				try
				{
                    // Word opens the blob only as a file, so it is first written to Temp under
                    // CurDir as <SwapOrStd>.doc. Any exception is swallowed and leaves the viewer
                    // without a document.
                    string templatePath = System.IO.Path.Combine(PublicVars.CurDir, "Temp\\" + this.SwapOrStd + ".doc");
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(PublicVars.CurDir, "Temp"));
                    System.IO.File.WriteAllBytes(templatePath, this.tpContent);
                    this.oWeb.LoadDocument(templatePath);
                }
				catch
				{
				}
			}
			else
			{
				this.oWeb.Navigate(this.TemplateFile);
			}
			Program.StopWait();
		}

		private void PrintWebHeader(Microsoft.Office.Interop.Word.Range range)
		{
			object defaultTableBehavior = null;
			object autoFitBehavior = Microsoft.Office.Interop.Word.WdAutoFitBehavior.wdAutoFitContent;
			// Adds a 4-by-2 table at the range holding subject code, subject name, paper id and
			// question count, with each value in bold.
			Microsoft.Office.Interop.Word.Table table = range.Tables.Add(range, 4, 2, ref defaultTableBehavior, ref autoFitBehavior);
			table.Cell(1, 1).Range.Text = "MÃ MÔN";
			table.Cell(1, 2).Range.Text = PublicVars.CurPaperInfo.Nbr;
			table.Cell(1, 2).Range.Font.Bold = 1;
			table.Cell(2, 1).Range.Text = "TÊN MÔN";
			table.Cell(2, 2).Range.Text = PublicVars.CurPaperInfo.Descr;
			table.Cell(2, 2).Range.Font.Bold = 1;
			table.Cell(3, 1).Range.Text = "MÃ ĐỀ";
			// The paper id text has braces and hyphens stripped and is upper-cased.
			table.Cell(3, 2).Range.Text = StringFunctions.UpperCase(StringFunctions.AsString(this.PaperID).Replace("{", "").Replace("}", "").Replace("-", ""));
			table.Cell(3, 2).Range.Font.Bold = 1;
			table.Cell(4, 1).Range.Text = "SỐ CÂU HỎI";
			table.Cell(4, 2).Range.Text = this.socau;
			table.Cell(4, 2).Range.Font.Bold = 1;
		}

		private void SaveHTML(Microsoft.Office.Interop.Word.Document doc, object filename)
		{
			// Saves as a single-file web archive in US-ASCII with CRLF line ends. Exceptions are
			// swallowed, so if the save fails OnClosed finds no file and stores nothing.
			object fileFormat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatWebArchive;
			object lockComments = false;
			object addToRecentFiles = true;
			object readOnlyRecommended = false;
			object embedTrueTypeFonts = false;
			object saveNativePictureFormat = true;
			object saveFormsData = true;
			object saveAsAOCELetter = false;
			object encoding = Microsoft.Office.Core.MsoEncoding.msoEncodingUSASCII;
			object insertLineBreaks = false;
			object allowSubstitutions = false;
			object lineEnding = Microsoft.Office.Interop.Word.WdLineEndingType.wdCRLF;
			object addBiDiMarks = false;
			object missing = Type.Missing;
			try
			{
				((Microsoft.Office.Interop.Word._Document)doc).SaveAs(ref filename, ref fileFormat, ref lockComments, ref missing, ref addToRecentFiles, ref missing, ref readOnlyRecommended, ref embedTrueTypeFonts, ref saveNativePictureFormat, ref saveFormsData, ref saveAsAOCELetter, ref encoding, ref insertLineBreaks, ref allowSubstitutions, ref lineEnding, ref addBiDiMarks);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Finds each question's first-option offset, the radio marker followed by "A.", searching
		/// from just past the previous hit. If a marker is missing, IndexOf gives -1 and the next
		/// search restarts at 0.
		/// </summary>
		private int[] GetFirstAnswers(string html)
		{
			int[] array = new int[StringFunctions.ParseInt(this.socau, 0)];
			int num = 0;
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = html.IndexOf("<INPUT TYPE=3D\"RADIO\">A.", num);
				num = array[i] + 1;
			}
			return array;
		}

		/// <summary>
		/// Rewrites each radio marker with a NAME of Q&lt;n&gt; and a VALUE of its option string
		/// from ChangeToABC. Questions go from last to first, and each Replace starts at that
		/// question's first-option offset. Text inserted for a later question therefore never
		/// shifts the offsets still needed for earlier ones.
		/// </summary>
		private string UpdateHTML(string htmlString)
		{
			string text = htmlString;
			int[] firstAnswers = this.GetFirstAnswers(text);
			for (int i = firstAnswers.Length; i > 0; i--)
			{
				for (int j = 1; j <= 5; j++)
				{
					string text2 = AnswerHelper.ChangeToABC(j);
					System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("<INPUT TYPE=3D\"RADIO\">" + text2);
					text = regex.Replace(text, string.Format("<INPUT TYPE=3D\"RADIO\" NAME=\"Q{0}\" VALUE=\"{1}\">", i, text2) + text2, 1, firstAnswers[i - 1]);
				}
			}
			return text;
		}

		/// <summary>
		/// Builds one character per _SwapInfo row in Cautron order: A to E when dapan equals
		/// troncl1 to troncl5, and F when none match. Example: dapan equal to troncl3 adds C.
		/// Equals compares the boxed column values.
		/// </summary>
		private string GetAnswers()
		{
            DataTable dataTable = DbConnect.Select("Select * From _SwapInfo Where PaperID=@0 And SubjectID=@1 Order By Cautron ", new object[]
            {
                this.PaperID,
                PublicVars.CurPaperInfo.ID
            });
			string result = "";
			foreach (DataRow dataRow in dataTable.Rows)
			{
				if (dataRow["dapan"].Equals(dataRow["troncl1"]))
				{
					result += "A";
				}
				else
				{
					if (dataRow["dapan"].Equals(dataRow["troncl2"]))
					{
						result += "B";
					}
					else
					{
						if (dataRow["dapan"].Equals(dataRow["troncl3"]))
						{
							result += "C";
						}
						else
						{
							if (dataRow["dapan"].Equals(dataRow["troncl4"]))
							{
								result += "D";
							}
							else
							{
								if (dataRow["dapan"].Equals(dataRow["troncl5"]))
								{
									result += "E";
								}
								else
								{
									result += "F";
								}
							}
						}
					}
				}
			}
			return result;
		}

		public override void LoadContent()
		{
			// Starts from the template blob when one was loaded, otherwise from an empty document.
			Aspose.Words.Document doc = (this.tpContent == null) ? new Aspose.Words.Document() : new Aspose.Words.Document(new System.IO.MemoryStream(this.tpContent));
			// Must run before any placeholder replacement, which reads the fields it fills.
			this.GetHFFTVariables(this.PaperID);
			if (!this.ForWeb)
			{
				this.PrintHeaderFooter();
				this.PrintHeadingFooting(true);
			}
			if (this.ForWeb)
			{
				this.PrintWebHeader(this.oWeb.oWordDoc.Content);
			}
            // Swap reads group numbers from vSwapQuestionGroup for questions holding the smallest
            // testorderno of their group, with GroupNo above 0, in OrderNo order. Standard reads
            // SamplePaperGroup.
            DataTable groups = DbConnect.Select((this.SwapOrStd == "Swap") ? "\r\nselect s.GroupNo GroupNo,OrderNo from vSwapQuestionGroup s join\r\n(\r\n\tselect QuestionID from Question q join (select min(testorderno) ord from Question where SubjectID=@1 group by groupno) as g \r\n    on q.testorderno=g.ord where q.SubjectID=@1\r\n) gn on s.QuestionID = gn.QuestionID where s.PaperID=@0 and s.GroupNo > 0\r\norder by OrderNo\r\n" : "Select GroupNo, GroupNo OrderNo From SamplePaperGroup Where PaperID=@0 order by GroupNo", new object[]
			{
				this.PaperID,
				PublicVars.CurPaperInfo.ID
			});
            // Counts only non-group rows, and count serves as the 100 percent mark of the progress
            // bar.
            DataTable questions = DbConnect.Select("Select 0 From " + PublicVars.EPrintPaperContent + " Where PaperID=@1 And ifnull(GroupYN,0)<>1", new object[]
			{
				PublicVars.CurPaperInfo.ID,
				this.PaperID
			});
			int count = questions.Rows.Count;
			string groupNo = "";
			int groupIndex = 0;
			// Numbering begins at CurPaperInfo.Start, or 1 if Start is lower, minus one because
			// questNo is incremented before each print. Example: Start 21 gives 20 here and prints
			// the first question as 21.
			int questNo = ((PublicVars.CurPaperInfo.Start > 1) ? PublicVars.CurPaperInfo.Start : 1) - 1;
			AsposePrinter.IsMultiAnswer = false;
            // Rows[0] is read unconditionally, so the current exam must exist.
            DataRow dataRow = DbConnect.Select("select usinggroupyn from exam where examnbr=@0", DbConnect.CnMain, new object[]
            {
                PublicVars.CurExam
            }).Rows[0];
			bool? usingGroupYN = dataRow.Field<bool?>("usinggroupyn");
			do
			{
				// When the exam uses groups, each group restarts numbering at Start.
				if (usingGroupYN.GetValueOrDefault())
				{
					questNo = ((PublicVars.CurPaperInfo.Start > 1) ? PublicVars.CurPaperInfo.Start : 1) - 1;
				}
				// With zero or one group row, groupNo stays empty and a single pass prints every
				// question.
				if (groups.Rows.Count > 1)
				{
					groupNo = StringFunctions.AsString(groups.Rows[groupIndex]["GroupNo"]);
				}
                if (groupNo != "")
				{
                    // The view name comes from SwapOrStd, and @1 and @2 are this paper and the
                    // numeric group.
                    questions = DbConnect.Select("Select * FROM " + PublicVars.EPrintPaperContent + " WHERE PaperID=@1 AND ifnull(ChildYN,0)<>1 AND QuestionID in (Select Distinct QuestionID From v" + this.SwapOrStd + "QuestionGroup Where PaperID=@1 And GroupNo=@2) ORDER BY OrderNo", new object[]
                    {
                        PublicVars.CurPaperInfo.ID,
                        this.PaperID,
                        StringFunctions.ParseInt(groupNo, 0)
                    });
					AsposePrinter.PrintGroup(doc, PublicVars.CurPaperInfo.ID, groupNo, this.ForWeb);
                }
				else
				{
                    questions = DbConnect.Select("Select * FROM " + PublicVars.EPrintPaperContent + " WHERE PaperID=@1 AND ifnull(ChildYN,0)<>1 ORDER BY OrderNo", new object[]
                    {
                        PublicVars.CurPaperInfo.ID,
                        this.PaperID
                    });
                }
				// Multi-answer mode is on for this group only when there are several groups and
				// some theanswer converts through ToAbc to two or more characters, all within A to
				// E. It is reset after the group so it cannot carry into the next.
				AsposePrinter.IsMultiAnswer = groups.Rows.Count > 1 && questions.AsEnumerable().Select(r => StringFunctions.ParseInt(r["theanswer"], 0)).Any(x =>
				{
					string abc = AnswerHelper.ToAbc(x);
					return abc.Length > 1 && !abc.Any(ch => !"ABCDE".Contains(ch));
				});
				int row = 0;
                while (row < questions.Rows.Count)
				{
					questNo++;
					try
					{
						if (questions.Rows[row].Field<bool?>("GroupYN").GetValueOrDefault())
						{
							AsposePrinter.MPrint(doc, questions.Rows[row], questNo, false, 2, this.ForWeb);
							// A group question takes NoOfChildren numbers in total, one already
							// counted by the increment above.
							questNo += StringFunctions.ParseInt(questions.Rows[row]["NoOfChildren"], 0) - 1;
						}
						else
						{
							AsposePrinter.SPrint(doc, questions.Rows[row], questNo, false, 2, this.ForWeb);
						}
					}
					catch (System.Exception e)
					{
						// A failure reports the question number and abandons only the rest of this
						// group.
						PmtSoft.Windows.Forms.MsgBox.Show(string.Format("Lỗi in câu hỏi {0}\n{1}", questNo, e.Message));
						break;
					}
					base.Invoke(new System.Action(() =>
					{
						// Progress is measured from Start and capped at count. Example: Start 1,
						// count 40 and questNo 10 give 9 of 40, which is 22.5 and rounds to 22
						// under Math.Round's default to-even rule.
						float value = Math.Max(questNo - PublicVars.CurPaperInfo.Start, 0);
						value = Math.Min(value, (float)count) * 100f / count;
						this.progressBar.Value = (int)Math.Round((double)value);
					}));
					row++;
				}
				AsposePrinter.IsMultiAnswer = false;
				groupIndex++;
			}
			while (groupIndex < groups.Rows.Count);
            // Swap files are named after the paper number, and standard files use a fixed name.
            string fileName = (this.SwapOrStd == "Swap") ? (this.made + ".doc") : "DECHUAN.doc";
			string file = AsposePrinter.GetFileSave(fileName);
			using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
			{
				doc.Save(memoryStream, Aspose.Words.SaveFormat.WordML);
				Microsoft.Office.Interop.Word.Range content = this.oWeb.oWordDoc.Content;
                object unit = Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd;
				// Collapsing to the end makes ToWord append after the header instead of replacing
				// the content.
				content.Collapse(ref unit);
				content.ToWord(memoryStream.ToArray());
			}
			base.LoadContent();
			if (!this.ForWeb)
			{
				// The footer blob is appended only after the base form's loading has run.
				this.PrintHeadingFooting(false);
			}
			this.progressBar.Invoke(new System.Action(() =>
			{
				this.progressBar.Value = 0;
				this.bnStopPrint.Enabled = false;
			}));
			// SkipSaveFile skips both the in-place save and the SaveFile copy.
			if (!Program.SkipSaveFile)
			{
				this.oWeb.oWordDoc.Save();
				if (!this.ForWeb)
				{
					string message = "";
					// SaveFile receives an empty message when ShowMessage is false. With more than
					// one page, the message shows an _xxx.doc pattern instead of the single file
					// name.
					if (this.ShowMessage)
					{
						if (this.NumPages > 1)
						{
							message = "Đã lưu các đề thi vào\n" + PublicVars.ExamDir + "\\" + PublicVars.CurExam + "_" + PublicVars.CurPaperInfo.Nbr + "_xxx.doc";
						}
						else
						{
							message = "Đã lưu đề thi vào\n" + PublicVars.ExamDir + "\\" + PublicVars.CurExam + "_" + PublicVars.CurPaperInfo.Nbr + "_" + fileName;
						}
					}
					this.SaveFile(file, message, false);
				}
			}
			// Web papers are saved as a web archive and always close once loaded, which triggers
			// OnClosed to store the archive and answer key.
			if (this.ForWeb)
			{
				// The archive is placed beside the save path with an .mht extension.
				this.htmPath = System.IO.Path.ChangeExtension(file, ".mht");
				this.SaveHTML(this.oWeb.oWordDoc, this.htmPath);
			}
			if (this.CloseWhenLoaded || this.ForWeb)
			{
				base.Invoke(new System.Action(() =>
				{
					this.Close();
				}));
			}
		}

        private void GetHFFTVariables(ObjectId PaperID)
        {
            // Fields keep their previous values when the row or a column is missing. ExecuteDate
            // becomes day/month/year with two-digit day and month, so day 5 and month 3 give 05
            // and 03.
            System.Data.DataTable dataTable = DbConnect.Select("Select * From vEPaperInfoAll Where PaperID=@0", new object[]
            {
                PaperID
            });
            if (dataTable.Rows.Count != 0)
            {
                System.Data.DataRow dataRow = dataTable.Rows[0];
                this.made = StringFunctions.AsString(dataRow["PaperNbr"]);
                this.mon = PublicVars.CurPaperInfo.Descr;
                this.socau = StringFunctions.AsString(PublicVars.CurPaperInfo.CurQuestCount);
                this.socaudinhnghia = StringFunctions.AsString(PublicVars.CurPaperInfo.QuestCount);
                if (!(dataRow["ExecuteDate"] is System.DBNull))
                {
                    System.DateTime dateTime = (System.DateTime)dataRow["ExecuteDate"];
                    this.ngay = StringFunctions.AsString(dateTime.Day).PadLeft(2, '0') + "/" + StringFunctions.AsString(dateTime.Month).PadLeft(2, '0') + "/" + StringFunctions.AsString(dateTime.Year);
                }
                if (!(dataRow["ExecuteTime"] is System.DBNull))
                {
                    this.tgian = StringFunctions.AsString(dataRow["ExecuteTime"]);
                }
                if (!(dataRow["ExecutingTimeAmt"] is System.DBNull))
                {
                    this.tgAmt = StringFunctions.AsString(dataRow["ExecutingTimeAmt"]);
                }
            }
            System.Data.DataTable dataTable2 = DbConnect.Select("Select * From Subject Where SubjectNbr=@0", new object[]
            {
                PublicVars.CurPaperInfo.Nbr
            });
            if (dataTable2.Rows.Count > 0)
            {
                for (int i = 1; i <= 5; i++)
                {
                    this.sText[i - 1] = StringFunctions.AsString(dataTable2.Rows[0]["text" + StringFunctions.AsString(i)]);
                }
            }
        }

		private void PrintHeaderFooter()
		{
			// Replaces placeholders in every header and footer of every section of the hosted
			// document.
			foreach (Microsoft.Office.Interop.Word.Section section in this.oWeb.oWordDoc.Sections)
			{
				foreach (Microsoft.Office.Interop.Word.HeaderFooter headerFooter in ((Microsoft.Office.Interop.Word._Section)section).Headers)
				{
					this.UpdateHFFTFieldValues(headerFooter.Range);
				}
				foreach (Microsoft.Office.Interop.Word.HeaderFooter headerFooter2 in ((Microsoft.Office.Interop.Word._Section)section).Footers)
				{
					this.UpdateHFFTFieldValues(headerFooter2.Range);
				}
			}
		}

		private void UpdateHFFTFieldValues(Microsoft.Office.Interop.Word.Range range)
		{
			// InteropFindReplace replaces each {TOKEN} within the range. {PAPERDESCR} receives
			// mon, which holds CurPaperInfo.Descr.
			AsposePrinter.InteropFindReplace(range, "{MAMON}", PublicVars.CurPaperInfo.Nbr);
			AsposePrinter.InteropFindReplace(range, "{TENMON}", PublicVars.CurPaperInfo.Descr);
			AsposePrinter.InteropFindReplace(range, "{TENKYTHI}", PublicVars.CurExamDescr);
			AsposePrinter.InteropFindReplace(range, "{MADE}", this.made);
			AsposePrinter.InteropFindReplace(range, "{PAPERDESCR}", this.mon);
			AsposePrinter.InteropFindReplace(range, "{EXECDATE}", this.ngay);
			AsposePrinter.InteropFindReplace(range, "{EXECTIME}", this.tgian);
			AsposePrinter.InteropFindReplace(range, "{EXECTIMEAMT}", this.tgAmt);
			AsposePrinter.InteropFindReplace(range, "{SOCAUHOI}", this.socau);
			AsposePrinter.InteropFindReplace(range, "{SOCAUDUKIEN}", this.socaudinhnghia);
			for (int i = 1; i <= 5; i++)
			{
				AsposePrinter.InteropFindReplace(range, "{dethi_text" + StringFunctions.AsString(i) + "}", this.sText[i - 1]);
			}
		}

		private void PrintHeadingFooting(bool header)
		{
			// Does nothing when the selected blob is null. Otherwise it inserts the blob at the
			// last paragraph and fills its placeholders, including those in shapes.
			byte[] array = header ? this.hdContent : this.ftContent;
			Microsoft.Office.Interop.Word.Range range;
			if (array != null)
			{
				if (!header)
				{
					// For the footer, a new paragraph is added first so the blob lands after the
					// questions.
					object range2 = Type.Missing;
					this.oWeb.oWordDoc.Paragraphs.Add(ref range2);
				}
				range = this.oWeb.oWordDoc.Paragraphs.Last.Range;
				range.ToWord(array);
				this.UpdateHFFTFieldValues(range);
				foreach (Microsoft.Office.Interop.Word.Shape shape in this.oWeb.oWordDoc.Shapes)
				{
					// A shape whose text frame access throws is skipped.
					try
					{
						this.UpdateHFFTFieldValues(shape.TextFrame.TextRange);
					}
					catch
					{
					}
				}

                if (header)
				{
					// After the header is inserted, the document's trailing content is trimmed
					// through RTrimRange.
					WordExtensions.RTrimRange(this.oWeb.oWordDoc.Content, true);
                }
			}
		}

		protected override void OnClosed(System.EventArgs e)
		{
			base.OnClosed(e);
			// htmPath is set only once a web paper has been saved.
			if (this.htmPath == "")
			{
				return;
			}
			// For a web paper not stopped by the user, stores the archive bytes as
			// SwapPaper.Content and the GetAnswers string as LockedBy. A read that throws is
			// retried for as long as the file still exists.
			if (!this.BrokenByUser && this.ForWeb)
			{
				while (System.IO.File.Exists(this.htmPath))
				{
					object obj;
					try
					{
						obj = System.IO.File.ReadAllBytes(this.htmPath);
					}
					catch
					{
						continue;
					}
                    string answers = this.GetAnswers();
                    DbConnect.ExecSql("Update SwapPaper Set Content=@0, LockedBy=@1 Where PaperID=@2", new object[]
                    {
                        obj,
                        answers,
                        this.PaperID
                    });
					break;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintStdSwap));
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.statusBarPanel1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.statusBarPanel2).BeginInit();
			this.lblTitle.SuspendLayout();
			base.SuspendLayout();
			this.oWeb.Size = new System.Drawing.Size(763, 463);
			this.bnStopPrint.FlatAppearance.BorderSize = 0;
			this.gLine1.Size = new System.Drawing.Size(779, 2);
			this.shadow.Size = new System.Drawing.Size(763, 20);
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
			this.images.Images.SetKeyName(33, "check.bmp");
			this.bnOK1.FlatAppearance.BorderSize = 0;
			this.bnExit1.FlatAppearance.BorderSize = 0;
			this.panelHeader.Size = new System.Drawing.Size(763, 20);
			this.stInfo.Location = new System.Drawing.Point(0, 503);
			this.stInfo.Size = new System.Drawing.Size(763, 24);
			this.statusBarPanel2.Width = 643;
			this.lblTitle.Size = new System.Drawing.Size(763, 20);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.ClientSize = new System.Drawing.Size(763, 527);
			base.Location = new System.Drawing.Point(0, 0);
			base.Name = "PrintStdSwap";
			base.ShowInTaskbar = true;
			this.Text = "McTEST-Lite v2010.01 - Chương Trình Quản Lý Thi Trắc Nghiệm";
			this.Load += new System.EventHandler(this.PrintStdSwap_Load);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.statusBarPanel1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.statusBarPanel2).EndInit();
			this.lblTitle.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
