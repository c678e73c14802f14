namespace SelvaRa.Question
{
	partial class SBank
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SBank));
        Aga.Controls.Tree.TreeColumn treeColumn3 = new Aga.Controls.Tree.TreeColumn();
        Aga.Controls.Tree.TreeColumn treeColumn4 = new Aga.Controls.Tree.TreeColumn();
        Aga.Controls.Tree.TreeColumn treeColumn5 = new Aga.Controls.Tree.TreeColumn();
        Aga.Controls.Tree.TreeColumn treeColumn6 = new Aga.Controls.Tree.TreeColumn();
        Aga.Controls.Tree.TreeColumn treeColumn7 = new Aga.Controls.Tree.TreeColumn();
        Aga.Controls.Tree.TreeColumn treeColumn8 = new Aga.Controls.Tree.TreeColumn();
        Aga.Controls.Tree.TreeColumn treeColumn9 = new Aga.Controls.Tree.TreeColumn();
        Aga.Controls.Tree.TreeColumn treeColumn10 = new Aga.Controls.Tree.TreeColumn();
        Aga.Controls.Tree.TreeColumn treeColumn11 = new Aga.Controls.Tree.TreeColumn();
        Aga.Controls.Tree.TreeModel treeModel1 = new Aga.Controls.Tree.TreeModel();
        this.lblExam = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.tvMain = new Aga.Controls.Tree.PmtTree();
        this.popupQuest = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.mnuFromBank = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuBackToBank = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuFromBankSep = new System.Windows.Forms.ToolStripSeparator();
        this.mnuQuestAdd = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuQuestDelete = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuQuestEdit = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuCustomAnswer = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuMedia = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuTestMedia = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuStdEdit = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuInputAnswers = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuFormatTemplate = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuPrintBank = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuOpenFileOrg = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuStdPrint = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuOpenFileStd = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuSaveOrder = new System.Windows.Forms.ToolStripMenuItem();
        this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
        this.questID = new Aga.Controls.Tree.NodeControls.NodeTextBox();
        this.nTheAnswer = new Aga.Controls.Tree.NodeControls.NodeComboBox();
        this.nodeCheckBox1 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
        this.nodeCheckBox2 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
        this.nodeCheckBox3 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
        this.nodeCheckBox4 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
        this.nodeCheckBox5 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
        this.nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
        this.lblSubject = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.txtPreview = new System.Windows.Forms.RichTextBox();
        this.useInTest = new Aga.Controls.Tree.NodeControls.NodeTextBox();
        this.useInExam = new Aga.Controls.Tree.NodeControls.NodeTextBox();
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.bnQuestDelete = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnQuestEdit = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnQuestAdd = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnExit = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnSwap = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnStdEdit = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnInputAnswers = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnSaveAnswer = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnCancelAnswer = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnPrintBank = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnStdPrint = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnFormatTemplate = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnPrintOpt = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnExportCard = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.bnPrintCardAnswers = new PmtSoft.Windows.Forms.PmtMenuButton();
        this.panelHeader.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
        this.lblTitle.SuspendLayout();
        this.popupQuest.SuspendLayout();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        this.SuspendLayout();
        // 
        // gLine1
        // 
        this.gLine1.Size = new System.Drawing.Size(810, 2);
        // 
        // LineLabel
        // 
        this.LineLabel.Location = new System.Drawing.Point(-1, 579);
        this.LineLabel.Visible = false;
        // 
        // shadow
        // 
        this.shadow.ForeColor = System.Drawing.Color.Blue;
        this.shadow.Size = new System.Drawing.Size(794, 20);
        this.shadow.Text = "Đề Thi Chuẩn";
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
        this.bnOK1.FlatAppearance.BorderSize = 0;
        this.bnOK1.Visible = false;
        // 
        // bnExit1
        // 
        this.bnExit1.FlatAppearance.BorderSize = 0;
        this.bnExit1.Visible = false;
        // 
        // panelHeader
        // 
        this.panelHeader.Size = new System.Drawing.Size(794, 20);
        // 
        // stInfo
        // 
        this.stInfo.Location = new System.Drawing.Point(0, 575);
        this.stInfo.Size = new System.Drawing.Size(794, 0);
        // 
        // statusBarPanel2
        // 
        this.statusBarPanel2.Width = 674;
        // 
        // lblTitle
        // 
        this.lblTitle.Size = new System.Drawing.Size(794, 20);
        this.lblTitle.Text = "Đề Thi Chuẩn";
        // 
        // lblExam
        // 
        this.lblExam.BackColor = System.Drawing.Color.White;
        this.lblExam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lblExam.ForeColor = System.Drawing.Color.Red;
        this.lblExam.Location = new System.Drawing.Point(1, 21);
        this.lblExam.Name = "lblExam";
        this.lblExam.Size = new System.Drawing.Size(316, 25);
        this.lblExam.TabIndex = 3;
        this.lblExam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(-2, 3);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(85, 13);
        this.label1.TabIndex = 2;
        this.label1.Text = "Kỳ thi đang xử lý";
        // 
        // tvMain
        // 
        this.tvMain.AllowDrop = true;
        this.tvMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.tvMain.BackColor = System.Drawing.Color.White;
        this.tvMain.BgHeaderColor = System.Drawing.SystemColors.Control;
        treeColumn3.BgColor = System.Drawing.Color.White;
        treeColumn3.Header = "Câu";
        treeColumn3.Width = 30;
        treeColumn4.BgColor = System.Drawing.Color.White;
        treeColumn4.Header = "Mã câu hỏi";
        treeColumn4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        treeColumn4.Width = 120;
        treeColumn5.BgColor = System.Drawing.Color.White;
        treeColumn5.Header = "Đáp án";
        treeColumn5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        treeColumn5.Width = 45;
        treeColumn6.BgColor = System.Drawing.Color.White;
        treeColumn6.Header = "Hvị A";
        treeColumn6.Width = 33;
        treeColumn7.BgColor = System.Drawing.Color.White;
        treeColumn7.Header = "Hvị B";
        treeColumn7.Width = 33;
        treeColumn8.BgColor = System.Drawing.Color.White;
        treeColumn8.Header = "Hvị C";
        treeColumn8.Width = 33;
        treeColumn9.BgColor = System.Drawing.Color.White;
        treeColumn9.Header = "Hvị D";
        treeColumn9.Width = 35;
        treeColumn10.BgColor = System.Drawing.Color.White;
        treeColumn10.Header = "Hvị E";
        treeColumn10.Width = 33;
        treeColumn11.BgColor = System.Drawing.Color.White;
        treeColumn11.Header = "Độ khó";
        treeColumn11.Width = 100;
        this.tvMain.Columns.Add(treeColumn3);
        this.tvMain.Columns.Add(treeColumn4);
        this.tvMain.Columns.Add(treeColumn5);
        this.tvMain.Columns.Add(treeColumn6);
        this.tvMain.Columns.Add(treeColumn7);
        this.tvMain.Columns.Add(treeColumn8);
        this.tvMain.Columns.Add(treeColumn9);
        this.tvMain.Columns.Add(treeColumn10);
        this.tvMain.Columns.Add(treeColumn11);
        this.tvMain.ColumnTextColor = System.Drawing.Color.Navy;
        this.tvMain.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
        this.tvMain.ContextMenuStrip = this.popupQuest;
        this.tvMain.Cursor = System.Windows.Forms.Cursors.Default;
        this.tvMain.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
        this.tvMain.DragDropMarkColor = System.Drawing.Color.Black;
        this.tvMain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tvMain.ForeColor = System.Drawing.Color.Navy;
        this.tvMain.FullRowSelect = true;
        this.tvMain.GridLineColor = System.Drawing.Color.LightGray;
        this.tvMain.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        this.tvMain.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
        this.tvMain.LineColor = System.Drawing.SystemColors.ControlDark;
        this.tvMain.Location = new System.Drawing.Point(0, 59);
        this.tvMain.MainColumn = 1;
        this.tvMain.Model = treeModel1;
        this.tvMain.Name = "tvMain";
        this.tvMain.NodeControls.Add(this.nodeTextBox1);
        this.tvMain.NodeControls.Add(this.questID);
        this.tvMain.NodeControls.Add(this.nTheAnswer);
        this.tvMain.NodeControls.Add(this.nodeCheckBox1);
        this.tvMain.NodeControls.Add(this.nodeCheckBox2);
        this.tvMain.NodeControls.Add(this.nodeCheckBox3);
        this.tvMain.NodeControls.Add(this.nodeCheckBox4);
        this.tvMain.NodeControls.Add(this.nodeCheckBox5);
        this.tvMain.NodeControls.Add(this.nodeTextBox2);
        this.tvMain.SelectedNode = null;
        this.tvMain.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
        this.tvMain.ShowColumnHeader = true;
        this.tvMain.ShowGrid = true;
        this.tvMain.ShowNodeToolTips = true;
        this.tvMain.Size = new System.Drawing.Size(322, 422);
        this.tvMain.TabIndex = 1;
        this.tvMain.UnselectWhenNullRow = true;
        this.tvMain.UseColumns = true;
        this.tvMain.DeleteKeyDown += new System.EventHandler(this.tvMain_DeleteKeyDown);
        this.tvMain.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvMain_ItemDrag);
        this.tvMain.NodeMouseDoubleClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.tvMain_NodeMouseDoubleClick);
        this.tvMain.SelectionChanged += new System.EventHandler(this.tvMain_SelectionChanged);
        this.tvMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvMain_DragDrop);
        this.tvMain.DragOver += new System.Windows.Forms.DragEventHandler(this.tvMain_DragOver);
        this.tvMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvMain_KeyDown);
        this.tvMain.Validating += new System.ComponentModel.CancelEventHandler(this.tvMain_Validating);
        // 
        // popupQuest
        // 
        this.popupQuest.Font = new System.Drawing.Font("Tahoma", 8F);
        this.popupQuest.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.popupQuest.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFromBank,
            this.mnuBackToBank,
            this.mnuExport,
            this.mnuImport,
            this.mnuFromBankSep,
            this.mnuQuestAdd,
            this.toolStripSeparator3,
            this.mnuQuestDelete,
            this.toolStripSeparator5,
            this.mnuQuestEdit,
            this.toolStripSeparator6,
            this.mnuCustomAnswer,
            this.mnuMedia,
            this.mnuTestMedia,
            this.toolStripMenuItem1,
            this.mnuStdEdit,
            this.toolStripMenuItem3,
            this.mnuInputAnswers,
            this.toolStripMenuItem4,
            this.mnuFormatTemplate,
            this.toolStripMenuItem5,
            this.mnuPrintBank,
            this.toolStripSeparator4,
            this.mnuOpenFileOrg,
            this.toolStripSeparator1,
            this.mnuStdPrint,
            this.toolStripMenuItem6,
            this.mnuOpenFileStd,
            this.toolStripMenuItem2,
            this.mnuSaveOrder});
        this.popupQuest.Name = "contextMenu";
        this.popupQuest.Size = new System.Drawing.Size(230, 544);
        // 
        // mnuFromBank
        // 
        this.mnuFromBank.Name = "mnuFromBank";
        this.mnuFromBank.Size = new System.Drawing.Size(229, 26);
        this.mnuFromBank.Text = "Nhập từ ngân hàng câu hỏi";
        this.mnuFromBank.Click += new System.EventHandler(this.mnuFromBank_Click);
        // 
        // mnuBackToBank
        // 
        this.mnuBackToBank.Name = "mnuBackToBank";
        this.mnuBackToBank.Size = new System.Drawing.Size(229, 26);
        this.mnuBackToBank.Text = "Lưu vào ngân hàng câu hỏi";
        this.mnuBackToBank.Click += new System.EventHandler(this.mnuBackToBank_Click);
        // 
        // mnuExport
        // 
        this.mnuExport.Name = "mnuExport";
        this.mnuExport.Size = new System.Drawing.Size(229, 26);
        this.mnuExport.Text = "Export câu hỏi";
        this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
        // 
        // mnuImport
        // 
        this.mnuImport.Name = "mnuImport";
        this.mnuImport.Size = new System.Drawing.Size(229, 26);
        this.mnuImport.Text = "Import câu hỏi";
        this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
        // 
        // mnuFromBankSep
        // 
        this.mnuFromBankSep.Name = "mnuFromBankSep";
        this.mnuFromBankSep.Size = new System.Drawing.Size(226, 6);
        // 
        // mnuQuestAdd
        // 
        this.mnuQuestAdd.Image = global::SelvaRa.Properties.Resources.add1;
        this.mnuQuestAdd.Name = "mnuQuestAdd";
        this.mnuQuestAdd.Size = new System.Drawing.Size(229, 26);
        this.mnuQuestAdd.Text = "Thêm câu hỏi";
        this.mnuQuestAdd.Click += new System.EventHandler(this.mnuQuestNew_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(226, 6);
        // 
        // mnuQuestDelete
        // 
        this.mnuQuestDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuQuestDelete.Image")));
        this.mnuQuestDelete.Name = "mnuQuestDelete";
        this.mnuQuestDelete.Size = new System.Drawing.Size(229, 26);
        this.mnuQuestDelete.Text = "Xóa câu hỏi";
        this.mnuQuestDelete.Click += new System.EventHandler(this.mnuQuestDelete_Click);
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        this.toolStripSeparator5.Size = new System.Drawing.Size(226, 6);
        // 
        // mnuQuestEdit
        // 
        this.mnuQuestEdit.Image = ((System.Drawing.Image)(resources.GetObject("mnuQuestEdit.Image")));
        this.mnuQuestEdit.Name = "mnuQuestEdit";
        this.mnuQuestEdit.Size = new System.Drawing.Size(229, 26);
        this.mnuQuestEdit.Text = "Sửa nội dung";
        this.mnuQuestEdit.Click += new System.EventHandler(this.mnuQuestEdit_Click);
        // 
        // toolStripSeparator6
        // 
        this.toolStripSeparator6.Name = "toolStripSeparator6";
        this.toolStripSeparator6.Size = new System.Drawing.Size(226, 6);
        // 
        // mnuCustomAnswer
        // 
        this.mnuCustomAnswer.Name = "mnuCustomAnswer";
        this.mnuCustomAnswer.Size = new System.Drawing.Size(229, 26);
        this.mnuCustomAnswer.Text = "Sửa đáp án tự luận/gợi ý lời giải";
        this.mnuCustomAnswer.Click += new System.EventHandler(this.mnuCustomAnswer_Click);
        // 
        // mnuMedia
        // 
        this.mnuMedia.Name = "mnuMedia";
        this.mnuMedia.Size = new System.Drawing.Size(229, 26);
        this.mnuMedia.Text = "Sửa nội dung media";
        this.mnuMedia.Click += new System.EventHandler(this.mnuMedia_Click);
        // 
        // mnuTestMedia
        // 
        this.mnuTestMedia.Name = "mnuTestMedia";
        this.mnuTestMedia.Size = new System.Drawing.Size(229, 26);
        this.mnuTestMedia.Text = "Test nội dung media";
        this.mnuTestMedia.Click += new System.EventHandler(this.mnuTestMedia_Click);
        // 
        // toolStripMenuItem1
        // 
        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        this.toolStripMenuItem1.Size = new System.Drawing.Size(226, 6);
        // 
        // mnuStdEdit
        // 
        this.mnuStdEdit.Image = ((System.Drawing.Image)(resources.GetObject("mnuStdEdit.Image")));
        this.mnuStdEdit.Name = "mnuStdEdit";
        this.mnuStdEdit.Size = new System.Drawing.Size(229, 26);
        this.mnuStdEdit.Text = "Sửa số nhóm";
        this.mnuStdEdit.Click += new System.EventHandler(this.bnStdEdit_Click);
        // 
        // toolStripMenuItem3
        // 
        this.toolStripMenuItem3.Name = "toolStripMenuItem3";
        this.toolStripMenuItem3.Size = new System.Drawing.Size(226, 6);
        // 
        // mnuInputAnswers
        // 
        this.mnuInputAnswers.Image = global::SelvaRa.Properties.Resources.kedit;
        this.mnuInputAnswers.Name = "mnuInputAnswers";
        this.mnuInputAnswers.Size = new System.Drawing.Size(229, 26);
        this.mnuInputAnswers.Text = "Sửa đáp án";
        this.mnuInputAnswers.Click += new System.EventHandler(this.bnInputAnswers_Click);
        // 
        // toolStripMenuItem4
        // 
        this.toolStripMenuItem4.Name = "toolStripMenuItem4";
        this.toolStripMenuItem4.Size = new System.Drawing.Size(226, 6);
        // 
        // mnuFormatTemplate
        // 
        this.mnuFormatTemplate.Image = global::SelvaRa.Properties.Resources.Format;
        this.mnuFormatTemplate.Name = "mnuFormatTemplate";
        this.mnuFormatTemplate.Size = new System.Drawing.Size(229, 26);
        this.mnuFormatTemplate.Text = "Định dạng trang đề thi";
        this.mnuFormatTemplate.Click += new System.EventHandler(this.bnFormatTemplate_Click);
        // 
        // toolStripMenuItem5
        // 
        this.toolStripMenuItem5.Name = "toolStripMenuItem5";
        this.toolStripMenuItem5.Size = new System.Drawing.Size(226, 6);
        // 
        // mnuPrintBank
        // 
        this.mnuPrintBank.Image = ((System.Drawing.Image)(resources.GetObject("mnuPrintBank.Image")));
        this.mnuPrintBank.Name = "mnuPrintBank";
        this.mnuPrintBank.Size = new System.Drawing.Size(229, 26);
        this.mnuPrintBank.Text = "In đề gốc";
        this.mnuPrintBank.Click += new System.EventHandler(this.bnPrintBank_Click);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new System.Drawing.Size(226, 6);
        // 
        // mnuOpenFileOrg
        // 
        this.mnuOpenFileOrg.Image = ((System.Drawing.Image)(resources.GetObject("mnuOpenFileOrg.Image")));
        this.mnuOpenFileOrg.Name = "mnuOpenFileOrg";
        this.mnuOpenFileOrg.Size = new System.Drawing.Size(229, 26);
        this.mnuOpenFileOrg.Text = "Mở file đề thi gốc";
        this.mnuOpenFileOrg.Click += new System.EventHandler(this.mnuOpenFileOrg_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(226, 6);
        // 
        // mnuStdPrint
        // 
        this.mnuStdPrint.Image = ((System.Drawing.Image)(resources.GetObject("mnuStdPrint.Image")));
        this.mnuStdPrint.Name = "mnuStdPrint";
        this.mnuStdPrint.Size = new System.Drawing.Size(229, 26);
        this.mnuStdPrint.Text = "In đề chuẩn";
        this.mnuStdPrint.Click += new System.EventHandler(this.bnStdPrint_Click);
        // 
        // toolStripMenuItem6
        // 
        this.toolStripMenuItem6.Name = "toolStripMenuItem6";
        this.toolStripMenuItem6.Size = new System.Drawing.Size(226, 6);
        // 
        // mnuOpenFileStd
        // 
        this.mnuOpenFileStd.Image = ((System.Drawing.Image)(resources.GetObject("mnuOpenFileStd.Image")));
        this.mnuOpenFileStd.Name = "mnuOpenFileStd";
        this.mnuOpenFileStd.Size = new System.Drawing.Size(229, 26);
        this.mnuOpenFileStd.Text = "Mở file đề thi chuẩn";
        this.mnuOpenFileStd.Click += new System.EventHandler(this.mnuOpenFileOrg_Click);
        // 
        // toolStripMenuItem2
        // 
        this.toolStripMenuItem2.Name = "toolStripMenuItem2";
        this.toolStripMenuItem2.Size = new System.Drawing.Size(226, 6);
        this.toolStripMenuItem2.Visible = false;
        // 
        // mnuSaveOrder
        // 
        this.mnuSaveOrder.Name = "mnuSaveOrder";
        this.mnuSaveOrder.Size = new System.Drawing.Size(229, 26);
        this.mnuSaveOrder.Text = "Lưu lại thứ tự câu hỏi";
        this.mnuSaveOrder.Visible = false;
        this.mnuSaveOrder.Click += new System.EventHandler(this.mnuSaveOrder_Click);
        // 
        // nodeTextBox1
        // 
        this.nodeTextBox1.DataPropertyName = "OrderNo";
        this.nodeTextBox1.MaskedTexBox = null;
        this.nodeTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // questID
        // 
        this.questID.Column = 1;
        this.questID.DataPropertyName = "Descr";
        this.questID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.questID.MaskedTexBox = null;
        // 
        // nTheAnswer
        // 
        this.nTheAnswer.Column = 2;
        this.nTheAnswer.DataPropertyName = "TheAnswer";
        this.nTheAnswer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // nodeCheckBox1
        // 
        this.nodeCheckBox1.Column = 3;
        this.nodeCheckBox1.DataPropertyName = "A1Swap";
        this.nodeCheckBox1.EditEnabled = false;
        // 
        // nodeCheckBox2
        // 
        this.nodeCheckBox2.Column = 4;
        this.nodeCheckBox2.DataPropertyName = "A2Swap";
        this.nodeCheckBox2.EditEnabled = false;
        // 
        // nodeCheckBox3
        // 
        this.nodeCheckBox3.Column = 5;
        this.nodeCheckBox3.DataPropertyName = "A3Swap";
        this.nodeCheckBox3.EditEnabled = false;
        // 
        // nodeCheckBox4
        // 
        this.nodeCheckBox4.Column = 6;
        this.nodeCheckBox4.DataPropertyName = "A4Swap";
        this.nodeCheckBox4.EditEnabled = false;
        // 
        // nodeCheckBox5
        // 
        this.nodeCheckBox5.Column = 7;
        this.nodeCheckBox5.DataPropertyName = "A5Swap";
        this.nodeCheckBox5.EditEnabled = false;
        // 
        // nodeTextBox2
        // 
        this.nodeTextBox2.Column = 8;
        this.nodeTextBox2.DataPropertyName = "DiffID";
        this.nodeTextBox2.MaskedTexBox = null;
        // 
        // lblSubject
        // 
        this.lblSubject.BackColor = System.Drawing.Color.White;
        this.lblSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lblSubject.ForeColor = System.Drawing.Color.Red;
        this.lblSubject.Location = new System.Drawing.Point(1, 21);
        this.lblSubject.Name = "lblSubject";
        this.lblSubject.Size = new System.Drawing.Size(435, 25);
        this.lblSubject.TabIndex = 4;
        this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(-2, 3);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(87, 13);
        this.label2.TabIndex = 3;
        this.label2.Text = "Đề thi đang xử lý";
        // 
        // txtPreview
        // 
        this.txtPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.txtPreview.Location = new System.Drawing.Point(0, 59);
        this.txtPreview.Name = "txtPreview";
        this.txtPreview.ReadOnly = true;
        this.txtPreview.Size = new System.Drawing.Size(433, 422);
        this.txtPreview.TabIndex = 2;
        // 
        // useInTest
        // 
        this.useInTest.MaskedTexBox = null;
        // 
        // useInExam
        // 
        this.useInExam.MaskedTexBox = null;
        // 
        // splitContainer1
        // 
        this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.splitContainer1.Location = new System.Drawing.Point(17, 26);
        this.splitContainer1.Name = "splitContainer1";
        // 
        // splitContainer1.Panel1
        // 
        this.splitContainer1.Panel1.Controls.Add(this.tvMain);
        this.splitContainer1.Panel1.Controls.Add(this.label1);
        this.splitContainer1.Panel1.Controls.Add(this.lblExam);
        // 
        // splitContainer1.Panel2
        // 
        this.splitContainer1.Panel2.Controls.Add(this.bnPrintCardAnswers);
        this.splitContainer1.Panel2.Controls.Add(this.bnExportCard);
        this.splitContainer1.Panel2.Controls.Add(this.txtPreview);
        this.splitContainer1.Panel2.Controls.Add(this.label2);
        this.splitContainer1.Panel2.Controls.Add(this.lblSubject);
        this.splitContainer1.Size = new System.Drawing.Size(763, 481);
        this.splitContainer1.SplitterDistance = 322;
        this.splitContainer1.SplitterWidth = 8;
        this.splitContainer1.TabIndex = 71;
        this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
        // 
        // bnQuestDelete
        // 
        this.bnQuestDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.bnQuestDelete.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnQuestDelete.BackColor = System.Drawing.Color.Transparent;
        this.bnQuestDelete.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnQuestDelete.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnQuestDelete.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnQuestDelete.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnQuestDelete.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnQuestDelete.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnQuestDelete.FadingSpeed = 35;
        this.bnQuestDelete.FlatAppearance.BorderSize = 0;
        this.bnQuestDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnQuestDelete.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnQuestDelete.Image = global::SelvaRa.Properties.Resources.DELETE;
        this.bnQuestDelete.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnQuestDelete.ImageOffset = 0;
        this.bnQuestDelete.IsPressed = false;
        this.bnQuestDelete.KeepPress = false;
        this.bnQuestDelete.Location = new System.Drawing.Point(244, 513);
        this.bnQuestDelete.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnQuestDelete.MenuPos = new System.Drawing.Point(0, 0);
        this.bnQuestDelete.Name = "bnQuestDelete";
        this.bnQuestDelete.Radius = 4;
        this.bnQuestDelete.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnQuestDelete.Size = new System.Drawing.Size(95, 26);
        this.bnQuestDelete.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnQuestDelete.SplitDistance = 0;
        this.bnQuestDelete.TabIndex = 3;
        this.bnQuestDelete.Text = "Xóa";
        this.bnQuestDelete.Title = "";
        this.bnQuestDelete.UseVisualStyleBackColor = true;
        this.bnQuestDelete.Click += new System.EventHandler(this.mnuQuestDelete_Click);
        // 
        // bnQuestEdit
        // 
        this.bnQuestEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.bnQuestEdit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnQuestEdit.BackColor = System.Drawing.Color.Transparent;
        this.bnQuestEdit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnQuestEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnQuestEdit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnQuestEdit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnQuestEdit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnQuestEdit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnQuestEdit.FadingSpeed = 35;
        this.bnQuestEdit.FlatAppearance.BorderSize = 0;
        this.bnQuestEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnQuestEdit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnQuestEdit.Image = global::SelvaRa.Properties.Resources.kedit;
        this.bnQuestEdit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnQuestEdit.ImageOffset = 0;
        this.bnQuestEdit.IsPressed = false;
        this.bnQuestEdit.KeepPress = false;
        this.bnQuestEdit.Location = new System.Drawing.Point(130, 513);
        this.bnQuestEdit.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnQuestEdit.MenuPos = new System.Drawing.Point(0, 0);
        this.bnQuestEdit.Name = "bnQuestEdit";
        this.bnQuestEdit.Radius = 4;
        this.bnQuestEdit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnQuestEdit.Size = new System.Drawing.Size(95, 26);
        this.bnQuestEdit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnQuestEdit.SplitDistance = 0;
        this.bnQuestEdit.TabIndex = 2;
        this.bnQuestEdit.Text = "Sửa câu hỏi";
        this.bnQuestEdit.Title = "";
        this.bnQuestEdit.UseVisualStyleBackColor = true;
        this.bnQuestEdit.Click += new System.EventHandler(this.mnuQuestEdit_Click);
        // 
        // bnQuestAdd
        // 
        this.bnQuestAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.bnQuestAdd.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnQuestAdd.BackColor = System.Drawing.Color.Transparent;
        this.bnQuestAdd.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnQuestAdd.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnQuestAdd.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnQuestAdd.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnQuestAdd.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnQuestAdd.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnQuestAdd.FadingSpeed = 35;
        this.bnQuestAdd.FlatAppearance.BorderSize = 0;
        this.bnQuestAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnQuestAdd.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnQuestAdd.Image = global::SelvaRa.Properties.Resources.add;
        this.bnQuestAdd.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnQuestAdd.ImageOffset = 0;
        this.bnQuestAdd.IsPressed = false;
        this.bnQuestAdd.KeepPress = false;
        this.bnQuestAdd.Location = new System.Drawing.Point(17, 513);
        this.bnQuestAdd.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnQuestAdd.MenuPos = new System.Drawing.Point(0, 0);
        this.bnQuestAdd.Name = "bnQuestAdd";
        this.bnQuestAdd.Radius = 4;
        this.bnQuestAdd.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnQuestAdd.Size = new System.Drawing.Size(95, 26);
        this.bnQuestAdd.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnQuestAdd.SplitDistance = 0;
        this.bnQuestAdd.TabIndex = 1;
        this.bnQuestAdd.Text = "Thêm";
        this.bnQuestAdd.Title = "";
        this.bnQuestAdd.UseVisualStyleBackColor = true;
        this.bnQuestAdd.Click += new System.EventHandler(this.mnuQuestNew_Click);
        // 
        // bnExit
        // 
        this.bnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.bnExit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnExit.BackColor = System.Drawing.Color.Transparent;
        this.bnExit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnExit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnExit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnExit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnExit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnExit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnExit.FadingSpeed = 35;
        this.bnExit.FlatAppearance.BorderSize = 0;
        this.bnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnExit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnExit.Image = global::SelvaRa.Properties.Resources.back;
        this.bnExit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnExit.ImageOffset = 0;
        this.bnExit.IsPressed = false;
        this.bnExit.KeepPress = false;
        this.bnExit.Location = new System.Drawing.Point(680, 545);
        this.bnExit.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnExit.MenuPos = new System.Drawing.Point(0, 0);
        this.bnExit.Name = "bnExit";
        this.bnExit.Radius = 4;
        this.bnExit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnExit.Size = new System.Drawing.Size(100, 26);
        this.bnExit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnExit.SplitDistance = 0;
        this.bnExit.TabIndex = 11;
        this.bnExit.Text = "Trở về";
        this.bnExit.Title = "";
        this.bnExit.UseVisualStyleBackColor = true;
        this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
        // 
        // bnSwap
        // 
        this.bnSwap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.bnSwap.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnSwap.BackColor = System.Drawing.Color.Transparent;
        this.bnSwap.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnSwap.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnSwap.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnSwap.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnSwap.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnSwap.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnSwap.FadingSpeed = 35;
        this.bnSwap.FlatAppearance.BorderSize = 0;
        this.bnSwap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnSwap.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnSwap.Image = global::SelvaRa.Properties.Resources.hoanvi;
        this.bnSwap.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnSwap.ImageOffset = 0;
        this.bnSwap.IsPressed = false;
        this.bnSwap.KeepPress = false;
        this.bnSwap.Location = new System.Drawing.Point(563, 545);
        this.bnSwap.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnSwap.MenuPos = new System.Drawing.Point(0, 0);
        this.bnSwap.Name = "bnSwap";
        this.bnSwap.Radius = 4;
        this.bnSwap.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnSwap.Size = new System.Drawing.Size(100, 26);
        this.bnSwap.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnSwap.SplitDistance = 0;
        this.bnSwap.TabIndex = 6;
        this.bnSwap.Text = "Đề hoán vị";
        this.bnSwap.Title = "";
        this.bnSwap.UseVisualStyleBackColor = true;
        this.bnSwap.Click += new System.EventHandler(this.bnSwap_Click);
        // 
        // bnStdEdit
        // 
        this.bnStdEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.bnStdEdit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnStdEdit.BackColor = System.Drawing.Color.Transparent;
        this.bnStdEdit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnStdEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnStdEdit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnStdEdit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnStdEdit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnStdEdit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnStdEdit.FadingSpeed = 35;
        this.bnStdEdit.FlatAppearance.BorderSize = 0;
        this.bnStdEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnStdEdit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnStdEdit.Image = global::SelvaRa.Properties.Resources.kedit;
        this.bnStdEdit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnStdEdit.ImageOffset = 0;
        this.bnStdEdit.IsPressed = false;
        this.bnStdEdit.KeepPress = false;
        this.bnStdEdit.Location = new System.Drawing.Point(17, 545);
        this.bnStdEdit.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnStdEdit.MenuPos = new System.Drawing.Point(0, 0);
        this.bnStdEdit.Name = "bnStdEdit";
        this.bnStdEdit.Radius = 4;
        this.bnStdEdit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnStdEdit.Size = new System.Drawing.Size(103, 26);
        this.bnStdEdit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnStdEdit.SplitDistance = 0;
        this.bnStdEdit.TabIndex = 7;
        this.bnStdEdit.Text = "Sửa số nhóm";
        this.bnStdEdit.Title = "";
        this.bnStdEdit.UseVisualStyleBackColor = true;
        this.bnStdEdit.Click += new System.EventHandler(this.bnStdEdit_Click);
        // 
        // bnInputAnswers
        // 
        this.bnInputAnswers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.bnInputAnswers.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnInputAnswers.BackColor = System.Drawing.Color.Transparent;
        this.bnInputAnswers.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnInputAnswers.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnInputAnswers.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnInputAnswers.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnInputAnswers.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnInputAnswers.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnInputAnswers.FadingSpeed = 35;
        this.bnInputAnswers.FlatAppearance.BorderSize = 0;
        this.bnInputAnswers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnInputAnswers.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnInputAnswers.Image = global::SelvaRa.Properties.Resources.kedit;
        this.bnInputAnswers.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnInputAnswers.ImageOffset = 0;
        this.bnInputAnswers.IsPressed = false;
        this.bnInputAnswers.KeepPress = false;
        this.bnInputAnswers.Location = new System.Drawing.Point(130, 545);
        this.bnInputAnswers.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnInputAnswers.MenuPos = new System.Drawing.Point(0, 0);
        this.bnInputAnswers.Name = "bnInputAnswers";
        this.bnInputAnswers.Radius = 4;
        this.bnInputAnswers.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnInputAnswers.Size = new System.Drawing.Size(103, 26);
        this.bnInputAnswers.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnInputAnswers.SplitDistance = 0;
        this.bnInputAnswers.TabIndex = 8;
        this.bnInputAnswers.Text = "Sửa đáp án";
        this.bnInputAnswers.Title = "";
        this.bnInputAnswers.UseVisualStyleBackColor = true;
        this.bnInputAnswers.Click += new System.EventHandler(this.bnInputAnswers_Click);
        // 
        // bnSaveAnswer
        // 
        this.bnSaveAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.bnSaveAnswer.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnSaveAnswer.BackColor = System.Drawing.Color.Transparent;
        this.bnSaveAnswer.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnSaveAnswer.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnSaveAnswer.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnSaveAnswer.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnSaveAnswer.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnSaveAnswer.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnSaveAnswer.FadingSpeed = 35;
        this.bnSaveAnswer.FlatAppearance.BorderSize = 0;
        this.bnSaveAnswer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnSaveAnswer.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnSaveAnswer.ImageIndex = 12;
        this.bnSaveAnswer.ImageList = this.images;
        this.bnSaveAnswer.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnSaveAnswer.ImageOffset = 0;
        this.bnSaveAnswer.IsPressed = false;
        this.bnSaveAnswer.KeepPress = false;
        this.bnSaveAnswer.Location = new System.Drawing.Point(17, 529);
        this.bnSaveAnswer.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnSaveAnswer.MenuPos = new System.Drawing.Point(0, 0);
        this.bnSaveAnswer.Name = "bnSaveAnswer";
        this.bnSaveAnswer.Radius = 4;
        this.bnSaveAnswer.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnSaveAnswer.Size = new System.Drawing.Size(79, 26);
        this.bnSaveAnswer.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnSaveAnswer.SplitDistance = 0;
        this.bnSaveAnswer.TabIndex = 12;
        this.bnSaveAnswer.Text = "Lưu";
        this.bnSaveAnswer.Title = "";
        this.bnSaveAnswer.UseVisualStyleBackColor = true;
        this.bnSaveAnswer.Visible = false;
        this.bnSaveAnswer.Click += new System.EventHandler(this.bnSaveAnswer_Click);
        // 
        // bnCancelAnswer
        // 
        this.bnCancelAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.bnCancelAnswer.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnCancelAnswer.BackColor = System.Drawing.Color.Transparent;
        this.bnCancelAnswer.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnCancelAnswer.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnCancelAnswer.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnCancelAnswer.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnCancelAnswer.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnCancelAnswer.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnCancelAnswer.FadingSpeed = 35;
        this.bnCancelAnswer.FlatAppearance.BorderSize = 0;
        this.bnCancelAnswer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnCancelAnswer.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnCancelAnswer.Image = global::SelvaRa.Properties.Resources.back;
        this.bnCancelAnswer.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnCancelAnswer.ImageOffset = 0;
        this.bnCancelAnswer.IsPressed = false;
        this.bnCancelAnswer.KeepPress = false;
        this.bnCancelAnswer.Location = new System.Drawing.Point(130, 529);
        this.bnCancelAnswer.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnCancelAnswer.MenuPos = new System.Drawing.Point(0, 0);
        this.bnCancelAnswer.Name = "bnCancelAnswer";
        this.bnCancelAnswer.Radius = 4;
        this.bnCancelAnswer.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnCancelAnswer.Size = new System.Drawing.Size(79, 26);
        this.bnCancelAnswer.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnCancelAnswer.SplitDistance = 0;
        this.bnCancelAnswer.TabIndex = 13;
        this.bnCancelAnswer.Text = "Trở về";
        this.bnCancelAnswer.Title = "";
        this.bnCancelAnswer.UseVisualStyleBackColor = true;
        this.bnCancelAnswer.Visible = false;
        this.bnCancelAnswer.Click += new System.EventHandler(this.bnCancelAnswer_Click);
        // 
        // bnPrintBank
        // 
        this.bnPrintBank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.bnPrintBank.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnPrintBank.BackColor = System.Drawing.Color.Transparent;
        this.bnPrintBank.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnPrintBank.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnPrintBank.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnPrintBank.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnPrintBank.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnPrintBank.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnPrintBank.FadingSpeed = 35;
        this.bnPrintBank.FlatAppearance.BorderSize = 0;
        this.bnPrintBank.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnPrintBank.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnPrintBank.Image = global::SelvaRa.Properties.Resources.printer;
        this.bnPrintBank.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnPrintBank.ImageOffset = 0;
        this.bnPrintBank.IsPressed = false;
        this.bnPrintBank.KeepPress = false;
        this.bnPrintBank.Location = new System.Drawing.Point(436, 513);
        this.bnPrintBank.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnPrintBank.MenuPos = new System.Drawing.Point(0, 0);
        this.bnPrintBank.Name = "bnPrintBank";
        this.bnPrintBank.Radius = 4;
        this.bnPrintBank.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnPrintBank.Size = new System.Drawing.Size(100, 26);
        this.bnPrintBank.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnPrintBank.SplitDistance = 0;
        this.bnPrintBank.TabIndex = 4;
        this.bnPrintBank.Text = "In đề gốc";
        this.bnPrintBank.Title = "";
        this.bnPrintBank.UseVisualStyleBackColor = true;
        this.bnPrintBank.Click += new System.EventHandler(this.bnPrintBank_Click);
        // 
        // bnStdPrint
        // 
        this.bnStdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.bnStdPrint.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnStdPrint.BackColor = System.Drawing.Color.Transparent;
        this.bnStdPrint.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnStdPrint.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnStdPrint.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnStdPrint.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnStdPrint.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnStdPrint.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnStdPrint.FadingSpeed = 35;
        this.bnStdPrint.FlatAppearance.BorderSize = 0;
        this.bnStdPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnStdPrint.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnStdPrint.Image = global::SelvaRa.Properties.Resources.printer;
        this.bnStdPrint.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnStdPrint.ImageOffset = 0;
        this.bnStdPrint.IsPressed = false;
        this.bnStdPrint.KeepPress = false;
        this.bnStdPrint.Location = new System.Drawing.Point(680, 513);
        this.bnStdPrint.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnStdPrint.MenuPos = new System.Drawing.Point(0, 0);
        this.bnStdPrint.Name = "bnStdPrint";
        this.bnStdPrint.Radius = 4;
        this.bnStdPrint.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnStdPrint.Size = new System.Drawing.Size(100, 26);
        this.bnStdPrint.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnStdPrint.SplitDistance = 0;
        this.bnStdPrint.TabIndex = 5;
        this.bnStdPrint.Text = "In đề chuẩn";
        this.bnStdPrint.Title = "";
        this.bnStdPrint.UseVisualStyleBackColor = true;
        this.bnStdPrint.Click += new System.EventHandler(this.bnStdPrint_Click);
        // 
        // bnFormatTemplate
        // 
        this.bnFormatTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.bnFormatTemplate.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnFormatTemplate.BackColor = System.Drawing.Color.Transparent;
        this.bnFormatTemplate.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnFormatTemplate.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnFormatTemplate.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnFormatTemplate.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnFormatTemplate.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnFormatTemplate.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnFormatTemplate.FadingSpeed = 35;
        this.bnFormatTemplate.FlatAppearance.BorderSize = 0;
        this.bnFormatTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnFormatTemplate.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnFormatTemplate.Image = global::SelvaRa.Properties.Resources.Format;
        this.bnFormatTemplate.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnFormatTemplate.ImageOffset = 0;
        this.bnFormatTemplate.IsPressed = false;
        this.bnFormatTemplate.KeepPress = false;
        this.bnFormatTemplate.Location = new System.Drawing.Point(563, 513);
        this.bnFormatTemplate.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnFormatTemplate.MenuPos = new System.Drawing.Point(0, 0);
        this.bnFormatTemplate.Name = "bnFormatTemplate";
        this.bnFormatTemplate.Radius = 4;
        this.bnFormatTemplate.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnFormatTemplate.Size = new System.Drawing.Size(100, 26);
        this.bnFormatTemplate.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnFormatTemplate.SplitDistance = 0;
        this.bnFormatTemplate.TabIndex = 9;
        this.bnFormatTemplate.Text = "Định dạng";
        this.bnFormatTemplate.Title = "";
        this.bnFormatTemplate.UseVisualStyleBackColor = true;
        this.bnFormatTemplate.Click += new System.EventHandler(this.bnFormatTemplate_Click);
        // 
        // bnPrintOpt
        // 
        this.bnPrintOpt.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnPrintOpt.BackColor = System.Drawing.Color.Transparent;
        this.bnPrintOpt.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnPrintOpt.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnPrintOpt.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnPrintOpt.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnPrintOpt.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnPrintOpt.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnPrintOpt.FadingSpeed = 35;
        this.bnPrintOpt.FlatAppearance.BorderSize = 0;
        this.bnPrintOpt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnPrintOpt.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnPrintOpt.ImageIndex = 32;
        this.bnPrintOpt.ImageList = this.images;
        this.bnPrintOpt.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.TopText;
        this.bnPrintOpt.ImageOffset = 0;
        this.bnPrintOpt.IsPressed = false;
        this.bnPrintOpt.KeepPress = false;
        this.bnPrintOpt.Location = new System.Drawing.Point(289, 463);
        this.bnPrintOpt.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnPrintOpt.MenuPos = new System.Drawing.Point(0, 0);
        this.bnPrintOpt.Name = "bnPrintOpt";
        this.bnPrintOpt.Radius = 4;
        this.bnPrintOpt.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnPrintOpt.Size = new System.Drawing.Size(100, 26);
        this.bnPrintOpt.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnPrintOpt.SplitDistance = 0;
        this.bnPrintOpt.TabIndex = 10;
        this.bnPrintOpt.Text = "Thông số in";
        this.bnPrintOpt.Title = "";
        this.bnPrintOpt.UseVisualStyleBackColor = true;
        this.bnPrintOpt.Visible = false;
        this.bnPrintOpt.Click += new System.EventHandler(this.bnPrintOpt_Click);
        // 
        // bnExportCard
        // 
        this.bnExportCard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.bnExportCard.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnExportCard.BackColor = System.Drawing.Color.Transparent;
        this.bnExportCard.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnExportCard.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnExportCard.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnExportCard.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnExportCard.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnExportCard.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnExportCard.FadingSpeed = 35;
        this.bnExportCard.FlatAppearance.BorderSize = 0;
        this.bnExportCard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnExportCard.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnExportCard.Image = global::SelvaRa.Properties.Resources.printer;
        this.bnExportCard.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnExportCard.ImageOffset = 0;
        this.bnExportCard.IsPressed = false;
        this.bnExportCard.KeepPress = false;
        this.bnExportCard.Location = new System.Drawing.Point(40, 355);
        this.bnExportCard.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnExportCard.MenuPos = new System.Drawing.Point(0, 0);
        this.bnExportCard.Name = "bnExportCard";
        this.bnExportCard.Radius = 4;
        this.bnExportCard.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnExportCard.Size = new System.Drawing.Size(122, 26);
        this.bnExportCard.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnExportCard.SplitDistance = 0;
        this.bnExportCard.TabIndex = 76;
        this.bnExportCard.Text = "In phiếu làm bài";
        this.bnExportCard.Title = "";
        this.bnExportCard.UseVisualStyleBackColor = true;
        this.bnExportCard.Visible = false;
        this.bnExportCard.Click += new System.EventHandler(this.bnExportCard_Click);
        // 
        // bnPrintCardAnswers
        // 
        this.bnPrintCardAnswers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.bnPrintCardAnswers.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
        this.bnPrintCardAnswers.BackColor = System.Drawing.Color.Transparent;
        this.bnPrintCardAnswers.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
        this.bnPrintCardAnswers.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
        this.bnPrintCardAnswers.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
        this.bnPrintCardAnswers.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
        this.bnPrintCardAnswers.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.bnPrintCardAnswers.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.bnPrintCardAnswers.FadingSpeed = 35;
        this.bnPrintCardAnswers.FlatAppearance.BorderSize = 0;
        this.bnPrintCardAnswers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnPrintCardAnswers.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
        this.bnPrintCardAnswers.Image = global::SelvaRa.Properties.Resources.RalvaLio_chamtc;
        this.bnPrintCardAnswers.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.RightText;
        this.bnPrintCardAnswers.ImageOffset = 0;
        this.bnPrintCardAnswers.IsPressed = false;
        this.bnPrintCardAnswers.KeepPress = false;
        this.bnPrintCardAnswers.Location = new System.Drawing.Point(168, 355);
        this.bnPrintCardAnswers.MaxImageSize = new System.Drawing.Point(0, 0);
        this.bnPrintCardAnswers.MenuPos = new System.Drawing.Point(0, 0);
        this.bnPrintCardAnswers.Name = "bnPrintCardAnswers";
        this.bnPrintCardAnswers.Radius = 4;
        this.bnPrintCardAnswers.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
        this.bnPrintCardAnswers.Size = new System.Drawing.Size(122, 26);
        this.bnPrintCardAnswers.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
        this.bnPrintCardAnswers.SplitDistance = 0;
        this.bnPrintCardAnswers.TabIndex = 77;
        this.bnPrintCardAnswers.Text = "In phiếu đáp án";
        this.bnPrintCardAnswers.Title = "";
        this.bnPrintCardAnswers.UseVisualStyleBackColor = true;
        this.bnPrintCardAnswers.Visible = false;
        this.bnPrintCardAnswers.Click += new System.EventHandler(this.bnPrintCardAnswers_Click);
        // 
        // SBank
        // 
        this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
        this.ClientSize = new System.Drawing.Size(794, 575);
        this.Controls.Add(this.bnPrintBank);
        this.Controls.Add(this.bnStdEdit);
        this.Controls.Add(this.bnInputAnswers);
        this.Controls.Add(this.bnPrintOpt);
        this.Controls.Add(this.bnExit);
        this.Controls.Add(this.bnSwap);
        this.Controls.Add(this.bnQuestDelete);
        this.Controls.Add(this.bnQuestEdit);
        this.Controls.Add(this.bnFormatTemplate);
        this.Controls.Add(this.bnStdPrint);
        this.Controls.Add(this.bnQuestAdd);
        this.Controls.Add(this.splitContainer1);
        this.Controls.Add(this.bnSaveAnswer);
        this.Controls.Add(this.bnCancelAnswer);
        this.ForeColor = System.Drawing.Color.Navy;
        this.Name = "SBank";
        this.ShowInTaskbar = true;
        this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (RalvaLio)";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QBank_FormClosing);
        this.Load += new System.EventHandler(this.SBank_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QBank_KeyDown);
        this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SBank_KeyPress);
        this.Controls.SetChildIndex(this.gLine1, 0);
        this.Controls.SetChildIndex(this.bnCancelAnswer, 0);
        this.Controls.SetChildIndex(this.bnSaveAnswer, 0);
        this.Controls.SetChildIndex(this.splitContainer1, 0);
        this.Controls.SetChildIndex(this.bnQuestAdd, 0);
        this.Controls.SetChildIndex(this.bnStdPrint, 0);
        this.Controls.SetChildIndex(this.bnFormatTemplate, 0);
        this.Controls.SetChildIndex(this.bnQuestEdit, 0);
        this.Controls.SetChildIndex(this.bnQuestDelete, 0);
        this.Controls.SetChildIndex(this.bnSwap, 0);
        this.Controls.SetChildIndex(this.bnExit, 0);
        this.Controls.SetChildIndex(this.bnPrintOpt, 0);
        this.Controls.SetChildIndex(this.bnInputAnswers, 0);
        this.Controls.SetChildIndex(this.bnStdEdit, 0);
        this.Controls.SetChildIndex(this.bnPrintBank, 0);
        this.Controls.SetChildIndex(this.LineLabel, 0);
        this.Controls.SetChildIndex(this.bnOK1, 0);
        this.Controls.SetChildIndex(this.bnExit1, 0);
        this.Controls.SetChildIndex(this.stInfo, 0);
        this.Controls.SetChildIndex(this.panelHeader, 0);
        this.panelHeader.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
        this.lblTitle.ResumeLayout(false);
        this.popupQuest.ResumeLayout(false);
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel1.PerformLayout();
        this.splitContainer1.Panel2.ResumeLayout(false);
        this.splitContainer1.Panel2.PerformLayout();
        this.splitContainer1.ResumeLayout(false);
        this.ResumeLayout(false);

		}
		#endregion
		private Aga.Controls.Tree.NodeControls.NodeTextBox questID;
		private Aga.Controls.Tree.NodeControls.NodeTextBox useInTest;
		private Aga.Controls.Tree.NodeControls.NodeTextBox useInExam;
		private Aga.Controls.Tree.PmtTree tvMain;
		private System.Windows.Forms.ContextMenuStrip popupQuest;
		private System.Windows.Forms.ToolStripMenuItem mnuQuestAdd;
		private System.Windows.Forms.ToolStripMenuItem mnuQuestDelete;
		private System.Windows.Forms.ToolStripMenuItem mnuQuestEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuStdEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem mnuInputAnswers;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem mnuFormatTemplate;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem mnuPrintBank;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnuStdPrint;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox1;
		private PmtSoft.Windows.Forms.PmtMenuButton bnQuestDelete;
		private PmtSoft.Windows.Forms.PmtMenuButton bnQuestEdit;
		private PmtSoft.Windows.Forms.PmtMenuButton bnQuestAdd;
		private System.Windows.Forms.Label lblExam;
		private System.Windows.Forms.Label label1;
		private PmtSoft.Windows.Forms.PmtMenuButton bnExit;
		private PmtSoft.Windows.Forms.PmtMenuButton bnSwap;
		private System.Windows.Forms.RichTextBox txtPreview;
		private PmtSoft.Windows.Forms.PmtMenuButton bnInputAnswers;
		private PmtSoft.Windows.Forms.PmtMenuButton bnStdEdit;
		private PmtSoft.Windows.Forms.PmtMenuButton bnSaveAnswer;
		private PmtSoft.Windows.Forms.PmtMenuButton bnCancelAnswer;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.Label label2;
		private PmtSoft.Windows.Forms.PmtMenuButton bnPrintBank;
		private PmtSoft.Windows.Forms.PmtMenuButton bnStdPrint;
		private PmtSoft.Windows.Forms.PmtMenuButton bnFormatTemplate;
		private PmtSoft.Windows.Forms.PmtMenuButton bnPrintOpt;
		private Aga.Controls.Tree.NodeControls.NodeCheckBox nodeCheckBox1;
		private Aga.Controls.Tree.NodeControls.NodeCheckBox nodeCheckBox2;
		private Aga.Controls.Tree.NodeControls.NodeCheckBox nodeCheckBox3;
		private Aga.Controls.Tree.NodeControls.NodeCheckBox nodeCheckBox4;
		private Aga.Controls.Tree.NodeControls.NodeCheckBox nodeCheckBox5;
		private PmtSoft.Windows.Forms.PmtMenuButton bnExportCard;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem mnuOpenFileOrg;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem mnuOpenFileStd;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private PmtSoft.Windows.Forms.PmtMenuButton bnPrintCardAnswers;
		private Aga.Controls.Tree.NodeControls.NodeComboBox nTheAnswer;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ToolStripMenuItem mnuFromBank;
		private System.Windows.Forms.ToolStripSeparator mnuFromBankSep;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem mnuCustomAnswer;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuSaveOrder;
		private System.Windows.Forms.ToolStripMenuItem mnuMedia;
		private System.Windows.Forms.ToolStripMenuItem mnuTestMedia;
		private System.Windows.Forms.ToolStripMenuItem mnuImport;
		private System.Windows.Forms.ToolStripMenuItem mnuExport;
		private System.Windows.Forms.ToolStripMenuItem mnuBackToBank;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox2;
	}
}
