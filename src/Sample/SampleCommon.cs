using System.Collections.Generic;
using System.Data;
using Aga.Controls.Tree;
using LiteDB;
using SelvaRa.Common;
using SelvaRa.TreeHelper;

namespace SelvaRa.Sample
{
    /// <summary>Helpers shared by the standard paper screens.</summary>
    public static class SampleCommon
    {
        /// <summary>
        /// Fills the tree with the paper's questions (a group question with its children) in
        /// TestOrderNo order; unnumbered questions come last. With two or more groups the
        /// questions sit under their group node; a question of no group stays at the top level.
        /// </summary>
        public static void LoadSamplePaper(PmtTree tree, ObjectId paperId)
        {
            tree.SuspendLayout();
            tree.DataNodes.Clear();
            DataTable groups = DbConnect.Select("Select PaperID, GroupNo From SamplePaperGroup Where PaperID=@0 Order By GroupNo", paperId);
            if (groups.Rows.Count < 2)
                groups.Rows.Clear();
            var groupNodes = new Dictionary<int, BaseNode>();
            foreach (DataRow r in groups.Rows)
                if (!groupNodes.ContainsKey(r["GroupNo"].ParseInt(0)))
                    groupNodes.Add(r["GroupNo"].ParseInt(0), TreeNodeHelper.AddGroup(tree, r));
            DataTable questions = DbConnect.Select("Select q.*, c.ClassNbr From Question q Left Join QClass c On q.ClassID=c.ClassID"
                + " Where q.SubjectID=@0 And ifnull(q.ChildYN,0)<>1 Order By ifnull(q.TestOrderNo,0)=0, q.TestOrderNo, q.QuestionNbr", paperId);
            foreach (DataRow row in questions.Rows)
            {
                groupNodes.TryGetValue(row["GroupNo"].ParseInt(0), out BaseNode group);
                QuestionHelper.AddQuestNodeFull(tree, group, row, null);
            }
            PubFuncs.ExpandAllNode(tree.Root);
            tree.ResumeLayout();
        }
    }
}
