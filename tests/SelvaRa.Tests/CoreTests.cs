/*
 * Checks the storage layer against the temporary data folder that TestData sets up. It covers the
 * main database created on first use, exam databases copied from the sample, reselecting an exam,
 * question numbering and the string helpers. The first three tests read TestData.DataDir before
 * touching DbConnect, so PublicVars.DataDir points at that folder when a static connection first
 * opens. The folder and connections are shared by the whole run, so each test uses its own exam
 * folder and resets CurExam when it changes it.
 */
using System.Data;
using System.IO;
using System.Linq;
using SelvaRa.Common;
using Xunit;

namespace SelvaRa.Tests
{
    public class CoreTests
    {
        [Fact]
        public void FreshDatabasesAnswerTheMainWindowQueries()
        {
            string dir = TestData.DataDir;
            // The main database is made from the sample on first use, with its demo exams removed.
            Assert.NotNull(DbConnect.CnMain);
            // The check comes after reading CnMain, which is what opens or creates the main
            // database file.
            Assert.True(File.Exists(Path.Combine(dir, DbConnect.SysDatabaseName)));
            var exams = DbConnect.Select("Select * From Exam Order by ExamNbr", DbConnect.CnMain).AsEnumerable();
            Assert.DoesNotContain(exams, r => r["ExamNbr"].AsString() == "MAU");
            // ReadField matches TemplateID against the default template id as a string, so the
            // default template row must exist in a fresh database.
            Assert.Equal("DefaultTemplate", DbConnect.ReadField("PrintTemplate", "TemplateID", PublicVars.DefaultTemplate.ToString(), "Descr", DbConnect.CnMain));

            string examDir = Path.Combine(dir, "K1");
            Directory.CreateDirectory(examDir);
            Assert.True(DbConnect.CopySampleData(Path.Combine(examDir, DbConnect.DatabaseName)));
            var cn = DbConnect.GetConnection(examDir, DbConnect.DatabaseName);
            var id = PubFuncs.CreateID();
            // Values bind in order to @0 through @5.
            DbConnect.ExecSql("Insert Into Subject(SubjectID, SubjectNbr, Descr, NoOfQuestions, IsMerge, StartGroup) Values(@0,@1,@2,@3,@4,@5)", cn, id, "T1", "Toán", 40, true, 1);
            var row = DbConnect.Select("Select * From Subject Order By StartGroup, SubjectNbr", cn).Rows[0];
            // The read-back types matter: the id comes back through GetID, the flag as a bool and
            // the integer 1 as a long, so comparing with an int 1 would fail.
            Assert.Equal(id, row["SubjectID"].GetID());
            Assert.Equal(true, row["IsMerge"]);
            Assert.Equal(1L, row["StartGroup"]);
        }

        [Fact]
        public void TheExamStaysWritableAfterItIsSelectedAgain()
        {
            string examDir = Path.Combine(TestData.DataDir, "K2");
            Directory.CreateDirectory(examDir);
            Assert.True(DbConnect.CopySampleData(Path.Combine(examDir, DbConnect.DatabaseName)));
            // The main window's selection: the old connection is disposed, the exam's is opened and updated.
            foreach (var exam in new[] { "K2", "", "K2" })
            {
                // The loop passes through the empty exam so that K2's connection is really
                // reopened, with updateDB run on each new connection.
                DbConnect.Connection?.Dispose();
                PublicVars.CurExam = exam;
                DbConnect.ResetConnecttion();
                DbConnect.updateDB(DbConnect.Connection);
            }
            // This overload takes no connection, so it goes to DbConnect.Connection, which after
            // the loop belongs to K2; one affected row is expected.
            Assert.Equal(1, DbConnect.ExecSql("Insert Into Subject(SubjectID, SubjectNbr, Descr) Values(@0,'T2','Lý')", PubFuncs.CreateID()));
            // Later tests in the same run would otherwise inherit K2 as the current exam.
            PublicVars.CurExam = "";
        }

        [Fact]
        public void QuestionNumbersFollowTheHighestTopLevelNumber()
        {
            // The discarded read still runs the getter, pointing PublicVars.DataDir at the test
            // folder before CnMain is used.
            _ = TestData.DataDir;
            var cn = DbConnect.CnMain;
            var sub = PubFuncs.CreateID();
            Assert.Equal("000001", PubFuncs.QGetNextNbr(sub, cn));
            // 000041 is top-level (ChildYN 0) and 000090 is a child (ChildYN 1); the expected
            // 000042 shows that child rows are left out of the maximum.
            DbConnect.ExecSql("Insert Into Question(QuestionID, QuestionNbr, OSubjectID, ChildYN) Values(@0,'000041',@1,0)", cn, PubFuncs.CreateID(), sub);
            DbConnect.ExecSql("Insert Into Question(QuestionID, QuestionNbr, OSubjectID, ChildYN) Values(@0,'000090',@1,1)", cn, PubFuncs.CreateID(), sub);
            Assert.Equal("000042", PubFuncs.QGetNextNbr(sub, cn));
        }

        [Fact]
        public void StringRulesTolerateNullsAndBadNumbers()
        {
            Assert.True(((string)null).IsEmptyString());
            Assert.True("  ".IsEmptyString());
            Assert.Equal("", ((object)null).AsString());
            // Surrounding spaces are allowed, and unparsable text returns the supplied default 7.
            Assert.Equal(42, " 42 ".ParseInt());
            Assert.Equal(7, "x".ParseInt(7));
            // "1.5" is not an integer string, so the result is 0 rather than a truncated 1.
            Assert.Equal(0L, "1.5".ParseInt64());
            Assert.Equal(LiteDB.ObjectId.Empty, "".GetID());
            Assert.NotEqual(LiteDB.ObjectId.Empty, "".CreateID());
        }
    }
}
