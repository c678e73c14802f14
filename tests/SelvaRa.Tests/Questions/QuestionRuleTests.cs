/*
 * Tests the question-bank rules: the answer-code helpers and the parser that turns a document into
 * Question rows, as the editor's Save does. Each test instance runs UsePaper from its constructor.
 * UsePaper makes the PARSE exam database and its paper P1 current, and resets the group counter.
 * Parse passes ParseHelper.Save an empty table with Question's columns and returns the rows Save
 * added along with its message. Text decodes the RTF blobs in those rows.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using LiteDB;
using SelvaRa.Question;
using SelvaRa.TreeHelper;
using Xunit;
using static SelvaRa.Tests.QuestionTestKit;

namespace SelvaRa.Tests
{
    public class QuestionRuleTests
    {
        /// <summary>
        /// The field is static so the id matches across test instances: the subject row is inserted
        /// with it only once per run, and a fresh id per instance would no longer match that row.
        /// </summary>
        static readonly ObjectId paper = PubFuncs.CreateID();

        public QuestionRuleTests()
        {
            _ = TestData.DataDir;
            UsePaper();
        }

        /// <summary>A paper of an exam database as the current one (apart from the constructor, which
        /// Mono compiles with the types it names set up, before the data folder is).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void UsePaper()
        {
            string dir = Path.Combine(TestData.DataDir, "PARSE");
            // The folder exists after the first instance, so copying the sample and inserting the
            // subject happen once per run; later instances only switch connections.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
                DbConnect.CopySampleData(Path.Combine(dir, DbConnect.DatabaseName));
                // The insert needs an explicit connection because DbConnect.Connection is pointed
                // at this database only on the next line.
                DbConnect.ExecSql("Insert Into Subject(SubjectID, SubjectNbr, Descr) Values(@0,'P1','P1')", DbConnect.GetConnection(dir, DbConnect.DatabaseName), paper);
            }
            DbConnect.Connection = DbConnect.GetConnection(dir, DbConnect.DatabaseName);
            ToolTipProvider.conn = DbConnect.Connection;
            PublicVars.CurPaperInfo = new SubPaper { ID = paper };
            // Group numbers restart for each test; GroupTagsStorePassagesAndNumberTheGroups
            // expects the counter to end at exactly 2.
            SBank.GroupCount = 0;
        }

        /// <summary>Parses a paper's text (lines split on \n) as the editor's Save does.</summary>
        static (string message, DataRow[] rows) Parse(string text)
        {
            // The Where 1=0 filter returns no rows but gives the table Question's columns, which
            // Save then fills.
            DataTable tb = DbConnect.Select("Select * From Question Where 1=0");
            string message = ParseHelper.Save(OpenDocument(text), tb, 1);
            return (message, tb.Select());
        }

        /// <summary>
        /// Single letters are indexes (A=1, E=5), while a letter set is 32 plus a bit per letter:
        /// AC = 32+1+4 = 37 and ABCDE = 32+31 = 63. A numeric answer is stored times 10000, so 2.5
        /// becomes 25000.
        /// </summary>
        [Theory]
        [InlineData(0, "")]
        [InlineData(1, "A")]
        [InlineData(5, "E")]
        [InlineData(37, "AC")]
        [InlineData(63, "ABCDE")]
        [InlineData(int.MaxValue, "0")]
        [InlineData(25000, "2.5")]
        public void AnswerCodesConvertBothWays(int code, string text)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Invariant culture makes 2.5 format and parse with a dot; the finally restores the
            // thread's culture for the tests that follow.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal(text, AnswerHelper.ToAbc(code));
                // ToInt is given lower case, so it must accept either case.
                Assert.Equal(code, AnswerHelper.ToInt(text.ToLower()));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void LetterSetsCountEachLetterOnce()
        {
            // Letter order does not matter: CA gives the same 37 as AC, and a repeated letter
            // counts once, so AA reads back as A.
            Assert.Equal(37, AnswerHelper.ToInt("CA"));
            Assert.Equal("A", AnswerHelper.ChangeToABC(AnswerHelper.ToInt("AA")));
            // Letters outside A to E add nothing, leaving only the 32 of a letter set.
            Assert.Equal(32, AnswerHelper.ToInt("XY"));
            Assert.Equal("", AnswerHelper.ChangeToABC(DBNull.Value));
        }

        [Fact]
        public void TheOrderPrefixGoesAndAnEmbeddedLetterIsNoOption()
        {
            // The "Câu 12)" prefix is dropped, and "DNA." stays in the question text instead of
            // starting option D.
            var (message, rows) = Parse("Câu 12) DNA. is?\nA. acid\nB. base\nC. salt\nD. sugar");
            Assert.Equal("", message);
            Assert.Equal("DNA. is?", Text(rows[0]["Question"]));
            Assert.Equal("acid", Text(rows[0]["Answer1"]));
        }

        [Theory]
        [InlineData("Name three.\nA. x\nB. y\nC. z", "000001: câu hỏi chỉ có 3 lựa chọn!", 3, false)]
        [InlineData("Explain why.", "000001: câu hỏi không có lựa chọn!", 4, true)]
        public void FewOptionsAreWarnedAndNoneMakesAnEssay(string text, string warning, long options, bool essay)
        {
            var (message, rows) = Parse(text);
            // Messages are prefixed with the item number 000001. Three options are kept with a
            // warning; with none, the row keeps 4 answers and is flagged as an essay.
            Assert.Equal(warning, message);
            Assert.Equal(options, rows[0]["NoOfAnswers"]);
            Assert.Equal(essay, rows[0]["SkipAnswersYN"]);
        }

        [Fact]
        public void TheOptionTagGivesAnswerDifficultyAndClass()
        {
            var unit = PubFuncs.CreateID().ToString();
            // The tag says T1 while the key is t1, so the class lookup ignores case.
            PublicVars.ClassList["t1"] = unit;
            var (message, rows) = Parse("Pick.\nA. a\nB. b\nC. c\nD. d\n[<O A=`C` D=`4` C=`T1`>]\n[<br>]\nAll.\nA. a\nB. b\nC. c\nD. d\n[<O A=`ac` D=`9`>]\n[<br>]\nHow much? [<O A=`2.5`>]");
            Assert.Equal("", message);
            // The tags C, ac and 2.5 give 3, 37 and 25000 as in the theory above. Difficulty 9
            // ends as 1, like the untagged third item. The second item has no class and falls back
            // to DefaultClass.
            Assert.Equal(new object[] { 3L, 37L, 25000L }, rows.Select(r => r["TheAnswer"]));
            Assert.Equal(new object[] { (short)4, (short)1, (short)1 }, rows.Select(r => r["DiffID"]));
            Assert.Equal(unit, rows[0]["ClassID"]);
            Assert.Equal(PublicVars.DefaultClass.ToString(), rows[1]["ClassID"]);
            // Content ends at the last option, without the tag line.
            Assert.Equal("D. d", Text(rows[0]["Content"]).Split('\n').Last());
        }

        [Fact]
        public void GroupTagsStorePassagesAndNumberTheGroups()
        {
            var (message, rows) = Parse("[<g>]Passage one[</g>]\nQ1?\nA. a\nB. b\nC. c\nD. d\n[<br>]\nQ2?\nA. a\nB. b\nC. c\nD. d\n[<g>]Passage two[</g>]\nQ3?\nA. a\nB. b\nC. c\nD. d");
            Assert.Equal("", message);
            // Q1 and Q2 share group 1 until the second [<g>] opens group 2.
            Assert.Equal(new object[] { 1L, 1L, 2L }, rows.Select(r => r["GroupNo"]));
            // The passages go to SamplePaperGroup under UsePaper's paper id, not into the returned
            // rows.
            var groups = DbConnect.Select("Select * From SamplePaperGroup Where PaperID=@0 Order By GroupNo", paper).Rows;
            Assert.Equal(new[] { "Passage one", "Passage two" }, groups.Cast<DataRow>().Select(g => Text(g["Content"])));
            Assert.Equal(2, SBank.GroupCount);
            // Text before the first group tag makes Save refuse the whole input with an ERR:
            // message.
            Assert.Equal("ERR:Phải có ký hiệu nhóm ở đầu nội dung", Parse("Intro\n[<g>]P[</g>]\nQ?").message);
        }

        [Fact]
        public void ACompoundQuestionBecomesAParentWithNumberedChildren()
        {
            var (message, rows) = Parse("Read the text.\n(<1>) First?\nA. a\nB. b\nC. c\nD. d\n(<2>) Second?\nA. a\nB. b\nC. c\nD. d");
            Assert.Equal("", message);
            // The parent keeps the item number, and its children get _1 and _2 suffixes.
            Assert.Equal(new[] { "000001", "000001_1", "000001_2" }, rows.Select(r => r["QuestionNbr"]));
            Assert.Equal(true, rows[0]["GroupYN"]);
            Assert.Equal(2L, rows[0]["NoOfChildren"]);
            Assert.Equal("Read the text.", Text(rows[0]["Question"]));
            Assert.All(rows.Skip(1), r => Assert.Equal(rows[0]["QuestionID"], r["ParentID"]));
            Assert.All(rows.Skip(1), r => Assert.Equal(true, r["ChildSwapYN"]));
            Assert.Equal(new object[] { 1L, 2L }, rows.Skip(1).Select(r => r["ChildOrderNo"]));
            // Citing the children as [<1>] and [<2>] in the lead text turns ChildSwapYN off, while
            // uncited children may be swapped.
            Assert.All(Parse("See [<1>] and [<2>].\n(<1>) A?\nA. a\nB. b\n(<2>) B?\nA. a\nB. b").rows.Skip(1), r => Assert.Equal(false, r["ChildSwapYN"]));
        }

        [Theory]
        [InlineData("Lead\n(<1>) a\n(<3>) b", "Thiếu ký hiệu câu hỏi con (<2>)")]
        [InlineData("Lead\n(<1>) a\n(<1>) b", "Thừa ký hiệu câu hỏi con (<1>)")]
        [InlineData("Lead [<1>]\n(<1>) a\n(<2>) b", "Số ký hiệu câu hỏi con (<x>) khác số ký kiệu tham chiếu [<x>]")]
        [InlineData("Lead {<1>}\n(<1>) a\n(<2>) b", "Ký hiệu từ câu {<1>} và đến câu {<n>} không đúng quy định")]
        [InlineData("Lead\n(<1>) a\n(<2> b", "Các ký hiệu câu hỏi con (<x>) không đúng")]
        public void BadChildTagsKeepTheTextAsOneEssay(string text, string error)
        {
            var (message, rows) = Parse(text);
            // Each malformed child-tag pattern gets its own message, and the item falls back to a
            // single essay row that is not a group.
            Assert.Equal("000001: " + error, message);
            Assert.Single(rows);
            Assert.Equal(true, rows[0]["SkipAnswersYN"]);
            Assert.NotEqual(true, rows[0]["GroupYN"]);
        }

        [Fact]
        public void MoreThanAHundredItemsAreRefused()
        {
            // The 101 items joined by [<br>] go one past the 100-item limit named in the message.
            string text = string.Join("\n[<br>]\n", Enumerable.Range(1, 101).Select(i => "Q" + i));
            Assert.Equal("ERR:Đã nhập 101 câu.\nĐể đạt hiệu quả cao, vui lòng nhập tối đa 100 câu/lần!", Parse(text).message);
        }
    }
}
