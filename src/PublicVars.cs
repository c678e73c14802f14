/*
 * Holds process-wide static state for the exam and question-bank screens: product titles, customer
 * report info read once from an XML file, paths, display settings and the currently selected exam
 * and paper. Setting CurExam stores the choice, reloads its ID and description from the Exam
 * table, and clears CurPaper when emptied. Setting CurPaper reloads the paper into a fresh
 * SubPaper, finds the subject group it belongs to, loads that group's parts into ListSubSubject
 * and fills in question structures between paper and parts. Database failures inside the setters
 * are caught and ignored, leaving earlier values in place.
 */
using SelvaRa.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace SelvaRa
{
    class PublicVars
    {
        /// <summary>
        /// Runs once before the class is first used; the productInfo initializer has already run,
        /// since static field initializers come before the static constructor body. Any exception,
        /// including a missing info/report element, is caught, so the class still loads and
        /// CustomerInfo stays null.
        /// </summary>
        static PublicVars()
        {
            try
            {
                // ProductInfo later looks these entries up by the app's string form followed by
                // "Name" or "Title".
                productInfo.Add(string.Format("{0}Title", AppVersion.McTest24), PubFuncs.FormatText("Quản Lý Thi Trắc Nghiệm"));
                productInfo.Add(string.Format("{0}Name", AppVersion.McTest24), PubFuncs.FormatText("McTEST24 v2025.04B: Quản Lý Thi Trắc Nghiệm"));
                productInfo.Add(string.Format("{0}Title", AppVersion.McMix), PubFuncs.FormatText("Trộn Đề Thi Trắc Nghiệm"));
                productInfo.Add(string.Format("{0}Name", AppVersion.McMix), PubFuncs.FormatText("McMIX v2025.04B: Trộn Đề Thi Trắc Nghiệm"));
                productInfo.Add(string.Format("{0}Title", AppVersion.McMixPro), PubFuncs.FormatText("Ngân Hàng Câu hỏi - Trộn Đề Thi"));
                productInfo.Add(string.Format("{0}Name", AppVersion.McMixPro), PubFuncs.FormatText("McMIX-Pro v2025.04B: QL Ngân Hàng Câu Hỏi - Đề Thi Trắc Nghiệm"));
                // The "Bank" entries belong to no enum value; ProductInfo picks them whenever
                // MainFormMix.IsBankLite is set, whatever app is passed.
                productInfo.Add("BankTitle", PubFuncs.FormatText("Ngân Hàng Câu hỏi - Trộn Đề Thi"));
                productInfo.Add("BankName", PubFuncs.FormatText("SelvaRa-Lite v2025.04B: QL Ngân Hàng Câu Hỏi - Đề Thi Trắc Nghiệm"));

                //Đọc thông tin báo cáo
                var fcInfo = Path.Combine(Path.Combine(Application.StartupPath, "Customer"), @"CustInfo.xml");
                // A file in the Customer subfolder takes precedence over one beside the
                // executable; with neither, nothing is read.
                if (!File.Exists(fcInfo))
                    fcInfo = Path.Combine(Application.StartupPath, @"CustInfo.xml");

                if (File.Exists(fcInfo))
                {
                    var doc = new XmlDocument();
                    // A null resolver stops loading from fetching external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.Load(fcInfo);
                    // Only the first info/report element is used, its child elements becoming
                    // name/text pairs; for repeated names FirstOrDefault below keeps the first.
                    // Without that element Item(0) is null and the outer catch ends the
                    // constructor.
                    var nodes = doc.SelectNodes(@"info/report").Item(0).ChildNodes.OfType<XmlNode>().Select(x => new { name = x.Name, val = x.InnerText }).ToList();
                    try
                    {
                        // Missing entries become empty strings. A missing suabaocao defaults to
                        // "0", which is not in "1xX", so Edit is false; "1", "x" or "X" make it
                        // true.
                        CustomerInfo = new ReportInfo
                        {
                            DV1 = nodes.FirstOrDefault(x => x.name == "madv1")?.val ?? "",
                            DV2 = nodes.FirstOrDefault(x => x.name == "madv2")?.val ?? "",
                            KT = nodes.FirstOrDefault(x => x.name == "kyten")?.val ?? "",
                            Edit = "1xX".IndexOf(nodes.FirstOrDefault(x => x.name == "suabaocao")?.val ?? "0") >= 0 //kiểm tra quyền sửa báo cáo khi scan
                        };
                    }
                    catch { }
                }
            }
            catch { }
        }
        /// <summary>
        /// Null until the constructor reads a customer file successfully.
        /// </summary>
        public static ReportInfo CustomerInfo;
        static Dictionary<string, string> productInfo = new Dictionary<string, string>();
        /// <summary>
        /// Returns the product name as Key and the title as Value. An app whose string form has no
        /// entries makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public static KeyValuePair<string, string> ProductInfo(AppVersion app) 
        {
            string tmp = app.AsString();
            if (MainFormMix.IsBankLite) tmp = "Bank";
            return new KeyValuePair<string, string>(productInfo[tmp + "Name"], productInfo[tmp + "Title"]);
        }

        /// <summary>
        /// When TryParse fails it sets dt to its default, so the result is DateTime.MinValue rather
        /// than an exception.
        /// </summary>
        internal static DateTime ReleaseTime
        {
            get
            {
                DateTime dt;
                DateTime.TryParse(ProductVersion, out dt);
                return dt;
            }
        }

        //Variables
        public static int TecUsed = 2;
        /// <summary>
        /// Backing field for CurExam, assigned only through its setter so the stored setting and
        /// ExamDir stay in step.
        /// </summary>
        static string curExam = ""; //Mã kì thi
        public static LiteDB.ObjectId CurExamID = LiteDB.ObjectId.Empty;
        public static string CurExamDescr = "";
        public static string NgayThi = "";
        public static string Reg;
        public static string RegCoName1;
        public static string RegCoName2;
        public static string RegInfoLine1;
        public static string RegInfoLine2;
        public static string Kyten;

        public static float AnswerLeftIndent = 0.5F; //Độ thụt trái khi in câu trả lời 

        //Path
        public static string StringFile = "";
        public static string CurDir = "";
        public static string ExamDir = "";
        public static string DataDir;

        public static string CodeTable = "Uni";

        public static string QuestNoTextSetting = "Câu ";
        public static string QuestNoColor = "1";
        public static string QuestABColor = "1";
        public static float SpaceBeforeSQuestion = 3F;
        public static byte MaxDemoQuestion = 20;
        public static int MaxQuestion = 1000;
        public static int NextIDType = 0; //0: ngẫu nhiên, 1:theo thứ tự
        public static int DefaultAns = 0;
        internal static string ProductVersion = "180801";
        public static LiteDB.ObjectId DefaultTemplate = LiteDB.ObjectId.Empty;
        public static LiteDB.ObjectId DefaultHeader = LiteDB.ObjectId.Empty;
        public static LiteDB.ObjectId DefaultFooter = LiteDB.ObjectId.Empty;
        /// <summary>
        /// Set by SubParentID to the class whose ClassNbr is "0"; left unchanged when a subject has
        /// no such class.
        /// </summary>
        public static LiteDB.ObjectId DefaultClass = LiteDB.ObjectId.Empty;

        //Class
        public static Hashtable ClassList = new Hashtable();
        /// <summary>
        /// Bank question count for CurPaperInfo.SubID, refreshed by the CurPaper setter for
        /// non-empty codes only.
        /// </summary>
        public static int BankCount = 0;
        /// <summary>
        /// Null until CurPaper loads a found paper; SubSubject.IsSingle and IsPartSub read its Nbr.
        /// </summary>
        public static SubSubject CurSubjectGroup = null;
        /// <summary>
        /// Replaced by the CurPaper setter when a paper is found, so a reference taken earlier
        /// keeps the old list.
        /// </summary>
        public static List<SubSubject> ListSubSubject = new List<SubSubject>();
        /// <summary>
        /// The CurPaper setter replaces this object when a paper is found, dropping fields such as
        /// SubDescr set earlier through SubParentID.
        /// </summary>
        public static SubPaper CurPaperInfo = new SubPaper();
        public static bool IsMcMix => CommForVersion.FullVersion == AppVersion.McMixPro && !Scanner.PubVars.IsValid && !Scanner.PubVars.UseSD;


        /****************************/
        public static string CurExam
        {
            // Acts only when the code changes, so assigning the same code again reloads nothing.
            // ExamDir is plain concatenation: an empty code gives DataDir followed by a backslash.
            set
            {
                if (curExam != value)
                {
                    curExam = value;
                    Config.WriteSetting("CurExam", value);
                    ExamDir = DataDir + "\\" + value;
                    try
                    {
                        if (value == "")
                        {
                            CurExamDescr = "";
                            CurExamID = LiteDB.ObjectId.Empty;
                            // Clearing the exam also runs the CurPaper setter with an empty code.
                            CurPaper = "";
                        }
                        else
                        {
                            // A code absent from the Exam table leaves CurExam set but with an
                            // empty ID and description.
                            DataTable dt = DbConnect.Select("Select * From Exam Where ExamNbr=@0", DbConnect.CnMain, value);
                            if (dt.Rows.Count > 0)
                            {
                                CurExamID = new LiteDB.ObjectId(dt.Rows[0]["ExamID"].AsString());
                                CurExamDescr = dt.Rows[0]["Descr"].AsString();
                            }
                            else
                            {
                                CurExamDescr = "";
                                CurExamID = LiteDB.ObjectId.Empty;
                            }
                        }
                    }
                    catch { }
                }
            }
            get { return curExam; }
        }
        /// <summary>
        /// Counts the subject's question rows whose GroupYN is not 1, null counting as 0, by
        /// fetching one row per match. There is no catch, so database errors reach the caller.
        /// </summary>
        public static int CountQuestions(LiteDB.ObjectId subid)
        {
            return DbConnect.Select("Select 0 From Question Where ifnull(GroupYN,0)<>1 And SubjectID=@0", subid).Rows.Count;
        }

        /// <summary>
        /// ID của ĐỀ chính chứa câu hỏi I
        /// </summary>
        public static LiteDB.ObjectId SubParentID
        {
            // Write-only. An empty ID is ignored, keeping the previous class list and description.
            // ClassList maps lower-cased ClassNbr to ClassID; a duplicate key makes Hashtable.Add
            // throw, and the catch leaves the list partly filled. The description lookup has its
            // own try, so failing there does not affect the class list.
            set
            {
                if (value != LiteDB.ObjectId.Empty)
                {
                    CurPaperInfo.SubID = value;
                    try
                    {
                        ClassList.Clear();
                        foreach (DataRow r in DbConnect.Select("Select * From QClass Where SubjectID=@0", DbConnect.CnMain, value).AsEnumerable())
                        {
                            if (r["ClassNbr"].AsString() == "0")
                                DefaultClass = new LiteDB.ObjectId(r["ClassID"].AsString());
                            ClassList.Add(r["ClassNbr"].AsString().LowerCase(), r["ClassID"]);
                        }
                    }
                    catch {}
                    try
                    {
                        CurPaperInfo.SubDescr = DbConnect.Select("Select Descr From Subject Where SubjectID=@0", DbConnect.CnMain, value).Rows[0][0].AsString();
                    }
                    catch {}
                }
            }
        }
        /// <summary>
        /// Số hiệu đề thi hiện tại: CurPaper
        /// </summary>
        public static string CurPaper
        {
            // Writes the setting only when the code changes but reloads from the database on every
            // assignment, so reassigning the same code refreshes the paper. A code with no row
            // keeps the previous CurPaperInfo object with ID and description cleared.
            set
            {
                if (CurPaperInfo.Nbr != value)
                {
                    CurPaperInfo.Nbr = value;
                    Config.WriteSetting("CurSubject", value);
                }
                try
                {
                    if (value == "")
                    {
                        CurPaperInfo.ID = LiteDB.ObjectId.Empty;
                        CurPaperInfo.Descr = "";
                    }
                    else
                    {
                        try
                        {
                            DataTable dt = DbConnect.Select("Select * From Subject Where SubjectNbr=@0", value);
                            if (dt.Rows.Count > 0)
                            {
                                var r = dt.AsEnumerable().FirstOrDefault();
                                // The paper counts as its own group until its row names a subject
                                // group below.
                                CurSubjectGroup = new SubSubject {
                                    Nbr = value 
                                };
                                // A new object, so nothing from the previous paper carries over.
                                // Null date or time columns fall back to DateTime.MinValue, so
                                // StartTime is never null. A non-blank Author, trimmed and
                                // followed by a space, overrides QuestNoTextSetting; e.g. Author "
                                // Part " gives "Part ".
                                CurPaperInfo = new SubPaper
                                {
                                    Nbr = value,
                                    Struct = r["struct"].ToString(),
                                    TotalTime = r["ExecutingTimeAmt"].ParseInt(0),
                                    StartTime = (r.Field<DateTime?>("ExecuteDate") ?? DateTime.MinValue).ToString("dd/MM/yyyy") + (r.Field<DateTime?>("ExecuteTime") ?? DateTime.MinValue).ToString(" HH:mm"),
                                    Start = (int)r.Field<long?>("StartGroup").GetValueOrDefault(),
                                    ID = r["SubjectID"].CreateID(),
                                    SubID = r["ParentID"].CreateID(),
                                    IsLocked = r.Field<bool?>("Locked").GetValueOrDefault(),
                                    NoSwapAnswers = r["Double1"].AsString() == "1",
                                    HasSwapPaper = DbConnect.Select("Select PaperNbr From SwapPaper Where SubjectID=@0 Limit 1", r["SubjectID"].GetID()).Rows.Count > 0,
                                    Descr = dt.Rows[0]["Descr"].AsString(),
                                    QuestCount = dt.Rows[0]["NoOfQuestions"].ParseInt(0),
                                    CurQuestCount = CountQuestions(r["SubjectID"].CreateID()),
                                    IsGroup = r.Field<bool?>("IsMerge").GetValueOrDefault(),
                                    MergeView = r.Field<bool?>("MergeView").GetValueOrDefault(),
                                    QuestNoPrefix = string.IsNullOrEmpty((r["Author"].AsString() ?? "").Trim()) ? PublicVars.QuestNoTextSetting :  r["Author"].AsString().Trim() + " "                                    
                                };
                                // When the paper belongs to a group, CurSubjectGroup becomes that
                                // group's subject; if the group row is missing the paper stays its
                                // own group.
                                if (r["SubjectGroupID"].GetID() != LiteDB.ObjectId.Empty)
                                {
                                    r = DbConnect.Select("select subjectnbr, mergeview from subject where subjectid=@0", r["SubjectGroupID"]).AsEnumerable().FirstOrDefault();
                                    if (r != null)
                                    {
                                        //hiển thị chính nó và các phần nếu có
                                        PublicVars.CurSubjectGroup = new SubSubject
                                        {
                                            Nbr = r[0].AsString(),
                                            IsGroup = true,
                                            MergeView = r.Field<bool?>(1).GetValueOrDefault()
                                        };
                                    }
                                }
                                // Selects subjects whose group is the subject numbered
                                // CurSubjectGroup.Nbr: for a part this gives its sibling parts,
                                // for a group root its own parts, and for a standalone paper an
                                // empty list.
                                PublicVars.ListSubSubject = DbConnect.Select("select * from subject where subjectgroupid=(select subjectid from subject where subjectnbr=@0 limit 1) order by startgroup", PublicVars.CurSubjectGroup.Nbr).AsEnumerable()
                                    .Select(row => new SubSubject
                                        {
                                            Nbr = row["SubjectNbr"].AsString(),
                                            Start = (int)row.Field<long?>("StartGroup").GetValueOrDefault(),
                                            QuestCount = (int)row.Field<long?>("NoOfQuestions").GetValueOrDefault(),
                                            Struct = row["Struct"].AsString()
                                        })
                                    .OrderBy(s => s.Start).ToList();
                                // A paper without a structure gets one built from its parts in
                                // Start order, each part's Struct right-padded with 'A' to its
                                // QuestCount; e.g. "AB" with 4 questions and "" with 2 give
                                // "ABAAAA". PadRight never shortens, so a longer part structure is
                                // kept whole.
                                if (CurPaperInfo.Struct.IsEmptyString() && PublicVars.ListSubSubject.Count > 0)
                                {
                                    CurPaperInfo.Struct = String.Join("", PublicVars.ListSubSubject.Select(x => x.Struct.AsString().PadRight(x.QuestCount, 'A')).ToArray());
                                }
                                else if (!CurPaperInfo.Struct.IsEmptyString())
                                {
                                    PublicVars.ListSubSubject.ForEach(x =>
                                        {
                                            // Parts lacking a structure take their slice of the
                                            // paper's, with Start as a zero-based index; the check
                                            // equals Length >= Start + QuestCount, e.g. length 10,
                                            // Start 4, QuestCount 6 takes characters 4 to 9. Parts
                                            // are reference objects, so the change lands in
                                            // ListSubSubject.
                                            if(x.Struct.IsEmptyString() && CurPaperInfo.Struct.Length > x.Start+x.QuestCount-1)
                                                x.Struct = CurPaperInfo.Struct.Substring(x.Start, x.QuestCount);
                                        }
                                    );
                                }

                                // Only a paper that is itself the group root with parts is marked
                                // as a group, taking MergeView from its own row.
                                if (PublicVars.ListSubSubject.Count > 0 && PublicVars.CurSubjectGroup.Nbr == value)
                                {
                                    PublicVars.CurSubjectGroup.IsGroup = true;
                                    PublicVars.CurSubjectGroup.MergeView = dt.Rows[0].Field<bool?>("MergeView").GetValueOrDefault();
                                }
                                if (!dt.Rows[0]["ExecuteDate"].Equals(DBNull.Value))
                                {
                                    DateTime d = Convert.ToDateTime(dt.Rows[0]["ExecuteDate"]);
                                        // Day and month are not zero-padded, e.g. day 5 of month 3
                                        // gives "5/3/" followed by the year.
                                        NgayThi = d.Day.AsString() + "/" + d.Month.AsString() + "/" + d.Year.AsString();
                                }
                                else
                                    NgayThi = "";
                                try
                                {
                                    CurPaperInfo.NoOfAnswers = dt.Rows[0]["NoOfAnswers"].ParseInt(0);
                                }
                                catch { }
                                // Only 4 or 5 remain: above 4 becomes 5, anything else, including
                                // 0 from a missing value, becomes 4; e.g. 3 gives 4, 6 gives 5.
                                CurPaperInfo.NoOfAnswers = CurPaperInfo.NoOfAnswers > 4 ? 5 : 4;
                            }
                            else
                            {
                                CurPaperInfo.ID = LiteDB.ObjectId.Empty;
                                CurPaperInfo.Descr = "";
                            }
                        }
                        catch (System.Exception) { }
                        try
                        {
                            // Counts the bank questions of the paper's bank subject; uses CurPaperInfo.SubID,
                            // which stays that of the previous paper when the code was not found.
                            BankCount = DbConnect.Select("Select count(QuestionNbr) From Question Where OSubjectID=@0 And ifnull(GroupYN,0)<>1", DbConnect.CnMain, CurPaperInfo.SubID).Rows[0][0].ParseInt(0);
                        }
                        catch { }
                    }
                }
                catch { }

            }
        }

        //Sql
        public static string EPrintPaperContent
        {
            // A derived table aliased ppct for a FROM clause, with the subject ID bound to @0; the
            // LEFT JOIN keeps paper rows without a matching question, their question columns null.
            get
            {
                return "(SELECT V.*, Q.QuestionNbr, Q.NoOfChildren, Q.Question, Q.Answer1, Q.Answer2, Q.Answer3, Q.Answer4, Q.Answer5, Q.TheAnswer FROM vEPrintPaperInfo AS V LEFT JOIN Question AS Q ON V.QuestionID = Q.QuestionID Where SubjectID=@0) as ppct";
            }
        }

        public static string ESwapPaperQuestionAll
        {
            // A derived table aliased swpq with the subject ID bound to @0; because the Where
            // tests Q.SubjectID, swap rows without a matching question are dropped despite the
            // LEFT JOIN.
            get
            {
                return "(SELECT SQ.*, Q.QuestionNbr, Q.TheAnswer, Q.NoOfAnswers, Q.GroupYN, Q.ChildYN, Q.ParentID, Q.Answer1SwapYN, Q.Answer2SwapYN, Q.Answer3SwapYN, Q.Answer4SwapYN, Q.Answer5SwapYN, Q.ChildSwapYN FROM SwapPaperQuestion AS SQ LEFT JOIN Question AS Q ON SQ.QuestionID=Q.QuestionID Where Q.SubjectID=@0) swpq";
            }
        }
    }
}
