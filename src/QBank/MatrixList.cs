/*
 * Shows the matrices stored for the current subject in a three-column tree and lets the user add,
 * edit, delete or open the details of them from a context menu. InitList rebuilds the whole tree
 * from the Matrix table, filtered by PublicVars.CurPaperInfo.SubID. It runs on Load and again
 * whenever the add, edit or delete step finishes with Yes. Double-click and the Delete key reuse
 * the edit and delete handlers. The OK button closes the form with DialogResult.Yes once a node is
 * selected, and the caller can then read the choice from the public tvMain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using PmtSoft.Windows.Forms;

using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

using SelvaRa.TreeHelper;
using SelvaRa.Common;

namespace SelvaRa.QBank
{
    /// <summary>
    /// Danh sách ma trận/kế hoạch thi.
    /// </summary>
    public class MatrixList : FormBase
    {
        #region Member variables

        /// <summary>
        /// Container that owns the context menu; Dispose frees it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Column bindings: nodeTextBox2 shows Nbr in column 0, nodeTextBox1 shows Descr in column
        /// 1, and nodeTextBox4 shows NoOfQuestion right-aligned in column 2.
        /// </summary>
        private NodeTextBox nodeTextBox1;
        private NodeTextBox nodeTextBox2;
        private NodeTextBox nodeTextBox4;

        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem mnuAddSub;
        private ToolStripMenuItem mnuEditSub;
        private ToolStripMenuItem mnuDelete;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MatrixList()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handling Methods

        /// <summary>
        /// Thoát ra màn hình chính
        /// </summary>
        private void bnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Khởi tạo thông tin
        /// </summary>
        private void InitList()
        {
            // The subject ID is passed as the @0 parameter, so only matrices of the current
            // subject are loaded.
            DataTable dt = DbConnect.Select("Select * From Matrix Where SubjectID=@0", DbConnect.CnMain, PublicVars.CurPaperInfo.SubID);
            // Clearing first lets a reload replace the nodes instead of appending duplicates.
            this.tvMain.DataNodes.Clear();
            foreach (DataRow rr in dt.Rows)
            {
                // Each row becomes one MatrixNode keyed by MatrixID, with every field converted to
                // a string.
                MatrixNode node = new MatrixNode(StringFunctions.AsString(rr["MatrixID"]));
                node.Nbr = StringFunctions.AsString(rr["MatrixNbr"]);
                node.Descr = StringFunctions.AsString(rr["Descr"]);
                node.NoOfQuestion = StringFunctions.AsString(rr["NoOfQuestions"]);
                this.tvMain.DataNodes.Add(node);
            }
        }

        /// <summary>
        /// The form is loading
        /// </summary>
        private void MatrixList_Load(object sender, EventArgs e)
        {
            this.InitList();
            this.lblTitle.Text = "Danh Sách Ma Trận Môn " + StringFunctions.UpperCase(PublicVars.CurPaperInfo.SubDescr);
        }

        /// <summary>
        /// Thêm ma trận
        /// </summary>
        private void mnuitAddSubject_Click(object sender, EventArgs e)
        {
            MatrixEditor frm = new MatrixEditor();
            // Only a Yes result reloads the list; any other result leaves the tree as it was.
            if (frm.ShowDialog(this) == DialogResult.Yes)
            {
                this.InitList();
            }
        }

        /// <summary>
        /// Sửa thông tin ma trận
        /// </summary>
        private void mnuitEdit_Click(object sender, EventArgs e)
        {
            MatrixEditor frm = new MatrixEditor();
            // Assumes a selected node; the menu and double-click paths only reach here with one
            // selected.
            frm.MatrixID = this.tvMain.SelectedDataNode.Oid;
            if (frm.ShowDialog(this) == DialogResult.Yes)
            {
                this.InitList();
            }
        }

        /// <summary>
        /// Xóa mục đã chọn
        /// </summary>
        private void mnuitDelete_Click(object sender, EventArgs e)
        {
            // Answering anything but Yes returns before any row is deleted.
            if (MsgBox.Show("Xóa các mục đã chọn?", MsgBoxButton.YesNo) != DialogResult.Yes) return;
            // Runs one DELETE per selected node, using the Oid from the node's Tag, then reloads
            // once at the end.
            foreach (TreeNodeAdv r in this.tvMain.SelectedNodes)
            {
                DbConnect.ExecSql("Delete From Matrix Where MatrixID=@0", DbConnect.CnMain, (r.Tag as BaseNode).Oid);
            }
            this.InitList();
        }

        /// <summary>
        /// Hiển thị context menu
        /// </summary>
        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Starts with every item disabled. With no selection only add is enabled; with several
            // nodes only delete is enabled; with one node add, delete and detail are enabled.
            foreach (ToolStripItem item in this.contextMenu.Items)
            {
                item.Enabled = false;
            }
            if (this.tvMain.SelectedNode == null)
            {
                this.mnuAddSub.Enabled = true;
                return;
            }
            if (this.tvMain.SelectedNodes.Count > 1)
            {
                this.mnuDelete.Enabled = true;
                return;
            }
            this.mnuDelete.Enabled = true;
            this.mnuAddSub.Enabled = true;
            this.mnuDetail.Enabled = true;
            // Edit needs exactly one selected node whose Level is not 2.
            if (this.tvMain.SelectedNodes.Count == 1 &&
                this.tvMain.SelectedNode.Level != 2)
                this.mnuEditSub.Enabled = true;
        }

        /// <summary>
        /// Chọn ma trận
        /// </summary>
        protected override void RunCmdDefault()
        {
            // With nothing selected the form stays open and only shows a message.
            if (this.tvMain.SelectedNodes.Count == 0)
            {
                MsgBox.Show("Chưa chọn môn học!");
                return;
            }
            // Setting Yes before Close makes ShowDialog return Yes to the caller.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        #endregion 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the components only on an explicit dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Đây là thủ tục tự động tạo bằng Designer, không cho phép sửa đổi!
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatrixList));
            Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn2 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn3 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel treeModel1 = new Aga.Controls.Tree.TreeModel();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAddSub = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditSub = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox4 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.tvMain = new Aga.Controls.Tree.PmtTree();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // gLine1
            // 
            this.gLine1.Size = new System.Drawing.Size(790, 2);
            // 
            // LineLabel
            // 
            this.LineLabel.Visible = false;
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(774, 20);
            this.shadow.Text = "Danh Mục Môn Thi";
            // 
            // images
            // 
            this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            this.images.Images.SetKeyName(0, "");
            this.images.Images.SetKeyName(1, "");
            this.images.Images.SetKeyName(2, "");
            this.images.Images.SetKeyName(3, "");
            this.images.Images.SetKeyName(4, "");
            this.images.Images.SetKeyName(5, "");
            this.images.Images.SetKeyName(6, "");
            this.images.Images.SetKeyName(7, "");
            this.images.Images.SetKeyName(8, "");
            this.images.Images.SetKeyName(9, "");
            this.images.Images.SetKeyName(10, "");
            this.images.Images.SetKeyName(11, "");
            this.images.Images.SetKeyName(12, "");
            this.images.Images.SetKeyName(13, "");
            this.images.Images.SetKeyName(14, "");
            this.images.Images.SetKeyName(15, "");
            this.images.Images.SetKeyName(16, "");
            this.images.Images.SetKeyName(17, "");
            this.images.Images.SetKeyName(18, "");
            this.images.Images.SetKeyName(19, "");
            this.images.Images.SetKeyName(20, "");
            this.images.Images.SetKeyName(21, "");
            this.images.Images.SetKeyName(22, "");
            this.images.Images.SetKeyName(23, "");
            this.images.Images.SetKeyName(24, "");
            this.images.Images.SetKeyName(25, "");
            this.images.Images.SetKeyName(26, "");
            this.images.Images.SetKeyName(27, "");
            this.images.Images.SetKeyName(28, "");
            this.images.Images.SetKeyName(29, "");
            this.images.Images.SetKeyName(30, "");
            this.images.Images.SetKeyName(31, "");
            this.images.Images.SetKeyName(32, "");
            // 
            // bnOK1
            // 
            this.bnOK1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Location = new System.Drawing.Point(605, 577);
            this.bnOK1.Click += new System.EventHandler(this.bnOK1_Click);

            // 
            // bnExit1
            // 
            this.bnExit1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(690, 577);
            this.bnExit1.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(774, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 615);
            this.stInfo.Size = new System.Drawing.Size(774, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 654;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(774, 20);
            this.lblTitle.Text = "Danh Mục Môn Thi";
            // 
            // contextMenu
            // 
            this.contextMenu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddSub,
            this.toolStripSeparator1,
            this.mnuEditSub,
            this.toolStripSeparator2,
            this.mnuDelete,
            this.toolStripMenuItem1,
            this.mnuDetail});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(153, 110);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // mnuAddSub
            // 
            this.mnuAddSub.Name = "mnuAddSub";
            this.mnuAddSub.Size = new System.Drawing.Size(152, 22);
            this.mnuAddSub.Text = "Thêm ma trận";
            this.mnuAddSub.Click += new System.EventHandler(this.mnuitAddSubject_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuEditSub
            // 
            this.mnuEditSub.Name = "mnuEditSub";
            this.mnuEditSub.Size = new System.Drawing.Size(152, 22);
            this.mnuEditSub.Text = "Sửa ma trận";
            this.mnuEditSub.Click += new System.EventHandler(this.mnuitEdit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(152, 22);
            this.mnuDelete.Text = "Xóa ma trận";
            this.mnuDelete.Click += new System.EventHandler(this.mnuitDelete_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuDetail
            // 
            this.mnuDetail.Name = "mnuDetail";
            this.mnuDetail.Size = new System.Drawing.Size(152, 22);
            this.mnuDetail.Text = "Xem/Sửa chi tiết";
            this.mnuDetail.Click += new System.EventHandler(this.mnuDetail_Click);
            // 
            // nodeTextBox2
            // 
            this.nodeTextBox2.DataPropertyName = "Nbr";
            this.nodeTextBox2.MaskedTexBox = null;
            // 
            // nodeTextBox1
            // 
            this.nodeTextBox1.Column = 1;
            this.nodeTextBox1.DataPropertyName = "Descr";
            this.nodeTextBox1.MaskedTexBox = null;
            // 
            // nodeTextBox4
            // 
            this.nodeTextBox4.Column = 2;
            this.nodeTextBox4.DataPropertyName = "NoOfQuestion";
            this.nodeTextBox4.MaskedTexBox = null;
            this.nodeTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tvMain
            // 
            this.tvMain.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tvMain.BackColor = System.Drawing.SystemColors.Window;
            this.tvMain.BgHeaderColor = System.Drawing.SystemColors.Control;
            treeColumn1.BgColor = System.Drawing.Color.White;
            treeColumn1.Header = "Mã";
            treeColumn1.Width = 100;
            treeColumn2.BgColor = System.Drawing.Color.White;
            treeColumn2.Header = "Tên";
            treeColumn2.Width = 250;
            treeColumn3.BgColor = System.Drawing.Color.White;
            treeColumn3.Header = "Số câu hỏi";
            treeColumn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            treeColumn3.Width = 100;
            this.tvMain.Columns.Add(treeColumn1);
            this.tvMain.Columns.Add(treeColumn2);
            this.tvMain.Columns.Add(treeColumn3);
            this.tvMain.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvMain.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tvMain.ContextMenuStrip = this.contextMenu;
            this.tvMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvMain.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvMain.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvMain.ForeColor = System.Drawing.Color.Navy;
            this.tvMain.FullRowSelect = true;
            this.tvMain.GridLineColor = System.Drawing.Color.LightGray;
            this.tvMain.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvMain.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvMain.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvMain.Location = new System.Drawing.Point(12, 26);
            this.tvMain.Model = treeModel1;
            this.tvMain.Name = "tvMain";
            this.tvMain.NodeControls.Add(this.nodeTextBox2);
            this.tvMain.NodeControls.Add(this.nodeTextBox1);
            this.tvMain.NodeControls.Add(this.nodeTextBox4);
            this.tvMain.SelectedNode = null;
            this.tvMain.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.tvMain.ShowColumnHeader = true;
            this.tvMain.ShowGrid = true;
            this.tvMain.ShowLines = false;
            this.tvMain.Size = new System.Drawing.Size(750, 536);
            this.tvMain.TabIndex = 0;
            this.tvMain.UnselectWhenNullRow = true;
            this.tvMain.UseColumns = true;
            this.tvMain.DeleteKeyDown += new System.EventHandler(tvMain_DeleteKeyDown);
            this.tvMain.DoubleClick += new EventHandler(tvMain_DoubleClick);
            // 
            // MatrixList
            // 
            this.ClientSize = new System.Drawing.Size(774, 615);
            this.Controls.Add(this.tvMain);
            this.Name = "MatrixList";
            this.Text = "McMIX v2008.09A - Chương Trình Trộn Đề Thi Trắc Nghiệm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MatrixList_Load);
            this.Controls.SetChildIndex(this.gLine1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.tvMain, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuDetail;
        /// <summary>
        /// Danh sách ma trận
        /// </summary>
        public PmtTree tvMain;

        #region Event Handling Methods

        /// <summary>
        /// Chi tiết ma trận
        /// </summary>
        private void mnuDetail_Click(object sender, EventArgs e)
        {
            MatrixDetail frm = new MatrixDetail();
            frm.MatrixID = this.tvMain.SelectedDataNode.Oid;
            // The detail form is prefilled with the description and number of the selected node.
            frm.txtPaperDescr.Text = (this.tvMain.SelectedDataNode as MatrixNode).Descr;
            frm.txtPaperID.Text = (this.tvMain.SelectedDataNode as MatrixNode).Nbr;
            DialogResult rs = this.ShowForm(frm);
            // On Yes only the node's question count is updated, from the total field of the detail
            // form, and the list is not reloaded.
            if (rs == DialogResult.Yes)
            {
                (this.tvMain.SelectedDataNode as MatrixNode).NoOfQuestion = frm.txtSum.Text;
            }
        }

        /// <summary>
        /// The Delete key goes through the same confirmation as the menu item, but only when a node
        /// is selected.
        /// </summary>
        private void tvMain_DeleteKeyDown(object sender, EventArgs e)
        {
            if (this.tvMain.SelectedDataNode != null)
            {
                this.mnuitDelete_Click(null, null);
            }
        }

        /// <summary>
        /// Double-clicking a selected node opens it for editing.
        /// </summary>
        private void tvMain_DoubleClick(object sender, EventArgs e)
        {
            if (this.tvMain.SelectedDataNode != null)
            {
                this.mnuitEdit_Click(null, null);
            }
        }

        /// <summary>
        /// OK uses the same selection check and close as the default command.
        /// </summary>
        private void bnOK1_Click(object sender, EventArgs e)
        {
            this.RunCmdDefault();
        }

        #endregion
    }
}
