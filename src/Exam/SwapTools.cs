/*
 * Shuffles a generated paper. Answers within each question are shuffled, and questions are
 * shuffled within their scope. Rows marked as not swappable keep their place. The public
 * SwapQuestions loads the paper's question rows and shuffles top-level questions and each group
 * parent's children separately, per GroupNo when the subject has two or more groups. It then
 * writes new OrderNo values to SwapPaperQuestion in blocks of 100. The private SwapQuestions swaps
 * OrderNo values between rows and calls SwapAnswers on each row, which edits the row's Answer1 to
 * Answer5 in the DataTable only. Both use the one static Random.
 */
using System;
using System.Data;
using LiteDB;
using System.Security.Principal;
using SelvaRa.Common;


namespace SelvaRa.Exam
{
    class SwapTools
    {
        /// <summary>
        /// A single instance avoids the repeated sequences that Random objects created close
        /// together can produce.
        /// </summary>
        private static readonly Random rnd = new Random();

        /// <summary>
        /// Trộn thứ tự các đáp án. Hàm nhận đầu vào là một DataRow, dữ liệu lấy từ bảng Question.
        /// </summary>
        private static void SwapAnswers(ref DataRow q)
        {
            // A group parent has no answers of its own, so it is skipped.
            if (q["GroupYN"].AsString() == "True")
                return;
            else
            {
                bool[] arr2 = new bool[5] { q["Answer1SwapYN"].AsString() == "True", q["Answer2SwapYN"].AsString() == "True", q["Answer3SwapYN"].AsString() == "True", q["Answer4SwapYN"].AsString() == "True", q["Answer5SwapYN"].AsString() == "True" };
                string[] arr1 = new string[5] { q["Answer1"].AsString(), q["Answer2"].AsString(), q["Answer3"].AsString(), q["Answer4"].AsString(), q["Answer5"].AsString() };

                // NoOfAnswers indexes the five-slot arrays, so it must be at most 5.
                int x, NoOfAnswers = q["NoOfAnswers"].ParseInt();
                string y;

                // The shared generator gives each question and each paper its own reordering.
                Random rr = rnd;

                for (int i = 0; i < NoOfAnswers; i++)
                {
                    x = rr.Next(NoOfAnswers);
                    // A swap needs both positions to be swappable. For example, with 4 answers and
                    // answer 4 locked, index 3 is never picked or moved.
                    if (i != x && arr2[i] && arr2[x])
                    {
                        y = arr1[i];
                        arr1[i] = arr1[x];
                        arr1[x] = y;
                    }
                }

                // All five slots are written back, and those beyond NoOfAnswers keep their old
                // text.
                q["Answer1"] = arr1[0];
                q["Answer2"] = arr1[1];
                q["Answer3"] = arr1[2];
                q["Answer4"] = arr1[3];
                q["Answer5"] = arr1[4];
            }
        }

        /// <summary>
        /// Trộn thứ tự các câu hỏi riêng biệt. Hàm nhận đầu vào là một mảng các DataRow, dữ liệu lấy từ bảng SwapPaperQuestion
        /// </summary>
        private static void SwapQuestions(DataRow[] drs)
        {
            int x, y;
            Random rr = rnd;
            for (int i = 0; i < drs.Length; i++)
            {
                // Answers are shuffled for every row, including rows whose own position stays
                // fixed.
                SwapAnswers(ref drs[i]);
                x = rr.Next(drs.Length);
                // A child that may not move keeps its OrderNo and is never picked as a partner.
                if (drs[i]["ChildYN"].AsString() == "True" && drs[i]["ChildSwapYN"].AsString() != "True")
                    continue;
                if (i == x)
                    continue;
                // The flag tested belongs to row x.
                if (drs[x]["ChildYN"].AsString() == "True" && drs[x]["ChildSwapYN"].AsString() != "True")
                    continue;

                // Only the OrderNo values are exchanged and the array keeps its order, so later
                // iterations still refer to the same rows.
                y = drs[i]["OrderNo"].ParseInt();
                drs[i]["OrderNo"] = drs[x]["OrderNo"];
                drs[x]["OrderNo"] = y;
            }
        }

        /// <summary>
        /// Trộn thứ tự các câu hỏi của một đề đã được trộn. Hàm nhận đầu vào là Id của đề.
        /// </summary>
        public static void SwapQuestions(ObjectId paper)
        {
            // If the lookup throws or returns no row, the catch leaves iGroupCount at 0.
            int i, iGroupCount = 0;
            try
            { iGroupCount = DbConnect.Select("Select GroupCount From Subject Where SubjectID=@0",
                                              PublicVars.CurPaperInfo.ID).
                                              Rows[0][0].ParseInt(); }
            catch { }
            // A single group is treated like no grouping.
            if (iGroupCount < 2)
                iGroupCount = 0;
            // Rows are joined to Question to get GroupNo, and are limited to this paper and the
            // current subject.
            DataTable t = DbConnect.Select("Select swpq.*, GroupNo From " +
                                            PublicVars.ESwapPaperQuestionAll +
                                            ", Question q Where q.QuestionID=swpq.QuestionID And PaperID=@0 And q.SubjectID=@1 Order By swpq.OrderNo",
                                            paper, PublicVars.CurPaperInfo.ID);
            if (iGroupCount == 0)
            {
                // Top-level questions are shuffled together. Each parent's children are shuffled
                // only among themselves, so children stay under their parent.
                SwapQuestions(t.Select("ChildYN=False"));
                foreach (DataRow dr in t.Select("GroupYN=True"))
                {
                    SwapQuestions(t.Select("ParentID='" + dr["QuestionID"].AsString() + "'")); 
                }
            }
            else
            {
                // Shuffling runs within each GroupNo from 1 to iGroupCount, so no question moves
                // to another group.
                for (i = 1; i <= iGroupCount; i++)
                {
                    SwapQuestions(t.Select("GroupNo=" + i.AsString() + " And ChildYN=False"));
                    foreach (DataRow dr in t.Select("GroupYN=True And GroupNo=" + i.AsString()))
                        SwapQuestions(t.Select("ParentID='" + dr["QuestionID"].AsString() + "'"));
                }
            }


            // The view and the selects below are sorted by GroupNo and OrderNo.
            t.DefaultView.Sort = "GroupNo,OrderNo";
            // For example, a top-level question gets 100, its two children get 101 and 102, and
            // the next top-level question gets 202.
            int iOrderNo = 100;
            foreach (DataRow dr in t.Select("ChildYN=False", "GroupNo,OrderNo"))
            {
                if (dr["ChildYN"].AsString() != "True")
                {
                    // The new number goes both into the row and into SwapPaperQuestion for this
                    // paper.
                    dr["OrderNo"] = iOrderNo;
                    DbConnect.ExecSql("Update SwapPaperQuestion Set OrderNo=@0 Where QuestionID=@1 And PaperID=@2",
                                      dr["OrderNo"], dr["QuestionID"], paper);
                }
                if (dr["GroupYN"].AsString() == "True")
                {
                    foreach (DataRow dr1 in t.Select("ParentID='" + dr["QuestionID"].AsString() + "'", "OrderNo"))
                    {
                        // Children are numbered right after their parent, in their shuffled
                        // OrderNo order.
                        dr1["OrderNo"] = ++iOrderNo;
                        DbConnect.ExecSql("Update SwapPaperQuestion Set OrderNo=@0 Where QuestionID=@1 And PaperID=@2",
                                      dr1["OrderNo"], dr1["QuestionID"], paper);
                    }
                }
                        

                // The step of 100 leaves room for the children of the next group parent.
                iOrderNo += 100;
            }
        }
    }
}
