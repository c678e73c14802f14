/*
 * Builds a printable sample paper. LoadContent walks the paper's rows in SamplePaperGroup and
 * writes each group heading and its questions through AsposePrinter into an in-memory Aspose.Words
 * document. It then appends that document as WordML to the end of the Word document hosted by
 * oWeb, and only after that lets the base form finish loading. Question numbers run on across
 * groups unless PublicVars.NextIDType is 1. PrintHeader fills the first table of the hosted
 * document from the SamplePaper row and adds subject and note paragraphs after it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LiteDB;
using SelvaRa.WordApp;

namespace SelvaRa.Print
{
	public class PrintSample : PrintForm
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Selects the paper whose groups and questions are queried. It stays ObjectId.Empty unless
		/// the constructor or a caller sets it before LoadContent runs.
		/// </summary>
		public ObjectId PaperID = ObjectId.Empty;

		/// <summary>
		/// Passed as the answer flag to both SPrint and MPrint for every question. It defaults to
		/// true.
		/// </summary>
		public bool b_PrintAnswer = true;

		public PrintSample()
		{
			this.InitializeComponent();
			// Template name kept by the base form. It is set after InitializeComponent so the
			// designer code cannot overwrite it.
			base.TemplateFile = "SamplePaper.doc";
		}

		/// <summary>
		/// Chains to the default constructor so the template name is set before the paper id is
		/// stored.
		/// </summary>
		public PrintSample(ObjectId paper)
			: this()
		{
			this.PaperID = paper;
		}

		private void PrintSample_Load(object sender, System.EventArgs e)
		{
		}

		public override void LoadContent()
		{
			Aspose.Words.Document doc = new Aspose.Words.Document();
			// Groups are read in GroupNo order. When there are none, the do-while below still runs
			// once with groupNo empty and prints every question of the paper in one pass.
			System.Data.DataTable groups = DbConnect.Select("Select * From SamplePaperGroup Where PaperID=@0 Order by GroupNo", new object[]
			{
				this.PaperID
			});
			System.Data.DataTable questions = DbConnect.Select("Select count(*) From SamplePaperQuestion Where PaperID=@0", new object[]
			{
				this.PaperID
			});
			SelvaRa.Common.StringFunctions.ParseInt(questions.Rows[0][0], 0);
			string groupNo = "";
			// Advanced by the postfix ++ inside the try even when the indexer throws. With zero
			// group rows it becomes 1, so the loop condition ends after that single pass.
			int groupIndex = 0;
			int questNo = 0;
			do
			{
				// With NextIDType 1, numbering restarts for each group. Example: groups of 3 and 2
				// questions print as 1-3 then 1-2 instead of 1-5.
				if (PublicVars.NextIDType == 1)
				{
					questNo = 0;
				}
				// Indexing past the last group row throws; the empty catch leaves groupNo at its
				// previous value.
				try
				{
					groupNo = SelvaRa.Common.StringFunctions.AsString(groups.Rows[groupIndex++]["GroupNo"]);
				}
				catch
				{
				}
				if (groupNo != "")
				{
					// @1 is bound to this paper and @2 to the numeric group number. Rows flagged
					// ChildYN are left out, and their numbers are reserved by the NoOfChildren
					// step below.
					questions = DbConnect.Select("SELECT * FROM " + PublicVars.EPrintPaperContent + " WHERE PaperID=@1 AND ifnull(ChildYN,0) <> 1 AND QuestionID in (Select Distinct QuestionID From SamplePaperQuestion Where PaperID=@1 And GroupNo=@2) ORDER BY OrderNo", new object[]
					{
						PublicVars.CurPaperInfo.ID,
						this.PaperID,
						SelvaRa.Common.StringFunctions.ParseInt(groupNo, 0)
					});
					// The group heading goes into doc before that group's questions.
					AsposePrinter.PrintGroup(doc, this.PaperID, groupNo, false);
				}
				else
				{
					questions = DbConnect.Select("SELECT * FROM " + PublicVars.EPrintPaperContent + " WHERE PaperID=@1 AND ifnull(ChildYN,0) <> 1 ORDER BY OrderNo", new object[]
					{
						PublicVars.CurPaperInfo.ID,
						this.PaperID
					});
				}
				int i = 0;
				while (i < questions.Rows.Count)
				{
					DataRow question = questions.Rows[i];
					// Incremented before printing, so questNo is the number given to the current
					// question.
					questNo++;
					try
					{
						if (SelvaRa.Common.StringFunctions.AsString(question["GroupYN"]) == "True")
						{
							AsposePrinter.MPrint(doc, question, questNo, this.b_PrintAnswer, 1, false);
							// A group question takes NoOfChildren numbers, one of which was
							// already counted above. Example: questNo 4 with 3 children covers
							// 4-6, and the next question prints as 7.
							questNo += SelvaRa.Common.StringFunctions.ParseInt(question["NoOfChildren"], 0) - 1;
						}
						else
						{
							AsposePrinter.SPrint(doc, question, questNo, this.b_PrintAnswer, 1, false);
						}
					}
					catch (System.Exception ex)
					{
						// A failure reports the question number and abandons the rest of this
						// group. The outer loop still moves on to the next group.
						PmtSoft.Windows.Forms.MsgBox.Show(string.Format("Lỗi in câu hỏi {0}\n{1}", questNo, ex.Message));
						break;
					}
					i++;
				}
			}
			while (groupIndex < groups.Rows.Count);
			// The printed questions are appended to the form's document in one step.
			using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
			{
				// WordML bytes are what ToWord inserts into the interop range below.
				doc.Save(memoryStream, Aspose.Words.SaveFormat.WordML);
				Microsoft.Office.Interop.Word.Range content = this.oWeb.oWordDoc.Content;
				// Collapsing the range onto the end makes the insert append after the template
				// instead of replacing it.
				content.Start = content.End;
				content.ToWord(memoryStream.ToArray());
			}
			// The base form's loading runs only once the questions are in the hosted document.
			base.LoadContent();
		}

		private void PrintHeader()
		{
			System.Data.DataTable dataTable = DbConnect.Select("Select * From SamplePaper Where PaperID=@0", new object[]
			{
				this.PaperID
			});
			if (dataTable.Rows.Count > 0)
			{
				System.Data.DataRow dataRow = dataTable.Rows[0];
				// Fills column 2, and column 4 on rows 4 and 6, of the document's first table.
				// Word interop indexes from 1.
				Microsoft.Office.Interop.Word.Table table = (Microsoft.Office.Interop.Word.Table)this.oWeb.oWordDoc.Tables[1];
				table.Cell(1, 2).Range.Text = SelvaRa.Common.StringFunctions.AsString(dataRow["PaperNbr"]);
				table.Cell(2, 2).Range.Text = SelvaRa.Common.StringFunctions.AsString(dataRow["Descr"]);
				table.Cell(3, 2).Range.Text = SelvaRa.Common.StringFunctions.AsString(dataRow["CreatedDate"]);
				table.Cell(4, 2).Range.Text = SelvaRa.Common.StringFunctions.AsString(dataRow["ApprovedDate"]);
				table.Cell(4, 4).Range.Text = SelvaRa.Common.StringFunctions.AsString(dataRow["ApprovedBy"]);
				table.Cell(5, 2).Range.Text = SelvaRa.Common.StringFunctions.AsString(dataRow["LockedDate"]);
				table.Cell(6, 2).Range.Text = SelvaRa.Common.StringFunctions.AsString(dataRow["NoOfQuestions"]);
				table.Cell(6, 4).Range.Text = SelvaRa.Common.StringFunctions.AsString(dataRow["SelectedQuestion"]);
				// Collapses the last paragraph's range to its end and opens a new paragraph there
				// for the subject list.
				object range = this.oWeb.oWordDoc.Paragraphs.Last.Range;
				object unit = Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd;
				((Microsoft.Office.Interop.Word.Range)range).Collapse(ref unit);
				((Microsoft.Office.Interop.Word.Range)range).InsertParagraphAfter();
				string text = "Các môn thi trong đề:";
				System.Data.DataTable dataTable2 = DbConnect.Select("SELECT * FROM SamplePaperSubject a, Subject b WHERE a.SubjectID=b.SubjectID And PaperID=@0 ORDER BY OrderNo", new object[]
				{
					this.PaperID
				});
				// Each subject's Descr goes on its own line under the heading text, in OrderNo
				// order.
				for (int i = 0; i < dataTable2.Rows.Count; i++)
				{
					System.Data.DataRow dataRow2 = dataTable2.Rows[i];
					text = text + "\n" + SelvaRa.Common.StringFunctions.AsString(dataRow2["Descr"]);
				}
				((Microsoft.Office.Interop.Word.Range)range).Text = text;
				((Microsoft.Office.Interop.Word.Range)range).InsertAfter("\n");
				// The last paragraph is fetched again after each write, so every insert lands past
				// the text just written.
				range = this.oWeb.oWordDoc.Paragraphs.Last.Range;
				((Microsoft.Office.Interop.Word.Range)range).Collapse(ref unit);
				((Microsoft.Office.Interop.Word.Range)range).InsertParagraphAfter();
				text = "Ghi chú:";
				((Microsoft.Office.Interop.Word.Range)range).Text = text;
				range = this.oWeb.oWordDoc.Paragraphs.Last.Range;
				((Microsoft.Office.Interop.Word.Range)range).Collapse(ref unit);
				((Microsoft.Office.Interop.Word.Range)range).InsertParagraphAfter();
				range = this.oWeb.oWordDoc.Paragraphs.Last.Range;
				((Microsoft.Office.Interop.Word.Range)range).Collapse(ref unit);
				((Microsoft.Office.Interop.Word.Range)range).InsertParagraphAfter();
				text = "PHẦN CÂU HỎI";
				((Microsoft.Office.Interop.Word.Range)range).Text = text;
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
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.statusBarPanel1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.statusBarPanel2).BeginInit();
			base.SuspendLayout();
			this.oWeb.Size = new System.Drawing.Size(634, 391);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.ClientSize = new System.Drawing.Size(634, 455);
			base.Location = new System.Drawing.Point(0, 0);
			base.Name = "PrintSample";
			this.Load += new System.EventHandler(this.PrintSample_Load);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.statusBarPanel1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.statusBarPanel2).EndInit();
			base.ResumeLayout(false);
		}
	}
}
