/*
 * Drives the paper forms through their real windows: a new or sample exam, generated shuffles,
 * standard and shuffled printouts, answer cards and the online export. Each test checks the
 * database rows or saved files that its form produces. Forms are shown, their boxes are filled,
 * and their private commands run through Call. ClosingBoxes returns the message boxes raised
 * meanwhile, so a test can expect none or one. Printing runs on the form's own thread, so the
 * helpers pump Application.DoEvents until the file exists and that thread has ended, giving up
 * after sixty seconds.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using SelvaRa.Exam;
using SelvaRa.Lists;
using SelvaRa.Print;
using SelvaRa.WordApp;
using Xunit;
using static SelvaRa.Tests.PaperTestKit;
using static SelvaRa.Tests.QuestionTestKit;

namespace SelvaRa.Tests
{
    public class PaperTests
    {
        public PaperTests()
        {
            // The value is discarded; the property is read only so that whatever its getter
            // prepares is in place first.
            _ = TestData.DataDir;
        }

        [Fact]
        public void NewExamGetsItsFolderAndDatabase()
        {
            using (var form = new EExam())
            {
                form.Show();
                // As typed: each box is written to the row (on leaving it) before the next is filled.
                foreach (var (box, text) in new[] { ("dbeExamNbr", "KT1"), ("dbeDescr", "Kỳ thi học kỳ 1") })
                {
                    Get<PmtTextBox>(form, box).Text = text;
                    // WriteValue pushes the text into the bound row at once, as leaving the box
                    // would.
                    Get<PmtTextBox>(form, box).DataBindings[0].WriteValue();
                }
                // The default command must raise no message box and close with Yes.
                Assert.Empty(ClosingBoxes(() => Call(form, "RunCmdDefault")));
                Assert.Equal(DialogResult.Yes, form.DialogResult);
            }
            // The exam gets a folder and database file under the data folder, and its description
            // is stored in the main database.
            Assert.True(File.Exists(Path.Combine(TestData.DataDir, "KT1", DbConnect.DatabaseName)));
            Assert.Equal("Kỳ thi học kỳ 1", DbConnect.ReadField("Exam", "ExamNbr", "KT1", "Descr", DbConnect.CnMain));
            Assert.Equal("KT1", PublicVars.CurExam);
            var info = DbConnect.Select("Select ExamNbr, Descr From ExamInfo").Rows.Cast<DataRow>().Single();
            Assert.Equal("KT1", info["ExamNbr"]);
            // The new database starts without subjects or questions.
            Assert.Equal(0, DbConnect.Select("Select * From Subject").Rows.Count);
            Assert.Equal(0, DbConnect.Select("Select * From Question").Rows.Count);
        }

        [Fact]
        public void RestoredSampleExamHoldsAPaperThatShuffles()
        {
            // IsSample restores the sample exam instead of making an empty one.
            using (var form = new EExam { IsSample = true })
            {
                form.Show();
                foreach (var (box, text) in new[] { ("dbeExamNbr", "KTM"), ("dbeDescr", "Kỳ thi mẫu") })
                {
                    Get<PmtTextBox>(form, box).Text = text;
                    Get<PmtTextBox>(form, box).DataBindings[0].WriteValue();
                }
                Assert.Empty(ClosingBoxes(() => Call(form, "RunCmdDefault")));
            }
            // The sample holds paper TOAN, whose standard answers are B, B and C.
            PublicVars.CurPaper = "TOAN";
            var answers = DbConnect.Select("Select dapanabc From _StdAnswer Where mamon='TOAN' Order By cauhoi").Rows.Cast<DataRow>();
            Assert.Equal(new[] { "B", "B", "C" }, answers.Select(r => r[0]));
            // Two codes for three questions give six _SwapInfo rows.
            Shuffle(2);
            Assert.Equal(6, DbConnect.Select("Select * From _SwapInfo Where SPPaperNbr='TOAN'").Rows.Count);
        }

        [Fact]
        public void GeneratedPapersShuffleTheStandardPaperAndRemapItsAnswers()
        {
            UseExam();
            var paper = AddPaper("G1");
            using (var form = new GenSwap())
            {
                // Typed: 12, refused at the question, then 3.
                var typed = Get<NumericUpDown>(form, "nCount").Controls.OfType<TextBox>().Single();
                typed.Text = "12";
                // 12 raises one message box and is refused, while 3 goes through with none.
                Assert.Single(ClosingBoxes(() => Call(form, "RunCmdDefault")));
                typed.Text = "3";
                Assert.Empty(ClosingBoxes(() => Call(form, "RunCmdDefault")));
            }
            var codes = DbConnect.Select("Select PaperNbr From SwapPaper Where SubjectID=@0", paper).Rows.Cast<DataRow>().Select(r => (string)r[0]).ToList();
            // Three distinct codes, one for each generated paper.
            Assert.Equal(3, codes.Distinct().Count());
            var std = DbConnect.Select("Select QuestionID From _StdAnswer Where PaperID=@0", paper).Rows.Cast<DataRow>().ToList();
            foreach (var code in codes)
            {
                var rows = DbConnect.Select("Select * From _SwapInfo Where SubjectID=@0 And SWPaperNbr=@1", paper, code).Rows.Cast<DataRow>().ToList();
                // Every question once, at places 1..5.
                Assert.Equal(std.Select(r => r["QuestionID"]).OrderBy(x => x), rows.Select(r => r["QuestionID"]).OrderBy(x => x));
                // cautron places form a permutation of 1..5 over the five numbered questions.
                Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, rows.Select(r => (long)r["cautron"]).OrderBy(x => x));
                foreach (var r in rows)
                {
                    var places = Enumerable.Range(1, 4).Select(i => (long)r["troncl" + i]).ToArray();
                    Assert.Equal(new long[] { 1, 2, 3, 4 }, places.OrderBy(x => x));
                    // The letter printed as the answer shows the option that is the standard answer.
                    Assert.Equal((long)r["dapan"], places["ABCD".IndexOf((string)r["dapanhv"])]);
                }
                // Question 000002's fourth option is fourth in every code.
                Assert.Equal(4L, rows.Single(r => (string)r["QuestionNbr"] == "000002")["troncl4"]);
                // The group's two questions stay together, in their order.
                var group = rows.Where(r => ((string)r["QuestionNbr"]).CompareTo("000004") >= 0 && ((string)r["QuestionNbr"]).CompareTo("000005") <= 0)
                    .OrderBy(r => r["QuestionNbr"]).Select(r => (long)r["cautron"]).ToArray();
                // The group's two children take places next to each other.
                Assert.Equal(group[0] + 1, group[1]);
                // dethi and hoanvi hold the code and its permutation for the marking.
                Assert.Equal(1, DbConnect.Select("Select 1 From dethi Where mamon='G1' And made=@0", code).Rows.Count);
                // hoanvi holds five rows per code, one for each numbered question.
                Assert.Equal(5, DbConnect.Select("Select 1 From hoanvi Where mamon='G1' And made=@0", code).Rows.Count);
            }
        }

        [Fact]
        public void ShuffledPaperWithGroupsOpensWithEachGroupsQuestions()
        {
            UseExam();
            var paper = AddPaper("K1");
            // Two groups; questions numbered below 000003 go to group 1 and the rest to group 2.
            DbConnect.ExecSql("Insert Into SamplePaperGroup(PaperID, GroupNo) Values(@0,1),(@0,2)", paper);
            DbConnect.ExecSql("Update Question Set GroupNo=Case When QuestionNbr<'000003' Then 1 Else 2 End Where SubjectID=@0", paper);
            var tree = new Aga.Controls.Tree.PmtTree();
            int groups = 0;
            LiteDB.ObjectId paperID;
            using (var form = new GenSwap())
            {
                Get<NumericUpDown>(form, "nCount").Value = 1;
                Call(form, "RunCmdDefault");
                // The first generated paper is loaded into the tree, and its group count goes to
                // groups.
                ESwapEditor.LoadSwapPaper(tree, paperID = form.FirstPaper, ref groups);
            }
            Assert.Equal(2, groups);
            // Group 1 holds questions 1 and 2; group 2 the group question (its children beneath it) and question 6.
            Assert.Equal(new[] { 2, 2 }, tree.DataNodes.Select(g => g.Nodes.Count));

            // In the editor, the option swap asked for on a group does nothing.
            using (var editor = new ESwapEditor { PaperID = paperID })
            {
                editor.Show();
                var swapTree = Get<Aga.Controls.Tree.PmtTree>(editor, "tvSwap");
                // The top group node is selected; no assertion follows, so the swap call must only
                // complete without throwing.
                swapTree.SelectedNode = swapTree.Root.Nodes[0];
                Call(editor, "mnuitmManualSwapAnswers_Click", null, EventArgs.Empty);
            }
        }

        [Fact]
        public void SavedOrderStaysThroughAGroupCountChange()
        {
            UseExam();
            var paper = AddPaper("O1");
            // As the bank saves a drag of the last question to the top.
            DbConnect.ExecSql("Update Question Set TestOrderNo=50 Where SubjectID=@0 And QuestionNbr='000006'", paper);
            // Saving with a group count of 2 keeps 000006 first, from its TestOrderNo of 50.
            EStdPaper.SaveQuestions("2");
            var order = DbConnect.Select("Select QuestionNbr From Question Where SubjectID=@0 Order By TestOrderNo", paper).Rows.Cast<DataRow>().Select(r => (string)r[0]);
            Assert.Equal(new[] { "000006", "000001", "000002", "000003", "000004", "000005" }, order);
        }

        [Fact]
        public void PrintedStandardPaperHoldsItsQuestionsAndOptions()
        {
            UseExam();
            string file = PrintedStandardPaper(AddPaper("P1"));
            // The standard paper is saved as PAPERS_P1_DECHUAN.doc in the PAPERS folder.
            Assert.EndsWith(Path.Combine("PAPERS", "PAPERS_P1_DECHUAN.doc"), file);
            string text = Text(File.ReadAllBytes(file));
            int at = 0;
            foreach (var part in new[] { "Câu 1: Nội dung câu 000001", "A. Lựa chọn A 000001", "D. Lựa chọn D 000001",
                "Câu 2: Nội dung câu 000002", "Đọc đoạn văn 000003", "Câu 3: Nội dung câu 000004", "Câu 4: Nội dung câu 000005",
                "Câu 5: Nội dung câu 000006", "C. Lựa chọn C 000006" })
            {
                // Each part is searched from where the last one was found, so the parts must
                // appear in this order.
                at = text.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(at >= 0, part + " missing from:\n" + text);
            }
        }

        [Fact]
        public void HeaderFieldsAtLineEndsPrintFilled()
        {
            UseExam();
            var paper = AddPaper("H1");
            using (var editor = new HfftEditor { IsHeader = true })
            {
                editor.Show();
                // Each field sits at a line end; \r is Word's paragraph mark.
                Get<WordControl>(editor, "oWeb").oWordDoc.Content.Text = "Ma mon: {MAMON}\rDe thi: {dethi_text1}";
                Get<PmtTextBox>(editor, "txtTen").Text = "Đầu đề";
                Call(editor, "RunCmdDefault");
                // The saved header is attached to the paper, with text1 filled for {dethi_text1}.
                DbConnect.ExecSql("Update Subject Set HeaderID=@1, text1='Đề số 1' Where SubjectID=@0", paper, editor.HfftID);
            }
            string text = Text(File.ReadAllBytes(PrintedStandardPaper(paper)));
            // \r is removed so the two printed lines compare as joined by \n.
            Assert.Contains("Ma mon: H1\nDe thi: Đề số 1", text.Replace("\r", ""));
        }

        /// <summary>The file PrintStdSwap saves for the standard paper.</summary>
        static string PrintedStandardPaper(LiteDB.ObjectId paper)
        {
            // The file name is taken before printing so the loop can wait for it.
            string file = AsposePrinter.GetFileSave("DECHUAN.doc");
            using (var form = new PrintStdSwap { PaperID = paper, SwapOrStd = "Std" })
            {
                form.Show();
                var clock = Stopwatch.StartNew();
                // Waits for the file and for the print thread, if any, to end, for at most sixty
                // seconds; after a timeout the file may be missing, and the caller's read then
                // throws.
                while ((!File.Exists(file) || form.Thread?.IsAlive == true) && clock.Elapsed < TimeSpan.FromSeconds(60))
                    Application.DoEvents();
                form.Close();
            }
            return file;
        }

        [Fact]
        public void CardsPrintOneSheetAndOneKeyPerShuffledPaper()
        {
            UseExam();
            var paper = AddPaper("C1");
            Shuffle(2);
            // A part of a group paper, numbered from its third question.
            DbConnect.ExecSql("Update Subject Set StartGroup=3 Where SubjectID=@0", paper);
            PublicVars.CurPaper = "C1";
            var rows = DbConnect.Select("Select PaperNbr, PaperID From SwapPaper Where SubjectID=@0", paper).Rows.Cast<DataRow>().ToList();
            // Paper IDs are passed as one comma-separated string.
            string ids = string.Join(",", rows.Select(r => r["PaperID"].ToString()));
            string sheets = PrintedCard("phieutraloi_mobile.doc", ids, false), keys = PrintedCard("phieudapan_mobile.doc", ids, true);
            // Splitting on the heading gives three pieces, so there are exactly two sheets.
            Assert.Equal(2, sheets.Split(new[] { "PHIẾU TRẢ LỜI TRẮC NGHIỆM" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("No.07:", sheets);
            foreach (var r in rows)
            {
                Assert.Contains("<MADE> " + r["PaperNbr"] + " <MADE>", sheets);
                Assert.Contains("<MADE> " + r["PaperNbr"] + " <MADE>", keys);
            }
            // The answer grid has a column for each question, also past the last full table.
            using (var grid = new PrintAnswers_ { PaperID = paper, TemplateFile = "phieutraloi_mobile.doc" })
            {
                grid.Run();
                grid.LoadContent();
            }
            // The saved grid has a header row of question numbers 1 to 5, separated by tabs.
            Assert.Contains("\t1\t2\t3\t4\t5\n", Text(File.ReadAllBytes(AsposePrinter.GetFileSave("phieutraloi.doc"))));
            // Without a paper, the sheet is printed with a blank code.
            Assert.Contains("<MADE> ____ <MADE>", PrintedCard("phieutraloi_mobile.doc", "", false));

            // A shuffled paper printed for the web stores its web archive and answer key, then closes.
            var web = new LiteDB.ObjectId(rows[0]["PaperID"].ToString());
            using (var form = new PrintStdSwap { PaperID = web, SwapOrStd = "Swap", ForWeb = true })
            {
                form.Show();
                var clock = Stopwatch.StartNew();
                // For the web the form closes itself, so the loop waits until it is disposed.
                while (!form.IsDisposed && clock.Elapsed < TimeSpan.FromSeconds(60))
                    Application.DoEvents();
            }
            var stored = DbConnect.Select("Select Content, LockedBy From SwapPaper Where PaperID=@0", web).Rows[0];
            Assert.Contains("Nội dung câu", Text((byte[])stored["Content"]));
            // LockedBy holds a five-letter key of A-D, one letter per question.
            Assert.Matches("^[A-D]{5}$", stored["LockedBy"].ToString());
        }

        /// <summary>The text of the card PrintCard saves, printed while the window's thread reads the
        /// clipboard too (as when the user pastes meanwhile); the window is hidden, so it spends its
        /// time on that and not on painting.</summary>
        static string PrintedCard(string template, string ids, bool answers)
        {
            string file = AsposePrinter.GetFileSave(template);
            // Deleted first so the wait ends only on the file that this print writes.
            File.Delete(file);
            using (var form = new PrintCard(template) { PaperID = ids, IsAnswer = answers })
            {
                form.Show();
                // Shown and then hidden, so the form starts its print without painting.
                form.Hide();
                var clock = Stopwatch.StartNew();
                // Exactly one message box is expected while the card prints.
                Assert.Single(ClosingBoxes(() =>
                {
                    while ((!File.Exists(file) || form.Thread?.IsAlive == true) && clock.Elapsed < TimeSpan.FromSeconds(60))
                    {
                        // Reads the clipboard on the UI thread while the print thread works.
                        Clipboard.GetText(TextDataFormat.Rtf);
                        Application.DoEvents();
                    }
                }));
                form.Close();
            }
            return Text(File.ReadAllBytes(file));
        }

        [Fact]
        public void OnlineExportWritesTheEncryptedEppFile()
        {
            UseExam();
            AddPaper("W1");
            // A key of A at 1 point for each of the five questions.
            for (int i = 1; i <= 5; i++)
                DbConnect.ExecSql("Insert Into dapan(mamon, made, cauhoi, dapan, diem1) Values('W1','',@0,'A',1)", i);
            string message = AsposePrinter.ExportWeb();
            string file = Path.Combine(PublicVars.ExamDir, "PAPERS_W1_DECHUAN.epp");
            // The message is the export notice followed by the file path on the next line.
            Assert.Equal("Đã xuất file\n" + file, message);
            byte[] data = File.ReadAllBytes(file);
            Assert.True(data.Length > 1000);
            // The plain text subjectCode must not appear in the file's bytes read as UTF-8.
            Assert.DoesNotContain("subjectCode", System.Text.Encoding.UTF8.GetString(data));
        }
    }
}
