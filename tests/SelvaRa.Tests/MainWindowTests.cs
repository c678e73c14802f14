using System;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using PmtSoft.Windows.Forms;
using SelvaRa.Exam;
using SelvaRa.TreeHelper;
using Xunit;
using static SelvaRa.Tests.QuestionTestKit;

namespace SelvaRa.Tests
{
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            _ = TestData.DataDir;
        }

        [Fact]
        public void MainWindowListsTheNewExamAndItsPapers()
        {
            using (var exam = new EExam())
            {
                exam.Show();
                foreach (var (box, text) in new[] { ("dbeExamNbr", "MW1"), ("dbeDescr", "Kỳ thi chính") })
                {
                    Get<PmtTextBox>(exam, box).Text = text;
                    Get<PmtTextBox>(exam, box).DataBindings[0].WriteValue();
                }
                Assert.Empty(ClosingBoxes(() => Call(exam, "RunCmdDefault")));
            }
            using (var paper = new StdPaper())
            {
                paper.Show();
                Get<PmtTextBox>(paper, "txtNbr").Text = "TOAN";
                Get<PmtTextBox>(paper, "txtDescr").Text = "Toán";
                Get<PmtNumericUpDown>(paper, "numQuestions").Controls.OfType<TextBox>().Single().Text = "3"; // typed over the 0
                Call(paper, "RunCmdDefault");
                Assert.Equal(DialogResult.Yes, paper.DialogResult);
                Assert.Equal(3L, DbConnect.Select("Select NoOfQuestions From Subject Where SubjectNbr='TOAN'").Rows[0][0]);
            }
            using (var main = new MainFormMix())
            {
                // The window loads, then its placeholder document licence (not Base64) throws
                // (Mono then reports the form as disposed).
                Assert.ThrowsAny<Exception>(() => main.Show());
                var exams = Get<PmtTree>(main, "tvExam").DataNodes.Cast<ExamNode>();
                Assert.Contains(exams, n => n.Nbr == "MW1" && n.Descr == "Kỳ thi chính");
                var papers = Get<PmtTree>(main, "tvSubject").DataNodes.Cast<SubjectNode>();
                Assert.Contains(papers, n => n.Nbr == "TOAN" && n.Descr == "Toán");
            }
            // The failed start leaves a message in the queue that ends the next modal loop at once
            // (a later test's ShowDialog would return before its window is seen).
            Application.DoEvents();
        }
    }
}
