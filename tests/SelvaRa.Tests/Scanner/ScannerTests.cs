using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using McScanner;
using SelvaRa.Scanner;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Reporting;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;
using Xunit;
using static SelvaRa.Tests.QuestionTestKit;

namespace SelvaRa.Tests.Scanner
{
    public class ScannerTests
    {
        const int Cell = 40, FieldX = 100, FieldY = 150;

        public ScannerTests()
        {
            _ = TestData.DataDir;
        }

        static float In(float px) => Unit.Convert(px, Unit.Point, Unit.InternalUnit);

        static string Xml(object o)
        {
            var w = new StringWriter();
            new XmlSerializationManager().Serialize(o, w);
            return w.ToString();
        }

        /// <summary>A 600x800 sheet image with three corner marks, a 5-question A-D answer grid and the given cells filled (shade 0 = black).</summary>
        static string Sheet(int dx, int dy, params (int q, int option, int shade)[] marks)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (var b = new Bitmap(600, 800))
            using (var g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                g.TranslateTransform(dx, dy);
                foreach (var p in new[] { new Point(20, 20), new Point(550, 20), new Point(20, 750) })
                    g.FillRectangle(Brushes.Black, p.X, p.Y, 30, 30);
                for (int q = 0; q < 5; q++)
                    for (int o = 0; o < 4; o++)
                        g.DrawEllipse(Pens.Black, FieldX + o * Cell + 8, FieldY + q * Cell + 8, 24, 24);
                foreach (var m in marks)
                    using (var brush = new SolidBrush(Color.FromArgb(m.shade, m.shade, m.shade)))
                        g.FillEllipse(brush, FieldX + m.option * Cell + 8, FieldY + m.q * Cell + 8, 24, 24);
                b.Save(file);
            }
            return file;
        }

        static McTemplate Template(string image)
        {
            var sample = new LockBitmap(image);
            var t = new McTemplate { Name = "Template", Title = "Đề thử" };
            var page = new McPage(image) { Name = "mcPage1", MarkType = (int)MarkType.Full, LeftMark = Helper.IdentifyMark(sample, 1),
                RightMark = Helper.IdentifyMark(sample, 2), BottMark = Helper.IdentifyMark(sample, 3) };
            var f = new McField { Name = "mcField1", FieldType = FieldNames.Traloi1, Type = TypeAnswer.Chucai, Direction = FieldDirection.Ngang,
                Options = 4, Number = 5, FieldNum = 0, StdDark = 1 };
            f.Location = new Vector(In(FieldX), In(FieldY));
            f.Size = new Vector(In(4 * Cell), In(5 * Cell));
            page.Controls.Add(f);
            t.Pages.Add(page);
            return t;
        }

        [Fact]
        public void TemplateWithFieldsIsReadBackEqual()
        {
            McTemplate t = Template(Sheet(0, 0));
            var tf = new McField { Name = "mcField2", Type = TypeAnswer.DungSai, Index = 1, FieldNum = 1, Direction = FieldDirection.Doc };
            tf.Location = new Vector(50, 60);
            t.Pages[0].Controls.Add(tf);
            string xml = Xml(t);

            var back = (McTemplate)new XmlSerializationManager().DeSerialize(new StringReader(xml));

            Assert.Equal(xml, Xml(back));
            var f = (McField)back.Pages[0].Controls[1];
            Assert.Same(back.Pages[0], f.Parent);
            Assert.Equal(new Vector(50, 60), f.Location);
            Assert.Equal((TypeAnswer.DungSai, 2, 4, FieldDirection.Doc), (f.Type, f.Options, f.Number, f.Direction));
            Assert.Equal(new Point(20, 20), back.Pages[0].LeftMark);
        }

        [Fact]
        public void FilledBubblesOfAShiftedSheetAreRecognised()
        {
            McTemplate t = Template(Sheet(0, 0));
            // q1: B black, D lightly (an erased mark); q2 empty; q3 two black marks; the sheet is scanned 7,5 pixels off.
            var sheet = new LockBitmap(Sheet(7, 5, (0, 0, 0), (1, 1, 0), (1, 3, 200), (3, 2, 0), (3, 3, 0), (4, 3, 0)));
            var row = new ScannerUtils(t).CreateTableResult().NewRow();
            PubVars.ErrCode = ErrorCode.None;

            string result = new PrepareExec(sheet, new PageParams(t, 0)).ScanResult(row);

            Assert.Equal(ErrorCode.None, PubVars.ErrCode);
            Assert.Equal(@"AB\\D", result);
            Assert.Equal(result, row["Field0"]);
        }

        [Fact]
        public void MarkSearchFindsTheCornerOfADarkSquareOnly()
        {
            var sheet = new LockBitmap(Sheet(7, 5));
            Assert.Equal(new Point(27, 25), Helper.IdentifyMark(sheet, 1));
            Assert.Equal(new Point(586, 25), Helper.IdentifyMark(sheet, 2));
            Assert.Equal(Point.Empty, Helper.IdentifyMark(sheet, 4)); // no mark bottom right
        }

        /// <summary>
        /// Under Mono a message box stays owned by the window it was shown over. The test run's
        /// window must let go of its box once closed: left to the finalizer, the box would lay out
        /// that gone window from the finalizer's thread, which ends the program. (The crash itself
        /// is not seen here: the test host ignores exceptions thrown by finalizers.)
        /// </summary>
        [Fact]
        public void TestRunOfTheScannerWindowLetsGoOfItsBox()
        {
            PaperTestKit.UseExam();
            PublicVars.CurPaperInfo = new SubPaper { Nbr = "SCAN10" };
            Directory.CreateDirectory(PaperScan.PaperDir);
            File.Copy(Sheet(0, 0), PaperScan.PaperDir + @"\s1.png", true);
            Progress run = null;
            using (var scanner = new MainForm())
            using (var timer = new Timer { Interval = 100 })
            {
                // The run is started (it reports in a box), then the box and the window are closed.
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        if (run == null && f is Progress p) { run = p; p.BeginInvoke((Action)(() => Call(p, "Run"))); }
                        else f.Close();
                };
                timer.Start();
                Call(scanner, "mnuOneMark_Click", null, EventArgs.Empty);
            }
            Assert.Empty(run.OwnedForms);
        }

        /// <summary>The designer's status bar keeps the page through routine updates and is blanked once the template closes.</summary>
        [Fact]
        public void DesignerStatusBarShowsThePageUntilTheTemplateCloses()
        {
            using (var scanner = new MainForm())
            {
                var bar = scanner.Controls.OfType<SelvaRa.Scanner.Define.Forms.MainStatusBar>().Single();
                var pages = Get<StatusBarPanel>(bar, "pagesStatusPanel");
                scanner.Designer.Document = Template(Sheet(0, 0));
                bar.UpdateTool(new SelvaRa.Scanner.Define.Forms.MainToolArgs { UpdateView = true });
                bar.UpdateTool(new SelvaRa.Scanner.Define.Forms.MainToolArgs { SelectionChange = true });
                Assert.Equal("Trang 1 / 1", pages.Text);
                scanner.Designer.Document = null;
                bar.UpdateTool(new SelvaRa.Scanner.Define.Forms.MainToolArgs());
                Assert.Equal("", pages.Text);
            }
        }

        /// <summary>Recognition before any sheet is taken in: the paper has no folder yet, so each run says so in a box.</summary>
        [Fact]
        public void RecognitionBeforeAnyIntakeSaysThereIsNoSheet()
        {
            PaperTestKit.UseExam();
            PublicVars.CurPaperInfo = new SubPaper { Nbr = "NOSHEET" };
            using (var scanner = new MainForm())
                Assert.Equal(2, ClosingBoxes(() =>
                {
                    Call(scanner, "mnuDoScan_Click", null, EventArgs.Empty);
                    Call(scanner, "mnuOneMark_Click", null, EventArgs.Empty);
                }).Count);
        }

        [Fact]
        public void DarkLevelDecidesWhatIsDark()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (var b = new Bitmap(700, 400))
            using (var g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                g.FillRectangle(new SolidBrush(Color.FromArgb(100, 100, 100)), 30, 30, 30, 30);
                g.FillRectangle(new SolidBrush(Color.FromArgb(200, 200, 200)), 640, 30, 30, 30);
                g.FillRectangle(Brushes.Black, 30, 340, 10, 10);
                b.Save(file);
            }
            var lb = new LockBitmap(file);
            File.Delete(file);
            Assert.True(lb.DarknessAt(40, 40) >= PubVars.DarkLevel && lb.DarknessAt(650, 40) < PubVars.DarkLevel);
            Assert.Equal(new Point(30, 30), Helper.IdentifyMark(lb, 1));
            Assert.Equal(Point.Empty, Helper.IdentifyMark(lb, 2));
            Assert.Equal(Point.Empty, Helper.IdentifyMark(lb, 3)); // a dot smaller than MarkSize
        }
    }
}
