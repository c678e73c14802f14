/*
 * Builds exam result reports. Each static Print method reads rows through DbConnect, either the
 * scanned sheets in vBaithi or the record rows in vBienban, and shapes them into one DataTable. It
 * then loads an .rst template, fills the header and footer text boxes, registers the table as the
 * data source "Table" and passes it to Report.ShowReport. GetTTThisinh is the shared step that
 * adds class, name, birth date and mapped candidate number to a table keyed by candidate number.
 * PrintMergeResult merges the parts of a group subject, PrintReport marks answer edits on the
 * record, and PrintOne rebuilds one sheet's scoring through DbTools.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using SelvaRa.Common;
using SelvaRa.Scanner;
using PerpetuumSoft.Reporting;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export.Excel;
using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Export.Rtf;

namespace SelvaRa.Marker
{
    /// <summary>
    /// Derives from Component so it can sit in a designer container. All printing goes through
    /// static methods that need no instance and do not touch the instance members.
    /// </summary>
    public class ResultPrinter : Component
    {
        /// <summary>
        /// Created once when the class is first used and shared by every instance.
        /// </summary>
        private static PdfExportFilter pdfFilter = new PdfExportFilter();
        private static ExcelExportFilter xlsFilter = new ExcelExportFilter();
        private static RtfExportFilter rtfFilter = new RtfExportFilter();

        /// <summary>
        /// Owns the designer-created reporting objects. Dispose releases it, and with it everything
        /// added to it.
        /// </summary>
        private IContainer components;
        private ReportManager reportManager1;
        private FileReportSlot fileReportSlot1;

        public ResultPrinter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers itself with the container before building its parts, so disposing the
        /// container also disposes this component.
        /// </summary>
        public ResultPrinter(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Adds the columns malop, hoten, ngaysinh and sbdmap to tb when they are absent, then
        /// fills them in place from the student table by matching the text of tb[key] with the
        /// trimmed StudentCode. If key is not a column, the new columns stay empty. Rows with no
        /// match keep what they held. sbdmap takes text1, or StudentCode where text1 is null.
        /// </summary>
        public static void GetTTThisinh(DataTable tb, string key = "sbd")
        {
            if (!tb.Columns.Contains("malop")) tb.Columns.Add("malop");
            if (!tb.Columns.Contains("hoten")) tb.Columns.Add("hoten");
            if (!tb.Columns.Contains("ngaysinh")) tb.Columns.Add("ngaysinh");
            if (!tb.Columns.Contains("sbdmap")) tb.Columns.Add("sbdmap");
            if (tb.Columns.Contains(key))
            {
                // Loads every student once; all four joins below reuse this table.
                DataTable sc = DbConnect.Select("select *,ifnull(text1,studentcode) as sbdmap from student", DbConnect.CnMain);
                // Each query runs only for the side effect of its select assignment, and ToList
                // forces it to run. The key value is not trimmed, so a candidate number with
                // spaces matches no student. When several students share a code, the last one
                // joined wins.
                if (sc.Rows.Count > 0)
                {
                    (from s in tb.AsEnumerable() join d in sc.AsEnumerable() on StringFunctions.AsString(s[key]) equals StringFunctions.AsString(d["StudentCode"]).Trim() select s["malop"] = d["ClassName"]).ToList();
                    (from s in tb.AsEnumerable() join d in sc.AsEnumerable() on StringFunctions.AsString(s[key]) equals StringFunctions.AsString(d["StudentCode"]).Trim() select s["hoten"] = d["StudentName"]).ToList();
                    (from s in tb.AsEnumerable() join d in sc.AsEnumerable() on StringFunctions.AsString(s[key]) equals StringFunctions.AsString(d["StudentCode"]).Trim() select s["ngaysinh"] = d["Birthday"]).ToList();
                    (from s in tb.AsEnumerable() join d in sc.AsEnumerable() on StringFunctions.AsString(s[key]) equals StringFunctions.AsString(d["StudentCode"]).Trim() select s["sbdmap"] = d["sbdmap"]).ToList();
                }
            }
        }

        /// <summary>
        /// Prints one row per candidate across all parts of the current group subject. The first
        /// part from ChildListSubject supplies the base rows with its score in d1. Each further
        /// part adds a column d2, d3 and so on, and adds its score into diem. Throws if
        /// ChildListSubject is empty.
        /// </summary>
        public static void PrintMergeResult(string mon)
        {
            List<SubSubject> sl = PubFuncs.ChildListSubject();
            // Unless IsValid or UseSD is set, this query and each part's query below return at
            // most 20 rows.
            DataTable tb = DbConnect.Select("Select locham,mautin,mamon,descr||' ('||mamon||')' as monthi,sbd,made,traloi,diem,diemtotal,diem as d1,@1 as kythi,@2 as ngaythi "
                + "From vBaithi a, Subject b Where a.mamon=b.SubjectNbr And mamon=@0 And ifnull(xoa,0) <> -1 Order By mautin"
                + (PubVars.IsValid || PubVars.UseSD ? "" : " limit 20 "),
                sl[0].Nbr, PublicVars.CurExamDescr, PublicVars.NgayThi);
            // idx names the score column of the part being merged: part i gets d(i+1).
            int idx = 2;
            for (int i = 1; i < sl.Count; i++)
            {
                tb.Columns.Add("d" + idx, typeof(double));
                // d1 is 0.0 here, so a candidate who is missing from the first part shows 0 for
                // it.
                DataTable stm = DbConnect.Select("Select locham,mautin,mamon,descr||' ('||mamon||')' as monthi,sbd,made,traloi,diem,diemtotal,0.0 as d1,@1 as kythi,@2 as ngaythi From vBaithi a, Subject b Where a.mamon=b.SubjectNbr And mamon=@0 And ifnull(xoa,0) <> -1 Order By mautin"
                    + (PubVars.IsValid || PubVars.UseSD ? "" : " limit 20 "),
                    sl[i].Nbr, PublicVars.CurExamDescr, PublicVars.NgayThi);
                // Candidates found only in this part are appended with diem reset to 0.0, so the
                // summing step counts their score once. A score of 3 in part 2 only gives d1 0, d2
                // 3 and diem 0 + 3 = 3. This runs before the two joins below so that they see the
                // new rows.
                if (stm.Rows.Count > 0)
                    (from d in stm.AsEnumerable() join s in tb.AsEnumerable() on d["sbd"] equals s["sbd"] into lj from r in lj.DefaultIfEmpty() where r == null select d).ToList().ForEach(r => tb.Rows.Add(r.ItemArray)["diem"] = 0.0);
                (from s in tb.AsEnumerable() join d in stm.AsEnumerable() on s["sbd"] equals d["sbd"] into lj from r in lj.DefaultIfEmpty() where r != null select s["d" + idx] = r["diem"]).ToList();
                (from s in tb.AsEnumerable() join d in stm.AsEnumerable() on s["sbd"] equals d["sbd"] into lj from r in lj.DefaultIfEmpty() where r != null select s["diem"] = (double)s["diem"] + (double)r["diem"]).ToList();
                idx++;
            }
            // Adds the remaining columns up to d5 so the template finds d1 to d5 whatever the
            // number of parts. With two parts, d3, d4 and d5 are added empty.
            for (int i = idx; i <= 5; i++) tb.Columns.Add("d" + i, typeof(double));
            ReportGenerator reporter = new ReportGenerator();
            string path = Report.GetReportPath("Ketquathigop.rst");
            reporter.LoadTemplate(path);
            // groupHeader1 holds the header text boxes cq1, cq2 and txtMonthi.
            GroupHeader gh = (GroupHeader)reporter.Template.Pages[0].ControlByName("groupHeader1");
            TextBox cq1 = (TextBox)gh.ControlByName("cq1");
            TextBox cq2 = (TextBox)gh.ControlByName("cq2");
            ((TextBox)gh.ControlByName("txtMonthi")).Text = PublicVars.CurPaperInfo.Descr + " (" + PublicVars.CurPaperInfo.Nbr + ")";
            // Any failure while setting the two header lines is swallowed, and the report prints
            // without them.
            try
            {
                cq1.Text = PublicVars.RegCoName1;
                cq2.Text = PublicVars.RegCoName2;
            }
            catch
            {
            }
            // Kyten is a format string: {0}, {1} and {2} receive today's day, month and year.
            if (PublicVars.Kyten != "")
            {
                ((TextBox)((GroupFooter)reporter.Template.Pages[0].ControlByName("groupFooter1")).ControlByName("kyten")).Text = string.Format(PublicVars.Kyten, DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
            }
            // groupHeader2 needs one text box txtm1, txtm2 and so on for each part, each labeled
            // with the part's code.
            GroupHeader gh1 = (GroupHeader)reporter.Template.Pages[0].ControlByName("groupHeader2");
            List<SubSubject> subj = PubFuncs.ChildListSubject();
            for (int i = 1; i <= subj.Count; i++)
            {
                ((TextBox)gh1.ControlByName("txtm" + i)).Text = subj[i - 1].Nbr;
            }

            // Runs after the merge so that appended candidates also get their details.
            GetTTThisinh(tb);

            // The template binds to the data source registered under this name.
            tb.TableName = "Table";
            reporter.DataSources.Add(tb.TableName, tb);
            Report.ShowReport(reporter, path);
        }

        /// <summary>
        /// Lists every sheet of subject mon and of the subjects grouped under it, skipping rows
        /// whose xoa is negative. Candidate details are added, and the rows are printed ordered by
        /// subject, locham and sheet number.
        /// </summary>
        public static void PrintResult(string mon)
        {
            DataTable tb = DbConnect.Select("Select locham, mautin, mamon, descr||' ('||mamon||')' as monthi, sbd, made, traloi, diem, diemtotal, ketqua, @1 as kythi, @2 as ngaythi From vBaithi a, Subject b Where a.mamon=b.SubjectNbr And (mamon=@0 or a.mamon in (select subjectnbr from subject where subjectgroupid in (select subjectid from subject where subjectnbr=@0))) And ifnull(xoa,0)>=0 Order By sbd, a.mamon, locham, mautin", mon, PublicVars.CurExamDescr, PublicVars.NgayThi);

            ReportGenerator reporter = new ReportGenerator();
            string path = Report.GetReportPath("Ketquathi.rst");
            reporter.LoadTemplate(path);
            GroupHeader gh = (GroupHeader)reporter.Template.Pages[0].ControlByName("groupHeader1");
            TextBox cq1 = (TextBox)gh.ControlByName("cq1");
            TextBox cq2 = (TextBox)gh.ControlByName("cq2");
            try
            {
                cq1.Text = PublicVars.RegCoName1;
                cq2.Text = PublicVars.RegCoName2;
            }
            catch
            {
            }
            if (PublicVars.Kyten != "")
            {
                ((TextBox)((GroupFooter)reporter.Template.Pages[0].ControlByName("groupFooter1")).ControlByName("kyten")).Text = string.Format(PublicVars.Kyten, DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
            }
            GetTTThisinh(tb);
            // CopyToDataTable throws on an empty sequence, so an empty result skips the re-sort.
            if (tb.Rows.Count > 0)
                tb = tb.AsEnumerable().OrderBy(r => r["mamon"]).ThenBy(r => r["locham"]).ThenBy(r => r["mautin"]).CopyToDataTable();
            
            tb.TableName = "Table";
            reporter.DataSources.Add(tb.TableName, tb);
            Report.ShowReport(reporter, path);
        }


        /// <summary>
        /// Uses the same selection as PrintResult with fewer columns and prints it with
        /// baocaoKetqua.rst, in the SQL order of candidate number, then sheet number.
        /// </summary>
        public static void PrintResultDetail(string mon)
        {
            DataTable tb = DbConnect.Select("Select mamon, descr||' ('||mamon||')' as monthi, sbd, made, traloi, diem, @1 as kythi, @2 as ngaythi From vBaithi a, Subject b Where a.mamon=b.SubjectNbr And (mamon=@0 or mamon in (select subjectnbr from subject where subjectgroupid in (select subjectid from subject where subjectnbr=@0))) And ifnull(xoa,0)>=0 Order By sbd, mautin", mon, PublicVars.CurExamDescr, PublicVars.NgayThi);

            ReportGenerator reporter = new ReportGenerator();
            string path = Report.GetReportPath("baocaoKetqua.rst");
            reporter.LoadTemplate(path);
            GroupHeader gh = (GroupHeader)reporter.Template.Pages[0].ControlByName("groupHeader1");
            TextBox cq1 = (TextBox)gh.ControlByName("cq1");
            TextBox cq2 = (TextBox)gh.ControlByName("cq2");
            try
            {
                cq1.Text = PublicVars.RegCoName1;
                cq2.Text = PublicVars.RegCoName2;
            }
            catch
            {
            }
            if (PublicVars.Kyten != "")
            {
                ((TextBox)((GroupFooter)reporter.Template.Pages[0].ControlByName("groupFooter1")).ControlByName("kyten")).Text = string.Format(PublicVars.Kyten, DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
            }
            GetTTThisinh(tb);

            tb.TableName = "Table";
            reporter.DataSources.Add(tb.TableName, tb);
            Report.ShowReport(reporter, path);
        }

        /// <summary>
        /// Prints the record rows of subject mon and of its grouped subjects. Each row gets the
        /// shortened file name of its scanned sheet, and rows in gid 1 also get the answers changed
        /// from the scan.
        /// </summary>
        public static void PrintReport(string mon)
        {
            // tenfile starts empty, and temmon carries the paper's name.
            DataTable tb = DbConnect.Select("Select *,'' as tenfile, @1 as temmon, @2 as kythi, @3 as ngaythi From vBienban Where mamon=@0 or mamon in (select subjectnbr from subject where subjectgroupid in (select subjectid from subject where subjectnbr=@0)) Order By gid,mamon,mautin", mon, PublicVars.CurPaperInfo.Descr, PublicVars.CurExamDescr, PublicVars.NgayThi);
            // traloi0 is the answer string as scanned. Ordering on ifnull(xoa,0)=-1 puts deleted
            // sheets (true, 1) after the others (false, 0).
            DataTable bt = DbConnect.Select("select mautin, traloi0 as traloi, mamon, tenfile from vbaithi where mamon=@0 or mamon in (select subjectnbr from subject where subjectgroupid in (select subjectid from subject where subjectnbr=@0)) order by ifnull(xoa,0)=-1", mon);
            // Select is used only for its side effects on tb's rows. ToList makes it run, and the
            // returned values are dropped.
            tb.AsEnumerable().Select(r =>
             {
                 // Sheets are matched on subject code and sheet number, the sheets in use before
                 // deleted ones (a batch imported again numbers its sheets again); a row with no
                 // matching sheet keeps an empty tenfile and its traloi unchanged.
                 DataRow a = bt.AsEnumerable().FirstOrDefault(x => x["mamon"].ToString() == r["mamon"].ToString() && StringFunctions.ParseInt(x["mautin"], 0) == StringFunctions.ParseInt(r["mautin"], 0));
                 if (a != null)
                 {
                     // tenfile handling
                     string k = StringFunctions.AsString(a["tenfile"]);
                     // Keeps the last 10 characters of the file name and prefixes ... when the
                     // name is longer. For example, scan_000123.jpg becomes ...000123.jpg, and
                     // a.jpg becomes a.jpg with five leading spaces.
                     r["tenfile"] = k.Length > 10 ? "..." : "";
                     k = k.PadLeft(10, ' ');
                     r["tenfile"] = r["tenfile"].ToString() + k.Substring(k.Length - 10);
                     // traloi in gid 1 handling
                     if (StringFunctions.ParseInt(r["gid"], 0) == 1)
                     {
                         // trl holds the answers as scanned; ans holds the answers in the record
                         // row.
                         string[] trl = DbTools.SplitAnswers(a["traloi"]);
                         string[] ans = DbTools.SplitAnswers(r["traloi"]);
                         // Pads the shorter array with nulls so both can be walked by the same
                         // index.
                         if (trl.Length > ans.Length) Array.Resize(ref ans, trl.Length);
                         else if (ans.Length > trl.Length)
                             Array.Resize(ref trl, ans.Length);
                         // Lists each question, numbered from 1, whose record answer is not empty
                         // and differs from the scan, in the form question: scanned=record. A scan
                         // of A,B,C against a record of A,D,C yields 2: B=D. No differences leave
                         // traloi empty.
                         string[] diff = trl.Select((t, ix) => new { ix = ix + 1, o = StringFunctions.AsString(t), n = StringFunctions.AsString(ans[ix]) })
                         .Where(t => t.o != t.n && !StringFunctions.IsEmptyString(t.n))
                         .Select(t => string.Format("{0}: {1}={2}", t.ix, t.o, t.n)).ToArray();
                         r["traloi"] = string.Join(", ", diff);
                     }
                 }
                 return true;
             }).ToList();

            // With no rows, one blank row carrying the paper's name and code lets the report still
            // print its headings.
            if (tb.Rows.Count == 0)
            {
                tb.Rows.Add(tb.NewRow());
                tb.Rows[0]["descr"] = PublicVars.CurPaperInfo.Descr;
                tb.Rows[0]["mamon"] = PublicVars.CurPaperInfo.Nbr;
            }

            ReportGenerator reporter = new ReportGenerator();
            string path = Report.GetReportPath("Bienban.rst");
            reporter.LoadTemplate(path);
            GroupHeader gh = (GroupHeader)reporter.Template.Pages[0].ControlByName("groupHeader1");
            TextBox cq1 = (TextBox)gh.ControlByName("cq1");
            TextBox cq2 = (TextBox)gh.ControlByName("cq2");
            try
            {
                cq1.Text = PublicVars.RegCoName1;
                cq2.Text = PublicVars.RegCoName2;
            }
            catch
            {
            }
            if (PublicVars.Kyten != "")
            {
                ((TextBox)((GroupFooter)reporter.Template.Pages[0].ControlByName("groupFooter1")).ControlByName("kyten")).Text = string.Format(PublicVars.Kyten, DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
            }
            tb.TableName = "Table";
            reporter.DataSources.Add(tb.TableName, tb);
            Report.ShowReport(reporter, path);
        }

        /// <summary>
        /// Prints a per-question breakdown of one sheet, chosen by subject code and sheet number,
        /// and recomputes its total with DbTools. It returns without printing when no sheet
        /// matches, and a mautin that is not a number is looked up as 0. Only the first matching
        /// row is used.
        /// </summary>
        public static void PrintOne(string mamon, string mautin)
        {
            DbTools.LoadOption("");
            DataTable tb = DbConnect.Select("Select '' as monthi,'' as kythi,sbd,made,traloi,locham,diemtotal,ketqua From vBaithi Where mamon=@0 And mautin=@1", mamon, StringFunctions.ParseInt(mautin, 0));
            if (tb.Rows.Count == 0) return;
            string[] trl = DbTools.SplitAnswers(tb.Rows[0]["traloi"]);
            string mad = StringFunctions.AsString(tb.Rows[0]["made"]);
            string sbd = StringFunctions.AsString(tb.Rows[0]["sbd"]);
            string locham = StringFunctions.AsString(tb.Rows[0]["locham"]);
            string ketqua = tb.Rows[0]["ketqua"].ToString();
            // The query's columns are kept as the schema for the per-question rows; only its data
            // is dropped.
            tb.Rows.Clear();
            tb.Columns.Add("cauhoi", typeof(int));
            tb.Columns.Add("chon");
            tb.Columns.Add("op");
            tb.Columns.Add("dapan");
            tb.Columns.Add("diem");
            tb.Columns.Add("diemtru");
            tb.Columns.Add("op1", typeof(float));
            tb.Columns.Add("op2", typeof(float));
            tb.Columns.Add("sum", typeof(float));
            tb.Columns.Add("tru", typeof(float));
            // LoadDapan returns the key for this subject and code: a list of answers and a list of
            // point arrays, both indexed by question.
            var arr = DbTools.LoadDapan(mamon, mad);
            var dapan = (List<string>)arr["dapan"];
            var diem = (List<decimal[]>)arr["diem"];
            // An op of 0 leaves mt and mc out of the total and skips the deduction below.
            int op = DbTools.CheckOption(trl);
            decimal m = 0, mt = 0, mc = 0, dt = 0;
            // A part of a group holds its own answers; the key runs over the group from its start.
            var lss = PubFuncs.ChildListSubject();
            // With more than one part, the key and points skip the questions before this part's
            // Start, so a part starting at 41 skips 40. A code not found in the list, or a single
            // subject, skips none.
            int bdau = lss.Count > 1 ? Math.Max(0, (lss.FirstOrDefault(r => r.Nbr == mamon)?.Start ?? 1) - 1) : 0;
            dapan = dapan.Skip(bdau).ToList();
            diem = diem.Skip(bdau).ToList();
            // Stops at the shorter of key and answers, so extra answers or extra key entries get
            // no row.
            for (int i = 0; i < Math.Min(dapan.Count, trl.Length); i++)
            {
                DataRow dr = tb.NewRow();
                dr["cauhoi"] = i + 1;
                dr["sbd"] = sbd;
                dr["monthi"] = PublicVars.CurPaperInfo.Descr;
                dr["kythi"] = PublicVars.CurExamDescr;
                dr["locham"] = locham;
                dr["op"] = op;
                dr["ketqua"] = ketqua;
                dr["chon"] = trl[i];
                dr["dapan"] = dapan[i];
                dr["made"] = mad;
                bool getcorrect;
                // The structure entry is read at the question's position in the whole group, i +
                // bdau.
                decimal p = DbTools.QMark(trl[i], dapan[i], PublicVars.CurPaperInfo.Struct.Skip(i + bdau).FirstOrDefault(), diem[i], out getcorrect);
                // Points are booked when they are positive or when QMark reports the answer
                // correct.
                if (p > 0 | getcorrect)
                {
                    // Sorts by position within this part. With From1 31 and No1 10, indexes 30 to
                    // 39 (questions 31 to 40) go to mt; the same test with From2 and No2 goes to
                    // mc; the rest go to m.
                    if (i >= DbTools.From1 - 1 && i < DbTools.From1 + DbTools.No1 - 1)
                        mt += p; // DS 1
                    else if (i >= DbTools.From2 - 1 && i < DbTools.From2 + DbTools.No2 - 1)
                        mc += p; // DS 2
                    else m += p; // DS 0
                    // diem stays empty for questions that earned nothing.
                    dr["diem"] = p;
                }
                tb.Rows.Add(dr);
            }
            // Adds one optional part to m, chosen by MarkOpt and op. Case 1 adds the larger of mt
            // and mc. Case 2 does the same unless op is 3, when it adds neither. When op is 3,
            // case 3 adds mt, case 4 adds mc, and the default clears m entirely. For other op
            // values, cases 3, 4 and the default add the larger.
            if (op != 0)
            {
                switch (DbTools.MarkOpt)
                {
                    case 1:
                        m += mt > mc ? mt : mc;
                        break;
                    case 2:
                        if (op != 3)
                            m += mt > mc ? mt : mc;
                        break;
                    case 3:
                        if (op == 3)
                            m += mt;
                        else
                            m += mt > mc ? mt : mc;
                        break;
                    case 4:
                        if (op == 3)
                            m += mc;
                        else
                            m += mt > mc ? mt : mc;
                        break;
                    default:
                        if (op == 3)
                            m = 0;
                        else
                            m += mt > mc ? mt : mc;
                        break;
                }
                // Minus is a percentage taken off the total: Minus 10 on an m of 8 gives a dt of
                // 0.8 and an m of 7.2.
                dt = m * DbTools.Minus / 100;
                m -= m * DbTools.Minus / 100;
            }
            // Rounds to steps of 1/RoundMode, halves away from zero: RoundMode 4 turns 6.13 into
            // 6.25 and 6.12 into 6.0. The total is the stored score (DbTools.FinalScore).
            m = DbTools.FinalScore(m);
            dt = Math.Round(dt * (decimal)DbTools.RoundMode, MidpointRounding.AwayFromZero) / (decimal)DbTools.RoundMode;

            // Every row carries the same part totals, final score and deduction for the report's
            // summary fields.
            foreach (DataRow r in tb.Rows)
            {
                r["op1"] = mt;
                r["op2"] = mc;
                r["sum"] = m;
                r["tru"] = dt;
            }
            ReportGenerator reporter = new ReportGenerator();
            string path = Report.GetReportPath("ketquathi1bai.rst");
            reporter.LoadTemplate(path);
            GroupHeader gh = (GroupHeader)reporter.Template.Pages[0].ControlByName("groupHeader1");
            TextBox cq1 = (TextBox)gh.ControlByName("cq1");
            TextBox cq2 = (TextBox)gh.ControlByName("cq2");
            try
            {
                cq1.Text = PublicVars.RegCoName1;
                cq2.Text = PublicVars.RegCoName2;
            }
            catch
            {
            }
            if (PublicVars.Kyten != "")
            {
                // A missing kyten box is tolerated here.
                TextBox ky = (TextBox)((GroupFooter)reporter.Template.Pages[0].ControlByName("groupFooter1")).ControlByName("kyten");
                if (ky != null) ky.Text = string.Format(PublicVars.Kyten, DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
            }
            // Uses the default key sbd, which the kept schema still holds.
            GetTTThisinh(tb);

            tb.TableName = "Table";
            // The report reads this view, sorted by question number, rather than the table itself.
            tb.DefaultView.Sort = "cauhoi";
            reporter.DataSources.Add(tb.TableName, tb.DefaultView);
            Report.ShowReport(reporter, path);
        }

        /// <summary>
        /// Disposes the designer container, which releases the reporting objects it holds.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates a report manager with no data sources and one file report slot, both owned by
        /// components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.reportManager1 = new PerpetuumSoft.Reporting.Components.ReportManager(this.components);
            this.fileReportSlot1 = new PerpetuumSoft.Reporting.Components.FileReportSlot(this.components);
            // 
            // reportManager1
            // 
            this.reportManager1.DataSources = new PerpetuumSoft.Reporting.Components.ObjectPointerCollection(new string[0], new object[0]);
            this.reportManager1.Reports.AddRange(new PerpetuumSoft.Reporting.Components.ReportSlot[] {
            this.fileReportSlot1});
            // 
            // fileReportSlot1
            // 
            this.fileReportSlot1.FilePath = "E:\\work\\Ketquathi.rst";
            this.fileReportSlot1.ReportName = "";
            this.fileReportSlot1.StyleSheet = null;
        }
    }
}
