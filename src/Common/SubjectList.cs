/*
 * A control with two trees of Subject rows. The left tree holds rows whose Double2 is not 1, and
 * the main tree holds rows where Double2 is 1. Items move between the trees by dragging or
 * double-clicking, and each move raises ListChange with the receiving tree as sender. TreeNumber
 * records which tree a drag started from, so DragOver can refuse a drop back onto that same tree.
 * Set cnn before calling the parameterless LoadList.
 */
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace SelvaRa.Common
{
    public partial class SubjectList : UserControl
    {
        /// <summary>
        /// Holds 1 for tvLeft or 2 for tvMain; it is set when a drag starts and keeps that value
        /// after the drag ends.
        /// </summary>
        private int TreeNumber;
        /// <summary>
        /// Used only by the parameterless LoadList path, through LoadMainSubj and LoadSubjList.
        /// </summary>
        public SQLiteConnection cnn;
        /// <summary>
        /// Raised after each drop or double-click move; the sender is the target tree and the args
        /// are null.
        /// </summary>
        public event EventHandler ListChange;
        public SubjectList()
        {
            InitializeComponent();
        }

        private void SubjectList_Resize(object sender, EventArgs e)
        {
            // Keeps the two trees equal in width on every resize; the designer fixes the splitter,
            // so the user cannot move it.
            splitContainer1.SplitterDistance = splitContainer1.Width / 2;
        }

        private void SubjectList_Load(object sender, EventArgs e)
        {

        }

        private void FillTree(PmtTree tree, DataTable tbSub)
        {
            // Clearing first means repeated loads replace the list rather than append duplicates.
            tree.DataNodes.Clear();
            foreach (DataRow row in tbSub.Rows)
            {
                // Null database values become "" through AsString, and the node takes the tree's
                // background colour.
                var node = new SelvaRa.TreeHelper.SubjectNode
                {
                    Descr = row["Descr"].AsString(),
                    Id = row["SubjectID"].AsString(),
                    BgColor = tree.BackColor
                };
                tree.DataNodes.Add(node);
            }
        }

        private void LoadSubjList()
        {
            // A null Double2 counts as 0, so rows with Double2 null or 2 go left and rows with 1
            // go to the main tree.
            DataTable tbSub = DbConnect.Select("Select * From Subject Where case when Double2 is null then 0 else Double2 end<>1", cnn);
            FillTree(tvLeft, tbSub);
        }

        private void LoadMainSubj()
        {
            DataTable tbSub = DbConnect.Select("Select * From Subject Where case when Double2 is null then 0 else Double2 end=1", cnn);
            FillTree(tvMain, tbSub);
        }

        /// <summary>
        /// Fills both trees from caller-supplied queries and calls DbConnect.Select without cnn.
        /// </summary>
        public void LoadList(string sqlLeft, string sqlMain)
        {
            DataTable tbSub = DbConnect.Select(sqlLeft);
            FillTree(tvLeft, tbSub);

            tbSub = DbConnect.Select(sqlMain);
            FillTree(tvMain, tbSub);
        }

        public void LoadList()
        {
            // Each FillTree clears only its own tree, so the call order does not affect the
            // result.
            LoadMainSubj();
            LoadSubjList();
        }

        private void ItemDrag(PmtTree tree, int num)
        {
            TreeNumber = num;
            // The selection is copied into a TreeNodeAdv[] because that exact type is what
            // TreeDragOver checks for and TreeDragDrop reads.
            TreeNodeAdv[] obj = new TreeNodeAdv[tree.SelectedNodes.Count];
            tree.SelectedNodes.CopyTo(obj, 0);
            // DoDragDrop does not return until the drop finishes or is cancelled, and it offers
            // only Move.
            tree.DoDragDrop(obj, DragDropEffects.Move);
        }

        private void tvLeft_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ItemDrag(tvLeft, 1);
        }

        private void tvMain_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ItemDrag(tvMain, 2);
        }

        private void TreeDragOver(PmtTree tree, int num, DragEventArgs e)
        {
            // A drag that started in this same tree is refused, so nodes cannot be dropped back
            // where they came from.
            if (TreeNumber == num)
            {
                e.Effect = DragDropEffects.None;
            }
            else if (e.Data.GetDataPresent(typeof(TreeNodeAdv[])))
            {
                // AllowedEffect is Move here, since ItemDrag offers only that.
                e.Effect = e.AllowedEffect;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void tvLeft_DragOver(object sender, DragEventArgs e)
        {
            TreeDragOver(tvLeft, 1, e);
        }

        private void tvMain_DragOver(object sender, DragEventArgs e)
        {
            TreeDragOver(tvMain, 2, e);
        }

        /// <summary>
        /// Moves the dropped nodes from the other tree to the target tree.
        /// </summary>
        private void TreeDragDrop(PmtTree tree, DragEventArgs e)
        {
            // Each node's Tag is its data node; it is removed from the opposite tree and appended
            // to the end of the target tree.
            foreach (TreeNodeAdv node in (TreeNodeAdv[])e.Data.GetData(typeof(TreeNodeAdv[])))
            {
                (tree == tvLeft ? tvMain : tvLeft).DataNodes.Remove(node.Tag as TreeHelper.BaseNode);
                tree.DataNodes.Add(node.Tag as TreeHelper.BaseNode);
            }
            // Raised once per drop, however many nodes moved.
            if (ListChange != null)
                ListChange(tree, null);
        }

        private void tvLeft_DragDrop(object sender, DragEventArgs e)
        {
            TreeDragDrop(tvLeft, e);
        }

        private void tvMain_DragDrop(object sender, DragEventArgs e)
        {
            TreeDragDrop(tvMain, e);
        }

        /// <summary>
        /// Moves the selected node across with no check for a null selection, and raises ListChange
        /// with the target tree as sender, as a drop does.
        /// </summary>
        private void tvLeft_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            var node = tvLeft.SelectedDataNode;
            tvLeft.DataNodes.Remove(node);
            tvMain.DataNodes.Add(node);
            if (ListChange != null)
                ListChange(tvMain, null);
        }

        /// <summary>
        /// Mirrors the left handler: it moves the selected node from tvMain to tvLeft and raises
        /// ListChange with tvLeft as sender.
        /// </summary>
        private void tvMain_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            var node = tvMain.SelectedDataNode;
            tvMain.DataNodes.Remove(node);
            tvLeft.DataNodes.Add(node);
            if (ListChange != null)
                ListChange(tvLeft, null);
        }
    }
}
