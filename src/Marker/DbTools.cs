/*
 * Loads a paper's marking options from the Subject table into static fields, builds answer keys
 * from dapan rows (remapped through hoanvi permutations), scores each sheet's traloi text and
 * writes diem, ketqua and diemct back to baithi. A marking run goes from the public DoMark or
 * ReMark to LoadOption, then LoadDapan for each made, then Mark for each row, which calls the
 * private DoMark, QMark for each question and FinalScore. The static options set by LoadOption are
 * read by every scoring step, so scores follow whichever LoadOption call ran last. The rest
 * imports dethi, hoanvi and dapan rows from a file picked in DoImport, checking columns, counts
 * and values before it deletes and inserts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Aspose.Words;
using SelvaRa.Common;
using SelvaRa.Lists;
using SelvaRa.Question;
using PerpetuumSoft.Framework.Data;
using PmtSoft.Windows.Forms;
using PublicVars = SelvaRa.PublicVars;

namespace SelvaRa.Marker
{
    public class DbTools
    {
        /// <summary>
        /// Filter templates for DataTable.Select. Converting each column to System.String lets a
        /// column that a spreadsheet read as numbers still match the text that is formatted in.
        /// </summary>
        public const string ktMamon = "Convert(mamon,'System.String')='{0}'";
        public const string ktDapan = "Convert(mamon,'System.String')='{0}' and Convert(cauhoi,'System.String')='{1}'";
        public const string ktMade = "Convert(mamon,'System.String')='{0}' and Convert(made,'System.String')='{1}'";
        /// <summary>
        /// Slot {3} takes a column name, so KtHoanvi1de can use the same template to match either
        /// cauhoi or cautron.
        /// </summary>
        public const string ktCauhoi = "Convert(mamon,'System.String')='{0}' and Convert({3},'System.String')='{1}' and Convert(made,'System.String')='{2}'";

        /// <summary>
        /// From1/No1 and From2/No2 are the one-based start and the length of two optional question
        /// groups. When No1 and No2 are both zero, CheckOption returns 0 and no index falls inside
        /// a group.
        /// </summary>
        public static int From1=0, From2 = 0, No1=0, No2=0;
        /// <summary>
        /// Chooses how DoMark combines the two group scores: 1 to 4 are explicit cases, and any
        /// other value takes the default branch.
        /// </summary>
        public static int MarkOpt=0;
        /// <summary>
        /// When true, LoadDapan(mamon) loads one key (the rows with an empty made) and Mark uses it
        /// for every sheet, whatever the sheet's made.
        /// </summary>
        public static bool SkipSwapCheck = false;
        private static bool markWithStd = true;
        public static bool MarkWithStd
        {
            // The stored flag only matters when FullVersion is McTest24. In any other version the
            // getter returns true, so LoadDapan takes the permutation query unless SkipSwapCheck
            // is set.
            get { return markWithStd || CommForVersion.FullVersion != AppVersion.McTest24; }
            set { markWithStd = value; }
        }
        /// <summary>
        /// A percentage taken off the combined score when groups are configured: with Minus 10, a
        /// raw 8 becomes 8 - 8*10/100 = 7.2.
        /// </summary>
        public static decimal Minus=0;
        public static decimal MinPoint=0;
        public static decimal MaxPoint=10;
        /// <summary>
        /// Steps per point for rounding: 2 rounds to halves and 4 to quarters. LoadOption resets a
        /// non-positive value to 2 because FinalScore divides by it.
        /// </summary>
        public static int RoundMode = 2;
        /// <summary>
        /// Number of troncl columns that a hoanvi import must have and that KtHoanvi1de checks for
        /// each question.
        /// </summary>
        public static int nNoOfAnswers = 4;
        /// <summary>
        /// Score conversion table. When it is non-empty, FinalScore uses QuiDiem.Convert instead of
        /// rounding and clamping, and LoadDapan gives every question weight 1.
        /// </summary>
        private static List<QuiDiem> quidiem = new List<QuiDiem>();
        /// <summary>
        /// An empty mamon falls back to the current paper. If the Subject query returns no row,
        /// every option keeps the value from the previous call.
        /// </summary>
        public static void LoadOption(string mamon = "")
        {
            mamon = string.IsNullOrEmpty(mamon) ? PublicVars.CurPaperInfo.Nbr : mamon;
            var dt = DbConnect.Select("Select * From Subject Where SubjectNbr=@0", mamon);
            if (dt.Rows.Count > 0)
            {
                // The question count is always written to the current paper's info, even when
                // mamon names another subject.
                PublicVars.CurPaperInfo.QuestCount = StringFunctions.ParseInt(dt.Rows[0]["NoOfQuestions"], 0);
                From1 = StringFunctions.ParseInt(dt.Rows[0]["From1"], 0);
                From2 = StringFunctions.ParseInt(dt.Rows[0]["From2"], 0);
                No1 = StringFunctions.ParseInt(dt.Rows[0]["NoQuest1"], 0);
                No2 = StringFunctions.ParseInt(dt.Rows[0]["NoQuest2"], 0);
                MarkOpt = StringFunctions.ParseInt(dt.Rows[0]["MarkOpt"], 0);
                Minus = StringFunctions.ParseDec(dt.Rows[0]["Minus"]);
                // The setter stores the raw column value, but the getter still reports true
                // outside McTest24.
                MarkWithStd = dt.Rows[0].Field<bool?>("AnswerOption").GetValueOrDefault();
                SkipSwapCheck = dt.Rows[0].Field<bool?>("SkipSwap").GetValueOrDefault();
                RoundMode = StringFunctions.ParseInt(dt.Rows[0]["RoundMode"], 0);
                nNoOfAnswers = StringFunctions.ParseInt(dt.Rows[0]["NoOfAnswers"],0);
                MaxPoint = StringFunctions.ParseDec(dt.Rows[0]["MaxPoint"]);
                MinPoint = StringFunctions.ParseDec(dt.Rows[0]["MinPoint"]);
                // A zero or missing MaxPoint would make FinalScore clamp every mark down to zero,
                // so it defaults to 10.
                if (MaxPoint <= 0) MaxPoint = 10;
                // Empty text gives an empty list, and so does a null result from JSONDeserialize.
                // In both cases FinalScore keeps the rounding path.
                quidiem = string.IsNullOrEmpty(dt.Rows[0]["quidiem"].ToString()) ? new List<QuiDiem>()
                    : Coding.JSONDeserialize<List<QuiDiem>>(dt.Rows[0]["quidiem"].ToString()) ?? new List<QuiDiem>();

                if (RoundMode <= 0) RoundMode = 2;

                // When the paper is not the group itself, the answer-format options (MarkWithStd,
                // SkipSwapCheck, RoundMode, nNoOfAnswers) are re-read from the group's Subject
                // row. Groups, points and Minus stay those of the paper.
                if (PublicVars.CurPaperInfo.Nbr != PublicVars.CurSubjectGroup.Nbr
                    && (dt = DbConnect.Select("Select * From Subject Where SubjectNbr=@0",PublicVars.CurSubjectGroup.Nbr)).Rows.Count > 0)
                {
                    MarkWithStd = dt.Rows[0].Field<bool?>("AnswerOption").GetValueOrDefault(); 
                    SkipSwapCheck = dt.Rows[0].Field<bool?>("SkipSwap").GetValueOrDefault();
                    RoundMode = StringFunctions.ParseInt(dt.Rows[0]["RoundMode"], 0);
                    nNoOfAnswers = StringFunctions.ParseInt(dt.Rows[0]["NoOfAnswers"], 0);
                }
            }

        }

        /// <summary>
        /// Replaces the group's dethi rows with those in ____ExportDethi. With auto, any existing
        /// row blocks the copy without asking. Without auto, the user is asked, and any answer
        /// other than Yes leaves the table alone. Returns true only when the delete and insert ran.
        /// </summary>
        public static bool SynSwapCode(bool auto)
        {
            var dt = DbConnect.Select("Select made From dethi Where mamon=@0 Limit 1", PublicVars.CurSubjectGroup.Nbr);
            if (dt.Rows.Count > 0 && !auto && MsgBox.Show("Môn thi đã có mã đề, thay thế?", FormBase.ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return false;
            // The non-short-circuit & evaluates both sides, but the result is the same as &&:
            // existing rows plus auto means no change.
            if (dt.Rows.Count > 0 & auto) return false;
            DbConnect.ExecSql("Delete From dethi Where mamon=@0", PublicVars.CurSubjectGroup.Nbr);
            DbConnect.ExecSql("Insert Into dethi(mamon,made) Select mamon,made From ____ExportDethi Where mamon=@0", PublicVars.CurSubjectGroup.Nbr);
            return true;
        }

        /// <summary>
        /// Rebuilds the paper's standard key (dapan rows with an empty or null made) from
        /// _SwapInfo, turning stored answer numbers into text with AnswerHelper.ToAbc. It follows
        /// the same ask-or-skip rule as SynSwapCode.
        /// </summary>
        public static void SynStandard(bool auto)
        {
            //Neu dung De chuan tao inchuan xuong db => tao dapan.
            var dt = DbConnect.Select("Select cauhoi From dapan Where mamon=@0 And (made='' Or made is null) Limit 1", PublicVars.CurPaperInfo.Nbr);
            if (dt.Rows.Count > 0 && !auto && MsgBox.Show("Môn thi đã có đáp án chuẩn, thay thế?", FormBase.ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
            if (dt.Rows.Count > 0 & auto) return;
            // Both the null and the empty made are deleted, because LoadDapan treats them alike as
            // the standard key.
            DbConnect.ExecSql("Delete From dapan Where mamon=@0 And (made is null Or made='')", PublicVars.CurPaperInfo.Nbr);
            // Distinct removes duplicate (cauhoi, dapan) pairs from _SwapInfo, so each answer is
            // inserted once.
            dt = DbConnect.Select("SELECT Distinct SPPaperNbr as mamon,cauhoi, dapan FROM _SwapInfo WHERE SPPaperNbr=@0 ORDER BY SPPaperNbr, Cauhoi", PublicVars.CurPaperInfo.Nbr);
            // The key letters replace the answer numbers, so the column takes text.
            var keys = dt.Clone();
            keys.Columns["dapan"].DataType = typeof(string);
            foreach (DataRow r in dt.Rows) keys.ImportRow(r);
            dt = keys;
            dt.AsEnumerable().ToList().ForEach(r =>
            {
                var ai = StringFunctions.ParseInt(r["dapan"], 0);
                // The stored answer number becomes letters (1..5, or a letter set 32..63) or a
                // number scaled by 10000, so 25000 is stored as "2.5". A zero is left unchanged.
                if (ai != 0)
                    r["dapan"] = AnswerHelper.ToAbc(ai);
            });
            // Every row is inserted with made set to '', which is the form that LoadDapan's join
            // on ifnull(da.made,'')='' picks up as the standard key.
            DbConnect.BatchSave("Insert Into dapan(mamon,made,cauhoi,dapan) Values(@0,'',@1,@2)", dt.AsEnumerable().ToArray(), new string[] { "mamon", "cauhoi", "dapan" });
        }

        /// <summary>
        /// Copies the paper's hoanvi permutations from ____ExportHoanvi using the same ask-or-skip
        /// rule. The old rows are deleted before the copy, so an empty source leaves hoanvi empty,
        /// and the method then returns false.
        /// </summary>
        public static bool SynSwap(bool auto)
        {
            var dt = DbConnect.Select("Select cauhoi From hoanvi Where mamon=@0 Limit 1", PublicVars.CurPaperInfo.Nbr);
            if (dt.Rows.Count > 0 && !auto && MsgBox.Show("Môn thi đã có công thức trộn đề, thay thế?", FormBase.ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return false;
            if (dt.Rows.Count > 0 & auto) return false;
            DbConnect.ExecSql("Delete From hoanvi Where mamon=@0", PublicVars.CurPaperInfo.Nbr);
            var dt2 = DbConnect.Select("Select mamon,made,cauhoi,cautron,troncl1,troncl2,troncl3,troncl4,troncl5 From ____ExportHoanvi Where mamon=@0", PublicVars.CurPaperInfo.Nbr);
            SaveHoanvi(dt2.AsEnumerable().ToArray());
            return dt2.Rows.Count > 0;
        }

        /// <summary>
        /// Splits a sheet's answers: comma-separated when the paper has numeric or true/false
        /// questions (their answers take several characters), otherwise one character a question.
        /// </summary>
        public static string[] SplitAnswers(object traloi)
        {
            string s = StringFunctions.AsString(traloi);
            // One comma anywhere switches to comma splitting: "AB\C" gives four one-character
            // items, while "2.5,A,\" gives three items.
            return s.Contains(",") ? s.Split(',') : s.Select(c => c.ToString()).ToArray();
        }

        /// <summary>
        /// Reports which optional groups a sheet answered. It takes either an already split string
        /// array or raw answer text.
        /// </summary>
        public static int CheckOption(object bailam)
        {
            string[] lst = bailam as string[] ?? SplitAnswers(bailam);
            if (No1 == 0 & No2 == 0) return 0;
            if (lst.Length < 1) return 0;
            int cnt1 = 0;
            // Spaces and backslashes are stripped before the emptiness test, so a '\' item counts
            // as unanswered. Skip with a negative count, as when From1 is 0, skips nothing.
            try { cnt1 = lst.Skip(From1 - 1).Take(No1).Select(x => x.Replace(" ", "").Replace("\\", "")).Count(x => !StringFunctions.IsEmptyString(x)); } catch { }
            int cnt2 = 0;
            try { cnt2 = lst.Skip(From2 - 1).Take(No2).Select(x => x.Replace(" ", "").Replace("\\", "")).Count(x => !StringFunctions.IsEmptyString(x)); } catch { }
            // Each count is the number of answered questions in a group (a blank is '\'). The
            // result is 2 when only group 2 is answered, 1 when only group 1 (or neither) is, and
            // 3 when both groups are answered. If no group is configured, the result is 0.
            if (cnt1 == 0) return 2;
            else if (cnt2 == 0) return 1;
            else return 3;
        }

        /// <summary>
        /// Scores one answer. ans is the sheet's item, rgt is the key string built by LoadDapan,
        /// type is the question's Struct character, and pts holds the five weights diem1 to diem5.
        /// valid tells DoMark whether to count the question as correct.
        /// </summary>
        public static decimal QMark(string ans, string rgt, char type, decimal[] pts, out bool valid)
        {
            valid = false;
            // A negative first weight is a fixed award: its absolute value is returned for any
            // answer, with valid false. DoMark still counts it because the value is positive.
            if (pts[0] < 0) return Math.Abs(pts[0]);
            valid = true;
            // Type A needs an exact match of the whole string, so a multi-letter key such as "AC"
            // earns pts[0] only for "AC" in that order.
            if (type == 'A')
            {
                if (ans == rgt) return pts[0];
            }
            else if (type == 'N')
            {
                while (ans.LastOrDefault() == '\\') ans = ans.Substring(0, ans.Length - 1);
                while (ans.FirstOrDefault() == '\\') ans = ans.Substring(1);
                // Backslash padding is trimmed first, so "\2.5\" compares as 2.5. Decimal equality
                // ignores scale, so "2.50" also matches a key of "2.5".
                if (StringFunctions.ParseDec(ans) == StringFunctions.ParseDec(rgt)) return pts[0];
            }
            else if (type == 'Y')
            {
                // Both strings are A-to-E flag strings, and n counts the positions where they
                // agree. With key "10100" and answer "10001", positions 0, 1 and 3 agree, so n is
                // 3 and pts[2] is awarded. A short answer yields '\0' for the missing positions,
                // which never match.
                var n = rgt.Select((x, i) => x == ans.Skip(i).FirstOrDefault()).Where(x => x).Count();
                // A matched count whose weight is zero returns 0 with valid false, so that
                // question is not counted.
                valid = n > 0 && pts[n - 1] > 0;
                if (n > 0) return pts[n - 1];
            }
            // No match, an unknown type character or n equal to 0 all end here, returning 0 with
            // valid false.
            valid = false;
            return 0;
        }

        public static Dictionary<string, object> LoadDapan(string mamon,string made)
        {
            string lenh = "";
            // No permutation is applied here, and cthuc is fixed to 'ABCDE'. With SkipSwapCheck
            // the standard rows (empty made) are read; otherwise the rows stored for this made are
            // read.
            if (SkipSwapCheck || !MarkWithStd)
            {
                lenh = "Select cauhoi,dapan,diem1,diem2,diem3,diem4,diem5,'ABCDE' as cthuc From dapan Where mamon=@0";
                if (SkipSwapCheck)
                    lenh += " And ifnull(made,'')=''";
                else
                    lenh += " And made=@1";
                lenh += " Order by cauhoi";
            }else
            {
                // An empty made keeps the standard rows without restricting hoanvi by made.
                // Otherwise only the join rows for that made are kept.
                string dk = (StringFunctions.IsEmptyString(made)) ? "ifnull(da.made,'')=''" : "hv.made=@1";
                // Each standard row takes its permuted position (cautron) as cauhoi, and a
                // single-letter answer becomes the letter of the troncl column holding it. With
                // troncl1 to troncl5 = C,A,B,D,E, a standard 'A' matches troncl2 and becomes 'B'.
                // When diemtru is 1, cthuc is 'ABCDE', which turns off the multi-letter remap
                // below.
                lenh = @"Select ifnull(hv.cautron,da.cauhoi) as cauhoi,da.diem1,da.diem2,da.diem3,da.diem4,da.diem5,case diemtru when 1 then 'ABCDE' else upper(troncl1||troncl2||troncl3||troncl4||troncl5) end as cthuc,
case upper(da.dapan) when upper(hv.troncl1) then 'A' when upper(hv.troncl2) then 'B' when upper(hv.troncl3) then 'C' when upper(hv.troncl4) then 'D' when upper(hv.troncl5) then 'E' else da.dapan end as dapan 
From dapan as da left join hoanvi as hv on da.mamon=hv.mamon And ifnull(da.made,'')='' And da.cauhoi=hv.cauhoi 
Where da.mamon=@0 and " + dk + " Order by hv.cautron";
            }
            var ret = new Dictionary<string, object>();
            var lstda = new List<string>();
            var diem = new List<decimal[]>();
            string s = PublicVars.CurPaperInfo.Struct;
            foreach (SubSubject ss in PubFuncs.ChildListSubject())
            {
                var dt = DbConnect.Select(lenh, ss.Nbr, made);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var r = dt.Rows[i];
                    string cthuc = StringFunctions.AsString(r["cthuc"]);
                    // Multi-letter answers are remapped letter by letter through cthuc. With cthuc
                    // "CABDE", the answer "AC" maps 'A' at index 1 to 'B' and 'C' at index 0 to
                    // 'A', giving "BA".
                    if (cthuc!= "ABCDE" && StringFunctions.AsString(r["dapan"]).Length > 1)
                    {
                        string dapanx = "";
                        string dapans = StringFunctions.AsString(r["dapan"]);
                        for (int j = 0; j < dapans.Length; j++)
                        {
                            char c1 = dapans[j];
                            dapanx += "ABCDE"[cthuc.IndexOf(c1)].ToString();
                        }
                        r["dapan"] = dapanx;
                    }
                    string rgta = StringFunctions.UpperCase(StringFunctions.AsString(r["dapan"]));
                    // lstda.Count is the question's index across all children, so Struct's
                    // character at that index gives its type. A 'Y' key becomes five flags, so
                    // "AC" becomes "10100", which is the form QMark compares.
                    if (s.Skip(lstda.Count).FirstOrDefault() == 'Y')
                    {
                        string rgty = "";
                        for (char c = 'A'; c <= 'E'; c++)
                        {
                            rgty += rgta.Contains(c) ? "1" : "0";
                        }
                        lstda.Add(rgty);
                    }
                    else
                    {
                        lstda.Add(rgta);
                    }
                    // The five weights come from diem1 to diem5. With a conversion table, every
                    // weight is 1, so the raw score QuiDiem.Convert receives is the sum of matched
                    // weights.
                    diem.Add((from x in Enumerable.Range(1, 5) 
                            select (quidiem.Count == 0) ? StringFunctions.ParseDec(r["diem" + x]) : 1).ToArray());
                }
            }
            // These two key names are what the private DoMark casts back to List<string> and
            // List<decimal[]>.
            ret.Add("dapan", lstda);
            ret.Add("diem", diem);
            return ret;
        }

        /// <summary>
        /// Returns one key for each made. Under SkipSwapCheck there is a single key stored under
        /// "". Otherwise there is one key for each distinct made in the group's dethi rows;
        /// Distinct prevents the duplicate-key exception from Dictionary.Add.
        /// </summary>
        public static Dictionary<string, object> LoadDapan(string mamon)
        {
            var ret = new Dictionary<string, object>();
            if (SkipSwapCheck)
                ret.Add("", LoadDapan(mamon, ""));
            else
            {
                DataTable dtd = DbConnect.Select("Select distinct made From dethi Where mamon=@0", PublicVars.CurSubjectGroup.Nbr);
                foreach (DataRow r in dtd.Rows)
                {
                    ret.Add(StringFunctions.AsString(r["made"]), LoadDapan(mamon, StringFunctions.AsString(r["made"])));
                }
            }
            return ret;
        }

        /// <summary>
        /// Adapter for Mark, whose row values are objects: it casts the key back to its dictionary
        /// and turns the mamon and answer fields into strings.
        /// </summary>
        private static decimal DoMark(object mamon, object dapan, object traloi, out int cnt, out List<string> diemct)
        {
            return DoMark(StringFunctions.AsString(mamon), (Dictionary<string, object>)dapan, StringFunctions.AsString(traloi), out cnt, out diemct);
        }

        /// <summary>
        /// Scores one sheet against one key. cnt receives the number of questions counted as
        /// correct or awarded, and diemct receives each question's points as text.
        /// </summary>
        private static decimal DoMark(string mamon, Dictionary<string, object> dapan, string bailam, out int cnt, out List<string> diemct)
        {
            string[] rtl = SplitAnswers(bailam);
            List<string> rda = (List<string>)dapan["dapan"];
            List<decimal[]> diem = (List<decimal[]>)dapan["diem"];
            cnt = 0;
            diemct = new List<string>();
            // An empty key scores 0, with cnt 0 and an empty diemct.
            if (rda?.Count == 0) return 0;
            int ho = CheckOption(rtl);
            decimal diem1 = 0, diem2 = 0, diem3 = 0;
            var lss = PubFuncs.ChildListSubject();
            // For a subject inside a group, keys and struct are indexed across the whole group
            // while the sheet holds the subject's own answers. bdau is the zero-based start of
            // this subject's questions.
            var bdau = lss.Count > 1 ? Math.Max(0, lss.FirstOrDefault(r => r.Nbr == mamon).Start - 1) : 0;
            // The loop stops at the shorter of this subject's remaining key and the sheet. Extra
            // sheet items are ignored, and key questions beyond the sheet earn nothing.
            for (int i = 0; i < Math.Min(rda.Count - bdau, rtl.Length); i++)
            {
                int ii = i + bdau;
                bool valid;
                // A Struct shorter than the key yields '\0', which matches no type in QMark and so
                // scores 0.
                decimal ptd = QMark(rtl[i], rda[ii], PublicVars.CurPaperInfo.Struct.Skip(ii).FirstOrDefault(), diem[ii], out valid);
                // diemct records every compared question, including zeros, so its entries line up
                // with the sheet positions. Mark joins them with ';'.
                diemct.Add(ptd.ToString());
                // A question counts if it earned points or was judged a match, so an exact match
                // on a zero weight still raises cnt.
                if (ptd > 0 | valid)
                {
                    // i is zero-based. With From1 31 and No1 5, group 1 covers indices 30 to 34,
                    // which are questions 31 to 35. Questions outside both groups go to the base
                    // score.
                    if (i >= From1 - 1 && i < From1 + No1 - 1) diem2 += ptd;
                    else if (i >= From2 - 1 && i < From2 + No2 - 1) diem3 += ptd;
                    else diem1 += ptd;
                    cnt++;
                }
            }
            // With no groups configured, ho is 0 and every point is already in diem1. In that case
            // neither the combining step nor Minus applies.
            if (ho != 0)
            {
                switch (MarkOpt)
                {
                    // MarkOpt 1 adds the better group score whatever the sheet answered.
                    case 1: diem1 += Math.Max(diem2, diem3); break;
                    // MarkOpt 2 adds the better group only when the sheet did not answer both
                    // groups (ho 3).
                    case 2: if (ho != 3) diem1 += Math.Max(diem2, diem3); break;
                    case 3:
                        // When both groups are answered, MarkOpt 3 scores group 1 and MarkOpt 4
                        // group 2.
                        if (ho == 3) diem1 += diem2;
                        else diem1 += Math.Max(diem2, diem3);
                        break;
                    case 4:
                        if (ho == 3) diem1 += diem3;
                        else diem1 += Math.Max(diem2, diem3);
                        break;
                    default:
                        // This is the default option. When both optional groups are answered,
                        // the whole score becomes zero.
                        if (ho == 3) diem1 = 0;
                        else diem1 += Math.Max(diem2, diem3);
                        break;
                }
                // Minus applies after the groups are combined: a base of 6 plus a better group of
                // 2 gives 8, and Minus 10 turns that into 7.2.
                diem1 -= diem1 * Minus / 100;
            }
            // Both the rounding and the conversion table are applied in FinalScore, after group
            // selection and Minus.
            return FinalScore(diem1);
        }

        /// <summary>
        /// The stored score of a raw mark: rounded and kept within MinPoint..MaxPoint, or looked
        /// up in the subject's conversion table when it has one.
        /// </summary>
        public static decimal FinalScore(decimal diem1)
        {
            //Làm tròn điểm
            if (quidiem.Count == 0)
            {
                // With RoundMode 2, 7.2 becomes round(14.4) = 14, then 14/2 = 7.0, and 7.25
                // becomes round(14.5) = 15 away from zero, then 7.5. Clamping to MinPoint and
                // MaxPoint follows. A conversion table skips both the rounding and the clamping.
                diem1 = Math.Round(diem1 * RoundMode, MidpointRounding.AwayFromZero) / RoundMode;
                if (diem1 < MinPoint) diem1 = MinPoint;
                if (diem1 > MaxPoint) diem1 = MaxPoint;
            }
            else diem1 = QuiDiem.Convert(quidiem, diem1);
            return diem1;
        }

        /// <summary>
        /// Scores one baithi row against the loaded keys, writes ketqua and diemct into the row and
        /// returns the score. The caller writes diem.
        /// </summary>
        private static decimal Mark(Dictionary<string, object> dapan, DataRow bt,bool fitPP)
        {
            object rd = null;
            decimal float5=0;
            int i = 0;
            // Keys are taken in dictionary order so that the loop can index them. With an empty
            // dictionary, lkeys[0] throws inside the try, rd stays null and the method returns 0.
            var lkeys = dapan.Values.ToArray();
            // With fitPP, a made that has no key makes the indexer throw. rd then stays null, the
            // loop stops, 0 is returned, and ketqua and diemct keep their old values.
            do
            {
                try
                {
                    // With fitPP, only the key for the sheet's own exam code is used. Without it,
                    // every loaded key is tried and the highest score is kept with its ketqua
                    // and diemct.
                    if (fitPP && !SkipSwapCheck) rd = dapan[StringFunctions.AsString(bt["made"])];
                    else rd = lkeys[i];
                }
                catch
                {
                }
                if (rd != null)
                {
                    List<string> diemct = new List<string>();
                    int cnt;
                    decimal d = DoMark(bt["mamon"], rd, bt["traloi"], out cnt, out diemct);
                    // The first key is always recorded through i == 0, even with a negative score.
                    // On a tie, the later key's ketqua and diemct replace the earlier ones.
                    if (d >= float5 || i == 0)
                    {
                        float5 = d;
                        bt["ketqua"] = cnt;
                        bt["diemct"] = string.Join(";", diemct);
                    }
                    // Under SkipSwapCheck there is only one key, so one pass is enough.
                    if (fitPP || SkipSwapCheck) break;
                }
                // fitPP stops after the first pass even when no key was found, so other codes'
                // keys are never tried.
                if (fitPP) break;
            } while (++i < dapan.Count);
            return float5;
        }

        /// <summary>
        /// bailam.TableName must hold the subject Nbr (the caller sets it), because the keys are
        /// loaded once from it for the whole table.
        /// </summary>
        private static void DoMark(ref DataTable bailam, bool remark,bool fitPP)
        {
            // Each key holds the answers for all child subjects, so scoring keys are shared across
            // the rows.
            Dictionary<string, object> dapan = LoadDapan(bailam.TableName);
            decimal float5;
            if (!remark)
            {
                foreach (DataRow er in bailam.Rows)
                {
                    float5 = Mark(dapan, er, fitPP);
                    try
                    {
                        // diem is assigned only when it differs. A value that Convert.ToDecimal
                        // cannot read, such as DBNull, lands in the catch block and is
                        // overwritten.
                        if (Convert.ToDecimal(er["diem"]) != float5) er["diem"] = float5;
                    }
                    catch
                    {
                        er["diem"] = float5;
                    }
                }
            }
            else
            {
                // Re-marking only touches rows where xoa is 1 or where traloi0 differs from
                // traloi. Every other row keeps its stored results.
                foreach (DataRow dataRow in bailam.Select("xoa=1 Or traloi0<>traloi"))
                {
                    float5 = Mark(dapan, dataRow, fitPP);
                    try
                    {
                        if (Convert.ToDecimal(dataRow["diem"]) != float5) dataRow["diem"] = float5;
                    }
                    catch
                    {
                        dataRow["diem"] = float5;
                    }
                }
            }
        }

        /// <summary>
        /// Scores one answer text without touching the database rows. It uses whatever options the
        /// last LoadOption call set. A made without a key returns 0, cnt 0 and an empty diemct.
        /// Under SkipSwapCheck the only key is stored under "", so only an empty made finds it.
        /// </summary>
        public static decimal DoMarkOne(string mamon, string made, string traloi, out int cnt,out List<string> diemct)
        {
            Dictionary<string, object> dapan = LoadDapan(mamon);
            object rd = null;
            decimal float5 = 0;
            cnt = 0;
            try
            {
                rd = dapan[made];
            }
            catch
            {
            }
            diemct = new List<string>();
            if (rd != null) float5 = DoMark(mamon, rd, traloi, out cnt,out diemct);
            return float5;
        }

        public static int ReMark(string mamon,bool fitPP)
        {
            return DoMark(mamon, true, fitPP);
        }

        public static int DoMark(string mamon,bool fitPP)
        {
            return DoMark(mamon, false, fitPP);
        }

        /// <summary>
        /// Returns the number of rows saved. It returns -1 when a group runs past the question
        /// count, and 0 when the question count is zero and the StdPaper dialog is not confirmed
        /// with Yes.
        /// </summary>
        private static int DoMark(string mamon, bool remark,bool fitPP)
        {
            LoadOption(mamon);
            if (No1 != 0 || No2 != 0)
            {
                // The last question of a group is From + No - 1: From1 31 with No1 5 ends at 35,
                // which fails for a 30-question paper.
                if (From1 + No1 - 1 > PublicVars.CurPaperInfo.QuestCount)
                {
                    Program.StopWait();
                    MsgBox.Show("Nhiệm ý 1 không đúng, vào 'Môn thi/Xem-Sửa môn thi' để sửa lại!");
                    return -1;
                }
                if (From2 + No2 - 1 > PublicVars.CurPaperInfo.QuestCount)
                {
                    Program.StopWait();
                    MsgBox.Show("Nhiệm ý 2 không đúng, vào 'Môn thi/Xem-Sửa môn thi' để sửa lại!");
                    return -1;
                }
            }
            // The wait indicator is stopped before any message box and restarted only when marking
            // goes on.
            if (PublicVars.CurPaperInfo.QuestCount == 0)
            {
                Program.StopWait();
                MsgBox.Show("Nhập số câu hỏi cho môn thi!");
                if (new StdPaper() { SubjectID = PublicVars.CurPaperInfo.ID }.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                    return 0;
                Program.StartWait();
            }
            Config.RandString();
            int n = 0;
            foreach (SubSubject ss in PubFuncs.ChildListSubject())
            {
                // ifnull maps a null xoa to 0, so only rows with a negative xoa are left out.
                DataTable bailam = DbConnect.Select("Select * From vBaithi Where mamon=@0 And ifnull(xoa,0)>=0", ss.Nbr);
                bailam.TableName = ss.Nbr;
                DoMark(ref bailam, remark, fitPP);
                // Only rows that Mark or the diem update changed reach BatchSave. The update
                // matches rows on mamon and mautin.
                DataRow[] changed = bailam.AsEnumerable().Where(r => r.RowState == DataRowState.Modified).ToArray();
                n += DbConnect.BatchSave("Update baithi Set diem=@0, ketqua=@1, diemct=@2 Where mamon=@3 And mautin=@4", changed, "diem", "ketqua", "diemct", "mamon", "mautin");
            }
            Program.StopWait();
            return n;
        }

        private static string AnsConvert(object a)
        {
            return string.IsNullOrEmpty(StringFunctions.AsString(a)) ? "" : StringFunctions.AsString(a);
        }


        /// <summary>
        /// Builds a quoted, comma-separated list of troncl1 to troncl5, such as
        /// 'C','A','B','D','E'. A missing column contributes 'Z', and Substring(1) drops the
        /// leading comma.
        /// </summary>
        private static string GetAnswers(DataRow dr)
        {
            string s = "";
            for (int i = 1; i <= 5; i++)
            {
                try
                {
                    s += ",'" + AnsConvert(dr["troncl" + StringFunctions.AsString(i)]) + "'";
                }
                catch
                {
                    s += ",'Z'";
                }
            }
            return s.Substring(1);
        }

        #region Hoanvi
        private static bool KtColumn(DataTable src, string col)
        {
            if (src.Columns.IndexOf(col) < 0)
            {
                MsgBox.Show("Không tìm thấy cột " + col + ".", FormBase.ProductInfo.Value);
                return false;
            }
            return true;
        }

        /// <summary>
        /// For each question 1 to QuestCount of this made, checks that a row exists by cauhoi and
        /// by cautron. It then checks that the cautron row's troncl1 to troncl{socl} form a
        /// permutation of the first socl letters of abcde.
        /// </summary>
        private static bool KtHoanvi1de(DataTable scr, SubSubject mh,string made, int socl)
        {
            string tmp="abcde";
            DataRow[] dr;
            string[] ca = new string[socl];
            for (int i = 1; i <= mh.QuestCount; i++)
            {
                // The format arguments fill the template's slots as subject, question number, made
                // and the column to test.
                dr = scr.Select(string.Format(ktCauhoi, mh.Nbr,i,made,"cauhoi"));
                if (dr.Length == 0)
                {
                    MsgBox.Show("Đề " + made + ". Không tìm thấy câu hỏi " + StringFunctions.AsString(i), FormBase.ProductInfo.Value);
                    return false;
                }
                // The troncl values checked below come from the row whose cautron is i, not from
                // the cauhoi row.
                dr = scr.Select(string.Format(ktCauhoi, mh.Nbr, i, made, "cautron"));
                if (dr.Length == 0)
                {
                    MsgBox.Show("Đề " + made + ". Không tìm thấy câu trộn " + StringFunctions.AsString(i), FormBase.ProductInfo.Value);
                    return false;
                }
                //Kiem tra Cau tron dung abcde
                for (int j = 1; j <= socl; j++)
                {
                    // IndexOf with an empty string returns 0, so the Length test is what rejects
                    // blank or multi-character cells.
                    if (tmp.IndexOf(StringFunctions.LowerCase(StringFunctions.AsString(dr[0]["troncl" + StringFunctions.AsString(j)]))) < 0 || StringFunctions.AsString(dr[0]["troncl" + StringFunctions.AsString(j)]).Length!=1)
                    {
                        MsgBox.Show("Đề " + made + ". Hoán vị câu trộn " + StringFunctions.AsString(i) + " không đúng.", FormBase.ProductInfo.Value);
                        return false;
                    }
                    ca[j - 1] = StringFunctions.LowerCase(StringFunctions.AsString(dr[0]["troncl" + StringFunctions.AsString(j)]));
                }
                // After sorting, a true permutation reads a, b, c, and so on. With socl 4, the
                // letters B,D,A,C pass, while A,A,C,D fails at index 1 and reports B as missing.
                Array.Sort(ca);
                for (int j = 0; j < socl; j++)
                {
                    if (tmp[j] != ca[j][0])
                    {
                        MsgBox.Show("Đề " + made + ". Hoán vị câu trộn " + StringFunctions.AsString(i) + " thiếu lựa chọn " + StringFunctions.UpperCase(StringFunctions.AsString(tmp[j])) + ".", FormBase.ProductInfo.Value);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the required columns (troncl1 to troncl{nNoOfAnswers}). Then, for each child
        /// subject and each made in the group's dethi, it checks the row count and the
        /// permutations, stopping at the first failure.
        /// </summary>
        private static bool KtHoanvi(DataTable scr)
        {
            if (!KtColumn(scr, "mamon")) return false;
            if (!KtColumn(scr, "made")) return false;
            if (!KtColumn(scr, "cauhoi")) return false;
            if (!KtColumn(scr, "cautron")) return false;
            for (int i = 1; i <= nNoOfAnswers; i++)
            {
                if (!KtColumn(scr, "troncl" + StringFunctions.AsString(i))) return false;
            }
            DataTable dt = DbConnect.Select("Select * From Dethi Where mamon=@0", PublicVars.CurSubjectGroup.Nbr);
            if (dt.Rows.Count == 0)
            {
                MsgBox.Show("Chưa nhập mã đề.", FormBase.ProductInfo.Value);
                return false;
            }
            foreach (SubSubject mh in PubFuncs.ChildListSubject())
            {
                foreach (DataRow dr in dt.Rows)
                {
                    DataRow[] r1 = scr.Select(string.Format(ktMade, mh.Nbr,dr["made"]));
                    // Each made must have exactly QuestCount rows for the subject, so a duplicate
                    // or missing question fails here before the per-question checks run.
                    if(r1.Length!=mh.QuestCount)
                    {
                        MsgBox.Show("Mã đề " + StringFunctions.AsString(dr["made"]) + " không đúng số câu hỏi." + "\nSố câu trong đề thi (nhập): " + StringFunctions.AsString(PublicVars.CurPaperInfo.QuestCount) + "\nSố câu trong import: " + StringFunctions.AsString(r1.Length), FormBase.ProductInfo.Value);
                        return false;
                    }
                    if (!KtHoanvi1de(scr,mh,StringFunctions.AsString(dr["made"]),nNoOfAnswers)) return false;
                }
            }
            return true;
        }

        private static void SaveHoanvi(DataRow[] drs)
        {
            var con = DbConnect.Connection;
            // The shared connection is opened if needed so that the transaction can begin on it.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // All inserts share one transaction. If an insert throws, control leaves the using
            // block before Commit, and the transaction is disposed without committing.
            using (var tran = con.BeginTransaction())
            {
                using (var cmd = con.CreateCommand())
                {
                    foreach (DataRow dr in drs)
                    {
                        DbConnect.BatchSave(cmd, "Insert into hoanvi(mamon,made,cauhoi,cautron,troncl1,troncl2,troncl3,troncl4,troncl5) Values(@0,@1,@2,@3,@4,@5,@6,@7,@8)", dr["mamon"], dr["made"], dr["cauhoi"], dr["cautron"], AnsConvert(dr["troncl1"]), AnsConvert(dr["troncl2"]), AnsConvert(dr["troncl3"]), AnsConvert(dr["troncl4"]), AnsConvert(dr["troncl5"]));
                    }
                }
                // Commit runs only after every row has been inserted.
                tran.Commit();
            }
        }
        /// <summary>
        /// Imports hoanvi rows after KtHoanvi passes. Missing troncl columns beyond nNoOfAnswers
        /// are added so that SaveHoanvi can read all five.
        /// </summary>
        public static int ImportHoanvi(DataTable src)
        {
            if (src == null && !cancel)
            {
                MsgBox.Show("Chọn trang import không đúng!\nImport được 0 dòng.");
                return 0;
            }
            if (cancel) return 0;
            if (!KtHoanvi(src)) return 0;
            // A file for fewer than five options leaves the other permutation columns empty.
            for (int i = nNoOfAnswers + 1; i <= 5; i++) if (!src.Columns.Contains("troncl" + i)) src.Columns.Add("troncl" + i);
            // The count is the number of source rows handed to SaveHoanvi, not a count of
            // confirmed inserts.
            int cnt = 0;
            // Only subjects that have rows in the file are replaced. A child subject absent from
            // the file keeps its old hoanvi rows.
            foreach (SubSubject mh in PubFuncs.ChildListSubject())
            {
                var drs = src.Select(string.Format(ktMamon,mh.Nbr));
                if (drs.Length != 0)
                {
                    DbConnect.ExecSql("Delete From hoanvi where mamon=@0", mh.Nbr);
                    SaveHoanvi(drs);
                    cnt += drs.Length;
                }
            }
            return cnt;
        }

        #endregion

        #region Dethi
        private static bool KtDethi(DataTable scr)
        {
            if (!KtColumn(scr, "mamon")) return false;
            if (!KtColumn(scr, "made")) return false;
            return true;
        }

        /// <summary>
        /// Replaces the group's dethi rows with the file's rows that carry the group's mamon.
        /// </summary>
        public static int ImportDethi(DataTable src)
        {
            if (src == null && !cancel)
            {
                MsgBox.Show("Chọn trang import không đúng!\nImport được 0 dòng.");
                return 0;
            }
            if (cancel) return 0;
            if (!KtDethi(src)) return 0;
            // The delete runs before filtering, so a file with no rows for the group leaves dethi
            // empty.
            DbConnect.ExecSql("Delete From dethi where mamon=@0", PublicVars.CurSubjectGroup.Nbr);
            var drs = src.Select(string.Format(ktMamon,PublicVars.CurSubjectGroup.Nbr));
            int cnt = 0;
            foreach (DataRow dr in drs)
            {
                try
                {
                    // A row whose insert throws is skipped silently, and only successful inserts
                    // are counted.
                    DbConnect.ExecSql("Insert into dethi (mamon,made) values (@0,@1)", StringFunctions.AsString(dr["mamon"]), StringFunctions.AsString(dr["made"]));
                    cnt++;
                }
                catch
                {

                }
            }
            return cnt;
        }
    #endregion

        #region Dapan
        /// <summary>
        /// For each child subject, the file must have exactly QuestCount rows and a row for each
        /// cauhoi from 1 to n. Together these rule out duplicates and gaps.
        /// </summary>
        private static bool KtDapan(DataTable scr)
        {
            if (!KtColumn(scr, "mamon")) return false;
            if (!KtColumn(scr, "cauhoi")) return false;
            if (!KtColumn(scr, "dapan")) return false;
            foreach (SubSubject mh in PubFuncs.ChildListSubject())
            {
                int n = scr.Select(string.Format(ktMamon,mh.Nbr)).Length;
                if (n != mh.QuestCount)
                {
                    MsgBox.Show("Không đúng số câu hỏi." + "\nSố câu trong đề thi (nhập):" + StringFunctions.AsString(mh.QuestCount) + "\nSố câu trong import:" + StringFunctions.AsString(n), FormBase.ProductInfo.Value);
                    return false;
                }
                //Kiem tra tung cau
                for (int i = 1; i <= n; i++)
                {
                    if (scr.Select(string.Format(ktDapan, mh.Nbr, i)).Length == 0)
                    {
                        MsgBox.Show("Không tìm thấy câu hỏi " + StringFunctions.AsString(i), FormBase.ProductInfo.Value);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces each child subject's standard key (empty made) with the file's rows.
        /// </summary>
        public static int ImportDapan(DataTable src)
        {
            if (src == null && !cancel)
            {
                MsgBox.Show("Chọn trang import không đúng!\nImport được 0 dòng.");
                return 0;
            }
            if (cancel) return 0;
            if (!KtDapan(src)) return 0;
            int cnt = 0;
            foreach(SubSubject mn in PubFuncs.ChildListSubject())
            {
                var drsm = src.Select("Convert(mamon,'System.String')='"+mn.Nbr+"'");
                if (drsm.Length != 0)
                {
                    // Only the standard rows are deleted; keys stored for a specific made are
                    // kept.
                    DbConnect.ExecSql("Delete From dapan Where mamon=@0 And (made is null Or made='')", mn.Nbr);
                    var con = DbConnect.Connection;
                    if (con.State != ConnectionState.Open)
                    {
                        con.Open();
                    }
                    using (var tran = con.BeginTransaction())
                    {
                        using (var cmd = con.CreateCommand())
                        {
                            foreach (DataRow dr in drsm)
                            {
                                // The answer goes through FromDS, and diemtru is written as 1, so
                                // LoadDapan's permutation query uses 'ABCDE' as cthuc for these
                                // rows.
                                DbConnect.BatchSave(cmd, "Insert Into dapan(mamon,made,cauhoi,dapan,diem1,diem2,diem3,diem4,diem5,diemtru) Values(@0,'',@1,@2,@3,@4,@5,@6,@7,@8)",
                                            mn.Nbr, dr["cauhoi"], FromDS(dr["dapan"]), GetDiemi(dr, 1), GetDiemi(dr, 2), GetDiemi(dr, 3), GetDiemi(dr, 4), GetDiemi(dr, 5),1);
                                cnt++;
                            }
                        }
                        tran.Commit();
                    }
                }
            }
            return cnt;
        }

        /// <summary>
        /// Normalises an imported answer: upper case, comma turned into a decimal point, and
        /// trimmed, so "2,5" becomes "2.5".
        /// </summary>
        private static string FromDS(object rdapan)
        {
            string s1 = StringFunctions.AsString(rdapan).ToUpper().Replace(",", ".").Trim();
            // Four or more S/D/Đ characters are read as true/false flags for the options.
            if (s1.Length >= 4 && s1.All(x => x == 'S' || x == 'D' || x == 'Đ')) //đa lựa chọn
            {
                // Each D or Đ at position i becomes the i-th letter of ABCDE, so "DSDS" becomes
                // "AC". Positions past the fifth give nothing.
                var s2 = s1.Select((x, i) => "ABCDE".Length > i && (x == 'D' || x == 'Đ') ? "ABCDE"[i].ToString() : "").ToArray();
                return string.Join("", s2);
            }
            else
            {
                return s1;
            }
        }

        /// <summary>
        /// Checks one made: each cautron from 1 to socau must have a row, non-numeric answers must
        /// be letters A to E, and any weight that is present must convert to decimal.
        /// </summary>
        private static bool KtDapan1de(DataTable scr,string mamon, string made, int socau)
        {
            bool hasDiem = scr.Columns.IndexOf("diem1") >= 0;
            for (int i = 1; i <= socau; i++)
            {
                // Only the first matching row is checked. Duplicates are caught earlier by
                // KtDapanAll's row count.
                var dr = scr.AsEnumerable().Where(r => StringFunctions.AsString(r["mamon"]) == mamon && StringFunctions.AsString(r["made"]) == made && StringFunctions.AsString(r["cautron"])==StringFunctions.AsString(i)).ToArray();
                if (dr.Length == 0)
                {
                    MsgBox.Show("Đề " + made + ". Không tìm thấy câu trộn " + i, FormBase.ProductInfo.Value);
                    return false;
                }
                //Kiem tra cau tra loi dung
                if (StringFunctions.ParseDec(StringFunctions.AsString(dr[0]["dapan"])) == 0 && StringFunctions.AsString(dr[0]["dapan"]) != "0")
                {
                    // Answers that parse to a nonzero number, or are exactly "0", count as numeric
                    // and skip this letter test.
                    var dapan = FromDS(dr[0]["dapan"]);
                    // An empty answer passes the test.
                    if (dapan.ToUpper().Any(x => !"ABCDE".Contains(x))
                         && dapan?.Length > 0)
                    {
                        MsgBox.Show($"Đề {made}. Đáp án câu trộn {i} ({dapan}) không đúng.", FormBase.ProductInfo.Value);
                        return false;
                    }
                }
                if (hasDiem)
                {
                    try
                    {
                      for (int j = 1; j <= 5; j++)
                        {
                            if (scr.Columns.Contains("diem" + j) && StringFunctions.AsString(dr[0]["diem" + j]) != "")
                            {
                                // The conversion is only a test: a value such as "x" throws into
                                // the catch block, which reports the question.
                                Convert.ToDecimal(dr[0]["diem" + j]);
                            }
                        }
                    }
                    catch
                    {
                        MsgBox.Show("Đề " + made + ". Điểm ở câu hỏi " + StringFunctions.AsString(i) + " không đúng.", FormBase.ProductInfo.Value);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Missing diem1 to diem5 columns are added as empty columns so that GetDiemi and
        /// KtDapan1de can read every weight. Then every made is checked for each child subject.
        /// </summary>
        private static bool KtDapanAll(DataTable scr,List<string> dethi)
        {
            if (!KtColumn(scr, "mamon")) return false;
            if (!KtColumn(scr, "made")) return false;
            if (!KtColumn(scr, "cautron")) return false;
            if (!KtColumn(scr, "dapan")) return false;
            if (!scr.Columns.Contains("diem1")) scr.Columns.Add("diem1");
            if (!scr.Columns.Contains("diem2")) scr.Columns.Add("diem2");
            if (!scr.Columns.Contains("diem3")) scr.Columns.Add("diem3");
            if (!scr.Columns.Contains("diem4")) scr.Columns.Add("diem4");
            if (!scr.Columns.Contains("diem5")) scr.Columns.Add("diem5");
            var lss = PubFuncs.ChildListSubject();
            DataRow[] r1;
            foreach (SubSubject mh in lss)
            {
                foreach (string made in dethi)
                {
                    r1 = scr.Select(string.Format(ktMade, mh.Nbr,made));
                    if (r1.Length != mh.QuestCount)
                    {
                        MsgBox.Show("Mã đề " + made + " không đúng số câu hỏi." + "\nSố câu trong đề thi (nhập): " + mh.QuestCount + "\nSố câu trong import: " + StringFunctions.AsString(r1.Length), FormBase.ProductInfo.Value);
                        return false;
                    }
                    if (!KtDapan1de(scr, mh.Nbr, made, mh.QuestCount)) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Imports keys for specific made values, in either long or wide layout, replacing each
        /// subject's rows that have a non-empty made.
        /// </summary>
        public static int ImportDapanAll(DataTable data)
        {
            //Lay dethi
            List<string> dethi = DbConnect.Select("Select * From Dethi Where mamon=@0", PublicVars.CurSubjectGroup.Nbr).AsEnumerable().Select(x=>x["made"].ToString()).ToList();
            if (dethi.Count == 0)
            {
                MsgBox.Show("Chưa nhập mã đề.", FormBase.ProductInfo.Value);
                return 0;
            }
            DataTable src = data;
            // If every made in dethi is a column name, the file is in wide layout. For example,
            // made values 101 and 102 with columns mamon, cautron, 101 and 102 are first unfolded
            // into long rows.
            if (dethi.All(d => src.Columns.Contains(d)))
            {
                src = ImportDapanNgang(src, dethi);
                if (src == null) return 0;
            }
            if (!KtDapanAll(src, dethi)) return 0;
            var lss = PubFuncs.ChildListSubject();
            int cnt = 0;
            foreach (SubSubject mh in lss)
            {
                var drs = src.AsEnumerable().Where(r => StringFunctions.AsString(r["mamon"]) == mh.Nbr).ToArray();
                if (drs.Length != 0)
                {
                    // Only rows with a non-empty made are deleted, so the standard key survives
                    // this import.
                    DbConnect.ExecSql("Delete From dapan Where mamon=@0 And made is not null And made<>''", mh.Nbr);
                    var con = DbConnect.Connection;
                    if (con.State != ConnectionState.Open)
                    {
                        con.Open();
                    }
                    using (var tran = con.BeginTransaction())
                    {
                        using (var cmd = con.CreateCommand())
                        {
                            foreach (DataRow dr in drs)
                            {
                                // cautron is stored as cauhoi, so each made's key is kept in that
                                // paper's own question order.
                                cnt += DbConnect.BatchSave(cmd,
                                            "Insert Into dapan(mamon,made,cauhoi,dapan,diem1,diem2,diem3,diem4,diem5,diemtru) Values(@0,@1,@2,@3,@4,@5,@6,@7,@8,@9)",
                                            mh.Nbr, dr["made"], dr["cautron"], FromDS(dr["dapan"]), GetDiemi(dr, 1), GetDiemi(dr, 2), GetDiemi(dr, 3), GetDiemi(dr, 4), GetDiemi(dr, 5),1);
                            }
                        }
                        tran.Commit();
                    }
                }
            }
            return cnt;
        }
        #endregion

        #region Dapan Ngang
        /// <summary>
        /// Reads weight i from diem{i}. When diem{i} is missing, weight 1 falls back to a single
        /// diem column and the other weights are 0, so a file with only diem 0.25 gives 0.25, 0, 0,
        /// 0, 0.
        /// </summary>
        private static Func<DataRow, int, decimal> GetDiemi = (r, i) =>
        {
            return (!r.Table.Columns.Contains("diem" + i)) ? (i == 1 && r.Table.Columns.Contains("diem") ? StringFunctions.ParseDec(r["diem"]) : 0) : StringFunctions.ParseDec(r["diem" + i]);
        };
        /// <summary>
        /// Unfolds a wide file: each source row becomes one row per made, with that made's column
        /// as dapan. Returns null when cautron or mamon is missing, which makes the caller import
        /// nothing.
        /// </summary>
        public static DataTable ImportDapanNgang(DataTable src, List<string> dethi)
        {
            if (!KtColumn(src, "cautron")) return null;
            if (!KtColumn(src, "mamon")) return null;
            DataTable tbcv = new DataTable();
            tbcv.Columns.Add("mamon");
            tbcv.Columns.Add("made");
            tbcv.Columns.Add("cautron", typeof(int));
            tbcv.Columns.Add("dapan");
            Enumerable.Range(1, 5).ToList().ForEach(i => tbcv.Columns.Add("diem" + i.ToString(), typeof(decimal)));
            // 40 source rows and 3 codes give 120 rows. The weights are copied only where the
            // source has the matching diem column.
            src.AsEnumerable().ToList().ForEach(r =>
            {
                dethi.ForEach(de =>
                {
                    DataRow dr = tbcv.NewRow();
                    dr["mamon"] = r["mamon"];
                    dr["made"] = de;
                    dr["cautron"] = r["cautron"];
                    dr["dapan"] = r[de];
                    Enumerable.Range(1, 5).ToList().ForEach(d =>
                    {
                        if (src.Columns.Contains("diem" + d)) dr["diem" + d] = r["diem" + d];
                    });
                    tbcv.Rows.Add(dr);
                });
            });
            return tbcv;
        }
        #endregion

        private static bool cancel = false;
        private static string[] texts = { "Import Danh Sách Đề Thi", "Import Công Thức Hoán Vị", "Import Danh Đáp Án Đề Chuẩn", "Import Đáp Án (Từng Đề Riêng)"};
        /// <summary>
        /// type 0 imports dethi, 1 hoanvi, 2 the standard dapan, and any other value the dapan for
        /// each made. It returns true once an import has run, even when it imported 0 rows.
        /// </summary>
        public static bool DoImport(int type)
        {
            LoadOption("");
            string small = "\n(Nếu file Excel thì nằm trong Sheet tên Data)";
            // The message only tells the user which columns the chosen type expects.
            switch (type)
            {
                case 0:
                    MsgBox.Show("Chọn file có cấu trúc: 'mamon,made'." + small, FormBase.ProductInfo.Value);
                    break;
                case 1:
                    MsgBox.Show("Chọn file có cấu trúc: 'mamon,made,cauhoi,cautron,troncl1,troncl2,troncl3,troncl4,troncl5'." + small, FormBase.ProductInfo.Value);
                    break;
                case 2:
                    MsgBox.Show("Chọn file có cấu trúc: 'mamon,cauhoi,dapan,diem1,diem2,diem3,diem4,diem5'." + small, FormBase.ProductInfo.Value);
                    break;
                default:
                    MsgBox.Show("Chọn file có cấu trúc: 'mamon,made,cautron,dapan,diem1,diem2,diem3,diem4,diem5'\nHoặc dạng ngang 'mamon,cautron,<các mã đề>,diem1,diem2,diem3,diem4,diem5'." + small, FormBase.ProductInfo.Value);
                    break;

            }
            string f = SelvaRa.Vars.OpenFile();
            if (f != "")
            {
                DataTable src = null;
                try
                {
                    // The rows are read from the sheet named data. Any failure ends the import
                    // after the message.
                    src = DraraRio.Data.ExternalData.ReadData(f, "data", "YES");
                }
                catch(Exception ex)
                {
                    // A "File in use" error is shown as its own message; any other error shows the
                    // exception text.
                    MsgBox.Show(ex.Message.Contains("File in use") ? "File đang mở, vui lòng đóng Excel trước!" : ex.Message);
                    return false;
                }
                IEnumerable<DataRow> drs;
                if (type != 0 && PublicVars.CurPaperInfo.IsGroup)
                {
                    // For a group paper, rows for any child subject are accepted. Exam-code import
                    // always filters on the group's code, which ImportDethi replaces.
                    drs = src.AsEnumerable().Where(r => PubFuncs.ChildListSubject().FirstOrDefault(m => m.Nbr == StringFunctions.AsString(r["mamon"])) != null);
                }
                else
                {
                    // For type 0 the rows must carry the group's Nbr. For other types on a
                    // non-group paper, they must carry the paper's Nbr.
                    drs = src.AsEnumerable().Where(r => StringFunctions.AsString(r["mamon"]) == (type == 0 ? PublicVars.CurSubjectGroup.Nbr : PublicVars.CurPaperInfo.Nbr));
                }
                if (cancel)
                {
                    Program.StopWait();
                    return false;
                }
                // drs is lazy, so this Count evaluates the filter, and CopyToDataTable evaluates
                // it again. The zero check also keeps CopyToDataTable from receiving no rows.
                if (drs.Count() == 0)
                {
                    Program.StopWait();
                    MsgBox.Show("Chọn trang import không đúng!\nImport được 0 dòng.");
                    return false;
                }
                // Copying makes an independent table that contains only the filtered rows, which
                // the import methods then read and may extend with columns.
                src = drs.CopyToDataTable();
                //Make = 0206, Ecxel doc ra nhieu khi la so.
                if (src.Columns.Contains("made") && src.Columns["made"].DataType!=typeof(string))
                {
                    // A numeric made column is renamed and replaced with a text column, so the
                    // later filters and inserts compare text.
                    src.Columns["made"].ColumnName = "__made";
                    src.Columns.Add("made");
                    // ToList forces the lazy Select to run, which assigns made for each row as the
                    // integer text of __made (206 becomes "206").
                    src.AsEnumerable().Select(r => r["made"] = StringFunctions.ParseInt(r["__made"],0).ToString()).ToList();
                }
                int n = 0;
                try
                {
                    switch (type)
                    {
                        case 0:
                            n = ImportDethi(src);
                            break;
                        case 1:
                            n = ImportHoanvi(src);
                            break;
                        case 2:
                            n = ImportDapan(src);
                            break;
                        default:
                            n = ImportDapanAll(src);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Program.StopWait();
                    throw ex;
                }
                Program.StopWait();
                MsgBox.Show("Đã import thành công: " + StringFunctions.AsString(n) + " dòng.", FormBase.ProductInfo.Value);
                Program.StopWait();
                return true;
            }
            return false;
        }
        #region Table KeyList
        public static int ImportCommon(string path, string table, string keylist)
        {
            return 0;
        }
        #endregion
    }
}
