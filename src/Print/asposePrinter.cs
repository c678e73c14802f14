/*
 * Turns exam questions stored as RTF blobs in the database into Aspose.Words document content for
 * printing, and into an encoded JSON package for online use. The public entry points SPrint,
 * MPrint and PrintGroup append to the first section of a document the caller owns. They use
 * printQuestion for the question stem, then printAnswers (a tab-stop layout) or printOptions (a
 * table layout that carries hyperlink markers for the web form). ExportWeb instead converts each
 * RTF fragment to self-contained HTML through ToHtm and builds groups, questions and children from
 * it. All of these share the settings that the static constructor reads once (answer symbols,
 * indent, question-number symbol), and a few helpers drive Word interop documents directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Replacing;
using Aspose.Words.Saving;
using Aspose.Words.Tables;
using LiteDB;
using SelvaRa.Common;
using SelvaRa.Question;
using SelvaRa.Sample;
using SelvaRa.TreeHelper;
using PmtSoft.Data;
using PmtSoft.Windows.Forms;
using Aspose.Words.Layout;

namespace SelvaRa.Print
{
    internal static class AsposePrinter
    {
        /// <summary>
        /// Labels for answer positions 1 to 5; printing indexes this array with the 1-based answer
        /// position minus one, so it must keep exactly five entries.
        /// </summary>
        internal static string[] answerSymbols = new string[] { "A.", "B.", "C.", "D.", "E." };
        /// <summary>
        /// Character that follows the question number in printed headings; it can be replaced
        /// through the QuestNoSymbol setting.
        /// </summary>
        private static char questSymbol = ':';
        /// <summary>
        /// Import mode used whenever nodes from a loaded RTF fragment are copied into the target
        /// document; keeping source formatting preserves each fragment's own fonts and styles.
        /// </summary>
        public static ImportFormatMode RtfImportMode = ImportFormatMode.KeepSourceFormatting;
        /// <summary>
        /// Shared HTML save settings, built once in the static constructor and reused by every
        /// ToHtm call.
        /// </summary>
        private static HtmlSaveOptions htmlop;
        /// <summary>
        /// When set, printAnswers shows lower-case letters followed by ')' instead of
        /// answerSymbols; printOptions ignores it.
        /// </summary>
        public static bool IsMultiAnswer = false;
        /// <summary>
        /// Case-insensitive find/replace options shared by several replacements in this class.
        /// </summary>
        private static FindReplaceOptions FindMode = new FindReplaceOptions() { MatchCase = false };
        /// <summary>
        /// Left indent in points used for answer blocks, follow-on question paragraphs and info
        /// tables; it also narrows the usable page width in sPrint.
        /// </summary>
        private static int leftIndent = 10;

        /// <summary>
        /// Runs once before first use and overrides the defaults from configuration, falling back
        /// to the defaults when a setting is missing or malformed.
        /// </summary>
        static AsposePrinter()
        {
            // The setting is accepted only when it splits into exactly five comma-separated items
            // and none is longer than three characters, e.g. "a),b),c),d),e)"; anything else keeps
            // the defaults.
            string[] ss = Config.ReadStrSetting("printAnswers")?.Split(',');
            if (ss != null && ss.Length == 5 && !ss.Any(x => x.Length > 3))
                answerSymbols = ss;
            // A non-positive or unparsable indent falls back to 10.
            var i = StringFunctions.ParseInt(Config.ReadStrSetting("pIndent"));
            leftIndent = i > 0 ? i : 10;
            var c = Config.ReadStrSetting("QuestNoSymbol");
            if (StringFunctions.AsString(c).Length == 1)
                questSymbol = c[0];

            // Fonts and images are embedded as base64 and metafiles are saved as SVG, so every
            // HTML fragment stands alone without external files.
            htmlop = new HtmlSaveOptions()
            {
                ExportFontsAsBase64 = true,
                ExportImagesAsBase64 = true,
                PrettyFormat = true,
                HtmlVersion = HtmlVersion.Html5,
                ExportTextBoxAsSvg = true,
                MemoryOptimization = true,
                MetafileFormat = HtmlMetafileFormat.Svg,
            };
        }

        /// <summary>
        /// Builds a path in the exam directory named exam_paper_suffix.
        /// </summary>
        internal static string GetFileSave(string suffix)
        {
            var af = PublicVars.CurExam + "_" + PublicVars.CurPaperInfo.Nbr;
            af += ("_" + suffix);
            // Splitting on invalid file-name characters and joining with '_' replaces each such
            // character with an underscore, e.g. "K1_A/B_x" becomes "K1_A_B_x".
            af = string.Join("_", af.Split(Path.GetInvalidFileNameChars()));
            return Path.Combine(PublicVars.ExamDir, af);
        }

        /// <summary>
        /// Builds the online package for the current paper, writes it next to the exam and returns
        /// a user message. When no answer key or scores exist it returns a message instead and
        /// writes nothing.
        /// </summary>
        public static string ExportWeb()
        {
            OnlineModel ret = new OnlineModel()
            {
                subjectCode = PublicVars.CurPaperInfo.Nbr,
                subjectName = PublicVars.CurPaperInfo.Descr,
                qTitle = PublicVars.CurPaperInfo.QuestNoPrefix,
                groups = new List<GroupModel>(),
                totalTime = PublicVars.CurPaperInfo.TotalTime,
                startTime = PublicVars.CurPaperInfo.StartTime
            };
            //Option
            var subjrow = DbConnect.Select("select * from subject where subjectid=@0", DbConnect.Connection, PublicVars.CurPaperInfo.ID).AsEnumerable().First();
            // Scoring options come from the first row of the subject table; First() throws when
            // the subject row does not exist.
            ret.option = new ScoreOption()
            {
                startOption1 = StringFunctions.ParseInt(subjrow["from1"]),
                lenOption1 = StringFunctions.ParseInt(subjrow["noquest1"]),
                startOption2 = StringFunctions.ParseInt(subjrow["from2"]),
                lenOption2 = StringFunctions.ParseInt(subjrow["noquest2"]),
            };

            // Answer - Score
            var scores = DbConnect.Select("select *, '' loaich from dapan where mamon=@0", DbConnect.Connection, PublicVars.CurPaperInfo.Nbr);
            // The export needs answer-key rows, and at least one of them must have a non-zero
            // first score column; otherwise it stops here.
            if (scores.Rows.Count == 0 || !scores.AsEnumerable().Any(r => StringFunctions.ParseDec(r["diem1"]) != 0))
            {
                return "Chưa nhập đáp án - thang điểm";
            }
            // Đồng bộ SCORE với TRẮC NGHIỆM
            var dapanquests = DbConnect.Select("select theanswer,testorderno from question where subjectid=@0 and ifnull(groupyn,0)=0 order by testorderno", PublicVars.CurPaperInfo.ID);
            // Question i in test order (group parents excluded) is matched to answer-key row
            // number i+1, and the stored key letter is overwritten whenever it differs from the
            // question's own answer, so the export reflects the question table.
            for (int i = 0; i < dapanquests.Rows.Count; i++)
            {
                DataRow[] arow = scores.Select("cauhoi=" + (i + 1).ToString());
                string theanswer = AnswerHelper.ToAbc(StringFunctions.ParseInt(dapanquests.Rows[i]["theanswer"]));
                if (arow.Length != 0 && arow[0]["dapan"].ToString() != theanswer)
                    arow[0]["dapan"] = theanswer;
            }
            // Fills the empty loaich column added by the query with a classification derived from
            // the answer key; AssignQuest later copies it into each question's typeAnswer.
            var cheList = SwapList.GetLoaiCH();
            AnswerHelper.XeploaiCH(scores, "", cheList);
            // Answers become one string with one upper-case letter per question, ordered by
            // question number, e.g. "ABDC...".
            ret.answers = string.Join("", scores.AsEnumerable().OrderBy(r => r["cauhoi"]).Select(r => StringFunctions.UpperCase(StringFunctions.AsString(r["dapan"]))).ToArray());
            // Scores for the first score column are joined with ';' in the same question order as
            // the answers string.
            ret.scores = string.Join(";", scores.AsEnumerable().OrderBy(r => r["cauhoi"]).Select(r => StringFunctions.AsString(r["diem1"])).ToArray());

            // Content 
            var gtbl = DbConnect.Select("select * from samplepapergroup where paperid=@0", DbConnect.Connection, PublicVars.CurPaperInfo.ID);
            // A shared flag for ToHtm's ref parameter; group content does not use its value.
            bool sw = false;
            ret.groups = gtbl.AsEnumerable().Select(r =>
                new GroupModel()
                {
                    order = StringFunctions.ParseInt(r["groupno"]),
                    questions = new List<QuestionModel>(),
                    group = ToHtm(r["content"], ref sw)
                }).ToList();
            // With no groups on the paper, a single group with order 0 is created. AssignQuest's
            // query treats order 0 as "all groups", and its do-while loop needs at least one
            // group.
            if (ret.groups.Count == 0)
            {
                ret.groups = new List<GroupModel>()
                {
                    new GroupModel()
                    {
                        order = 0,
                        questions = new List<QuestionModel>()
                    }
                };
            }
            // Fills each group's question list, numbering questions across groups and looking up
            // scores by that running number.
            AssignQuest(ret, scores);
            var filename = PublicVars.CurExam + "_" + PublicVars.CurPaperInfo.Nbr + "_DECHUAN.epp";
            var fullpath = Path.Combine(PublicVars.ExamDir, filename);
            // The serialized model has the "~." marker turned into a plain dot and a fixed library
            // banner string replaced before the text goes through Crypto.EC and is written as raw
            // bytes.
            File.WriteAllBytes(fullpath, Crypto.EC(Coding.JSONSerialize(ret).Replace("~.", ".").Replace("Aspose.Words for .NET 18.4", "MChoice")));
            return "Đã xuất file\n" + fullpath;
        }

        /// <summary>
        /// Walks the groups in order and gives every printable question a running number k. Scores
        /// are looked up by that number, so k must follow the same sequence as the answer-key rows.
        /// </summary>
        private static void AssignQuest(OnlineModel ret, DataTable scores)
        {
            int g = 0;
            // Group
            DataTable qus = new DataTable();
            // Running question number, shared across all groups; it is not reset per group.
            int k = 1;
            // Runs at least once, which relies on ExportWeb always supplying one group or more.
            do
            {
                // Question
                var group = ret.groups[g];
                // Child questions are excluded here because they are loaded under their parent; a
                // group order of 0 matches every question of the subject.
                qus = DbConnect.Select("Select * FROM QUESTION WHERE SubjectID=@0 AND ifnull(ChildYN,0)<>1" +
                    " And (@1=0 OR GroupNo=@1) ORDER BY TestOrderNo", PublicVars.CurPaperInfo.ID, group.order);
                for (int i = 0; i < qus.Rows.Count; i++)
                {
                    var r = qus.Rows[i];
                    try
                    {
                        var q = assignQuest(r, true, k);
                        q.order = k;
                        group.questions.Add(q);
                        // A group parent (qType 1) takes no number of its own; each child takes
                        // the next number in turn. Plain questions simply advance k. Example: with
                        // k=4 and a parent with three children, the children get 4, 5 and 6, and
                        // the next question gets 7.
                        if (q.qType == 1)
                        {
                            bool sw = false;
                            // The parent stem is converted again, this time with the child count
                            // and starting number, so its placeholders become real numbers. The
                            // returned flag says whether the children may be reordered.
                            q.question = ToHtm(r["question"], ref sw,
                                StringFunctions.ParseInt(r["noofchildren"]),
                                k);
                            q.childrenSwap = sw;
                            // Children are fetched by parent id in their test order, and that
                            // order decides which numbers they receive.
                            var chil = DbConnect.Select("Select * FROM QUESTION WHERE SubjectID=@0 And ParentID=@1 ORDER BY TestOrderNo",
                                PublicVars.CurPaperInfo.ID, r["questionid"]);
                            for (var ic = 0; ic < chil.Rows.Count; ic++)
                            {
                                var qc = assignQuest(chil.Rows[ic], false, k);
                                // Post-increment: the child keeps the current number, and the
                                // counter moves on for the next child or question.
                                qc.order = k++;
                                qc.question = ToHtm(chil.Rows[ic]["question"], ref sw,
                                    StringFunctions.ParseInt(chil.Rows[ic]["childorderno"]));
                                // The child text is converted separately with its child order
                                // number as the count, so only its own "(<n>)" marker is stripped.
                                q.children.Add(qc as QChildModel);
                            }
                        }
                        else
                            k++;
                    }
                    catch (Exception x)
                    {
                        // A failure shows the question number and stops the rest of this group's
                        // questions. The do-while then moves on to the next group with k
                        // unchanged.
                        PmtSoft.Windows.Forms.MsgBox.Show(string.Format("Lỗi in câu hỏi {0}\n{1}", k, x.Message));
                        break;
                    }
                }
            } while (++g < ret.groups.Count);

            // Builds the model for one row. The type is 1 for a group parent, 2 for a child and 0
            // otherwise; getqu controls whether the question text is converted here or left empty
            // for the caller to fill.
            QuestionModel assignQuest(DataRow r, bool getqu, int order)
            {
                // groupyn is checked before childyn, so a row flagged as both counts as a group
                // parent.
                var t = r.Field<bool?>("groupyn") == true ? 1 : r.Field<bool?>("childyn") == true ? 2 : 0;
                var sw = false;
                // Finds the answer-key row whose question number equals the order passed in. Group
                // parents never read it, because of the t != 1 check below.
                var s = scores.AsEnumerable().FirstOrDefault(x => StringFunctions.ParseInt(x["cauhoi"]) == order);
                QuestionModel q;
                if (t == 2)
                    q = new QChildModel()
                    {
                        aNumber = StringFunctions.ParseInt(r["NoOfAnswers"]),
                        qType = t,
                        question = getqu ? ToHtm(r["question"], ref sw) : "",
                        skipAnswers = r.Field<bool?>("skipanswersyn") == true,
                        children = new List<QChildModel>(),
                        allowSwap = r.Field<bool?>("childswapyn") == true
                    };
                else
                    q = new QuestionModel()
                    {
                        aNumber = StringFunctions.ParseInt(r["NoOfAnswers"]),
                        qType = t,
                        question = getqu ? ToHtm(r["question"], ref sw) : "",
                        skipAnswers = r.Field<bool?>("skipanswersyn") == true,
                        children = new List<QChildModel>()
                    };
                // Score data is read for plain questions and children only. The five score columns
                // are joined as "d1;d2;d3;d4;d5".
                if (t != 1)
                {
                    q.typeAnswer = s["loaich"].ToString();
                    q.rightAnswer = s["dapan"].ToString();
                    q.score = string.Format("{0};{1};{2};{3};{4}",
                        s["diem1"], s["diem2"], s["diem3"], s["diem4"], s["diem5"]);
                }
                // Answer texts are converted only for rows that show answers. Answers 3 to 5 are
                // included only when NoOfAnswers is large enough, so a 4-answer question leaves a5
                // unset.
                if (!q.skipAnswers && q.qType != 1)
                {
                    q.a1 = ToHtm(r["answer1"], ref sw);
                    q.a1Swap = r.Field<bool?>("answer1swapyn") == true;
                    q.a2 = ToHtm(r["answer2"], ref sw);
                    q.a2Swap = r.Field<bool?>("answer2swapyn") == true;
                    if (q.aNumber > 2)
                    {
                        q.a3 = ToHtm(r["answer3"], ref sw);
                        q.a3Swap = r.Field<bool?>("answer3swapyn") == true;
                    }
                    if (q.aNumber > 3)
                    {
                        q.a4 = ToHtm(r["answer4"], ref sw);
                        q.a4Swap = r.Field<bool?>("answer4swapyn") == true;
                    }
                    if (q.aNumber > 4)
                    {
                        q.a5 = ToHtm(r["answer5"], ref sw);
                        q.a5Swap = r.Field<bool?>("answer5swapyn") == true;
                    }
                }
                // A group parent whose HTML contains neither the first-child range placeholder nor
                // the first-child placeholder marks its children as swappable. For a group parent,
                // AssignQuest then overwrites this flag with the value ToHtm computes from the RTF
                // text.
                if (q.qType == 1 && q.question.IndexOf("{<1>}") < 0 && q.question.IndexOf("[<1>]") < 0)
                    q.childrenSwap = true;
                return q;
            }
        }

        /// <summary>
        /// Loads an RTF blob, fills or strips numbering placeholders and returns HTML. A null,
        /// non-byte or empty value yields "". childSwap is set from the raw text before any
        /// replacement.
        /// </summary>
        private static string ToHtm(object content, ref bool childSwap, int qcount = 0, int questno = 0)
        {
            byte[] buffer = content as byte[];
            if (buffer == null || buffer.Length == 0)
            {
                return "";
            }
            using (var s = new MemoryStream(buffer))
            {
                var d = new Aspose.Words.Document(s, new LoadOptions() { LoadFormat = LoadFormat.Rtf });
                d.JoinRunsWithSameFormatting();
                FindReplaceOptions rop = new FindReplaceOptions();
                // childSwap is true only when the text has neither "{<1>}" nor "[<1>]", meaning no
                // child numbers are written into the stem.
                childSwap = (d.Range.Text != null && d.Range.Text.IndexOf("{<1>}") < 0 && d.Range.Text.IndexOf("[<1>]") < 0);
                // Numbering placeholders are filled only when a starting number is given. Example:
                // questno=11 and qcount=3 turn "{<1>}" into 11, "{<3>}" into 13, and "[<1>]",
                // "[<2>]" and "[<3>]" into 11, 12 and 13.
                if (questno > 0)
                {
                    d.Range.Replace(new Regex(Regex.Escape("{<1>}")), questno.ToString(), rop);
                    // The last-child placeholder uses qcount itself, so it is matched only when
                    // the stem writes the child count, e.g. "{<3>}" for three children.
                    d.Range.Replace(new Regex(Regex.Escape("{<" + qcount.ToString() + ">}")), (questno + qcount - 1).ToString(), rop);
                    for (int i = 1; i <= qcount; ++i)
                    {
                        d.Range.Replace(new Regex(Regex.Escape("[<" + i.ToString() + ">]")), (questno + i - 1).ToString(), rop);
                    }
                }
                // Removes the "(<qcount>)" marker, first with its trailing space and then without
                // it, so no double space is left behind.
                if (qcount > 0)
                {
                    d.Range.Replace(new Regex(Regex.Escape("(<" + qcount.ToString() + ">) ")), "", rop);
                    d.Range.Replace(new Regex(Regex.Escape("(<" + qcount.ToString() + ">)")), "", rop);
                }
                using (MemoryStream os = new MemoryStream())
                {
                    d.Save(os, htmlop);
                    var html = Encoding.UTF8.GetString(os.ToArray());
                    // Every image id in the HTML is replaced with a fresh ObjectId, so ids stay
                    // unique when many fragments end up on one page.
                    if (html.Contains(("<image id=\"")))
                    {
                        // Skip(1) drops the text before the first image tag; each remaining piece
                        // starts with an id value that ends at the next quote.
                        foreach (var img in html.Split(new[] { "<image id=\"" }, StringSplitOptions.RemoveEmptyEntries).Skip(1))
                        {
                            // An id that is empty is left alone.
                            var su = img.Substring(0, img.IndexOf('"'));
                            if (StringFunctions.IsEmptyString(su)) continue;
                            // Both the id attribute and any "#id" reference are rewritten, so
                            // references inside the fragment still point at the renamed element.
                            var ee = ObjectId.NewObjectId().ToString();
                            html = html.Replace("id=\"" + su + "\"", "id=\"" + ee + "\"")
                                .Replace("\"#" + su + "\"", "\"#" + ee + "\"");
                        }
                    }
                    return html;
                }
            }
        }
        /// <summary>
        /// Appends a hyperlink field to the paragraph, with the given string as its address.
        /// </summary>
        private static void addHyperlink(Paragraph p, string name)
        {
            FieldHyperlink h = (FieldHyperlink)p.AppendField(Aspose.Words.Fields.FieldType.FieldHyperlink, false);
            // Locking the field keeps later field updates from changing its content.
            h.IsLocked = true;
            h.Address = name;
        }

        /// <summary>
        /// Lays out the answer choices as a borderless table, optionally wrapped in hyperlink
        /// markers when webNo is positive. Web output always uses one column, with one answer per
        /// row.
        /// </summary>
        private static void printOptions(DataRow dr, int pw, Section section, int answer = 0, string cutHeadText = "", int webNo = 0)
        {
            // maxanswerlen sets how wide one answer is, compared with the page width pw; a missing
            // value counts as 1 and a missing answer count as 4.
            int len = (int?)dr.Field<long?>("maxanswerlen") ?? 1;
            int asize = (int?)dr.Field<long?>("noofanswers") ?? 4;
            // At most four columns, and three becomes two. Example: pw=450 and len=200 give 2
            // columns; with 5 answers that makes 5/2+1 = 3 rows.
            int colCount = Math.Min(pw / len, 4);
            int rowCount = 1;
            if (colCount == 3)
                colCount = 2;
            // Maps display position to the answer column it reads: by default position n shows
            // answerN. When A1 to A5 columns exist they give the source answer number for each
            // position, which shows answers in a shuffled order.
            long[] maxLens = { 0, 1, 2, 3, 4, 5 };
            if (dr.Table.Columns.Contains("A1"))
            {
                maxLens[1] = dr.Field<long?>("A1") ?? 0;
                maxLens[2] = dr.Field<long?>("A2") ?? 0;
                maxLens[3] = dr.Field<long?>("A3") ?? 0;
                maxLens[4] = dr.Field<long?>("A4") ?? 0;
                maxLens[5] = dr.Field<long?>("A5") ?? 0;
            }

            // One column (or web output) stacks every answer on its own row; when the columns can
            // hold every answer, a single row is used; otherwise rows are rounded up.
            if (colCount <= 1 || webNo > 0)
            {
                colCount = 1;
                rowCount = asize;
            }
            else if (colCount >= asize)
                colCount = asize;
            else
                rowCount = asize / colCount + ((asize % colCount != 0) ? 1 : 0);
            // Sets the gap between the question's last paragraph and the answer block.
            if (section.Body.Count > 0)
            {
                var n = section.Body.LastChild;
                if (n is Paragraph)
                {
                    (n as Paragraph).ParagraphFormat.SpaceAfter = PublicVars.SpaceBeforeSQuestion;
                }
            }
            var ABcolor = PublicVars.QuestABColor == "1" ? Color.Blue : Color.Black;

            Table table = new Table(section.Document);
            Row row = new Row(section.Document);

            // This row and its cells are added and then removed straight away by the Clear call
            // below; the answer rows are built afterwards.
            for (int i = 0; i < colCount; i++)
            {
                row.Cells.Add(new Cell(section.Document));
            }
            table.Rows.Add(row);

            table.Rows.Clear();
            var doc = section.Document;
            // Running 1-based answer position, shared across rows and columns, so that cells fill
            // left to right, top to bottom.
            int stt = 1;
            for (int r = 0; r < rowCount; r++)
            {
                // Create a row.
                Row row1 = new Row(section.Document);
                for (int c = 0; c < colCount; c++)
                {
                    if (stt > asize) break;
                    Cell cell = new Cell(doc);
                    cell.AppendChild(new Paragraph(doc));
                    cell.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
                    // Each cell gets an equal share of the width, using integer percentages: 100/3
                    // gives 33.
                    cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(100 / colCount);

                    // The first cell can carry the question heading when printQuestion returned an
                    // empty stem; in web output it is built but not inserted.
                    if (stt == 1 && !string.IsNullOrEmpty(cutHeadText))
                    {
                        Run numTxt = new Run(doc, cutHeadText);
                        numTxt.Font.Bold = true;
                        numTxt.Font.Color = PublicVars.QuestNoColor == "1" ? Color.Blue : Color.Black;
                        if (webNo == 0)
                            cell.FirstParagraph.AppendChild(numTxt);
                    }

                    // In web output the cell starts with a hyperlink marker that carries the
                    // question number and the answer position.
                    if (webNo > 0)
                        addHyperlink(cell.FirstParagraph, string.Format("http://ba,{0},{1}", webNo, stt));

                    Run ab = new Run(doc, answerSymbols[stt - 1] + " ");
                    ab.Font.Bold = true;
                    ab.Font.Color = ABcolor;
                    // With answer display on, the correct choice's label is underlined; answer 0
                    // underlines nothing.
                    if (answer == stt)
                        ab.Font.Underline = Underline.Single;

                    cell.LastParagraph.AppendChild(ab);

                    // Reads the answer column mapped to this position, so after a shuffle the
                    // label order stays A, B, C while the content follows maxLens.
                    byte[] buff = dr["answer" + maxLens[stt]] as byte[];
                    if (buff != null && buff.Length > 0)
                    {
                        using (var content2 = new MemoryStream(buff))
                        {
                            var docRtf = new Document(content2, new LoadOptions() { LoadFormat = LoadFormat.Rtf });

                            // The "~." marker is removed from answer text here, while question
                            // text turns it into a plain dot.
                            docRtf.Range.Replace("~.", "", new FindReplaceOptions());
                            foreach (var n in docRtf.FirstSection.Body.ChildNodes)
                            {
                                var nn = doc.ImportNode(n, true, RtfImportMode);
                                // Fragments with no text at all are skipped; otherwise their
                                // inline children are moved into the single paragraph of the cell,
                                // which flattens multi-paragraph answers.
                                if (nn.GetText() == "") continue;
                                // The children are copied into an array first, because appending a
                                // node elsewhere takes it out of the collection being walked.
                                foreach (var t in (nn as CompositeNode).GetChildNodes(NodeType.Any, false).Cast<Node>().ToArray())
                                {
                                    cell.LastParagraph.AppendChild(t);
                                }
                            }
                        }
                    }
                    if (webNo > 0)
                        addHyperlink(cell.LastParagraph, string.Format("http://ea,{0},{1}", webNo, stt));

                    row1.Cells.Add(cell);
                    stt++;
                }

                table.Rows.Add(row1);
            }
            // The indent is applied only when no heading sits in front of the answers, so a
            // heading printed in the first cell stays aligned with the left margin.
            if (string.IsNullOrEmpty(cutHeadText))
                table.LeftIndent = leftIndent;

            section.Body.AppendChild(table);
            // Borders are turned off after the table is added to the body.
            table.SetBorders(Aspose.Words.LineStyle.None, 0, ABcolor);
        }

        /// <summary>
        /// Lays out answers as tab-separated paragraphs instead of a table, so they flow with the
        /// text. When the stem was empty, cutHeadText holds the question heading so it can open the
        /// answer lines.
        /// </summary>
        private static void printAnswers(DataRow dr, int pw, Section section, int answer = 0, string cutHeadText = "")
        {
            // The heading takes room in the first column: each of its characters adds 2 to the
            // answer width used when picking columns. Example: a 7-character heading adds 14.
            int fixXofAnswer = cutHeadText.Length * 2;
            int len = ((int?)dr.Field<long?>("maxanswerlen") ?? 1) + fixXofAnswer;
            int asize = (int?)dr.Field<long?>("noofanswers") ?? 4;
            int colCount = Math.Min(pw / len, 4);
            int rowCount = 1;
            if (colCount == 3)
                colCount = 2;
            long[] maxLens = { 0, 1, 2, 3, 4, 5 };
            if (dr.Table.Columns.Contains("A1"))
            {
                maxLens[1] = dr.Field<long?>("A1") ?? 0;
                maxLens[2] = dr.Field<long?>("A2") ?? 0;
                maxLens[3] = dr.Field<long?>("A3") ?? 0;
                maxLens[4] = dr.Field<long?>("A4") ?? 0;
                maxLens[5] = dr.Field<long?>("A5") ?? 0;
            }

            if (colCount <= 1)
            {
                colCount = 1;
                rowCount = asize;
            }
            else if (colCount >= asize)
                colCount = asize;
            else
                rowCount = asize / colCount + ((asize % colCount != 0) ? 1 : 0);
            if (section.Body.Count > 0)
            {
                var n = section.Body.LastChild;
                if (n is Paragraph)
                {
                    (n as Paragraph).ParagraphFormat.SpaceAfter = PublicVars.SpaceBeforeSQuestion;
                }
            }
            var ABcolor = PublicVars.QuestABColor == "1" ? Color.Blue : Color.Black;

            int stt = 1;
            // In multi-answer mode, labels are the lower-cased first character of each symbol
            // followed by ')', e.g. "A." becomes "a)".
            var allAnswers = IsMultiAnswer ? answerSymbols.Select(x => string.Format("{0})", x.ToLower()[0])).ToArray() : answerSymbols;
            // Set when the heading is printed on its own line, so it is not repeated in front of
            // the first answer.
            bool fOut = false;

            // First cut
            if (cutHeadText.Length > 0 && colCount < 4)
            {
                // When fewer than four columns fit, the heading goes on its own paragraph, and the
                // columns are recomputed without the heading allowance.
                Paragraph p = new Paragraph(section.Document);
                Run numTxt = new Run(section.Document, cutHeadText);
                numTxt.Font.Bold = true;
                numTxt.Font.Color = PublicVars.QuestNoColor == "1" ? Color.Blue : Color.Black;
                p.AppendChild(numTxt);

                len = (int?)dr.Field<long?>("maxanswerlen") ?? 1;
                colCount = Math.Min(pw / len, 4);
                if (colCount == 3)
                    colCount = 2;
                // The row count is always rounded up here, unlike above, e.g. 5 answers in 2
                // columns need 3 rows.
                rowCount = asize / colCount + ((asize % colCount != 0) ? 1 : 0);
                section.Body.AppendChild(p);
                fOut = true;
            }

            for (int r = 0; r < rowCount; r++)
            {
                Paragraph p = new Paragraph(section.Document);
                // stt advances together with the column, so a break at stt > asize ends the last,
                // partly filled row.
                for (int col = 0; col < colCount; stt++, col++)
                {
                    if (stt > asize) break;

                    // Every column is indented by 10 points, except the first column of the first
                    // row when the heading is printed inline; there the heading itself takes that
                    // place.
                    int inX = col > 0 || StringFunctions.IsEmptyString(cutHeadText) || r > 0 || fOut ? 10 : 0;
                    // Tab stops divide the width evenly. Example: pw=400 with 4 columns gives
                    // stops at 10, 110, 210 and 310.
                    TabStop tab = new TabStop(col * (pw / colCount) + inX, TabAlignment.Left, TabLeader.None);
                    p.ParagraphFormat.TabStops.Add(tab);

                    // An inline heading is printed only for the first answer, and only when it was
                    // not printed on its own line.
                    if (!fOut && stt == 1 && !string.IsNullOrEmpty(cutHeadText))
                    {
                        Run numTxt = new Run(section.Document, cutHeadText);
                        numTxt.Font.Bold = true;
                        numTxt.Font.Color = PublicVars.QuestNoColor == "1" ? Color.Blue : Color.Black;
                        p.AppendChild(numTxt);
                    }
                    // A tab run moves to the stop just added, to line this answer up with its
                    // column.
                    if (inX > 0)
                        p.AppendChild(new Run(section.Document, "\t"));

                    Run ab = new Run(section.Document, allAnswers[stt - 1] + " ");
                    ab.Font.Bold = true;
                    ab.Font.Color = ABcolor;
                    if (answer == stt)
                        ab.Font.Underline = Underline.Single;

                    p.AppendChild(ab);

                    // The same position-to-column mapping as printOptions; the "~." marker is left
                    // in the text here.
                    byte[] buff = dr["answer" + maxLens[stt]] as byte[];
                    if (buff != null && buff.Length > 0)
                    {
                        using (var content2 = new MemoryStream(buff))
                        {
                            var docRtf = new Document(content2, new LoadOptions() { LoadFormat = LoadFormat.Rtf });
                            foreach (var n in docRtf.FirstSection.Body.ChildNodes)
                            {
                                var nn = section.Document.ImportNode(n, true, RtfImportMode);
                                if (nn.GetText() == "") continue;
                                foreach (var t in (nn as CompositeNode).GetChildNodes(NodeType.Any, false).Cast<Node>().ToArray())
                                {
                                    p.AppendChild(t);
                                }
                            }
                        }
                    }
                }
                section.Body.AppendChild(p);
            }
        }

        /// <summary>
        /// Appends the question stem to the section and returns true when the stem has no visible
        /// text. The caller then uses its heading in front of the answers. Group parents also get
        /// their child numbers filled in, and unnumbered or skip-answer questions get their custom
        /// answer.
        /// </summary>
        private static bool printQuestion(DataRow dr, Section section, string qText, int questNo, bool web = false)
        {
            DocumentBase doc = section.Document;
            bool backYN = true;
            // An empty stem returns true at once, so the heading goes in front of the answers.
            if (StringFunctions.IsEmptyString(StringFunctions.AsString(dr["question"]))) return backYN;
            Node xp;
            Color qnoColor = PublicVars.QuestNoColor == "1" ? Color.Blue : Color.Black;
            using (var content2 = new MemoryStream(dr["question"] as byte[]))
            {
                var docRtf = new Document(content2, new LoadOptions() { LoadFormat = LoadFormat.Rtf });

                // The "~." marker in the question becomes a plain dot.
                docRtf.Range.Replace("~.", ".", new FindReplaceOptions());
                // Every paragraph after the first gets a first-line indent; left-aligned ones are
                // justified, as is the first paragraph below.
                foreach (Paragraph p in docRtf.FirstSection.Body.Paragraphs.OfType<Paragraph>().Skip(1))
                {
                    p.ParagraphFormat.FirstLineIndent = leftIndent;
                    if (p.ParagraphFormat.Alignment == ParagraphAlignment.Left)
                        p.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                }

                if (docRtf.FirstSection.Body.FirstParagraph.ParagraphFormat.Alignment == ParagraphAlignment.Left)
                    docRtf.FirstSection.Body.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Justify;

                // For web output, a {media} tag in the text is handed to a callback bound to the
                // question id, and the tag itself is replaced with nothing.
                if (web)
                {
                    if (StringFunctions.LowerCase(docRtf.GetText() ?? "").Contains("{media}"))
                    {
                        var rop2 = new FindReplaceOptions();
                        rop2.ReplacingCallback = new ReplaceMediaHandler(PubFuncs.GetID(dr["questionid"]));
                        docRtf.Range.Replace(new Regex(Regex.Escape("{media}")), "", rop2);
                    }
                }

                // Counts body nodes, so the heading is attached only to the first one.
                int step = 0;
                foreach (var n in docRtf.FirstSection.Body.ChildNodes)
                {
                    // The child marker uses the last two digits of the child order number, e.g.
                    // 103 gives "(<3>)".
                    var rip = string.Format("(<{0}>)", StringFunctions.ParseInt(dr["childorderno"]) % 100);
                    var xnode = doc.ImportNode(n, true, RtfImportMode);
                    // Child questions have their own marker removed from each imported node.
                    if (dr.Field<bool?>("ChildYN") == true)
                        xnode.Range.Replace(rip, "", FindMode);
                    xp = null;
                    // The emptiness check looks at the whole fragment's text with the marker and
                    // blanks removed, so it has the same result for every node. A stem made only
                    // of its marker counts as empty, and nothing is appended.
                    backYN = string.IsNullOrEmpty(docRtf.GetText().Replace(rip, "").Trim(new[] { ' ', '\t', '\r', '\n' }));
                    if (backYN == false)
                    {
                        // Nodes are appended only when the stem has content, so an empty stem adds
                        // nothing here.
                        xp = section.Body.AppendChild(xnode);
                    }
                    // The heading is placed once, at the first node. For web output it is placed
                    // even for an empty stem; there it ends up in its own new paragraph.
                    if (step++ == 0 && (!backYN || web))
                    {
                        if (dr.Field<bool?>("groupyn") != true && !string.IsNullOrEmpty(qText))
                        {
                            Run CuText = new Run(doc, qText);
                            CuText.Font.Bold = true;
                            CuText.Font.Color = qnoColor;
                            if (xp is Paragraph)
                            {
                                (xp as Paragraph).InsertBefore(CuText, (xp as Paragraph).FirstChild);
                            }
                            else if (xp is Table)
                            {
                                // For a table, the heading goes in front of the first cell's first
                                // paragraph, and the formatting below then applies to that
                                // paragraph.
                                xp = (xp as Table).Rows[0].Cells[0].FirstParagraph;
                                var xp2 = xp as Paragraph;
                                xp2.InsertBefore(CuText, xp2.FirstChild);
                            }
                            else
                            {
                                // Any other node type, or no appended node at all, gets a new
                                // paragraph holding only the heading.
                                xp = new Paragraph(section.Document);
                                var xxp = xp as Paragraph;
                                xxp.AppendChild(CuText);
                                section.Body.AppendChild(xxp);
                            }
                            // The heading paragraph loses list numbering and indent, so the prefix
                            // text alone numbers the question, and it gets the standard gap above.
                            if (xp is Paragraph)
                            {
                                (xp as Paragraph).ListFormat.RemoveNumbers();
                                (xp as Paragraph).ParagraphFormat.SpaceBefore = PublicVars.SpaceBeforeSQuestion;
                                (xp as Paragraph).ParagraphFormat.LeftIndent = 0;
                            }
                        }
                    }
                }
                // Group placeholders are replaced across the whole section, not only in this stem.
                // Example: questNo=11 with 3 children turns "[<1>]" to "[<3>]" into 11 to 13,
                // "{<1>}" into 11 and "{<3>}" into 13.
                if (questNo > 0 && dr.Field<bool?>("groupyn") == true)
                {
                    int qNo = questNo;
                    // Reads noofchildren as a nullable long, so the loop runs zero times when it
                    // is missing.
                    for (int x = 1; x <= dr.Field<long?>("noofchildren"); x++)
                    {
                        section.Range.Replace(string.Format("[<{0}>]", x), StringFunctions.AsString(qNo), FindMode);
                        qNo++;
                    }
                    section.Range.Replace("{<1>}", StringFunctions.AsString(questNo), FindMode);
                    // The last-child placeholder is built from the child count, so it matches only
                    // "{<N>}" with N equal to noofchildren.
                    section.Range.Replace("{<" + StringFunctions.AsString(dr["noofchildren"]) + ">}", StringFunctions.AsString(questNo + StringFunctions.ParseInt(dr["noofchildren"]) - 1), FindMode);

                }
            }
            // Custom answers are added for unnumbered output (questNo 0), and for web output of
            // questions that skip the standard answers.
            if (questNo == 0 || (web && dr.Field<bool?>("skipanswersyn") == true))
            {
                var cus = DbConnect.ReadImage("select customanswer from question where questionid=@0", "customanswer", ToolTipProvider.conn, dr["questionid"]) as byte[];
                if (cus != null && cus.Length > 0)
                {
                    CompositeNode he;
                    string su;
                    // Unnumbered output puts the custom answer in a full-width, one-cell table
                    // under an underlined heading. Numbered output appends it straight to the body
                    // after an empty paragraph.
                    if (questNo == 0)
                    {
                        Table t1 = new Table(section.Document);
                        Row r1 = new Row(section.Document);
                        Cell c1 = new Cell(section.Document);
                        r1.Cells.Add(c1);
                        c1.AppendChild(new Paragraph(section.Document));
                        c1.CellFormat.PreferredWidth = PreferredWidth.FromPercent(100);
                        Run ab = new Run(section.Document, "Gợi ý trả lời:");
                        ab.Font.Bold = true;
                        ab.Font.Underline = Underline.Single;
                        c1.FirstParagraph.AppendChild(ab);
                        t1.Rows.Add(r1);
                        // The cell becomes the target, so the imported content lands inside the
                        // box; the empty paragraph after the table separates it from what follows.
                        he = c1;
                        section.Body.AppendChild(t1);
                        section.Body.AppendParagraph("");
                    }
                    else
                    {
                        he = section.Body;
                        he.AppendChild(new Paragraph(doc));
                    }
                    var qq = new Aspose.Words.Document(new MemoryStream(cus), new LoadOptions() { LoadFormat = LoadFormat.Rtf });
                    su = string.Format("http://bcustom,{0}", questNo);
                    // The start marker goes on the body's last paragraph; in the boxed case that
                    // paragraph is the one appended after the table, not a paragraph inside the
                    // cell.
                    if (web)
                        addHyperlink(section.Body.LastParagraph, su);
                    foreach (var n in qq.FirstSection.Body.ChildNodes)
                    {
                        var nn = doc.ImportNode(n, true, RtfImportMode);
                        // Blank imported nodes are dropped; left-aligned paragraphs are justified
                        // to match the stem.
                        if (!string.IsNullOrEmpty(nn.GetText().Trim()))
                        {
                            he.AppendChild(nn);
                            if (nn is Paragraph)
                            {
                                var p = nn as Paragraph;
                                if (p.ParagraphFormat.Alignment == ParagraphAlignment.Left)
                                    p.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                            }
                        }
                    }
                    // The closing marker follows the content in a new paragraph added to the
                    // target.
                    su = string.Format("http://ecustom,{0}", questNo);
                    he.AppendChild(new Paragraph(doc));
                    if (web)
                        addHyperlink(section.Body.LastParagraph, su);
                }
            }
            // The value is the result of the last emptiness check, or true when the stem was empty
            // from the start.
            return backYN;
        }

        /// <summary>
        /// Appends one question (stem and answers) to the first section of the document.
        /// </summary>
        public static void SPrint(Document rtf, DataRow dr, int questNo, bool answer, int printNbr, bool forWeb = false)
        {
            sPrint(rtf, dr, questNo, answer, printNbr, forWeb);
        }

        /// <summary>
        /// Works out the heading text, wraps the stem in web markers if asked, prints the stem and
        /// then the answers. The stem's result decides whether the heading moves in front of the
        /// answers.
        /// </summary>
        private static void sPrint(Document rtf, DataRow dr, int questNo, bool answer, int printNbr, bool forWeb = false)
        {
            // The default heading is prefix + number + symbol, e.g. "Câu" + 5 + ':' gives "Câu5:
            // "; the number is left out when questNo is not positive.
            string qText = PublicVars.CurPaperInfo.QuestNoPrefix +
                (questNo > 0 ? StringFunctions.AsString(questNo) : "") + string.Format("{0} ", questSymbol);
            // printNbr 0 drops the heading for non-child questions. printNbr 1 removes colons and
            // adds the upper-case question code, e.g. "Câu5(AB12): ". A child or other case with
            // questNo at or below 0 uses the code alone.
            if (printNbr == 0 && StringFunctions.AsString(dr["ChildYN"]) != "True")
                qText = "";
            else if (printNbr == 1 && StringFunctions.AsString(dr["ChildYN"]) != "True")
                qText = qText.Replace(":", "") + "(" + StringFunctions.UpperCase(StringFunctions.AsString(dr["QuestionNbr"])) + "): ";
            else if (questNo <= 0)
                qText = StringFunctions.UpperCase(StringFunctions.AsString(dr["QuestionNbr"])) + ": ";

            Color qnoColor = PublicVars.QuestNoColor == "1" ? Color.Blue : Color.Black;

            Section section = rtf.Sections[0];
            string cutHeadText = "";
            // Attribute flags for the web marker: 2 for a child question, plus 1 when answers are
            // skipped, so the values run 0 to 3.
            int att = 0;
            if (dr.Field<bool?>("childyn") == true) att = 2;
            if (dr.Field<bool?>("skipanswersyn") == true) att |= 1;
            // Web output brackets the stem between start and end hyperlink markers, each in its
            // own paragraph, carrying number, order and flags.
            if (forWeb)
            {
                var su = string.Format("http://bq,{0}_{1},{2}", questNo, dr["OrderNo"], att);
                section.Body.AppendChild(new Paragraph(rtf));
                addHyperlink(section.Body.LastParagraph, su);
            }

            // An empty stem hands its heading to the answer printer, so the number still shows in
            // front of the answers.
            if (printQuestion(dr, section, qText, questNo, forWeb)) cutHeadText = qText;

            if (forWeb)
            {
                var su = string.Format("http://eq,{0}_{1},{2}", questNo, dr["OrderNo"], att);
                section.Body.AppendChild(new Paragraph(rtf));
                addHyperlink(section.Body.LastParagraph, su);
            }

            // Questions flagged to skip answers print no answer block.
            if (dr.Field<bool?>("skipanswersyn") != true)
            {
                var defh = forWeb ? questNo : 0;
                // Usable width is the page width minus both margins and the shared left indent, in
                // points, truncated to int for the column math.
                double pagewidth = section.PageSetup.PageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin - leftIndent;
                int ansNo = answer ? StringFunctions.ParseInt(dr["theanswer"]) : 0;
                // Web output with a positive number uses the table layout with markers; everything
                // else uses the tab layout.
                if (defh > 0)
                    printOptions(dr, (int)pagewidth, section, ansNo, cutHeadText, defh);
                else
                    printAnswers(dr, (int)pagewidth, section, ansNo, cutHeadText);
            }
        }

        /// <summary>
        /// Appends a group question: its stem, then each child as a numbered single question.
        /// </summary>
        public static void MPrint(Document rtf, DataRow quest, int questNo, bool answer, int printNbr, bool forWeb = false)
        {
            mPrint(rtf, quest, questNo, answer, printNbr, forWeb);
        }

        /// <summary>
        /// Loads the children either from the paper's content table or from the question table,
        /// prints the parent stem, then prints each child with consecutive numbers.
        /// </summary>
        private static void mPrint(Document rtf, DataRow quest, int questNo, bool answer, int printNbr, bool forWeb)
        {
            // With printNbr 1 the parent heading is its upper-case code followed by the child
            // count in brackets, e.g. "AB12[3]"; otherwise it is empty.
            string qText = "";
            if (printNbr == 1)
                qText = StringFunctions.UpperCase(StringFunctions.AsString(quest["QuestionNbr"])) + "[" + StringFunctions.AsString(quest["NoOfChildren"]) + "]";
            ObjectId paper = ObjectId.Empty;
            // A PaperID that cannot be read as an id leaves paper empty, which selects the
            // question-table branch below.
            try { paper = PubFuncs.GetID(quest["PaperID"]); } catch { }
            DataTable children;
            // The && binds tighter than ||, so this branch runs for any web output, or for
            // numbered output with a valid paper.
            if (forWeb || printNbr != 0 && paper != ObjectId.Empty)
                children = DbConnect.Select("SELECT * FROM " + PublicVars.EPrintPaperContent + " WHERE QuestionID in (Select QuestionID From Question Where ParentID=@1) And PaperID=@2 ORDER BY OrderNo ASC",
                   PublicVars.CurPaperInfo.ID, quest["QuestionID"], paper);
            else
            {
                string thePaper = "";
                if (paper != ObjectId.Empty)
                    thePaper = " And SubjectID=@1";
                children = DbConnect.Select("Select * From Question Where ParentID=@0 " + thePaper + " Order By ChildOrderNo",
                    ToolTipProvider.conn, quest["QuestionID"], paper);

            }
            // Start number used in the web markers, which carry the first number, that number plus
            // the child count, and the parent's order.
            int qRealNo = questNo;
            if (forWeb)
            {
                var su = string.Format("http://bm,{0}-{1},{2}", qRealNo, children.Rows.Count + qRealNo, quest["OrderNo"]);
                rtf.FirstSection.Body.AppendChild(new Paragraph(rtf));
                addHyperlink(rtf.FirstSection.Body.LastParagraph, su);
            }

            printQuestion(quest, rtf.Sections[0], qText, questNo, forWeb);
            if (forWeb)
            {
                var su = string.Format("http://em,{0}-{1},{2}", qRealNo, children.Rows.Count + qRealNo, quest["OrderNo"]);
                rtf.FirstSection.Body.AppendChild(new Paragraph(rtf));
                addHyperlink(rtf.FirstSection.Body.LastParagraph, su);
            }

            for (int i = 0; i < children.Rows.Count; i++)
            {
                // Children are numbered from questNo upward, e.g. 11, 12, 13; a questNo of 0 keeps
                // every child unnumbered.
                int nq = questNo == 0 ? 0 : questNo + i;
                sPrint(rtf, children.Rows[i], nq, answer, printNbr, forWeb);
            }
        }

        /// <summary>
        /// Appends a group's shared content, bracketed by start and end hyperlink markers when web
        /// is set.
        /// </summary>
        public static void PrintGroup(Document rtf, ObjectId paper, string group, bool web = false)
        {
            if (web)
            {
                rtf.FirstSection.Body.AppendChild(new Paragraph(rtf));
                addHyperlink(rtf.FirstSection.Body.LastParagraph, "http://bg," + group);
            }
            printGroup(rtf, paper, group);
            if (web)
            {
                rtf.FirstSection.Body.AppendChild(new Paragraph(rtf));
                addHyperlink(rtf.FirstSection.Body.LastParagraph, "http://eg," + group);
            }
        }

        /// <summary>
        /// Reads the group's stored RTF content for this paper and group number, and copies its
        /// body nodes to the end of the first section.
        /// </summary>
        private static void printGroup(Document rtf, ObjectId paper, string group)
        {
            object res = DbConnect.ReadImage("SELECT Content FROM SamplePaperGroup Where PaperID=@0 And GroupNo=@1",
                "Content", ToolTipProvider.conn, paper, StringFunctions.ParseInt(group));
            // Missing, null or empty content adds nothing.
            if (res != null && res != DBNull.Value &&
                !string.IsNullOrEmpty(StringFunctions.AsString(res)))
            {
                using (var content2 = new MemoryStream(res as byte[]))
                {
                    var docContent = new Aspose.Words.Document(content2, new LoadOptions() { LoadFormat = LoadFormat.Rtf });
                    foreach (var n in docContent.FirstSection.Body.ChildNodes)
                    {
                        // Nodes are imported into the target document before they are appended,
                        // with source formatting kept.
                        var nn = ((DocumentBase)rtf).ImportNode(n, true, RtfImportMode);
                        rtf.FirstSection.Body.AppendChild(nn);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces text across the range, ignoring case.
        /// </summary>
        public static void FindAndReplaceTextInDocument(Aspose.Words.Range range, string textFind, string textReplace)
        {
            range.Replace(textFind, textReplace, FindMode);
        }

        /// <summary>
        /// Removes page-break characters, then removes the leading run of whitespace once.
        /// </summary>
        internal static void LTrim(Aspose.Words.Range range)
        {
            range.Replace("\f", "", FindMode);
            string qq = "";
            string txt = range.Text;
            // Collects the whitespace characters at the start of the text, e.g. "\r\n  Q" gives
            // "\r\n  ".
            for (int i = 0; i < txt.Length; i++)
            {
                if ("\n\t\r ".Contains(txt[i]) == false) break;
                qq += StringFunctions.AsString(txt[i]);
            }
            // FirstMatchOnly stops after the first replacement, so the same whitespace run
            // appearing later in the text is kept.
            if (!string.IsNullOrEmpty(qq))
                range.Replace(qq, "", new FindReplaceOptions() { MatchCase = false, ReplacingCallback = new FirstMatchOnly() });
        }

        /// <summary>
        /// Replacement callback that allows the first match and stops the search at the second; a
        /// new instance is needed per search because the flag is never reset.
        /// </summary>
        private class FirstMatchOnly : IReplacingCallback
        {
            private bool done;
            public ReplaceAction Replacing(ReplacingArgs args)
            {
                if (done) return ReplaceAction.Stop;
                done = true;
                return ReplaceAction.Replace;
            }
        }

        /// <summary>
        /// Removes every paragraph whose text is exactly empty.
        /// </summary>
        internal static void RTrim(Document doc)
        {
            // The matching nodes are copied into a list before any removal happens, so removing
            // paragraphs does not disturb the loop.
            foreach (Paragraph p in doc.GetChildNodes(NodeType.Paragraph, true).Cast<Paragraph>())
            {
                if (p.GetText() == "")
                    p.Remove();
            }
        }

        /// <summary>
        /// Creates an unattached run; when a font is given, only its bold, color and underline are
        /// copied.
        /// </summary>
        private static Run createText(Document doc, string text, Aspose.Words.Font font = null)
        {
            Run numTxt = new Run(doc, text);
            if (font != null)
            {
                numTxt.Font.Bold = font.Bold;
                numTxt.Font.Color = font.Color;
                numTxt.Font.Underline = font.Underline;
            }
            return numTxt;
        }

        /// <summary>
        /// Writes a label into cell start and a value into the next cell of the row; the font
        /// applies only to the value.
        /// </summary>
        private static void WriteCell(int row, Table table, string s1, string s2, int start, Aspose.Words.Font font = null)
        {
            table.Rows[row].Cells[start].LastParagraph.AppendChild(createText((Document)table.Document, s1));
            // The value "0" is a sentinel that skips the second cell, which lets a header label
            // stand alone.
            if (s2 != "0")
                table.Rows[row].Cells[start + 1].LastParagraph.AppendChild(createText((Document)table.Document, s2, font));
        }

        /// <summary>
        /// Appends a borderless info table for one question, with labels and values laid out in
        /// fixed rows. Nothing is added when the info view has no row for the id.
        /// </summary>
        public static void SQPrintInfo(Document oDoc, ObjectId questId)
        {
            var qi = DbConnect.Select("Select * From vQuestionInfo Where QuestionID=@0", ToolTipProvider.conn, questId);
            if (qi.Rows.Count > 0)
            {
                var r = qi.Rows[0];
                Table table = new Table(oDoc);
                // Column widths in millimetres, turned into points for each cell; the fixed-width
                // autofit keeps them.
                int[] width = { 60, 30, 40, 50 };
                for (int i = 0; i < 20; i++)
                {
                    // Create a row.
                    Row row = new Row(oDoc);

                    for (int j = 0; j < 4; j++)
                    {
                        Cell cell = new Cell(oDoc)
                        {
                            CellFormat =
                            {
                                Width = ConvertUtil.MillimeterToPoint(width[j])
                            }
                        };
                        row.Cells.Add(cell);
                    }
                    table.Rows.Add(row);
                }

                // The grid is 20 rows by 4 columns; rows are filled in order through i1, and some
                // rows are skipped to leave gaps.
                table.AutoFit(AutoFitBehavior.FixedColumnWidths);
                int i1 = 0;
                WriteCell(i1++, table, "Mã câu hỏi", StringFunctions.UpperCase(StringFunctions.AsString(r["QuestionNbr"])), 0);
                // Skips a row, leaving an empty spacer line.
                i1++;
                WriteCell(i1++, table, "Môn thi", StringFunctions.AsString(r["SubjDescr"]), 0);
                WriteCell(i1++, table, "Đơn vị kiến thức", "", 0);
                string ck;
                // The f_phanban code chooses the label: 1 and 2 map to their own labels, and
                // anything else gives the common label.
                if (StringFunctions.AsString(r["f_phanban"]) == "1")
                    ck = "Phân ban";
                else if (StringFunctions.AsString(r["f_phanban"]) == "2")
                    ck = "Không phân ban";
                else
                    ck = "(Chung)";
                WriteCell(i1++, table, "Phân ban", ck, 0);
                i1++;
                WriteCell(i1++, table, "Loại hình tư duy", "", 0);
                table.Rows[i1].Cells[0].LastParagraph.AppendChild(createText(oDoc, "Đáp án"));
                if (r["TheAnswer"] != DBNull.Value && StringFunctions.ParseInt(r["TheAnswer"]) > 0)
                    ck = AnswerHelper.ChangeToABC(r["TheAnswer"]);
                else
                    ck = "";
                WriteCell(i1++, table, "Đáp án", ck, 0);
                WriteCell(i1++, table, "Người nhập", StringFunctions.AsString(r["AuthorName"]), 0);
                WriteCell(i1++, table, "Ngày nhập", PubFuncs.DateToStr(r["InputDate"]), 0);
                // Pairs of items share a row: the first uses cells 0 and 1, the second cells 2 and
                // 3, and only the second advances i1.
                WriteCell(i1, table, "Ngày duyệt", PubFuncs.DateToStr(r["ApprovedDate"]), 0);
                WriteCell(i1++, table, "Người duyệt", StringFunctions.AsString(r["ApprovedBy"]), 2);
                WriteCell(i1++, table, "Ngày khóa", PubFuncs.DateToStr(r["LockedDate"]), 0);
                WriteCell(i1, table, "Ngày sửa đổi", PubFuncs.DateToStr(r["LUpdateDate"]), 0);
                WriteCell(i1++, table, "Người sửa", StringFunctions.AsString(r["LUpdateName"]), 2);
                WriteCell(i1, table, "Ngày loại bỏ", PubFuncs.DateToStr(r["ActiveSetDate"]), 0);
                WriteCell(i1++, table, "Người loại bỏ", StringFunctions.AsString(r["ActiveSetBy"]), 2);
                ck = "";
                try
                {

                    // Builds a comma list of swappable answers from the Answer{n}SwapYN columns; a
                    // missing column ends the list silently through the empty catch.
                    for (int o = StringFunctions.ParseInt(r["NoOfAnswers"]), sn = 1; sn <= o; sn++)
                    {
                        if (StringFunctions.AsString(r["Answer" + StringFunctions.AsString(sn) + "SwapYN"]) == "True")
                            ck = ck + "," + AnswerHelper.ChangeToABC(sn);
                    }
                }
                catch { }
                // Drops the leading comma, e.g. ",A,C" becomes "A,C".
                if (ck != "")
                    ck = ck.Substring(1);
                WriteCell(i1++, table, "Hoán vị", ck, 0);
                WriteCell(i1++, table, "Độ khó chủ quan", StringFunctions.AsString(r["DiffLvlSubjective"]), 0);
                WriteCell(i1++, table, "Độ phân biệt chủ quan", StringFunctions.AsString(r["DistincLvlSubjective"]), 0);
                WriteCell(i1++, table, "Độ khó thống kê", StringFunctions.AsString(r["DiffLvlAvgStat"]), 0);
                WriteCell(i1++, table, "Số mẫu thống kê", StringFunctions.AsString(r["TotalStatSample"]), 0);
                WriteCell(i1++, table, "Độ phân biệt thống kê", StringFunctions.AsString(r["DistincLvlAvgStat"]), 0);
                // In rows 2 to 5 the value cell is merged with the next cell, so long text spans
                // two columns.
                table.Rows[2].Cells[1].CellFormat.HorizontalMerge = CellMerge.First;
                table.Rows[2].Cells[2].CellFormat.HorizontalMerge = CellMerge.Previous;
                table.Rows[3].Cells[1].CellFormat.HorizontalMerge = CellMerge.First;
                table.Rows[3].Cells[2].CellFormat.HorizontalMerge = CellMerge.Previous;
                table.Rows[4].Cells[1].CellFormat.HorizontalMerge = CellMerge.First;
                table.Rows[4].Cells[2].CellFormat.HorizontalMerge = CellMerge.Previous;
                table.Rows[5].Cells[1].CellFormat.HorizontalMerge = CellMerge.First;
                table.Rows[5].Cells[2].CellFormat.HorizontalMerge = CellMerge.Previous;
                oDoc.FirstSection.Body.AppendChild(table);
                table.SetBorders(LineStyle.None, 0, Color.Aqua);
                table.LeftIndent = leftIndent;
            }
        }

        /// <summary>
        /// Prints the parent's info table, then a second table with one line of attributes for each
        /// child.
        /// </summary>
        public static void MQPrintInfo(Document oDoc, ObjectId questId)
        {
            SQPrintInfo(oDoc, questId);
            // Children come in ChildOrderNo order; that order fixes their rows in the table.
            var qi = DbConnect.Select("Select * From Question Where ParentID=@0 Order by ChildOrderNo", ToolTipProvider.conn, questId);
            var title = new Paragraph(oDoc);
            title.AppendChild(createText(oDoc, "Thuộc tính câu hỏi con"));
            oDoc.FirstSection.Body.AppendChild(title);
            Table table = new Table(oDoc);
            int[] width = { 15, 25, 25, 25, 25, 25, 25 };
            // There are two header rows and then one row per child. The children fill the rows
            // after the headers in ChildOrderNo order.
            for (int i = 0; i < qi.Rows.Count + 2; i++)
            {
                // Create a row.
                Row row = new Row(oDoc);

                for (int j = 0; j < width.Length; j++)
                {
                    Cell cell = new Cell(oDoc)
                    {
                        CellFormat =
                        {
                            Width = ConvertUtil.MillimeterToPoint(width[j])
                        }
                    };
                    row.Cells.Add(cell);
                }
                table.Rows.Add(row);
            }
            table.AutoFit(AutoFitBehavior.FixedColumnWidths);

            // Header labels: question and answer in cells 0 and 1, swap and difficulty in cells 2
            // and 3.
            WriteCell(0, table, "Câu", "Đáp án", 0);
            WriteCell(0, table, "Cho hoán vị", "Độ khó", 2);
            // The "0" value leaves cell 6 empty, so the distinction label sits alone above its two
            // sub-columns.
            WriteCell(0, table, "Độ phân biệt", "0", 5);
            // The second header row names the subjective and objective sub-columns under both
            // difficulty and distinction.
            WriteCell(1, table, "Chủ quan", "Khách quan", 3);
            int ba = 0;
            int ri = 2;
            string bx = "";
            // Each child fills the next row: its number, answer letter, a mark when swappable,
            // then subjective and statistical values for difficulty and distinction.
            foreach (var r in qi.AsEnumerable())
            {
                ba = StringFunctions.ParseInt(r["ChildOrderNo"]);
                table.Rows[ri].Cells[0].LastParagraph.AppendChild(createText(oDoc, StringFunctions.AsString(ba)));
                if (StringFunctions.AsString(r["TheAnswer"]) != "0")
                    table.Rows[ri].Cells[1].LastParagraph.AppendChild(createText(oDoc, AnswerHelper.ChangeToABC(StringFunctions.ParseInt(r["TheAnswer"]))));
                if (StringFunctions.AsString(r["ChildSwapYN"]) == "True")
                {
                    table.Rows[ri].Cells[2].LastParagraph.AppendChild(createText(oDoc, "x"));
                    bx = bx + "," + StringFunctions.AsString(ba);
                }
                // This WriteCell does not advance the row; the next one does, so both pairs land
                // on the same line.
                WriteCell(ri, table, StringFunctions.AsString(r["DiffLvlSubjective"]), StringFunctions.AsString(r["DiffLvlAvgStat"]), 3);
                WriteCell(ri++, table, StringFunctions.AsString(r["DistincLvlSubjective"]), StringFunctions.AsString(r["DistincLvlAvgStat"]), 5);
            }
            oDoc.FirstSection.Body.AppendChild(table);
        }

        /// <summary>
        /// Adds a paragraph with one run at the end of the first section.
        /// </summary>
        public static void AppendText(Document doc, string text, Aspose.Words.Font font = null)
        {
            Paragraph p = new Paragraph(doc);
            p.AppendChild(createText(doc, text, font));
            doc.FirstSection.Body.AppendChild(p);
        }

        /// <summary>
        /// Adds a paragraph after the last one of an interop document, optionally with a given font
        /// size.
        /// </summary>
        public static void NewLine(Microsoft.Office.Interop.Word.Document oDoc, int SpaceSize)
        {
            newLine(oDoc, SpaceSize);
        }

        /// <summary>
        /// Collapses to the end of the last paragraph and inserts a page break there.
        /// </summary>
        public static void NewPage(Microsoft.Office.Interop.Word.Document oDoc)
        {
            Microsoft.Office.Interop.Word.Range range = oDoc.Paragraphs.Last.Range;
            object x = Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd;
            range.Collapse(ref x);
            object y = Microsoft.Office.Interop.Word.WdBreakType.wdPageBreak;
            range.InsertBreak(ref y);
        }

        /// <summary>
        /// Collapsing to the end of the last paragraph before inserting means the new paragraph
        /// always goes at the end of the document.
        /// </summary>
        private static void newLine(Microsoft.Office.Interop.Word.Document oDoc, int SpaceSize)
        {
            Microsoft.Office.Interop.Word.Range range = oDoc.Paragraphs.Last.Range;
            object collapseEnd = Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd;
            range.Collapse(ref collapseEnd);
            range.InsertParagraphAfter();
            // A positive size is applied to the first paragraph of the range, which controls the
            // height of the gap line.
            if (SpaceSize > 0)
            {
                range = range.Paragraphs[1].Range;
                range.Font.Size = SpaceSize;
            }
        }

        public static void NewLine(Microsoft.Office.Interop.Word.Document oDoc)
        {
            NewLine(oDoc, 0);
        }

        /// <summary>
        /// Replace-all across the range, and then inside text frames of the document's shapes.
        /// </summary>
        public static void InteropFindReplace(Microsoft.Office.Interop.Word.Range range, string textFind, string textReplace)
        {
            interopFindReplace(range, textFind, textReplace);
        }

        /// <summary>
        /// Runs a replace-all in the range, case and whole word off, wildcards off, searching
        /// forward and wrapping. If that call fails it tries the older Find method with the same
        /// arguments.
        /// </summary>
        private static void interopFindReplace(Microsoft.Office.Interop.Word.Range range, string textFind, string textReplace)
        {
            object FindText = textFind;
            object ReplaceWith = textReplace;
            object findWrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue;
            object replaceRange = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
            object False = false;
            object True = true;
            // The full Execute call is tried first; ExecuteOld is the fallback for the same
            // replace.
            try
            {
                range.Find.Execute(ref FindText, ref False, ref False, ref False,
               ref False, ref False, ref True, ref findWrap, ref False,
               ref ReplaceWith, ref replaceRange, ref False, ref False, ref False, ref False);
            }
            catch
            {
                try
                {
                    range.Find.ExecuteOld(ref FindText, ref False, ref False, ref False,
                    ref False, ref False, ref True, ref findWrap, ref False,
                    ref ReplaceWith, ref replaceRange);
                }
                catch (Exception e)
                {
                    // When both find methods fail, the stack trace is shown and the shape pass
                    // below is skipped.
                    System.Windows.Forms.MessageBox.Show(e.StackTrace);
                    return;
                }
            }

            // Text in shapes is not reached by the range find, so each shape in the whole document
            // that has text gets the same replace; a failure there falls back to ExecuteOld with
            // no further handling.
            foreach (Microsoft.Office.Interop.Word.Shape sh in range.Document.Shapes)
            {
                if (sh.TextFrame.HasText != 0)
                {
                    var shrg = sh.TextFrame.TextRange;
                    try
                    {
                        shrg.Find.Execute(ref FindText, ref False, ref False, ref False,
                            ref False, ref False, ref True, ref findWrap, ref False,
                            ref ReplaceWith, ref replaceRange, ref False, ref False, ref False, ref False);
                    }
                    catch
                    {
                        shrg.Find.ExecuteOld(ref FindText, ref False, ref False, ref False,
                            ref False, ref False, ref True, ref findWrap, ref False,
                            ref ReplaceWith, ref replaceRange);
                    }
                }
            }
        }
    }
}
