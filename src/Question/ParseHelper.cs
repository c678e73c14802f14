/*
 * Turns a Word document of exam questions into DataTable rows and database group records.
 * Save(Document, ...) first normalises the text with CorrectRange. It then cuts the content into
 * groups at "[<g>]" tags and into questions at "[<br>]" tags. Each piece goes to mSave when it
 * contains "(<1>)", meaning a stem with numbered child questions, or to sSave otherwise, and mSave
 * calls sSave again for each child. All searching runs through FindOrReplaceText, which drives
 * Word's Find on the application Selection, so every search moves the user's selection and
 * positions are character offsets in the document. A broken rule yields a message starting with
 * "ERR:" that stops the run, while other messages are collected as warnings and returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Security.Cryptography;
using Aspose.Words;
using DataTable = System.Data.DataTable;
using DataColumn = System.Data.DataColumn;
using Document = Microsoft.Office.Interop.Word.Document;
using Range = Microsoft.Office.Interop.Word.Range;
using SelvaRa.WordApp;
using SelvaRa.Common;
using System.Linq;
using Newtonsoft.Json;
using LiteDB;

namespace SelvaRa.Question
{
    using WordApp = Microsoft.Office.Interop.Word;

    static class ParseHelper
    {
        public const int ABCDELen = 14;
        public const int MaxChildren = 99;
        /// <summary>
        /// Width that QuestionNbr is zero-padded to, so question 7 becomes "000007".
        /// </summary>
        public const int NbrLen = 6;
        /// <summary>
        /// Separates questions; Save splits both the plain document text and the Word range on it.
        /// </summary>
        public const string BreakTag = "[<br>]";
        public const string GroupStartTag = "[<g>]";
        public const string GroupEndTag = "[</g>]";
        /// <summary>
        /// Any occurrence, in any letter case, marks the question row with HasMedia.
        /// </summary>
        public const string MediaTag = "{media}";
        /// <summary>
        /// Three spellings of the question prefix, which getOrderNumber tries in the order
        /// uniOrder, abcOrder, vniOrder.
        /// </summary>
        private const string abcOrder = "c©u";
        private const string vniOrder = "caâu";
        private const string uniOrder = "câu";
        /// <summary>
        /// Marker character that InsertTags puts before fields and RemoveTags deletes; getOptionPos
        /// also splits option text on it.
        /// </summary>
        private const string SpecQuot="`";
        /// <summary>
        /// The order fixes each option's number (A. is 1) and its bit in a multi-answer value (A.
        /// is bit 0).
        /// </summary>
        private static string[] answerSymbols = new string[] { "A.", "B.", "C.", "D.", "E." };

        /// <summary>
        /// Builds a case-insensitive pattern: optional spaces, the given prefix, a number with no
        /// leading zero, then one of : ) - . and trailing spaces; with prefix "câu", the text "câu
        /// 12: ..." yields the match "câu 12: ".
        /// </summary>
        static Func<string, Regex> regFind = prx =>
            new Regex("^\\s*" + prx + @"\s*([1-9][0-9]*)(:|\)|-|\.)\s*", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Merges runs that share formatting, then removes every BreakTag, passing each hit to the
        /// ReplaceHandler callback.
        /// </summary>
        private static void createBookmarks(Aspose.Words.Document doc)
        {
            doc.JoinRunsWithSameFormatting();
            doc.Range.Replace(new Regex(Regex.Escape(BreakTag)), "", new Aspose.Words.Replacing.FindReplaceOptions()
            {
                ReplacingCallback = new ReplaceHandler("breaktag", true)
            });
        }
        /// <summary>
        /// Searches from start through Selection.Find and returns the character offset where text
        /// begins, or -1 when nothing is found; when replaceText is given, Find wraps around and
        /// replaces every hit. Without a replacement, a hit inside a table raises an exception
        /// unless the text is a tag fragment.
        /// </summary>
        public static int FindOrReplaceText(this WordApp.Range oRange, object text, int start = -1, object replaceText = null)
        {
            // An answer symbol counts only after a blank or one of these control characters.
            string aCh = "\0 \a \f \r \n \t \v" + Convert.ToChar(160);
            // By default the search runs once to the end and replaces nothing; both settings
            // change below when a replacement is given.
            object replArt = WordApp.WdFindWrap.wdFindStop;
            object replType = WordApp.WdReplace.wdReplaceNone;
            object bFalse = false;
            if (replaceText != null)
            {
                replArt = WordApp.WdFindWrap.wdFindContinue;
                replType = WordApp.WdReplace.wdReplaceAll;
            }
            object bWildcard = false;
            object bType = true;
            WordApp.Range wRng = oRange.Clone(start, 0);
            // The search works on the application Selection, so the clone is selected first; the
            // caller's selection moves as a side effect.
            wRng.Select();

            {
                WordApp.Find finder = wRng.Application.Selection.Find;
                while (true)
                {
                    try
                    {
                        // The positional arguments of Find.Execute here search forward, ignore
                        // case and do not use wildcards, so text is matched literally.
                        finder.Execute(text, bFalse, bFalse, ref bFalse, bFalse, bFalse, ref bType, replArt, bFalse, replaceText, replType, bFalse, bFalse, bFalse, bFalse);
                    }
                    catch
                    {
                        // If Execute throws, the older ExecuteOld entry point is tried with the
                        // same search.
                        wRng.Application.Selection.Find.ExecuteOld(ref text, ref bWildcard, bType, bFalse, bFalse, bFalse, bType, replArt, bFalse, ref replaceText, ref replType);
                    }
                    if (!wRng.Application.Selection.Find.Found) break;
                    int pos = wRng.Application.Selection.Start;
                    // Reads the single character just before the hit for the boundary test below.
                    wRng.SetRange(pos - 1, pos);
                    string chr = wRng.Text ?? "";
                    // When the character just before an answer symbol is neither blank nor one of
                    // the control characters listed in aCh, this hit is skipped and the search
                    // resumes after it, so an embedded "A." (as in "DNA.") is not an option.
                    if (pos > 0 && (answerSymbols.Contains(text.AsString())) && chr.Trim() != "" && aCh.IndexOf(chr.Trim()) < 0)
                    {

                        start = wRng.End + 1;
                        wRng.SetRange(pos + 1, pos + 1);
                    }
                    else
                    {
                        // Tags that are substrings of "{<>}[<>]", such as "[<" or ">]", may sit in
                        // a table; any other searched text found there is rejected with an error.
                        if (replaceText == null && !"{<>}[<>]".Contains(text.AsString()) && wRng.Application.Selection.Information[WordApp.WdInformation.wdWithInTable])
                            throw new Exception(string.Format("Ký hiệu {0} không được đặt trong table", text));
                        return pos;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Collects every start offset of tag in ascending order by restarting the search one
        /// character past the previous hit; it ends when FindOrReplaceText returns -1.
        /// </summary>
        static List<int> findAllTags(Range range, string tag)
        {
            List<int> res = new List<int>();
            for (int pos = range.FindOrReplaceText(tag); pos >= 0; pos = range.FindOrReplaceText(tag, pos + 1))
            {
                res.Add(pos);
            }

            return res;
        }
        /// <summary>
        /// Finds the option symbols A. to E. in that order and stops at the first one that is
        /// missing or lies at or beyond range.End, so "A. B. D." yields only A and B. Returns the
        /// hits sorted by position, records in skipSwap whether each symbol is italic, and sets
        /// theAnswer from the underlined symbols.
        /// </summary>
        public static List<KeyValuePair<string, int>> getAnswers(WordApp.Range range, ref int theAnswer, ref Dictionary<string, bool> skipSwap)
        {
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            skipSwap.Clear();
            // Stays at the default when no symbol is underlined.
            theAnswer = PublicVars.DefaultAns;
            List<int> CorrAns = new List<int>();
            foreach (string snb in answerSymbols)
            {
                int pos = range.FindOrReplaceText(snb);
                if (pos < 0 || pos >= range.End) break;
                list.Add(new KeyValuePair<string, int>(snb, pos));
                WordApp.Range r = range.Clone(pos, pos + 1);
                // An italic symbol (any nonzero Italic value) is recorded as true; sSave turns
                // this into SwapYN = false for that option.
                skipSwap.Add(snb, r.Font.Italic != 0);
                if (r.Font.Underline != WordApp.WdUnderline.wdUnderlineNone)
                {
                    CorrAns.Add(Array.IndexOf(answerSymbols, snb));
                }
            }
            if (CorrAns.Count == 1)
            {
                // One underlined symbol gives its 1-based number: an underlined C. gives 3.
                theAnswer = CorrAns[0] + 1;
            }
            else if (CorrAns.Count > 1)
            {
                // Several underlined symbols set bit 5 (32) as a multi-answer flag plus one bit
                // per symbol: A. and C. give 32 | 1 | 4 = 37.
                theAnswer = 0b100000;
                foreach (int i in CorrAns)
                {
                    theAnswer |= (int)Math.Pow(2, i);
                }
            }
            // Sorted by offset so callers can end each option where the next symbol starts.
            list = list.OrderBy(r => r.Value).ToList();
            return list;
        }
        /// <summary>
        /// Turns space-separated key=value words into JSON members: a=`x` becomes "a":"x", with
        /// backticks made into quotes and commas into dots, so 2,5 becomes 2.5; words without = are
        /// dropped.
        /// </summary>
        private static string toJsonStr(string inp)
        {
            var words = inp.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Where(x => x.Contains("="))
                  .Select(x =>
                  {
                      string[] s = x.Split('=');
                      return "\"" + s[0] + "\":" + s[1].Replace(SpecQuot, "\"").Replace(",", ".");
                  });
            return String.Join(",", words.ToArray());
        }

        /// <summary>
        /// Reads the option tag "[&lt;O ... &gt;]" in range into option, filling keys "a", "c", "m"
        /// and "d" from Answer, Topic, Mental and Degree. Returns the tag's start offset, or 0 when
        /// there is no tag or no usable key/value pair.
        /// </summary>
        public static int getOptionPos(WordApp.Range range, ref Hashtable option)
        {
            option = new Hashtable();
            int start = range.FindOrReplaceText("[<O ");
            int end = range.FindOrReplaceText(">]");
            // Missing tags make both offsets -1, and a closing mark before the opening one gives a
            // negative difference; either way nothing is read.
            if (end - start <= 0)
            {
                return 0;
            }

            WordApp.Range r = range.Clone(start, end);
            // Upper-cases the tag text, strips its delimiters and splits it on backticks, keeping
            // each piece's index; spaces inside pieces are removed.
            List<aq<int,string>> sss = r.Text.AsString().ToUpper().Replace("[<O", "").Replace(">]", "").Split(new string[] { SpecQuot, SpecQuot }, StringSplitOptions.RemoveEmptyEntries)
                        .Select((x,i) => new aq<int,string>( i, x.Trim().Replace(" ", ""))).ToList();
            // A two-character piece containing =, such as "A=", followed by a piece without =
            // becomes a JSON member: [<O A=`B` D=`3`>] gives pieces "A=", "B", "D=", "3" and
            // members "A":"B" and "D":"3".
            var words = sss.Where(x => x.v.Contains("=") && x.v.Length == 2 && x.i < sss.Count-1 && !sss[x.i+1].v.Contains("="))
                              .Select(x => "\"" + x.v.Replace("=", "\":\"") + sss[x.i+1].v + "\"");
            if (!words.Any()) return 0;

            // The members are deserialised into QuestionProps, which decides which key fills which
            // property.
            QuestionProps prop = JsonConvert.DeserializeObject<QuestionProps>("{" + String.Join(",", words) + "}");
            if (!string.IsNullOrEmpty(prop.Answer))
            {
                decimal val = prop.Answer.ParseDec();
                // An answer of "0" is stored as int.MaxValue, so sSave still sees a nonzero
                // answer; any other nonzero number is scaled by 10000 and floored, so 2.5 becomes
                // 25000; otherwise a single letter A to E gives its 1-based number.
                if (prop.Answer == "0")
                {
                    option.Add("a", int.MaxValue);
                }
                else if (val != decimal.Zero)
                    option.Add("a", (int)Math.Floor(val * 10000));
                else if (prop.Answer.Length == 1)
                {
                    if ("ABCDE".Contains(prop.Answer[0]))
                        option.Add("a", "ABCDE".IndexOf(prop.Answer[0]) + 1);
                }
                else
                {
                    // Only A to E are kept, sorted; any other character makes the counts differ,
                    // and then no answer is stored.
                    List<char> lst = prop.Answer.AsEnumerable().Where(x => x >= 'A' && x <= 'E').OrderBy(x => x).ToList();
                    if (lst.Count == prop.Answer.Length)
                    {
                        // Same encoding as getAnswers: "AC" gives 32 | 1 | 4 = 37, and a repeated
                        // letter sets its bit only once.
                        int ans = 0b100000;
                        "ABCDE".AsEnumerable().Select((x, i) =>
                        {
                            // ToList forces the Select to run; each lambda sets the bit for its
                            // letter and returns a value that is ignored.
                            if (lst.Contains(x))
                                ans |= (int)Math.Pow(2, i);
                            return false;
                        }).ToList();
                        option.Add("a", ans);
                    }
                }
            }
            if (!prop.Topic.IsEmptyString())
            {
                option.Add("c", prop.Topic);
            }
            if (!prop.Mental.IsEmptyString())
            {
                option.Add("m", prop.Mental);
            }
            if (!prop.Degree.IsEmptyString())
            {
                option.Add("d", prop.Degree);
            }
            // The tag's start, which sSave and mSave use as the new end of the question text.
            return start;
        }


        /// <summary>
        /// Returns the leading question label, such as "câu 3: ", matched on the text after TrimAll
        /// and LowerCase and trying the three prefixes in turn, or "" when none matches. Callers
        /// add its length to the range start to skip it; msg is not assigned here.
        /// </summary>
        private static string getOrderNumber(WordApp.Range range, ref string msg)
        {
            string txt = range.Text.TrimAll().LowerCase();
            Match m = regFind(uniOrder).Match(txt);
            if (m.Success && m.Groups.Count > 0)
            {
                return m.Groups[0].Value;
            }
            m = regFind(abcOrder).Match(txt);
            if (m.Success && m.Groups.Count > 0)
            {
                return m.Groups[0].Value;
            }
            m = regFind(vniOrder).Match(txt);
            if (m.Success && m.Groups.Count > 0)
            {
                return m.Groups[0].Value;
            }

            return "";
        }
        /// <summary>
        /// Normalises the whole document before parsing: manual page breaks ("^m") and non-breaking
        /// spaces become spaces, vertical-tab line breaks become paragraph marks, and two more
        /// strings become "A." so getAnswers can find them. InsertTags runs last, after all
        /// replacements.
        /// </summary>
        public static void CorrectRange(Document doc)
        {
            object t1 = "^m", t2=" ";
            doc.Content.FindOrReplaceText(t1, 0, t2);
            t1 = Convert.ToChar(160).ToString();
            doc.Content.FindOrReplaceText(t1, 0, t2);
            t2 = "\r"; t1 = "\u000b";
            doc.Content.FindOrReplaceText(t1, 0, t2); 
            t1 = "а.";t2 = "A.";
            doc.Content.FindOrReplaceText(t1, 0, t2);
            t1 = "А.";
            doc.Content.FindOrReplaceText(t1, 0, t2);
            InsertTags(doc);
        }
        /// <summary>
        /// Parses a whole document into rows of tb, numbering questions from startNum, and returns
        /// the first "ERR:" message or else the collected warnings. Rows added before an error stay
        /// in tb.
        /// </summary>
        public static string Save(Document doc, DataTable tb, int startNum)
        {
            string[] ss = doc.Content.Text.Split(new string[] { BreakTag }, StringSplitOptions.RemoveEmptyEntries);
            // More than 100 pieces between break tags are refused before the document is changed.
            if (ss.Length > 100)
                return string.Format("ERR:Đã nhập {0} câu.\nĐể đạt hiệu quả cao, vui lòng nhập tối đa 100 câu/lần!", ss.Length);

            // CorrectRange runs before the tag searches, so every offset below refers to the
            // corrected text.
            CorrectRange(doc);
            List<int> grpTags = findAllTags(doc.Content, GroupStartTag);


            if (grpTags.Count > 0)
            {
                // Non-blank text before the first group tag is an error; with no group tags the
                // list gets 0, so the whole document is one group.
                if (grpTags[0] > 0)
                {
                    WordApp.Range rr = doc.Content.Clone(0, grpTags[0]);
                    if (rr != null && !rr.Text.IsEmptyString())
                        return "ERR:Phải có ký hiệu nhóm ở đầu nội dung";
                }
            }else
                grpTags.Add(0);

            string grpErrMsg = "";
            List<KeyValuePair<int, object>> grps = new List<KeyValuePair<int, object>>();
            int startQuesNum = startNum;
            // Group numbers continue after the bank's existing groups: with SBank.GroupCount at 3,
            // the groups here are numbered 4, 5 and so on, and never below 1.
            int grpCount = Math.Max(1, SBank.GroupCount + 1);
            for (int gpi = 0; gpi < grpTags.Count; gpi++)
            {
                // Each group runs from its tag up to the next group tag; the last group passes 0
                // as the end.
                Range grpRange = doc.Content.Clone(grpTags[gpi], gpi == grpTags.Count - 1 ? 0 : grpTags[gpi + 1]);
                List<int> quesTags;
                if (grpTags.Count>0)
                {
                    // Skips the group tag itself when the group text contains it.
                    if (grpRange.Text?.ToLower()?.IndexOf(GroupStartTag.ToLower()) >= 0)
                        grpRange.Start += GroupStartTag.Length;
                }
                if (grpTags.Count > 0)
                {
                    // A "[</g>]" inside the group closes a shared header: the text before it is
                    // saved as the group's content, and the questions start after it.
                    int grpEndTag = grpRange.FindOrReplaceText(GroupEndTag);
                    if (grpEndTag > grpRange.Start && grpEndTag < grpRange.End)
                    {
                        Range rx = grpRange.Clone(grpRange.Start, grpEndTag);
                        grpRange = grpRange.Clone(grpEndTag + GroupEndTag.Length);
                        grps.Add(new KeyValuePair<int, object>(gpi + grpCount, saveRange(rx)));
                    }
                }
                // The loop runs once more than there are break tags so the text after the last tag
                // is included.
                quesTags = findAllTags(grpRange, BreakTag).ToList();
                for (int ti = 0; ti <= quesTags.Count; ti++)
                {
                    WordApp.Range quesRange = grpRange.Clone();
                    if (quesTags.Count > 0)
                    {
                        if (ti == 0)
                        {
                            quesRange.SetRange(grpRange.Start, quesTags[ti]);
                        }
                        else if (ti == quesTags.Count)
                        {
                            quesRange.SetRange(quesTags[ti - 1] + BreakTag.Length, grpRange.End);
                        }
                        else
                        {
                            quesRange.SetRange(quesTags[ti - 1] + BreakTag.Length, quesTags[ti]);
                        }
                        // Blank space around each piece is trimmed off the range.
                        quesRange.Start = quesRange.LTrimRange(false);
                        quesRange.End = quesRange.RTrimRange(false);
                    }
                    string txt = quesRange.Text;
                    {
                        // Blank pieces, such as those between two adjacent break tags, produce no
                        // row and use no number.
                        if (txt.TrimAll() != "")
                        {
                            DataRow dr = tb.NewRow();
                            // Numbers advance only for saved questions: startNum 7 gives "000007",
                            // then "000008".
                            dr["QuestionNbr"] = (startQuesNum++).AsString().PadLeft(NbrLen, '0');
                            dr["QuestionID"] = PubFuncs.CreateID();
                            dr["GroupNo"] = gpi + grpCount;
                            dr["HasMedia"] = txt.LowerCase().Contains(MediaTag);
                            // On the main connection both subject columns take the paper's SubID;
                            // otherwise SubjectID is the paper ID and OSubjectID is empty.
                            if (TreeHelper.ToolTipProvider.conn == DbConnect.CnMain)
                            {
                                dr["SubjectID"] = PublicVars.CurPaperInfo.SubID;
                                dr["OSubjectID"] = PublicVars.CurPaperInfo.SubID;
                            }
                            else
                            {
                                dr["SubjectID"] = PublicVars.CurPaperInfo.ID;
                                dr["OSubjectID"] = ObjectId.Empty;
                            }
                            tb.Rows.Add(dr);
                            // sSave measures option widths through the active window, so Word is
                            // activated before each question is parsed.
                            doc.Application.Activate();
                            string msg = "";

                            if (txt.Contains("(<1>)"))
                            {
                                msg = mSave(quesRange, new DataRow[] { dr });
                            }
                            else
                            {
                                msg = sSave(quesRange, dr);
                            }
                            // An ERR: result ends the whole save at once; any other text is added
                            // to the warnings.
                            if (msg != null && msg.StartsWith("ERR:"))
                                return msg;
                            grpErrMsg += msg;
                        }
                    }
                }
            }
            if (grps.Count>0)
            {
                // When any group header was found, this paper's questions with GroupNo 0 or less
                // move to group 1, each header is stored with its number, and the subject's
                // GroupCount is recounted; in the insert, @1 is the content and @2 the group
                // number.
                DbConnect.ExecSql("Update Question Set GroupNo=1 Where GroupNo<=0 And SubjectID=@0", new object[] { PublicVars.CurPaperInfo.ID });
                foreach (KeyValuePair<int, object> gkv in grps)
                {
                    DbConnect.ExecSql("Insert Into SamplePaperGroup(PaperID,GroupNo,Content)Values(@0,@2,@1)",
                        new object[] { PublicVars.CurPaperInfo.ID, gkv.Value, gkv.Key });
                }
                DbConnect.ExecSql("Update Subject Set GroupCount=(select count(*) from SamplePaperGroup where paperid=@0) Where SubjectID=@0", new object[] { PublicVars.CurPaperInfo.ID});
                // The bank's count becomes the highest number used here, so the next Save
                // continues after it.
                SBank.GroupCount = grps.Max(x => x.Key);
            }
            
            return grpErrMsg;
        }


        /// <summary>
        /// Trims leading blanks off the passed range itself, then returns what range.ToClipboard
        /// gives for non-empty text, or DBNull for empty text; every content column here is filled
        /// through it.
        /// </summary>
        static object saveRange(WordApp.Range range)
        {
            range.Start = range.LTrimRange(false);
            if (!range?.Text.IsEmptyString() ?? false)
                return range.ToClipboard();
            return DBNull.Value; 
        }
        /// <summary>
        /// Parses one question without children into dr and returns warnings prefixed with its
        /// label, "" when there are none, or an "ERR:" message when no text is left. The option
        /// tag, label and custom answer are cut from the range before the option symbols are
        /// searched, so none of them ends up inside an answer.
        /// </summary>
        static string sSave(WordApp.Range oRange, DataRow dr, bool breakOnError=false)
        {
            WordApp.Range range = oRange.Clone(0, 0);
            Hashtable props = new Hashtable();
            int optionPos = getOptionPos(range, ref props);
            if (optionPos > 0)
            {
                range.End = optionPos;
            }

            string msg="";
            string errMsg = getOrderNumber(range, ref msg);
            // getOrderNumber never fills msg, so the label is the row's QuestionNbr, for example
            // "000007: ".
            if (msg == "")
            {
                msg = dr["QuestionNbr"].AsString() + ": ";
            }
            if (errMsg.Length > 0)
                range.Start += errMsg.Length;
            range.End = range.RTrimRange(false);
            range.Start = range.LTrimRange(false);
            
            //Extract custom answer
            int casPos = range.FindOrReplaceText("[<a>]");
            // Everything after "[<a>]" is the custom answer, and the question text ends before it;
            // a -1 result fails this test.
            if (casPos > range.Start)
            {
                WordApp.Range cr = range.Clone(casPos + "[<a>]".Length, 0);
                cr.Start = cr.LTrimRange(false);
                dr["CustomAnswer"] = saveRange(cr);
                range.End = casPos;
                range.End = range.RTrimRange();
            }

            //Extract answer range and split text range
            int theAns = 0;
            Dictionary<string, bool> MarkedAnswer = new Dictionary<string, bool>();
            List<KeyValuePair<string, int>> ordAns = getAnswers(range, ref theAns, ref MarkedAnswer);
            string eMsg = msg.AsString();
            // Zero or one symbol counts as no options: the row skips answers, and a warning is
            // added unless the option tag gave a nonzero answer.
            if (ordAns.Count <= 1)
            {
                ordAns.Clear();
                if (!props.Contains("a") || props["a"].ParseDec() == decimal.Zero)
                    eMsg += "câu hỏi không có lựa chọn!";
                dr["SkipAnswersYN"] = true;
            }
            else
            {
                dr["SkipAnswersYN"] = false;
                // Two or three options are kept but produce a warning.
                if (ordAns.Count < 4)
                    eMsg += string.Format("câu hỏi chỉ có {0} lựa chọn!", ordAns.Count);
            }
            // An answer from the option tag overrides the one from underlining.
            if (props.Contains("a"))
                theAns = (int)props["a"];

            // The class comes from option "c" when its lower-cased value is a known class,
            // otherwise from the default class.
            if (props.Contains("c") && PublicVars.ClassList.ContainsKey(props["c"].AsString().LowerCase()))
            {
                dr["ClassID"] = PublicVars.ClassList[props["c"].AsString().LowerCase()];
            }
            else dr["classid"] = PublicVars.DefaultClass;

            // Difficulty from option "d" is used only for 1 to 5; otherwise the row's current
            // value is kept but raised to at least 1.
            if (props.Contains("d") && props["d"].ParseInt() > 0 && props["d"].ParseInt() <= 5)
            {
                dr["DiffID"] = props["d"];
            }
            else
                dr["DiffID"] = Math.Max(1,dr["DiffID"].ParseInt());

            if (range.Text.IsEmptyString())
                return "ERR:Lỗi phân tích câu " + msg;
            // Content keeps the whole question with its options, while Question below holds only
            // the text before the first option symbol.
            dr["Content"] = saveRange(range);
            WordApp.Range qRange = range.Clone(0, 0);
            if (ordAns.Count > 1)
            {
                qRange.End = ordAns[0].Value;
                qRange.End = qRange.RTrimRange(false);
            }
            dr["Question"] = saveRange(qRange);

            // Without options the row still reports 4 answers.
            dr["NoOfAnswers"] = ordAns.Count < 2 ? 4 : ordAns.Count;

            int maxLen = 1;
            dr["GroupYN"] = false;
            range.Application.ActiveWindow.Activate();
            bool GCheck = false;
            for (int i = 0; i < ordAns.Count; i++)
            {
                // Each option starts two characters after its symbol, skipping "A.", and ends at
                // the next symbol; the last one passes 0 as the end.
                WordApp.Range ar = range.Clone(ordAns[i].Value + 2, i == ordAns.Count - 1 ? 0 : ordAns[i + 1].Value);
                //Answer text
                if (ar.Text.IsEmptyString())
                {
                    eMsg += string.Format("lựa chọn {0} null!", Array.IndexOf(answerSymbols, ordAns[i].Key) + 1);
                }
                else
                {
                    int x = 0, y = 0, w = 0, h = 0;
                    if (!GCheck)
                    {
                        try
                        {
                            // The option's on-screen width comes from GetPoint; if that throws, 4
                            // pixels per character is assumed, or 4000 when the text is null.
                            ar.Application.ActiveWindow.GetPoint(out x, out y, out w, out h, ar);
                        }
                        catch
                        {
                            w = (ar.Text?.Length ?? 1000) * 4;
                        }
                    }
                    dr["Answer" + (Array.IndexOf(answerSymbols, ordAns[i].Key) + 1).AsString()] = saveRange(ar);
                    w = (int)ConvertUtil.PixelToPoint(w);
                    // MaxAnswerLen ends as the widest option in points plus 10, and at least 1.
                    maxLen = Math.Max(maxLen, w + 10);
                }
            }
            dr["MaxAnswerLen"] = maxLen;

            foreach (KeyValuePair<string, bool> kv in MarkedAnswer)
            {
                int i = Array.IndexOf(answerSymbols, kv.Key) + 1;
                // An italic symbol turns swapping off for that option; non-italic options get
                // SwapYN true.
                dr["Answer" + i.AsString() + "SwapYN"] = !kv.Value;
            }

            dr["NoOfAnswers"] = ordAns.Count < 2 ? 4 : ordAns.Count;
            // A theAns of 0 means neither underlining nor the option tag gave an answer, so the
            // default is stored.
            if (theAns != 0)
            {
                dr["TheAnswer"] = theAns;
            }
            else dr["TheAnswer"] = PublicVars.DefaultAns;

            // A message that is still only the label means no warnings, so "" is returned.
            if (eMsg == msg) eMsg = "";

            return eMsg;
        }

        /// <summary>
        /// Parses a question with child questions: drs[0] is the parent row, and any further rows
        /// are existing children reused in order; otherwise new child rows are created. The stem
        /// before the first child marker becomes Question, each child range goes through sSave, and
        /// a failed check jumps to UpdateRow, which stores the whole text as one question without
        /// answers.
        /// </summary>
        private static string mSave(Range oRange, DataRow[] drs)
        {
            DataRow dr = drs[0];
            Range range = oRange.Clone(0, 0);
            Hashtable props = new Hashtable();
            List<int> optTags = findAllTags(range, "[<o");
            // The option tag is read only when exactly one "[<o" is present; the search ignores
            // case, so it also finds "[<O".
            int optionPos = optTags.Count == 1 ? getOptionPos(range, ref props) : 0;
            if (props.Count > 0)
                range.SetRange(range.Start, optionPos);
            // Reference tags are all "[<" hits except the option tag.
            List<int> childTags = findAllTags(range, "(<"),
                    refTags = findAllTags(range, "[<").Except(optTags).ToList(),
                    finalTag = findAllTags(range, "{<");
            string tagCheck = checkChildTags(range, childTags, refTags, finalTag);
            string msg="";
            string errMsg = getOrderNumber(range, ref msg);
            if (msg == "")
            {
                msg = dr["QuestionNbr"].AsString() + ": ";
            }
            if (errMsg.Length > 0)
            {
                range.Start += errMsg.Length;
                range.Start = range.LTrimRange(false);
            }

            string eMsg = msg;
            if (!string.IsNullOrEmpty(tagCheck))
            {
                eMsg += tagCheck;
                goto UpdateRow;
            }
            else
            {
                // mSave is reached only for text containing "(<1>)", so childTags has at least one
                // entry.
                Range question = range.Clone(0, childTags[0]);
                if (string.IsNullOrEmpty(question.Text))
                {
                    eMsg += "Không tìm thấy câu dẫn!";
                    goto UpdateRow;
                }
                else if (drs.Length > 1 && childTags.Count != drs.Length - 1)
                {
                    // When re-saving, the number of child markers must equal the number of
                    // existing child rows.
                    eMsg = eMsg + "Số câu hỏi con không đúng như cũ (" + (drs.Length - 1).AsString() + ")";
                    goto UpdateRow;
                }

                dr["GroupYN"] = true;
                dr["Content"] = saveRange(range);
                dr["Question"] = saveRange(question);
                dr["NoOfChildren"] = childTags.Count;

                if (props.Contains("c") && PublicVars.ClassList.ContainsKey(props["c"].AsString().LowerCase()))
                {
                    dr["ClassID"] = PublicVars.ClassList[props["c"].AsString().LowerCase()];
                }
                else
                    dr["ClassID"] = PublicVars.DefaultClass;

                if (props.Contains("d") && props["d"].ParseInt() > 0 && props["d"].ParseInt() <= 5)
                {
                    dr["DiffID"] = props["d"];
                }
                else
                    dr["DiffID"] = Math.Max(1, dr["DiffID"].ParseInt());


                List<KeyValuePair<int, int>>
                    childs = getChildren(range, childTags.Count);
                // Child offsets come sorted by position; a count that differs from the markers is
                // an ERR.
                if (childs.Count != childTags.Count)
                {
                    return "ERR:Lỗi phân tích câu hỏi con";
                }

                DataRow childDr;
                string cs;
                for (int ci = 1; ci <= childTags.Count; ci++)
                {
                    // Each child runs from its marker to the next child's marker; the last one
                    // passes 0 as the end.
                    Range childRange = range.Clone(childs[ci - 1].Value, ci < childTags.Count ? childs[ci].Value : 0);
                    // cg is true only when the range has no [<n>] reference tags.
                    bool cg = !refTags.Any();

                    if (drs.Length == 1)
                    {
                        childDr = dr.Table.NewRow();
                        childDr["QuestionID"] = PubFuncs.CreateID();
                        childDr["ParentID"] = dr["QuestionID"];
                        childDr["ChildYN"] = true;
                    }
                    else childDr = drs[ci];
                    childDr["QuestionNbr"] = dr["QuestionNbr"].AsString() + "_" + ci.AsString();
                    childDr["ChildOrderNo"] = ci;
                    childDr["ChildSwapYN"] = cg;

                    // SubjectID is the paper ID when one is set, otherwise the paper's SubID.
                    if (PublicVars.CurPaperInfo.ID != ObjectId.Empty)
                        childDr["SubjectID"] = PublicVars.CurPaperInfo.ID;
                    else
                        childDr["SubjectID"] = PublicVars.CurPaperInfo.SubID;
                    childDr["OSubjectID"] = PublicVars.CurPaperInfo.SubID;
                    cs = (string)sSave(childRange, childDr);
                    // A child's ERR: aborts the parent; a new child row joins the table only after
                    // its sSave returns no ERR:.
                    if (cs != null && cs.StartsWith("ERR:"))
                        return cs;
                    else if (drs.Length == 1)
                        dr.Table.Rows.Add(childDr);
                    // Child warnings are listed one per line with the child's number.
                    if (cs != "") eMsg = eMsg + "Câu hỏi con " + ci.AsString() + ": " + cs + "\n";

                }
                if (msg == eMsg)
                    eMsg = "";
                return eMsg.Trim();
            }
        // Reached by goto when a tag rule fails, the stem is empty or the child count does not
        // match; the text is kept whole as a plain question with answers skipped and swapping off.
        UpdateRow:
            {
                dr["Content"] = saveRange(range);
                dr["Question"] = dr["Content"];
                dr["NoOfAnswers"] = 4;
                dr["SkipAnswersYN"] = true;
                dr["Answer1SwapYN"] = dr["Answer2SwapYN"] = dr["Answer3SwapYN"] = dr["Answer4SwapYN"] = dr["Answer5SwapYN"] = false;
            }
            return eMsg;
        }


        /// <summary>
        /// Re-parses one question range into existing rows: returns "" for empty text, uses mSave
        /// when "(&lt;1&gt;)" is present, and otherwise sSave on drs[0].
        /// </summary>
        public static string Save(Range range, DataRow[] drs)
        {
            if (string.IsNullOrEmpty(range?.Text))
                return "";
            if (range.Text.Contains("(<1>)"))
                return mSave(range, drs);
            else return sSave(range, drs[0]);
        }


        /// <summary>
        /// Finds "(&lt;1&gt;)" to "(&lt;count&gt;)" and returns number/offset pairs sorted by
        /// offset; it stops at the first marker not found or found at offset 0, so the result can
        /// be shorter than count.
        /// </summary>
        private static List<KeyValuePair<int, int>> getChildren(Range range, int count)
        {
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();

            for (int i = 1; i <= count; i++)
            {
                string kw = string.Format("(<{0}>)", i);
                int pos = range.FindOrReplaceText(kw);
                if (pos <= 0)
                    break;
                list.Add(new KeyValuePair<int, int>(i, pos));
            }
            list = list.OrderBy(r => r.Value).ToList();
            return list;
        }
        /// <summary>
        /// Checks the marker rules for a question with children and returns the message for the
        /// first broken rule, or "" when all hold. It compares "(&lt;" with "&gt;)" and "{&lt;"
        /// with "&gt;}" counts, requires each "(&lt;i&gt;)" and "[&lt;i&gt;]" from 1 upward to
        /// appear exactly once, and requires as many references as children when any references
        /// exist.
        /// </summary>
        private static string checkChildTags(Range range, List<int> ctags, List<int> rtags, List<int> ftags)
        {
            List<int> ptags = findAllTags(range, ">)"),
                     vtags = findAllTags(range, ">}");
            // The "{<" range tags must come as exactly one pair, match the ">}" count and contain
            // "{<1>}" between them.
            if (ftags.Count > 0 && (ftags.Count != 2 || ftags.Count != vtags.Count || ftags.Count == 2 && !range.Clone(ftags[0], ftags[1]).Text.Contains("{<1>}")))
            {
                return "Ký hiệu từ câu {<1>} và đến câu {<n>} không đúng quy định";
            }
            if (ctags.Count != ptags.Count)
            {
                return "Các ký hiệu câu hỏi con (<x>) không đúng";
            }
            string t = range?.Text ?? "";
            if (ftags.Count > 0)
            {
                // The closing range tag must name the last child, for example "{<3>}" for three
                // children.
                if (!t.Contains("{<" + ctags.Count + ">}"))
                {
                    return "Ký hiệu đến câu không đúng {<" + ctags.Count + ">} (" + ctags.Count+ " câu hỏi con)";
                }
            }

            for (int i = 0; i < ctags.Count; i++)
            {
                string ct = "(<" + (i + 1) + ">)";
                int pos = t.IndexOf(ct);
                // A marker at offset 0 counts as missing.
                if (pos <= 0) return "Thiếu ký hiệu câu hỏi con " + ct;
                if (t.IndexOf(ct, pos + 1) > 0)
                    return "Thừa ký hiệu câu hỏi con " + ct;
            }

            for (int i = 0; i < rtags.Count; i++)
            {
                string rt = "[<" + (i + 1) + ">]";
                int pos = t.IndexOf(rt);
                if (pos <= 0) return "Thiếu ký hiệu tham chiếu câu hỏi con " + rt;
                if (t.IndexOf(rt, pos + 1) > 0)
                    return "Thừa ký hiệu tham chiếu câu hỏi con " + rt;
            }

            // When there are references, their count must equal the child count.
            if (rtags.Count > 0 && rtags.Count != ctags.Count)
            {
                return "Số ký hiệu câu hỏi con (<x>) khác số ký kiệu tham chiếu [<x>]";
            }


            return "";
        }

        /// <summary>
        /// Puts a 1-point backtick before each field result that starts the document or follows a
        /// blank or control character; RemoveTags takes these marks out again. When a field's first
        /// character is already a backtick, the whole pass ends there instead of moving to the next
        /// field.
        /// </summary>
        private static void InsertTags(Document doc)
        {
            if (doc.Fields.Count == 0) return;
            foreach (WordApp.Field field in doc.Fields)
            {
                Range r = field.Result.Characters.First;
                string txt = r.Text;
                if (r.Start > 0)
                {
                    if (txt == SpecQuot) return;
                    r.SetRange(r.Start - 1, r.Start);
                    txt = r.Text;
                    // A field after an empty character (per IsEmptyString) or after a character
                    // not in the list gets no mark.
                    if (txt.IsEmptyString() || "\0 \a \f \r \n \t \v".IndexOf(txt) < 0)
                        continue;
                }
                r = field.Result.Characters.First;
                r.InsertBefore(SpecQuot);
                r.SetRange(r.Start, r.Start + 1);
                // Size 1 keeps the mark nearly invisible in the document.
                r.Font.Size = 1;
            }
        }
        /// <summary>
        /// Deletes the backtick just before each field result, but only a 1-point one, so backticks
        /// of normal size stay; fields at offset 1 or less are not checked, and errors are ignored.
        /// </summary>
        public static void RemoveTags(Document doc)
        {
            if (doc.Fields.Count == 0) return;
            foreach (object f in doc.Fields)
            {
                WordApp.Field field = (WordApp.Field)f;
                Range r = field.Result.Characters.First;
                if (r.Start > 1)
                {
                    try
                    {
                        r.SetRange(r.Start - 1, r.Start);
                        if (r.Text == SpecQuot && r.Font.Size == 1)
                            r.Text = "";
                    }
                    catch { }
                }
            }
        }


    }
}
