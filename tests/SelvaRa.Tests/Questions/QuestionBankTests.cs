/*
 * These tests exercise the question bank against the shared database DbConnect.CnMain: saving
 * questions from an imported document, re-editing one, moving a package between subjects,
 * filtering by input date, and splitting a class count over difficulties. Each test makes its own
 * subject through AddSubject and queries only rows tagged with that subject, so the tests can
 * share one database. The forms are driven through their handler methods by name, and ClosingBoxes
 * wraps each action that may raise message boxes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree;
using LiteDB;
using SelvaRa.DB;
using SelvaRa.QBank;
using SelvaRa.Question;
using SelvaRa.TreeHelper;
using SelvaRa.WordApp;
using Xunit;
using static SelvaRa.Tests.QuestionTestKit;

namespace SelvaRa.Tests
{
    public class QuestionBankTests
    {
        public QuestionBankTests()
        {
            // The value is discarded, so only reading TestData.DataDir matters: whatever it
            // prepares is in place before any test body runs.
            _ = TestData.DataDir;
        }

        static ObjectId AddSubject(string nbr)
        {
            var id = PubFuncs.CreateID();
            DbConnect.ExecSql("Insert Into Subject(SubjectID, SubjectNbr, Descr) Values(@0,@1,@1)", DbConnect.CnMain, id, nbr);
            return id;
        }

        [Fact]
        public void EditorSavesTheQuestionsOfAnImportedDocument()
        {
            var cn = DbConnect.CnMain;
            var sub = AddSubject("QE");
            PublicVars.CurPaperInfo = new SubPaper { SubID = sub, SubDescr = "QE" };
            ToolTipProvider.conn = cn;
            string file = Path.Combine(TestData.DataDir, "two.rtf");
            // Question 1 underlines option B and italicises option D, and the [<br>] line
            // separates it from question 2, which has no formatting; the asserts below read these
            // marks as the answer (B gives 2) and as a do-not-swap flag (D gives Answer4SwapYN
            // false).
            File.WriteAllText(file, Rtf(@"Cau 1: Capital of Viet Nam?\par A. Hue\par {\ul B}. Ha Noi\par C. Da Nang\par {\i D}. Sai Gon\par [<br>]\par "
                + @"Cau 2: 2 + 2 = ?\par A. 3\par B. 4\par C. 5\par D. 6\par "));
            // The subject is new, so QGetNextNbr starts the numbering and the two saved questions
            // come out as 000001 and 000002.
            using (var editor = new QEditor { QuestionID = PubFuncs.CreateID(), QNbr = PubFuncs.QGetNextNbr(sub, cn) })
            {
                Call(editor, "LoadQuest");
                var word = Get<WordControl>(editor, "oWeb");
                word.Navigate("");
                QEditor.OpenWord(word.oWordDoc, file);
                // The save must finish without raising any message box.
                Assert.Empty(ClosingBoxes(() => Call(editor, "bnSave_Click", null, EventArgs.Empty)));
            }

            var rows = DbConnect.Select("Select * From Question Where OSubjectID=@0 Order By QuestionNbr", cn, sub).Rows;
            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { "000001", "000002" }, rows.Cast<DataRow>().Select(r => r["QuestionNbr"]));
            Assert.Equal(2L, rows[0]["TheAnswer"]);
            // Question 2 has no underlined option, so its answer is stored as 0 and all four
            // options stay swappable.
            Assert.Equal(0L, rows[1]["TheAnswer"]);
            Assert.Equal(new object[] { true, true, true, false }, Enumerable.Range(1, 4).Select(i => rows[0]["Answer" + i + "SwapYN"]));
            Assert.Equal(true, rows[1]["Answer4SwapYN"]);
            Assert.Equal("Cau 1: Capital of Viet Nam?", Text(rows[0]["Question"]));
            Assert.Equal("Ha Noi", Text(rows[0]["Answer2"]));
            Assert.Equal("6", Text(rows[1]["Answer4"]));
            Assert.All(rows.Cast<DataRow>(), r =>
            {
                Assert.Equal(4L, r["NoOfAnswers"]);
                Assert.Equal(false, r["SkipAnswersYN"]);
                Assert.Equal(sub.ToString(), r["SubjectID"]);
                Assert.Equal((short)1, r["DiffID"]);
            });

            // Editing loads the question back with its option tag; a changed answer is saved.
            using (var editor = new QEditor { IsEdited = true, QuestionID = PubFuncs.GetID(rows[0]["QuestionID"]) })
            {
                Call(editor, "LoadQuest");
                var word = Get<WordControl>(editor, "oWeb");
                word.Navigate("");
                Call(editor, "LoadContent");
                // The loaded content carries the answer tag "A=`B`"; it must be found past the
                // start of the text.
                int at = word.oWordDoc.Content.Text.IndexOf("A=`B`");
                Assert.True(at > 0);
                // "A=`" is three characters, so the range at+3..at+4 is the answer letter itself,
                // and B becomes C, which saves as TheAnswer 3.
                word.oWordDoc.Content.Clone(at + 3, at + 4).Text = "C";
                Assert.Empty(ClosingBoxes(() => Call(editor, "bnSave_Click", null, EventArgs.Empty)));
            }
            DataRow edited = DbConnect.Select("Select * From Question Where QuestionID=@0", cn, rows[0]["QuestionID"]).Rows[0];
            Assert.Equal(3L, edited["TheAnswer"]);
            Assert.Equal(false, edited["Answer4SwapYN"]);
            // Editing must keep the difficulty and class set by the first save.
            Assert.Equal((short)1, edited["DiffID"]);
            Assert.Equal(rows[0]["ClassID"], edited["ClassID"]);
        }

        [Fact]
        public void AnExportedPackageImportsIntoAnotherSubject()
        {
            var cn = DbConnect.CnMain;
            // The bank gets three questions: a plain one with answer 3, a group parent with one
            // child, and that child with ParentID pointing at the group and ChildOrderNo 1.
            ObjectId from = AddSubject("EX1"), to = AddSubject("EX2"), cls = PubFuncs.CreateID(), group = PubFuncs.CreateID();
            DbConnect.ExecSql("Insert Into QClass(ClassID, SubjectID, ClassNbr, Descr) Values(@0,@1,'C1','Unit one')", cn, cls, from);
            const string insert = "Insert Into Question(QuestionID, QuestionNbr, SubjectID, OSubjectID, ClassID, TheAnswer, NoOfAnswers, GroupYN, ChildYN, ParentID, NoOfChildren, ChildOrderNo, DiffID, Content)"
                + " Values(@0,@1,@2,@2,@3,@4,4,@5,@6,@7,@8,@9,2,@10)";
            DbConnect.ExecSql(insert, cn, PubFuncs.CreateID(), "000007", from, cls, 3, false, false, null, 0, 0, new byte[] { 65 });
            DbConnect.ExecSql(insert, cn, group, "000008", from, cls, 0, true, false, null, 1, 0, new byte[] { 66 });
            DbConnect.ExecSql(insert, cn, PubFuncs.CreateID(), "000008_1", from, cls, 37, false, true, group, 0, 1, new byte[] { 67 });
            string folder = Path.Combine(TestData.DataDir, "packages");
            Directory.CreateDirectory(folder);
            var tree = new PmtTree();
            tree.DataNodes.Add(new SubjectNode { Id = from.ToString(), Nbr = "EX1", Descr = "EX1" });
            // The export is driven from a tree holding just the source subject's node, and it
            // writes ex1.mcx into folder.
            using (var export = new ExportQuestion { Connection = cn, Nodes = tree.Root.Nodes.ToList() })
            {
                Get<TextBox>(export, "txtName").Text = "ex1";
                Get<TextBox>(export, "txtFolder").Text = folder;
                ClosingBoxes(() => Call(export, "RunCmdDefault"));
            }
            // With the source questions deleted, the imported rows can only come from the package
            // file.
            DbConnect.ExecSql("Delete From Question Where OSubjectID=@0", cn, from);

            // The licence check (ImportQuestion.CanImport) refuses the unregistered program; this
            // starts behind it.
            using (var import = new ImportQuestion { SubjectID = OidConvert.ToGuid(to) })
            {
                Get<TextBox>(import, "txtFile").Text = Path.Combine(folder, "ex1.mcx");
                ClosingBoxes(() => Call(import, "RunCmdDefault"));
                // The group child is counted, so the count is 3, not 2.
                Assert.Equal(3, import.ImportCount);
            }

            var rows = DbConnect.Select("Select q.*, c.ClassNbr, c.SubjectID As ClassSubject From Question q Left Join QClass c On q.ClassID=c.ClassID Where q.OSubjectID=@0 Order By q.QuestionNbr", cn, to).Rows;
            // The target subject is empty, so numbering restarts at 000001, and the child keeps
            // its _1 suffix on its parent's new number.
            Assert.Equal(new[] { "000001", "000002", "000002_1" }, rows.Cast<DataRow>().Select(r => r["QuestionNbr"]));
            Assert.Equal(new object[] { 3L, 0L, 37L }, rows.Cast<DataRow>().Select(r => r["TheAnswer"]));
            // The child's ParentID must point at the new parent row, not the exported id.
            Assert.Equal(rows[1]["QuestionID"], rows[2]["ParentID"]);
            Assert.Equal("C", Text(rows[2]["Content"]));
            Assert.All(rows.Cast<DataRow>(), r =>
            {
                Assert.Equal(to.ToString(), r["SubjectID"]);
                Assert.Equal("C1", r["ClassNbr"]);
                // Class C1 must come along and belong to the target subject, not the source one.
                Assert.Equal(to.ToString(), r["ClassSubject"]);
            });
        }

        [Fact]
        public void FilterFindsTheQuestionsEnteredInADateRange()
        {
            PaperTestKit.UseExam();
            var id = PubFuncs.CreateID();
            // The question is entered at 10:30 on the day that the filter uses as both its from
            // and to bound, so the filter must take in times within that last day.
            DbConnect.ExecSql("Insert Into Question(QuestionID, QuestionNbr, InputDate) Values(@0,'F00001',@1)", id, new DateTime(2024, 3, 5, 10, 30, 0));
            using (var filter = new QFilter())
            {
                filter.MasterReset();
                Get<PmtSoft.Windows.Forms.PmtCustomPicker>(filter, "edInputDateFrom").Value = new DateTime(2024, 3, 5);
                Get<PmtSoft.Windows.Forms.PmtCustomPicker>(filter, "edInputDateTo").Value = new DateTime(2024, 3, 5);
                Call(filter, "PrepareSQL");
                Assert.Contains(id.ToString(), DbConnect.Select(filter.FilterString).AsEnumerable().Select(r => r["QuestionID"]));
            }
        }

        /// <summary>
        /// SetMatrix rewrites the row with the counts taken at each difficulty and returns their
        /// mean level. For target 1.0, it takes 3 at level 1 and fills the rest, 7, from level 2,
        /// for a mean of (3 + 14) / 10 = 1.7. For target 4.5, it takes 4 at level 4 and 2 at level
        /// 5, giving 26 / 6 ≈ 4.33.
        /// </summary>
        [Theory]
        [InlineData(1.0, new[] { 10, 3, 8, 5, 5, 5 }, new[] { 10, 3, 7, 0, 0, 0 })]
        [InlineData(4.5, new[] { 6, 5, 5, 5, 5, 4 }, new[] { 6, 0, 0, 0, 4, 2 })]
        [InlineData(3.0, new[] { 12, 1, 5, 5, 5, 5 }, new[] { 12, 1, 3, 3, 3, 2 })]
        public void MatrixSplitsAClassCountOverTheDifficulties(double target, int[] row, int[] split)
        {
            // row and split: the class's count, then the questions at difficulty 1..5 (in the bank,
            // and taken).
            using (var detail = new MatrixDetail())
            {
                // The second parameter is a ref int[], so the lookup needs MakeByRefType. After
                // Invoke, args[1] holds the array that SetMatrix assigned.
                var setMatrix = typeof(MatrixDetail).GetMethod("SetMatrix", BindingFlags.NonPublic | BindingFlags.Instance, null,
                    new[] { typeof(double), typeof(int[]).MakeByRefType() }, null);
                var args = new object[] { target, row };
                double average = (double)setMatrix.Invoke(detail, args);
                Assert.Equal(split, (int[])args[1]);
                // The mean is the sum of count times level over the class count. For the third
                // case that is (1 + 6 + 9 + 12 + 10) / 12 ≈ 3.17, compared to 6 decimal places.
                Assert.Equal(split.Skip(1).Select((n, i) => n * (i + 1)).Sum() / (double)split[0], average, 6);
            }
        }
    }
}
