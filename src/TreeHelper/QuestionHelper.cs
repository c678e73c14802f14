/*
 * Builds question nodes for a PmtTree from database rows: single questions, group questions whose
 * child questions come from a second query, and child nodes added one row at a time.
 * AddQuestionNodesFull runs a query and hands each row to AddQuestNodeFull, which either creates a
 * node or refills one passed as updNode. Every query goes through the shared ToolTipProvider.conn,
 * with the current paper's ID bound as a SubjectID filter when the connection calls for one.
 * Stored answer indexes become letters, and a backslash marks no answer.
 */
namespace SelvaRa.TreeHelper
{
    using Aga.Controls.Tree;
    using LiteDB;
    using SelvaRa.Common;
    using PmtSoft.Windows.Forms.CtlGridView;
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class QuestionHelper
    {
        /// <summary>
        /// Adds a top-level child-question node straight from a row with no try blocks, so a
        /// missing column or an unconvertible NoOfAnswers or TheAnswer reaches the caller. Unlike
        /// the children built in AddQuestNodeFull, its description is the ChildOrderNo, not the
        /// question number.
        /// </summary>
        public static void SetChildQuestNode(PmtTree tree, DataRow questRow)
        {
            DataRow row = questRow;
            QuestionNode node = new QuestionNode(StringFunctions.AsString(row["QuestionID"])) {
                Nbr = StringFunctions.AsString(row["QuestionNbr"]),
                OrderNo = StringFunctions.AsString(row["ChildOrderNo"])
            };
            node.Descr = StringFunctions.AsString(node.OrderNo);
            node.SubjectID = PubFuncs.GetID(row["SubjectID"]);
            if (row.Table.Columns.Contains("OSubjectID"))
            {
                node.BankID = PubFuncs.GetID(row["OSubjectID"]);
            }
            node.QuestionType = QuestionType.qtChild;
            node.A1Swap = StringFunctions.AsString(row["Answer1SwapYN"]) == "True";
            node.A2Swap = StringFunctions.AsString(row["Answer2SwapYN"]) == "True";
            node.A3Swap = StringFunctions.AsString(row["Answer3SwapYN"]) == "True";
            node.A4Swap = StringFunctions.AsString(row["Answer4SwapYN"]) == "True";
            node.A5Swap = StringFunctions.AsString(row["Answer5SwapYN"]) == "True";
            // Shifts the stored index into the letter range: 1 gives 0x41 'A' and 5 gives 0x45
            // 'E'. 0 gives 0x40, and any value outside 1..5 becomes a backslash.
            int num = Convert.ToInt32(row["TheAnswer"]) + 0x40;
            if ((num < 0x41) || (num > 0x45))
            {
                node.TheAnswer = @"\".ToString();
            }
            else
            {
                node.TheAnswer = StringFunctions.AsString((char) num);
            }
            node.SkipAnswers = StringFunctions.AsString(row["SkipAnswersYN"]) == "True";
            node.NoOfAnswers = Convert.ToInt32(row["NoOfAnswers"]);
            node.ChildSwapYN = StringFunctions.AsString(row["ChildSwapYN"]) == "True";
            tree.DataNodes.Add(node);
        }

        /// <summary>
        /// Forces the swap flags of unused answer slots to false in the DataRow itself, then copies
        /// all five flags onto the node, so the row is changed as a side effect. Example:
        /// NoOfAnswers 3 writes false to Answer4SwapYN and Answer5SwapYN, and 5 or more writes
        /// nothing.
        /// </summary>
        private static void SetAnswerSwap(ref QuestionNode node, DataRow dr)
        {
            // Falls back to four answers when NoOfAnswers is null or not a number, which clears
            // only slot 5.
            int num = 4;
            try
            {
                num = Convert.ToInt32(dr["NoOfAnswers"]);
            }
            catch
            {
            }
            // One try covers both the writes and the reads, so a failure on any column leaves that
            // flag and every later one at its previous node value.
            try
            {
                for (int i = num + 1; i <= 5; i++)
                {
                    dr["Answer" + i.ToString() + "SwapYN"] = false;
                }
                node.A1Swap = StringFunctions.AsString(dr["Answer1SwapYN"]) == "True";
                node.A2Swap = StringFunctions.AsString(dr["Answer2SwapYN"]) == "True";
                node.A3Swap = StringFunctions.AsString(dr["Answer3SwapYN"]) == "True";
                node.A4Swap = StringFunctions.AsString(dr["Answer4SwapYN"]) == "True";
                node.A5Swap = StringFunctions.AsString(dr["Answer5SwapYN"]) == "True";
            }
            catch
            {
            }
        }

        public static void AddQuestNodeFull(PmtTree tree, BaseNode parent, DataRow quest, Hashtable QExcept)
        {
            AddQuestNodeFull(tree, parent, quest, null, QExcept);
        }

        /// <summary>
        /// Loads one question by ID and passes on its first row. The SubjectID filter, bound to the
        /// current paper's ID, is added only when the shared connection is DbConnect.Connection,
        /// though the parameter is passed either way. If no row matches, Rows[0] throws.
        /// </summary>
        public static void AddQuestNodeFull(PmtTree tree, BaseNode parent, string questid, BaseNode updNode, Hashtable QExcept)
        {
            string str = "";
            if (ToolTipProvider.conn == SelvaRa.DbConnect.Connection)
            {
                str = " And SubjectID=@1";
            }
            DataTable table = SelvaRa.DbConnect.Select("Select * From vQQuestionListBrief Where QuestionID=@0" + str, ToolTipProvider.conn, new object[] { new ObjectId(questid), PublicVars.CurPaperInfo.ID });
            AddQuestNodeFull(tree, parent, table.Rows[0], updNode, QExcept);
        }

        public static void AddQuestNodeFull(PmtTree tree, BaseNode parent, DataRow quest, BaseNode updNode, Hashtable QExcept)
        {
            // Rows whose QuestionID is a key in QExcept are skipped entirely. The Hashtable lookup
            // uses the column value as it is, so keys must be stored with the same type.
            if ((QExcept == null) || !QExcept.ContainsKey(quest["QuestionID"]))
            {
                DataRow row = quest;
                QuestionNode node;
                // With no updNode, a new node is attached under parent, or at the top level when
                // parent is null. Otherwise updNode is refilled in place and not attached again.
                if (updNode == null)
                {
                    node = new QuestionNode(StringFunctions.AsString(row["QuestionID"]));
                    if (parent != null)
                    {
                        parent.Nodes.Add(node);
                    }
                    else
                    {
                        tree.DataNodes.Add(node);
                    }
                }
                else
                {
                    node = (QuestionNode) updNode;
                }
                node.Nbr = StringFunctions.AsString(row["QuestionNbr"]);
                node.SubjectID = PubFuncs.GetID(row["SubjectID"]);
                if (row.Table.Columns.Contains("OSubjectID"))
                {
                    node.BankID = PubFuncs.GetID(row["OSubjectID"]);
                }
                node.SkipAnswers = StringFunctions.AsString(row["SkipAnswersYN"]) == "True";
                // From here to Used, each column is read in its own guard, so a missing or bad
                // column keeps the node's current value.
                try
                {
                    node.NoOfAnswers = Convert.ToInt32(row["NoOfAnswers"]);
                }
                catch
                {
                }
                try
                {
                    node.QClass = StringFunctions.AsString(row["ClassNbr"]);
                }
                catch
                {
                }
                try
                {
                    node.ClassID = PubFuncs.GetID(row["ClassID"]);
                }
                catch
                {
                }
                try
                {
                    node.DiffID = StringFunctions.AsString(row["DiffID"]);
                }
                catch
                {
                }
                try
                {
                    node.QVersion = StringFunctions.AsString(row["QVersion"]);
                }
                catch
                {
                }
                try
                {
                    node.Used = StringFunctions.AsString(StringFunctions.ParseInt(row["Used"], 0));
                }
                catch
                {
                }
                // Only ever turns a node red. With Used at 0 the existing colour is kept, so a
                // reused node that was red stays red.
                node.TextColor = (StringFunctions.ParseInt(node.Used, 0) > 0) ? Color.Red : node.TextColor;
                if (row["NoOfChildren"] != DBNull.Value)
                {
                    node.NoOfChildren = StringFunctions.ParseInt(row["NoOfChildren"], 0);
                }
                // A group row becomes a combo node labelled from its number and child count: Nbr
                // "12" with NoOfChildren 3 gives "12 (3)". Its children are then loaded under it.
                if (StringFunctions.AsString(row["GroupYN"]) == "True")
                {
                    node.Descr = node.Nbr + " (" + StringFunctions.AsString(row["NoOfChildren"]) + ")";
                    node.QuestionType = QuestionType.qtCombo;
                    node.TheAnswer = @"\".ToString();
                    // Here the SubjectID filter is dropped only for DbConnect.CnMain, which is a
                    // different test from the string overload's check against
                    // DbConnect.Connection.
                    string str = (ToolTipProvider.conn == SelvaRa.DbConnect.CnMain) ? " " : " And SubjectID=@1";
                    DataTable table = SelvaRa.DbConnect.Select("Select * FROM Question WHERE ParentID=@0" + str + " Order by TestOrderNo, ChildOrderNo", ToolTipProvider.conn, new object[] { node.Oid, PublicVars.CurPaperInfo.ID });
                    // Position in updNode's existing children, matched to query rows in
                    // TestOrderNo, ChildOrderNo order.
                    int num = 0;
                    foreach (DataRow row2 in table.Rows)
                    {
                        QuestionNode node2;
                        if (updNode != null)
                        {
                            try
                            {
                                // num is incremented before the indexer runs, so it still advances
                                // when the position is past the last child and the catch creates a
                                // fresh node.
                                node2 = updNode.Nodes[num++] as QuestionNode;
                            }
                            catch
                            {
                                node2 = new QuestionNode(StringFunctions.AsString(row2["QuestionID"]));
                            }
                        }
                        else
                        {
                            node2 = new QuestionNode(StringFunctions.AsString(row2["QuestionID"]));
                        }
                        node2.Nbr = StringFunctions.AsString(row2["QuestionNbr"]);
                        node2.Descr = node2.Nbr;
                        node2.SubjectID = PubFuncs.GetID(row2["SubjectID"]);
                        node2.QuestionType = QuestionType.qtChild;
                        try
                        {
                            node2.TheAnswer = SelvaRa.Question.AnswerHelper.ChangeToABC(row2["TheAnswer"]);
                        }
                        catch
                        {
                        }
                        try
                        {
                            node2.ChildSwapYN = StringFunctions.AsString(row2["ChildSwapYN"]) == "True";
                        }
                        catch
                        {
                        }
                        try
                        {
                            node2.SkipAnswers = StringFunctions.AsString(row2["SkipAnswersYN"]) == "True";
                        }
                        catch
                        {
                        }
                        try
                        {
                            node2.NoOfAnswers = Convert.ToInt32(row2["NoOfAnswers"]);
                        }
                        catch
                        {
                        }
                        node2.ParentID = node.Oid;
                        SetAnswerSwap(ref node2, row2);
                        node.Nodes.Add(node2);
                    }
                }
                else
                {
                    node.Descr = node.Nbr;
                    node.QuestionType = QuestionType.qtSingle;
                    // A null or empty stored answer shows as a backslash. Anything else goes
                    // through AnswerHelper.ChangeToABC.
                    if (StringFunctions.IsEmptyString(StringFunctions.AsString(row["TheAnswer"])))
                    {
                        node.TheAnswer = @"\".ToString();
                    }
                    else
                    {
                        node.TheAnswer = SelvaRa.Question.AnswerHelper.ChangeToABC(row["TheAnswer"]);
                    }
                    SetAnswerSwap(ref node, row);
                }
            }
        }

        /// <summary>
        /// Runs sql with prams on the shared connection and adds a top-level node for each row.
        /// With replace, the tree is cleared first and every row is added. Without it, rows whose
        /// QuestionID is already in the tree are skipped. Because each node is added before the
        /// next row is checked, a duplicate ID within the same result is also added only once.
        /// </summary>
        public static void AddQuestionNodesFull(PmtTree tree, string sql, bool replace, Hashtable QExcept, params object[] prams)
        {
            if (replace)
            {
                tree.DataNodes.Clear();
            }
            DataTable table = SelvaRa.DbConnect.Select(sql, ToolTipProvider.conn, prams);
            foreach (DataRow row in table.Rows)
            {
                if (!replace)
                {
                    if (tree.FindNode(StringFunctions.AsString(row["QuestionID"]), typeof(QuestionNode)) == null)
                    {
                        AddQuestNodeFull(tree, null, row, QExcept);
                    }
                }
                else
                {
                    AddQuestNodeFull(tree, null, row, QExcept);
                }
            }
        }
    }
}
