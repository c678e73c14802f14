/*
 * Checks the rules for shuffling and numbering questions. Option shuffles keep fixed options and
 * the unused fifth option, and question order follows difficulty across the whole paper or inside
 * each group. Group questions take no number while their children carry on the count, and saved
 * file names join the exam folder, the paper number and the kind. Trees are built in memory from
 * QuestionNode and GroupNode, so the early tests need no database. PublicVars.CurPaperInfo is set
 * before each shuffle, and the test shows that its NoSwapAnswers turns off option shuffles.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Aga.Controls.Tree;
using SelvaRa.Exam;
using SelvaRa.Print;
using SelvaRa.TreeHelper;
using Xunit;
using static SelvaRa.Tests.PaperTestKit;

namespace SelvaRa.Tests
{
    public class PaperRuleTests
    {
        /// <summary>
        /// Four of the five options can move, and fixD keeps D in place; A5 is set but stays put,
        /// since NoOfAnswers is 4.
        /// </summary>
        static QuestionNode Single(string id, string diff, bool fixD = false) => new QuestionNode(id)
        {
            QuestionType = QuestionType.qtSingle, ChildSwapYN = true, DiffID = diff, NoOfAnswers = 4,
            A1 = "A", A2 = "B", A3 = "C", A4 = "D", A5 = "E", A1Swap = true, A2Swap = true, A3Swap = true, A4Swap = !fixD,
        };

        static QuestionNode[] Questions(Node parent) => parent.Nodes.Cast<QuestionNode>().ToArray();

        [Fact]
        public void ShufflesMoveOptionsButNotFixedOnesAndOrderQuestionsByDifficulty()
        {
            var tree = new PmtTree();
            var all = new[] { Single("q1", "2"), Single("q2", "1", true), Single("q3", "2"), Single("q4", "1"), Single("q5", "3", true), Single("q6", "1") };
            foreach (var q in all) tree.DataNodes.Add(q);
            PublicVars.CurPaperInfo = new SubPaper();
            // Shuffles are random, so twenty rounds are checked against the rules and not against
            // one fixed order.
            for (int round = 0; round < 20; round++)
            {
                ESwapEditor.RandomSwap(ref tree, 0);
                var order = tree.DataNodes.Cast<QuestionNode>().ToArray();
                Assert.Equal(all.OrderBy(q => q.Id), order.OrderBy(q => q.Id));
                // Difficulty IDs must come out sorted, e.g. 1, 1, 1, 2, 2, 3.
                Assert.Equal(order.Select(q => q.DiffID).OrderBy(d => d), order.Select(q => q.DiffID));
                // Order numbers are rewritten as 100 per place.
                Assert.Equal(new[] { 100, 200, 300, 400, 500, 600 }, order.Select(q => q.IntOrder));
                foreach (var q in order)
                {
                    // The four options must be a permutation of ABCD.
                    Assert.Equal("ABCD", string.Concat(new[] { q.A1, q.A2, q.A3, q.A4 }.OrderBy(a => a)));
                    Assert.Equal("E", q.A5);
                    if (!q.A4Swap) Assert.Equal("D", q.A4);
                }
            }
            // A paper that does not shuffle its options keeps them.
            PublicVars.CurPaperInfo = new SubPaper { NoSwapAnswers = true };
            var before = all.Select(q => q.A1 + q.A2 + q.A3 + q.A4).ToArray();
            ESwapEditor.RandomSwap(ref tree, 0);
            Assert.Equal(before, all.Select(q => q.A1 + q.A2 + q.A3 + q.A4));

            // Shuffling the options of bank rows gives the questions different orders.
            var table = new DataTable();
            foreach (var c in "GroupYN NoOfAnswers Answer1 Answer2 Answer3 Answer4 Answer5 Answer1SwapYN Answer2SwapYN Answer3SwapYN Answer4SwapYN Answer5SwapYN".Split(' '))
                table.Columns.Add(c);
            // SwapAnswers is private to SwapTools, so it is found by name; it shuffles the row
            // passed in args[0].
            var swapAnswers = typeof(ESwapEditor).Assembly.GetType("SelvaRa.Exam.SwapTools").GetMethod("SwapAnswers", BindingFlags.NonPublic | BindingFlags.Static);
            var orders = Enumerable.Range(0, 10).Select(i =>
            {
                // Each call adds a fresh A-D row with the fifth option fixed, so every shuffle
                // starts from the same order.
                var args = new object[] { table.Rows.Add("False", 4, "A", "B", "C", "D", "", "True", "True", "True", "True", "False") };
                swapAnswers.Invoke(null, args);
                return string.Concat(((DataRow)args[0]).ItemArray.Skip(2).Take(4));
            });
            // At least two of the ten orders must differ.
            Assert.True(orders.Distinct().Count() > 1);
        }

        [Fact]
        public void GroupedPapersShuffleInsideEachGroup()
        {
            var tree = new PmtTree();
            var groups = new[] { new GroupNode { Id = "1" }, new GroupNode { Id = "2" } };
            foreach (var g in groups)
            {
                tree.DataNodes.Add(g);
                for (int i = 1; i <= 4; i++) g.Nodes.Add(Single(g.Id + "-" + i, "1"));
            }
            PublicVars.CurPaperInfo = new SubPaper();
            for (int round = 0; round < 10; round++)
            {
                // With argument 2, groups keep their order and each question stays in its own
                // group.
                ESwapEditor.RandomSwap(ref tree, 2);
                Assert.Equal(groups, tree.DataNodes.Cast<GroupNode>());
                Assert.All(groups, g => Assert.All(Questions(g), q => Assert.StartsWith(g.Id + "-", q.Id)));
                // Numbering runs on across the groups, from 100 to 800.
                Assert.Equal(new[] { 100, 200, 300, 400, 500, 600, 700, 800 }, groups.SelectMany(Questions).Select(q => q.IntOrder));
            }
        }

        [Fact]
        public void GroupQuestionsTakeNoNumberAndTheirChildrenFollowOn()
        {
            var tree = new PmtTree();
            var combo = new QuestionNode("g") { QuestionType = QuestionType.qtCombo };
            var nodes = new[] { Single("a", "1"), combo, new QuestionNode("c1") { QuestionType = QuestionType.qtChild },
                new QuestionNode("c2") { QuestionType = QuestionType.qtChild }, Single("b", "1") };
            tree.DataNodes.Add(nodes[0]);
            tree.DataNodes.Add(combo);
            combo.Nodes.Add(nodes[2]);
            combo.Nodes.Add(nodes[3]);
            tree.DataNodes.Add(nodes[4]);
            // Four numbered questions: a, c1, c2 and b; the combo gets none.
            Assert.Equal(4, PubFuncs.ReOrderQuest(tree));
            // The combo takes slot 200 and its children follow at 201 and 202; b's 400 is 100
            // times its number, 4.
            Assert.Equal(new[] { 100, 200, 201, 202, 400 }, nodes.Select(n => n.IntOrder));
            Assert.Equal(new[] { "1", null, "2", "3", "4" }, nodes.Select(n => n.OrderNo));

            // The standard paper is numbered the same way, and its answer key counts 1..5.
            _ = TestData.DataDir;
            UseExam();
            var paper = AddPaper("N1");
            var orders = DbConnect.Select("Select TestOrderNo From Question Where SubjectID=@0 Order By QuestionNbr", paper).Rows.Cast<DataRow>().Select(r => (long)r[0]);
            // The group question 000003 and its children get 300-302, and 000006 is question 5 at
            // 500.
            Assert.Equal(new long[] { 100, 200, 300, 301, 302, 500 }, orders);
            var key = DbConnect.Select("Select cauhoi From _StdAnswer Where PaperID=@0 Order By QuestionNbr", paper).Rows.Cast<DataRow>().Select(r => (long)r[0]);
            Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, key);
        }

        [Fact]
        public void SavedFilesAreNamedByExamPaperAndKindWithoutBadCharacters()
        {
            _ = TestData.DataDir;
            UseExam();
            PublicVars.CurPaperInfo = new SubPaper { Nbr = "T1" };
            // Named PAPERS_, then the paper number, an underscore and the kind given.
            Assert.Equal(Path.Combine(PublicVars.ExamDir, "PAPERS_T1_DEGOC.doc"), AsposePrinter.GetFileSave("DEGOC.doc"));
            PublicVars.CurPaperInfo = new SubPaper { Nbr = "A/B" };
            // The slash in the paper number becomes an underscore.
            Assert.Equal(Path.Combine(PublicVars.ExamDir, "PAPERS_A_B_007.doc"), AsposePrinter.GetFileSave("007.doc"));
        }
    }
}
