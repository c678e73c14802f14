/*
 * Exercises the marking side against a real exam database. Each test writes subject, key and sheet
 * rows straight into the database, then drives the importer, the marker, the editor or the report
 * printers, and checks the rows or preview tables they produce. OpenPaper must run before any SQL,
 * because it makes the exam folder and database and sets the current exam and paper. A subject's
 * settings are read after it is reopened with OpenPaper(nbr). Private members are reached through
 * Call, the task list is built without its constructor, and Preview runs a print while a timer
 * reads and closes the modal preview.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using SelvaRa.Common;
using SelvaRa.Marker;
using PmtSoft.Windows.Forms;
using Xunit;

namespace SelvaRa.Tests
{
    public class MarkingTests
    {
        /// <summary>
        /// Exam folder that every test here works in; OpenPaper compares the current exam against
        /// it to decide whether to open the database again.
        /// </summary>
        const string Exam = "KTCHAM";

        public MarkingTests()
        {
            // The value is discarded: the property is read only so that whatever its getter
            // prepares is in place before a test runs.
            _ = TestData.DataDir;
        }

        /// <summary>
        /// The exam database the marking part works in, copied from the sample as EExam does (not
        /// listed in the main database), with the given paper current.
        /// </summary>
        static void OpenPaper(string nbr)
        {
            // Reopens only when another exam is current or there is no connection, so calls within
            // one exam keep the same connection and the rows that earlier steps inserted.
            if (PublicVars.CurExam != Exam || DbConnect.Connection == null)
            {
                PublicVars.CurExam = Exam;
                Directory.CreateDirectory(PublicVars.ExamDir);
                string file = Path.Combine(PublicVars.ExamDir, DbConnect.DatabaseName);
                // The sample data is copied only when the file is missing; later runs keep the
                // file, so tests delete their own rows before inserting.
                if (!File.Exists(file)) DbConnect.CopySampleData(file);
                // Runs after the file is known to exist, so the connection that follows is made on
                // the copied database.
                DbConnect.ResetConnecttion();
            }
            // Tests call OpenPaper("") before writing subjects and OpenPaper(nbr) afterwards, so
            // the paper becomes current with the settings they just wrote.
            PublicVars.CurPaper = nbr;
            PublicVars.Kyten = PublicVars.Kyten ?? ""; // as LoadPubVars leaves it without customer info
        }

        /// <summary>A subject row: settings are "column=value" pairs set after the insert.</summary>
        static string Subject(string nbr, int questions, params (string col, object val)[] settings)
        {
            // The ID is returned so that group parts can point at their group through
            // SubjectGroupID.
            string id = PubFuncs.CreateID().ToString();
            // Deleting by number first lets a test run again on a kept database without a
            // duplicate subject; dapan and baithi rows are not touched here, so tests clear those
            // themselves.
            DbConnect.ExecSql("Delete From Subject Where SubjectNbr=@0", nbr);
            // Every subject starts with four options per question and a struct of one 'A' per
            // question, e.g. 6 questions give "AAAAAA".
            DbConnect.ExecSql("Insert Into Subject(SubjectID, SubjectNbr, Descr, NoOfQuestions, NoOfAnswers, struct) Values(@0,@1,@2,@3,4,@4)",
                id, nbr, "Môn " + nbr, questions, new string('A', questions));
            foreach (var s in settings)
                DbConnect.ExecSql("Update Subject Set " + s.col + "=@0 Where SubjectID=@1", s.val, id);
            return id;
        }

        /// <summary>
        /// Writes one key row per character of answers, numbered from 1, with an empty code and the
        /// same points for each row, e.g. "AB" at 1 point gives question 1 = A and question 2 = B,
        /// 1 point each.
        /// </summary>
        static void Key(string mamon, string answers, decimal points)
        {
            for (int i = 0; i < answers.Length; i++)
                DbConnect.ExecSql("Insert Into dapan(mamon,made,cauhoi,dapan,diem1) Values(@0,'',@1,@2,@3)", mamon, i + 1, answers[i].ToString(), (double)points);
        }

        /// <summary>
        /// Inserts one sheet with code 101, an empty batch and not deleted; mautin is the sheet's
        /// number within the subject.
        /// </summary>
        static void Sheet(string mamon, int mautin, string sbd, string traloi) =>
            DbConnect.ExecSql("Insert Into baithi(mamon,mautin,sbdc,made,traloi,locham,xoa) Values(@0,@1,@2,'101',@3,'',0)", mamon, mautin, sbd, traloi);

        /// <summary>
        /// Finds a private instance method by name alone, so it throws when nothing matches or the
        /// name is ambiguous.
        /// </summary>
        static object Call(object owner, string method, params object[] args) =>
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);

        /// <summary>
        /// Walks the control tree depth first, listing each control before its own children.
        /// </summary>
        static IEnumerable<Control> Descendants(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));

        /// <summary>Runs a print, reading the table of the preview it opens and closing it.</summary>
        static DataTable Preview(Action print)
        {
            // Stays null if no modal form with filled grids and an sbd column shows up before
            // print returns; callers retry on null.
            DataTable shown = null;
            // A Windows Forms timer ticks on the UI thread, so it still fires while print blocks
            // in the preview's modal loop; disposing it ends the polling.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, because closing one inside the loop
                    // changes Application.OpenForms.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // The preview shows a grid per data source (in tabs when there are several).
                        var grids = Descendants(f).OfType<DataGridView>().ToList();
                        if (grids.Any(g => g.DataSource == null)) continue; // not filled yet
                        // Takes the first grid whose source, either a DataView turned into a table
                        // or a DataTable itself, has an sbd column; otherwise the table found
                        // earlier is kept.
                        shown = grids.Select(g => (g.DataSource as DataView)?.ToTable() ?? g.DataSource as DataTable)
                            .FirstOrDefault(t => t != null && t.Columns.Contains("sbd")) ?? shown;
                        // Closing the modal preview lets print return, so the using block can end.
                        f.Close();
                    }
                };
                timer.Start();
                print();
            }
            return shown;
        }

        [Fact]
        public void ResultFilesAreImportedIntoBaithi()
        {
            OpenPaper("");
            // Positions are 1-based start and length pairs: candidate number at 1 for 3, code at 5
            // for 3, answers at 9 for 6 and image name at 16 for 8, matching the lines written
            // below.
            Subject("IMP", 6, ("pfsbd", 1), ("pnsbd", 3), ("pfmade", 5), ("pnmade", 3), ("pftraloi", 9), ("pntraloi", 6), ("pfimage", 16), ("pnimage", 8));
            OpenPaper("IMP");
            string file = Path.Combine(PublicVars.ExamDir, "IMP_L1.txt");
            // The second line ends before the image field, and its backslashes are stored as read;
            // the assertions expect locham L1, the part of the file name after the subject number.
            File.WriteAllLines(file, new[] { "001 101 ABCDA\\ s001.jpg", "002 102 A*\\\\DA", "003 101 *BCDAB s003.jpg" });
            // GetUninitializedObject makes the task list without running its constructor, so no
            // window is built; its private methods are then called through reflection.
            var tasks = (TaskList)FormatterServices.GetUninitializedObject(typeof(TaskList));
            Assert.True((bool)Call(tasks, "ImportTask", file));
            var rows = DbConnect.Select("Select mautin, sbd, made, traloi, locham, tenfile From vBaithi Where mamon='IMP' Order By mautin").Rows;
            Assert.Equal(3, rows.Count);
            // mautin numbers the imported sheets from 1 in file order and comes back as a long; a
            // missing image field is stored as an empty string.
            Assert.Equal(new object[] { 1L, "001", "101", "ABCDA\\", "L1", "s001.jpg" }, rows[0].ItemArray);
            Assert.Equal(new object[] { 2L, "002", "102", "A*\\\\DA", "L1", "" }, rows[1].ItemArray);
            Assert.Equal("*BCDAB", rows[2]["traloi"]);

            // Each part of a group takes its own slice, also from a line too short for it.
            OpenPaper("");
            // The group holds the field positions, and its two parts of two questions each start
            // at questions 1 and 3.
            string g = Subject("IMG", 4, ("IsMerge", true), ("pfsbd", 1), ("pnsbd", 3), ("pftraloi", 9), ("pntraloi", 3));
            Subject("IMG1", 2, ("SubjectGroupID", g), ("StartGroup", 1));
            Subject("IMG2", 2, ("SubjectGroupID", g), ("StartGroup", 3));
            OpenPaper("IMG");
            file = Path.Combine(PublicVars.ExamDir, "IMG_L1.txt");
            // "ABC" is shorter than the four answers the group expects: part 1 gets "AB", and part
            // 2 gets "C" padded with a backslash to its two places.
            File.WriteAllLines(file, new[] { "001 101 ABC" });
            Assert.True((bool)Call(tasks, "ImportTask", file));
            Assert.Equal(new[] { "AB", "C\\" }, DbConnect.Select("Select traloi From baithi Where mamon in ('IMG1','IMG2') Order By mamon").AsEnumerable().Select(r => r[0]));
        }

        [Fact]
        public void ChangeRecordComparesEachSheetWithItselfAfterABatchIsImportedAgain()
        {
            OpenPaper("");
            // Sheets left by an earlier run would shift the mautin numbers that the printed record
            // is checked against.
            DbConnect.ExecSql("Delete From baithi Where mamon='BB'");
            Subject("BB", 4, ("pfsbd", 2), ("pnsbd", 3), ("pftraloi", 10), ("pntraloi", 4)); // wrong positions
            OpenPaper("BB");
            string file = Path.Combine(PublicVars.ExamDir, "BB_L1.txt");
            File.WriteAllLines(file, new[] { "001 101 ABCD", "002 102 BCDA" });
            var tasks = (TaskList)FormatterServices.GetUninitializedObject(typeof(TaskList));
            Call(tasks, "ImportTask", file);
            foreach (int mautin in new[] { 1, 2 }) // the sheets deleted in the task list
            {
                var row = new DataGridViewRow();
                row.Cells.Add(new DataGridViewTextBoxCell { Value = mautin });
                // The row stands in for a task list row and holds only the sheet's mautin, in its
                // first cell.
                Call(tasks, "grid_OnPmtGridDeleteRow", new DataGridViewRowEventArgs(row));
            }
            // Correct positions this time; the subject is replaced under the same number and gets
            // a new ID.
            Subject("BB", 4, ("pfsbd", 1), ("pnsbd", 3), ("pfmade", 5), ("pnmade", 3), ("pftraloi", 9), ("pntraloi", 4));
            OpenPaper("BB");
            Call(tasks, "ImportTask", file); // numbered from 1 again
            using (var host = new Form())
            {
                // The grid has to be on a shown form to create its rows; row 1 is the second
                // sheet, candidate 002, whose answers are BCDA.
                var grid = new DataGridView { DataSource = TaskList.GetAllTasks() };
                host.Controls.Add(grid);
                host.Show();
                using (var editor = new EditorForm(null) { CurRow = grid.Rows[1] })
                {
                    editor.Show();
                    ((List<QControlBase>)editor.GetType().GetField("answers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor))[3].Value = "D";
                    // Question 4 of that sheet changes from A to D before the default command
                    // saves it, which gives the expected "4: A=D" line.
                    Call(editor, "RunCmdDefault");
                }
            }
            DataTable printed = null;
            // Up to three tries, in case the preview closes before the timer reads it.
            for (int i = 0; i < 3 && printed == null; i++)
                printed = Preview(() => ResultPrinter.PrintReport("BB"));
            // Only the real answer change, and each deleted sheet as it was read.
            Assert.Equal(new[] { "1 2 002 4: A=D", @"5 1 01 \\\\", @"5 2 02 \\\\" },
                printed.AsEnumerable().Select(r => string.Join(" ", r["gid"], r["mautin"], r["sbd"].ToString().Trim(), r["traloi"])).ToArray());
        }

        [Fact]
        public void MarkingAPaperStoresTheScoresTheResultReportPrints()
        {
            OpenPaper("");
            // Questions 1-4 for everyone, then a choice of question 5 or question 6; 2 points each;
            // a sheet that answers both choices gets no points for them (MarkOpt 2).
            Subject("CH1", 6, ("From1", 5), ("NoQuest1", 1), ("From2", 6), ("NoQuest2", 1), ("MarkOpt", 2), ("SkipSwap", true), ("RoundMode", 2), ("MaxPoint", 10.0));
            // Clears this subject's key and sheets so that a run on the kept database starts from
            // none.
            DbConnect.ExecSql("Delete From dapan Where mamon='CH1'");
            DbConnect.ExecSql("Delete From baithi Where mamon='CH1'");
            // Key ABCDAB at 2 points per question.
            Key("CH1", "ABCDAB", 2);
            Sheet("CH1", 1, "001", "ABCDA\\");   // all right, choice 1: 8 + 2
            Sheet("CH1", 2, "002", "ABCA\\B");   // question 4 wrong, choice 2: 6 + 2
            Sheet("CH1", 3, "003", "A\\CDAB");   // question 2 blank, both choices: 6
            OpenPaper("CH1");
            // The test expects 3, one for each sheet.
            Assert.Equal(3, DbTools.DoMark("CH1", true));
            var marked = DbConnect.Select("Select sbd, diem, ketqua From vBaithi Where mamon='CH1' Order By mautin").AsEnumerable()
                .Select(r => (r["sbd"].ToString(), r.Field<double>("diem"), r.Field<long>("ketqua"))).ToArray();
            // ketqua counts right answers over all six questions (5, 4, 5), while diem drops both
            // choices for sheet 003: 4 right of questions 1-4 times 2 gives 6.
            Assert.Equal(new[] { ("001", 10.0, 5L), ("002", 8.0, 4L), ("003", 6.0, 5L) }, marked);

            // Under Mono the preview now and then closes before the timer sees it: print again.
            DataTable printed = null;
            for (int i = 0; i < 3 && printed == null; i++)
                printed = Preview(() => ResultPrinter.PrintResult("CH1"));
            Assert.Equal(new[] { "001:10", "002:8", "003:6" },
                printed.AsEnumerable().Select(r => r["sbd"] + ":" + r["diem"]).ToArray());
        }

        /// <summary>
        /// Builds an untyped table whose columns are named by the comma list; each row's values go
        /// in column order.
        /// </summary>
        static DataTable Table(string columns, params object[][] rows)
        {
            var t = new DataTable();
            foreach (string c in columns.Split(',')) t.Columns.Add(c);
            foreach (var r in rows) t.Rows.Add(r);
            return t;
        }

        [Fact]
        public void ImportedCodesPermutationsAndStandardKeyMarkEachCodeInItsOrder()
        {
            OpenPaper("");
            Subject("HV", 3, ("AnswerOption", true), ("RoundMode", 1), ("MaxPoint", 10.0));
            // Clears this subject's key, permutations and sheets left by an earlier run.
            foreach (string t in new[] { "dapan", "hoanvi", "baithi" }) DbConnect.ExecSql("Delete From " + t + " Where mamon='HV'");
            OpenPaper("HV");
            // Loads the current subject's marking options before the imports.
            DbTools.LoadOption();
            // Two codes, 101 and 102; the return is the number of rows imported.
            Assert.Equal(2, DbTools.ImportDethi(Table("mamon,made", new object[] { "HV", "101" }, new object[] { "HV", "102" })));
            // Code 102 puts question 2 first, then 3, then 1 with its options A and B swapped.
            Assert.Equal(6, DbTools.ImportHoanvi(Table("mamon,made,cauhoi,cautron,troncl1,troncl2,troncl3,troncl4",
                new object[] { "HV", "101", 1, 1, "a", "b", "c", "d" }, new object[] { "HV", "101", 2, 2, "a", "b", "c", "d" }, new object[] { "HV", "101", 3, 3, "a", "b", "c", "d" },
                new object[] { "HV", "102", 2, 1, "a", "b", "c", "d" }, new object[] { "HV", "102", 3, 2, "a", "b", "c", "d" }, new object[] { "HV", "102", 1, 3, "b", "a", "c", "d" })));
            // Standard key ABC at 1 point each.
            Assert.Equal(3, DbTools.ImportDapan(Table("mamon,cauhoi,dapan,diem1", new object[] { "HV", 1, "A", 1 }, new object[] { "HV", 2, "B", 1 }, new object[] { "HV", 3, "C", 1 })));
            // Code 102's key follows the permutation: place 1 holds question 2 (B), place 2 holds
            // question 3 (C), and place 3 holds question 1, where options A and B swap so its A
            // becomes B, giving "BCB".
            Assert.Equal(new[] { "BCB" }, new[] { string.Join("", (System.Collections.Generic.List<string>)DbTools.LoadDapan("HV", "102")["dapan"]) });
            // Sheet 1 answers code 101 with the standard key, sheet 2 answers code 102 with its
            // own key, and sheet 3 answers code 102 with the standard key.
            DbConnect.ExecSql("Insert Into baithi(mamon,mautin,sbdc,made,traloi,xoa) Values('HV',1,'001','101','ABC',0),('HV',2,'002','102','BCB',0),('HV',3,'003','102','ABC',0)");
            Assert.Equal(3, DbTools.DoMark("HV", true));
            // Sheet 3 scores 0 because ABC matches BCB at no place.
            Assert.Equal(new[] { 3.0, 3.0, 0.0 }, DbConnect.Select("Select diem From baithi Where mamon='HV' Order By mautin").AsEnumerable().Select(r => r.Field<double>(0)).ToArray());
        }

        /// <summary>
        /// "Lấy từ đề đã trộn" then "Chấm thi", in the edition that reads the marking option: each sheet is
        /// marked through the standard key and its code's permutation, and the option is shown ticked.
        /// </summary>
        [Fact]
        public void KeyTakenFromTheShuffledPapersMarksEachCodeAtOnce()
        {
            // The kit's exam and standard paper, shuffled into two codes.
            PaperTestKit.UseExam();
            PaperTestKit.AddPaper("SK");
            PaperTestKit.Shuffle(2);
            PublicVars.CurPaperInfo.Struct = "AAAAA"; // as recognition stores it from the template
            // Each code's key is its dapanhv letters joined in cautron order; the ordered subquery
            // gives group_concat that order.
            var keys = DbConnect.Select("Select SWPaperNbr, group_concat(dapanhv,'') From (Select * From _SwapInfo Where SPPaperNbr='SK' Order By cautron) Group By SWPaperNbr")
                .AsEnumerable().Select(r => (code: (string)r[0], key: (string)r[1])).ToList();
            // Each code's sheet with its own key, then the second code's sheet with the first code's key.
            foreach (var (code, key) in keys.Append((keys[1].code, keys[0].key)))
                DbConnect.ExecSql("Insert Into baithi(mamon,mautin,sbdc,made,traloi,xoa) Values('SK',(Select count(*)+1 From baithi Where mamon='SK'),@0,@0,@1,0)", code, key);
            // The edition is a process-wide setting, restored in finally so that later tests see
            // the old one.
            var edition = CommForVersion.FullVersion;
            CommForVersion.FullVersion = AppVersion.McTest24;
            try
            {
                using (var form = new MakeScore())
                    QuestionTestKit.ClosingBoxes(() =>
                    {
                        // SynKey takes the key from the shuffled papers first; the points are set
                        // afterwards, and then Mark runs.
                        Call(form, "SynKey");
                        DbConnect.ExecSql("Update dapan Set diem1=2 Where mamon='SK'"); // the points, as "Nhập đáp án - thang điểm" shares them
                        Call(form, "Mark", false);
                    });
            }
            finally { CommForVersion.FullVersion = edition; }
            // The third sheet scores 2 points at each place where the two codes' keys agree,
            // against 10 for five right answers.
            int same = keys[0].key.Zip(keys[1].key, (a, b) => a == b).Count(x => x);
            Assert.Equal(new[] { 10.0, 10.0, 2.0 * same }, DbConnect.Select("Select diem From baithi Where mamon='SK' Order By mautin").AsEnumerable().Select(r => r.Field<double>(0)));
            using (var options = new ScoreSubOption(""))
            {
                options.Show();
                // The option form opened afterwards must show chkStd ticked.
                Assert.True(QuestionTestKit.Get<PmtCheckBox>(options, "chkStd").Checked);
                options.Close();
            }
        }

        [Fact]
        public void EachPartOfAGroupIsMarkedWithItsOwnKey()
        {
            OpenPaper("");
            // A merged subject of four questions, split below into two parts of two.
            string g = Subject("GR", 4, ("IsMerge", true), ("MergeView", true), ("RoundMode", 4), ("MaxPoint", 10.0), ("SkipSwap", true));
            Subject("GR1", 2, ("SubjectGroupID", g), ("StartGroup", 1));
            Subject("GR2", 2, ("SubjectGroupID", g), ("StartGroup", 3));
            foreach (string m in new[] { "GR1", "GR2" })
            {
                DbConnect.ExecSql("Delete From dapan Where mamon=@0", m);
                DbConnect.ExecSql("Delete From baithi Where mamon=@0", m);
            }
            // GR1 is A, B at 1 point each; GR2 is C, D at 2.5 each.
            Key("GR1", "AB", 1);
            Key("GR2", "CD", 2.5m);
            Sheet("GR1", 1, "001", "AB");
            // Candidate 001: GR1 AB scores 2 and GR2 CA scores 2.5, for a total of 4.5; candidate
            // 002 has only a GR2 sheet, all right.
            Sheet("GR2", 1, "001", "CA");
            Sheet("GR2", 2, "002", "CD");
            OpenPaper("GR");
            Assert.Equal(3, DbTools.DoMark("GR", true));
            Assert.Equal(2.0, DbConnect.Select("Select diem From baithi Where mamon='GR1'").Rows[0][0]);
            Assert.Equal(2.5, DbConnect.Select("Select diem From baithi Where mamon='GR2'").Rows[0][0]);
            Assert.Equal(4.5, DbConnect.Select("Select diemtotal From vBaithi Where mamon='GR2'").Rows[0][0]);

            // The task lists: a sheet in the second part only is read and scored as that part alone.
            var second = TaskList.GetAllTasks(true).AsEnumerable().Single(r => r["sbd"].ToString() == "002");
            // Sheet 002 shows backslashes for the first part's two questions and scores 5.0 for
            // its two right answers.
            Assert.Equal(new object[] { "\\\\CD", "\\\\CD", 5.0 }, new[] { second["traloi"], second["traloi0"], second["diem"] });

            // The merged report: a candidate with a sheet in the second part only counts that part once.
            var merged = Preview(() => ResultPrinter.PrintMergeResult("GR")).AsEnumerable().ToDictionary(r => r["sbd"], r => r["diem"]);
            Assert.Equal(4.5, merged["001"]);
            Assert.Equal(5.0, merged["002"]);
        }

        [Fact]
        public void QMarkScoresLettersNumbersAndTrueFalseMasks()
        {
            decimal[] pts = { 1, 2, 3, 4, 5 };
            // A letter question that is answered right gets the first points entry, 1, and sets
            // valid.
            Assert.Equal(1, DbTools.QMark("B", "B", 'A', pts, out bool valid));
            Assert.True(valid);
            Assert.Equal(0, DbTools.QMark("C", "B", 'A', pts, out valid));
            Assert.False(valid);
            // Numeric type 'N': 2.5 followed by blanks matches key 2.50 and takes the first entry.
            Assert.Equal(1, DbTools.QMark("2.5\\\\", "2.50", 'N', pts, out valid));
            // Key 10100 and answer 10001 agree at three options: the third points.
            Assert.Equal(3, DbTools.QMark("10001", "10100", 'Y', pts, out valid));
            Assert.True(valid);
            // A negative first point is given whatever the answer.
            Assert.Equal(2, DbTools.QMark("\\", "A", 'A', new decimal[] { -2, 0, 0, 0, 0 }, out valid));
            Assert.False(valid);
        }

        [Fact]
        public void CheckOptionTellsWhichOptionalPartsWereAnswered()
        {
            // Choice 1 is questions 5-6 and choice 2 is questions 7-8; these fields are static, so
            // they are set before each call.
            DbTools.From1 = 5; DbTools.No1 = 2; DbTools.From2 = 7; DbTools.No2 = 2;
            // Answers at 5-6 and none at 7-8 give 1; in the next case one answer at 7 is enough
            // for 2, and answers in both choices give 3.
            Assert.Equal(1, DbTools.CheckOption("ABCDAB\\\\"));
            Assert.Equal(2, DbTools.CheckOption("ABCD\\\\C\\"));
            Assert.Equal(3, DbTools.CheckOption("ABCD\\BC\\"));
            // Answers may also come as an array or as a comma list, where one entry can hold
            // several characters, such as 12 or 0.5.
            Assert.Equal(3, DbTools.CheckOption(new[] { "A", "B", "C", "D", "12", "\\", "0.5", "\\" }));
            Assert.Equal(3, DbTools.CheckOption("A,B,C,D,12,\\,0.5,\\"));
            DbTools.No1 = DbTools.No2 = 0;
            // With no optional questions defined, the result is 0.
            Assert.Equal(0, DbTools.CheckOption("ABCD\\BC\\"));
        }

        [Fact]
        public void ScoresAreRoundedClampedOrConvertedByTheSubjectsTable()
        {
            OpenPaper("");
            // RoundMode 4 with a lowest score of 1.
            Subject("RD", 40, ("RoundMode", 4), ("MinPoint", 1.0));
            // The table maps 10 right answers to 5 and 20 to 10.
            Subject("QD", 40, ("quidiem", "[{\"SoCau\":0,\"Diem\":0},{\"SoCau\":10,\"Diem\":5},{\"SoCau\":20,\"Diem\":10}]"));
            OpenPaper("RD");
            DbTools.LoadOption("RD");
            // Quarter steps: 6.13 rounds up to 6.25 and 6.12 down to 6, on either side of 6.125.
            Assert.Equal(6.25m, DbTools.FinalScore(6.13m));
            Assert.Equal(6m, DbTools.FinalScore(6.12m));
            // 0.2 is raised to the lowest score, 1.
            Assert.Equal(1m, DbTools.FinalScore(0.2m));
            // No highest score set: 10.
            Assert.Equal(10m, DbTools.FinalScore(12m));
            OpenPaper("QD");
            DbTools.LoadOption("QD");
            // A subject with a table reports RoundMode 2.
            Assert.Equal(2, DbTools.RoundMode);
            // 15 falls between the rows for 10 and 20 and takes the lower row's 5.
            Assert.Equal(5m, DbTools.FinalScore(15m));
            Assert.Equal(10m, DbTools.FinalScore(20m));
            // The next subject without a table is rounded again.
            DbTools.LoadOption("RD");
            // 7.4 becomes 7.5 under RD's quarter rounding.
            Assert.Equal(7.5m, DbTools.FinalScore(7.4m));
        }

        [Fact]
        public void TaskListChecksCandidateNumbersAndCorrectsExamCodes()
        {
            OpenPaper("");
            Subject("SBD", 10);
            DbConnect.ExecSql("Delete From ttlo Where mamon='SBD'");
            // Numbers 100-200 are valid; the row with thieu 1 marks 150-159 as a gap.
            DbConnect.ExecSql("Insert Into ttlo(mamon,sbdmin,sbdmax,thieu) Values('SBD',100,200,0),('SBD',150,159,1)");
            OpenPaper("SBD");
            var tasks = (TaskList)FormatterServices.GetUninitializedObject(typeof(TaskList));
            Call(tasks, "LoadSetting");
            Func<string, bool> ok = code => (bool)Call(tasks, "CodeCheck", code);
            Assert.True(ok("120"));
            // Leading zeros are ignored: 0200 passes as 200.
            Assert.True(ok("0200"));
            Assert.False(ok("099"));
            Assert.False(ok("201"));
            Assert.False(ok("155"));
            // Letters, unread marks and an empty number all fail.
            Assert.False(ok("12A"));
            Assert.False(ok("1*0"));
            Assert.False(ok(""));

            var codes = new DataTable();
            codes.Columns.Add("made");
            foreach (string c in new[] { "132", "245", "1324" }) codes.Rows.Add(c);
            // Looked up with the parameter types, so only the (string, DataTable) method matches.
            Func<string, string> fix = de => (string)tasks.GetType().GetMethod("AutoCorrectSwaps", BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(string), typeof(DataTable) }, null).Invoke(tasks, new object[] { de, codes });
            // 182 becomes 132, which differs from it in one character; 2*5 matches 245 at its
            // unread place, and 999 matches nothing, giving null.
            Assert.Equal("132", fix("182"));
            Assert.Equal("245", fix("2*5"));
            Assert.Null(fix("999"));

            // The stored gap is deleted in the gap list and the list is saved: the number is valid again.
            using (var gaps = new MissedCode(200, 100))
            {
                // The gap list is shown for 200 down to 100; mnuDel removes the gap and bnOK saves
                // the list.
                gaps.Show();
                Call(gaps, "mnuDel_Click", null, EventArgs.Empty);
                Call(gaps, "bnOK_Click", null, EventArgs.Empty);
            }
            // Reloading the settings picks up the saved list.
            Call(tasks, "LoadSetting");
            Assert.True(ok("155"));
        }
    }
}
