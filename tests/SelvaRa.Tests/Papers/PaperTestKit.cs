using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LiteDB;
using SelvaRa.Exam;
using SelvaRa.TreeHelper;
using static SelvaRa.Tests.QuestionTestKit;

namespace SelvaRa.Tests
{
    /// <summary>An exam database of its own and papers in it, as the papers and printing tests use them.</summary>
    static class PaperTestKit
    {
        const string Exam = "PAPERS";

        /// <summary>Makes the tests' exam the current one (its database copied from the sample once).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UseExam()
        {
            string dir = Path.Combine(TestData.DataDir, Exam);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
                DbConnect.CopySampleData(Path.Combine(dir, DbConnect.DatabaseName));
                DbConnect.ExecSql("Insert Into Exam(ExamID, ExamNbr, Descr) Values(@0,@1,'Kỳ thi in')", DbConnect.CnMain, PubFuncs.CreateID(), Exam);
            }
            PublicVars.CurExam = Exam;
            DbConnect.ResetConnecttion();
            ToolTipProvider.conn = DbConnect.Connection;
        }

        /// <summary>
        /// A current paper of five numbered questions: 1 (answer B), 2 (answer C, D fixed in place),
        /// a group holding 3 and 4 (answers A and D), and 5 (answer A); four options each.
        /// </summary>
        public static ObjectId AddPaper(string nbr)
        {
            var id = PubFuncs.CreateID();
            DbConnect.ExecSql("Insert Into Subject(SubjectID, SubjectNbr, Descr, NoOfQuestions, NoOfAnswers) Values(@0,@1,'Môn ' || @1,5,4)", id, nbr);
            AddQuestion(id, "000001", 2, false, null, 0);
            AddQuestion(id, "000002", 3, true, null, 0);
            var group = AddQuestion(id, "000003", 0, false, null, 0);
            AddQuestion(id, "000004", 1, false, group, 1);
            AddQuestion(id, "000005", 4, false, group, 2);
            AddQuestion(id, "000006", 1, false, null, 0);
            PublicVars.CurPaper = nbr;
            EStdPaper.SaveQuestions("");
            return id;
        }

        /// <summary>Generates shuffled papers of the current paper through GenSwap.</summary>
        public static void Shuffle(int count)
        {
            using (var form = new GenSwap())
            {
                Get<NumericUpDown>(form, "nCount").Value = count;
                Call(form, "RunCmdDefault");
            }
        }

        static ObjectId AddQuestion(ObjectId paper, string nbr, int answer, bool fixD, ObjectId group, int child)
        {
            var id = PubFuncs.CreateID();
            bool isGroup = answer == 0;
            DbConnect.ExecSql("Insert Into Question(QuestionID, QuestionNbr, SubjectID, Question, NoOfAnswers, TheAnswer, Answer1, Answer2, Answer3, Answer4, "
                + "Answer1SwapYN, Answer2SwapYN, Answer3SwapYN, Answer4SwapYN, GroupYN, ChildYN, ParentID, ChildOrderNo, NoOfChildren, DiffID) "
                + "Values(@0,@1,@2,@3,@4,@5,@6,@7,@8,@9,1,1,1,@10,@11,@12,@13,@14,@15,1)",
                id, nbr, paper, Blob(isGroup ? "Đọc đoạn văn " + nbr : "Nội dung câu " + nbr), isGroup ? 0 : 4, answer,
                Blob("Lựa chọn A " + nbr), Blob("Lựa chọn B " + nbr), Blob("Lựa chọn C " + nbr), Blob("Lựa chọn D " + nbr),
                !fixD, isGroup, group != null, group?.ToString(), child, isGroup ? 2 : 0);
            return id;
        }

        public static byte[] Blob(string text) => System.Text.Encoding.UTF8.GetBytes(Rtf(@"\uc0 " + Escape(text) + @"\par "));

        static string Escape(string text)
        {
            var sb = new System.Text.StringBuilder();
            foreach (char c in text)
                sb.Append(c < 128 ? c.ToString() : @"\u" + (int)c + " ");
            return sb.ToString();
        }
    }
}
