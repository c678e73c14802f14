using System;
using System.Collections;
using System.Data;
using SelvaRa.Common;

namespace SelvaRa.Question
{
    /// <summary>
    /// Detects questions with a stored custom answer, either as a column or per row.
    /// </summary>
    internal class CustomAnswer
    {
        /// <summary>
        /// True nếu bảng Question có cột CustomAnswer, false nếu không
        /// </summary>
        public static bool HasCustomAnswer()
        {
            // Reads one row only to get the schema. An empty Question table still returns its
            // columns.
            return
                DbConnect.Select("Select top 1 * From Question").Columns.IndexOf("CustomAnswer") >= 0;
        }

        /// <summary>
        /// True nếu ở đề hiện tại có CustomAnswer, false nếu không
        /// </summary>
        public static bool HasCustomAnswer(string samplepaperid)
        {
            // Uses the current paper's ID, not samplepaperid. It counts only standalone questions
            // flagged SkipAnswersYN.
            return
                HasCustomAnswer(DbConnect.Select("Select CustomAnswer From Question qu Where SubjectID=@0" +
                    " And ifnull(GroupYN,0) <> 1 And ifnull(ChildYN,0) <> 1 And ifnull(SkipAnswersYN,0)=1", PublicVars.CurPaperInfo.ID)).Count > 0;
        }

        /// <summary>
        /// Danh sách các dòng của datatable có CustomAnswer khác rỗng
        /// </summary>
        public static ArrayList HasCustomAnswer(DataTable list)
        {
            var arrs = new ArrayList();
            byte[] data;
            foreach (DataRow dr in list.Rows)
            {
                // A row without the column, or with a value that is not a byte array, is skipped
                // rather than failing the loop.
                try
                {
                    data = dr["CustomAnswer"] as byte[];
                    if (data != null && data.Length > 0)
                    {
                        arrs.Add(dr);
                    }
                }
                catch { }
            }
            return arrs;
        }
    }
}
