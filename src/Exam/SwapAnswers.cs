/*
 * Dialog that lets the user reorder one question's answers by dragging rows in a three-column
 * tree, then writes the new order back to the question. Load builds one row per answer from quest,
 * for the first NoOfAnswers of A1 to A5, and marks the correct one with "X". Drag handlers let
 * only rows flagged as swappable move, and UpdateNode relabels every row after a drop. OK copies
 * each row's Nbr back into A1 onwards in on-screen order and closes with DialogResult.Yes. The
 * caller must set quest and NoOfAnswers before the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using System.Management;
using SelvaRa.Common;
using Aga.Controls.Tree.NodeControls;
using Aga.Controls.Tree;
using SelvaRa.TreeHelper;
using SelvaRa.Question;

namespace SelvaRa.Exam
{
    public partial class SwapAnswers : FormBase
    {        
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The question being edited; it is read on Load and its A1 to A5 are overwritten on OK.
        /// </summary>
        public QuestionNode quest;

        public SwapAnswers()
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            
            // Rows are read in display order, so the text now in the first row becomes A1; at
            // least two rows are assumed.
            quest.A1 = (this.tvMain.DataNodes[0] as QuestionNode).Nbr;
            quest.A2 = (this.tvMain.DataNodes[1] as QuestionNode).Nbr;
            // Only as many slots as there are answers are written, so with 3 answers A4 and A5
            // stay untouched.
            if (NoOfAnswers > 2)
            {
                quest.A3 = (this.tvMain.DataNodes[2] as QuestionNode).Nbr;
            }
            if (NoOfAnswers > 3)
            {
                quest.A4 = (this.tvMain.DataNodes[3] as QuestionNode).Nbr;
            }
            if (NoOfAnswers > 4)
            {
                quest.A5 = (this.tvMain.DataNodes[4] as QuestionNode).Nbr;
            }

            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void bnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Number of answer rows to show, between 2 and 5, because the arrays in Load have five
        /// slots.
        /// </summary>
        public int NoOfAnswers;

        private void SwapAnswers_Load(object sender, EventArgs e)
        {
            QuestionNode node;
            // The answer texts and their swap flags are read into parallel arrays so slot i-1
            // serves row i.
            string[] arr1 = new string[5] { quest.A1, quest.A2, quest.A3, quest.A4, quest.A5 };
            bool[] arr2 = new bool[5] { quest.A1Swap, quest.A2Swap, quest.A3Swap, quest.A4Swap, quest.A5Swap };
            for (int i = 1; i <= NoOfAnswers; i++)
            {
                node = new QuestionNode("");
                node.Id = AnswerHelper.ChangeToABC(i);
                node.Nbr = arr1[i - 1];
                try
                {
                    // The first character of TheAnswer minus 64 gives a 1-based position, so 'A'
                    // (65) matches row 1. If reading that character throws, the catch leaves the
                    // mark blank.
                    if (i == quest.TheAnswer[0] - 64)
                    {
                        node.Descr = "X";
                    }
                    else
                    {
                        node.Descr = "";
                    }
                    
                }
                catch
                {
                    node.Descr = "";
                }
                // This flag decides whether the row may be dragged and whether a drop may land
                // after it.
                node.ChildSwapYN = arr2[i - 1];

                this.tvMain.DataNodes.Add(node);
            }
        }

        private void tvMain_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Rows whose flag is false never start a drag, so fixed answers keep their place.
            if ((this.tvMain.SelectedDataNode as QuestionNode).ChildSwapYN == true)
            {
                this.tvMain.DoDragDrop(this.tvMain.SelectedDataNode, DragDropEffects.Move);
            }
        }

        private void tvMain_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
            // With no node under the pointer the drop would append to the end. This is refused
            // when the last row is fixed, so a fixed last answer stays last.
            if (this.tvMain.DropPosition.Node == null && ((this.tvMain.Root.Nodes[this.tvMain.Root.Nodes.Count - 1].Tag) as QuestionNode).ChildSwapYN == false)
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void tvMain_DragDrop(object sender, DragEventArgs e)
        {
            QuestionNode item = (QuestionNode)e.Data.GetData(typeof(QuestionNode));
            // Dropping a row onto itself changes nothing, so the handler leaves early.
            if (this.tvMain.DropPosition.Node != null && this.tvMain.DropPosition.Node.Tag == item)
            {
                return;
            }
            this.tvMain.DataNodes.Remove(item);
            if (this.tvMain.DropPosition.Node == null)
            {
                this.tvMain.DataNodes.Add(item);
            }
            else
            {
                QuestionNode other = this.tvMain.DropPosition.Node.Tag as QuestionNode;
                // The row is removed first, so the target's Index is read after the removal and
                // the row lands in the target's place.
                this.tvMain.DataNodes.Insert(other.Index, item);
            }
            // Positions have changed, so the letters in the first column are renumbered.
            UpdateNode();
        }

        private void UpdateNode()
        {
            int i = 1;
            // Each row's Id is rewritten from its position, so the first column always shows 1, 2,
            // 3… as letters in order.
            foreach (TreeNodeAdv node in this.tvMain.Root.Nodes)
            {
                (node.Tag as QuestionNode).Id = AnswerHelper.ChangeToABC(i++);
            }
        }

    }
}
